/*
 * Describes one port or parameter of a block: its kind, name, type, initial and actual values as
 * text, port number and display name. The constructors turn a null or empty name and type into
 * empty strings and copy them otherwise, while the two value texts are stored as given.
 */
namespace AtvLogicDataProject.FunctionBlocks
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    public class InputOutputParameterInternal
    {
        /// <summary>
        /// InitialValue and ActualValue may stay null here, and HmiName is not set.
        /// </summary>
        public InputOutputParameterInternal(InputOutputParameterInternalType outInputType, string name, string type, string initialValue, string actualValue, int portNumber)
        {
            this.OutInputType = outInputType;

            if (string.IsNullOrEmpty(name))
            {
                this.Name = string.Empty;
            }
            else
            {
                this.Name = string.Copy(name);
            }

            if (string.IsNullOrEmpty(type))
            {
                this.Type = string.Empty;
            }
            else
            {
                this.Type = string.Copy(type);
            }

            this.InitialValue = initialValue;
            this.ActualValue = actualValue;
            this.PortNumber = portNumber;
        }

        /// <summary>
        /// A null source leaves every property at its language default: null strings, port 0 and
        /// OutInputType 0, which is InputPort rather than Invalid.
        /// </summary>
        public InputOutputParameterInternal(InputOutputParameterInternal iopiToCopy)
        {
            if (iopiToCopy != null)
            {
                this.OutInputType = iopiToCopy.OutInputType;

                if (string.IsNullOrEmpty(iopiToCopy.Name))
                {
                    this.Name = string.Empty;
                }
                else
                {
                    this.Name = string.Copy(iopiToCopy.Name);
                }

                if (string.IsNullOrEmpty(iopiToCopy.Type))
                {
                    this.Type = string.Empty;
                }
                else
                {
                    this.Type = string.Copy(iopiToCopy.Type);
                }

                this.InitialValue = iopiToCopy.InitialValue;
                this.ActualValue = iopiToCopy.ActualValue;
                this.PortNumber = iopiToCopy.PortNumber;

                if (string.IsNullOrEmpty(iopiToCopy.HmiName))
                {
                    this.HmiName = string.Empty;
                }
                else
                {
                    this.HmiName = string.Copy(iopiToCopy.HmiName);
                }
            }
        }

        /// <summary>
        /// Marks the entry Invalid with port -1; Type and HmiName remain null.
        /// </summary>
        public InputOutputParameterInternal()
        {
            this.Name = string.Empty;
            this.InitialValue = string.Empty;
            this.ActualValue = string.Empty;
            this.OutInputType = InputOutputParameterInternalType.Invalid;
            this.PortNumber = -1;
        }

        /// <summary>
        /// Only InputPort and OutputPort get their own prefix in
        /// FunctionBlock.GenerateHmiPortNames; the other members share the u prefix.
        /// </summary>
        public enum InputOutputParameterInternalType
        {
            Invalid = -1,
            InputPort = 0,
            OutputPort = 1,
            Parameters = 2,
            IntParameters = 3
        }

        public InputOutputParameterInternalType OutInputType { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public string InitialValue { get; set; }

        public string ActualValue { get; set; }

        public int PortNumber { get; set; }

        public string HmiName { get; set; }
    }
}
