/*
 * Plain holder of one parameter's help context and navigation type.
 */
using System;

namespace CommonDomain.HelpManager.Descriptors
{
    public class HelpAttributes : IHelpAttributes
    {
        public string HelpContext { get; set; }

        public UInt32 NavigationType { get; set; }
    }
}
