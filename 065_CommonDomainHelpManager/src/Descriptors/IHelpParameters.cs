/*
 * Contract for the parameter-id to help attributes map.
 */
using System.Collections.Generic;

namespace CommonDomain.HelpManager.Descriptors
{
    public interface IHelpParameters
    {
        Dictionary<string, IHelpAttributes> HelpParamterCollection { get; set; }
    }
}
