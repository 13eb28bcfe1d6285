/*
 * Contract for the help context and navigation type stored per parameter.
 */
using System;
using Ani = ParametersManager.Valorizations.Attributes;


namespace CommonDomain.HelpManager.Descriptors
{
    public interface IHelpAttributes
    {
        string HelpContext { get; set; }

        UInt32 NavigationType { get; set; }

    }
}
