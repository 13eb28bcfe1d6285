/*
 * Maps parameter ids to their help attributes; the constructor creates the dictionary empty.
 */
using System.Collections.Generic;

namespace CommonDomain.HelpManager.Descriptors
{
    public class HelpParameters : IHelpParameters
    {
        public HelpParameters()
        {
            HelpParamterCollection = new Dictionary<string, IHelpAttributes>();
        }
        public Dictionary<string, IHelpAttributes> HelpParamterCollection { get; set; }

    }
}
