/*
 * Maps configuration ids to their help parameters; the constructor creates the dictionary empty.
 */
using System.Collections.Generic;

namespace CommonDomain.HelpManager.Descriptors
{
    public class HelpConfigurations : IHelpConfigurations
    {
        public HelpConfigurations()
        {
            HelpConfigCollection = new Dictionary<string, IHelpParameters>();
        }
        public Dictionary<string, IHelpParameters> HelpConfigCollection { get; set; }
    }
}
