/*
 * Contract for the configuration-id to help parameters map.
 */
using System.Collections.Generic;

namespace CommonDomain.HelpManager.Descriptors
{
    public interface IHelpConfigurations
    {
        Dictionary<string, IHelpParameters> HelpConfigCollection { get; set; }
    }
}
