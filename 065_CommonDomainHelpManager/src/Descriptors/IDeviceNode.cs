/*
 * Contract for a help menu device node: an id, sub-devices keyed by id, and localized entries
 * keyed by language code.
 */
using System.Collections.Generic;
using CommonDomain.HelpManager.Common;

namespace CommonDomain.HelpManager.Descriptors
{
    public interface IDeviceNode
    {
        string ID
        {
            get;
            set;
        }

        Dictionary<string, IDeviceNode> SubDeviceNodeList
        {
            get;
            set;
        }

        Dictionary<string, ILocalizedInfo> LanguageCollection
        {
            get;
            set;
        }

    }
}
