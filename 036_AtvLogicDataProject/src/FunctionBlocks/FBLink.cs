/*
 * Pairs a link's logical data with its drawing data; the copy constructors copy both halves
 * through those types' own copy constructors.
 */
namespace AtvLogicDataProject.FunctionBlocks
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    public class FBLink
    {
        /// <summary>
        /// If either argument is null, both properties stay null.
        /// </summary>
        public FBLink(FBLinkParam linkParam, FBLinkHmi linkHmi)
        {
            if (linkParam != null && linkHmi != null)
            {
                this.LinkParam = new FBLinkParam(linkParam);
                this.LinkHmi = new FBLinkHmi(linkHmi);
            }
        }

        public FBLink()
        {
            this.LinkParam = new FBLinkParam();
            this.LinkHmi = new FBLinkHmi();
        }

        public FBLink(FBLink link)
        {
            if (link != null)
            {
                this.LinkParam = new FBLinkParam(link.LinkParam);
                this.LinkHmi = new FBLinkHmi(link.LinkHmi);
            }
        }

        /// <summary>
        /// Takes the type and initial value from the origin port plus the two port names. Block
        /// names and LinkHmi stay null, and neither argument may be null.
        /// </summary>
        public FBLink(InputOutputParameterInternal originIOPI, InputOutputParameterInternal DestinationIOPI)
        {
            this.LinkParam = new FBLinkParam(originIOPI.Type, originIOPI.InitialValue, originIOPI.Name, DestinationIOPI.Name);
        }

        public FBLinkParam LinkParam { get; set; }

        public FBLinkHmi LinkHmi { get; set; }
    }
}
