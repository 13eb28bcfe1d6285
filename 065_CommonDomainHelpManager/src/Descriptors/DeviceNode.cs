/*
 * Holds one device from the help menu: its id, the localized help entries keyed by lower-cased
 * language code, and nested sub-devices keyed by id. The constructor creates both dictionaries
 * empty, so they are usable at once until a setter replaces them.
 */
using System.Collections.Generic;

namespace CommonDomain.HelpManager.Descriptors
{
    public class DeviceNode : IDeviceNode
    {
        public DeviceNode()
        {
            LanguageCollection = new Dictionary<string, ILocalizedInfo>();
            SubDeviceNodeList = new Dictionary<string, IDeviceNode>();
        }
        private string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        Dictionary<string, IDeviceNode> subDeviceNodeList;
        public Dictionary<string, IDeviceNode> SubDeviceNodeList
        {
            get
            {
                return subDeviceNodeList;
            }
            set
            {
                subDeviceNodeList = value;
            }
        }
        /// <summary>
        /// Keys are lower-cased language codes; lookups must use the same casing.
        /// </summary>
        Dictionary<string, ILocalizedInfo> langCollection;
        public Dictionary<string, ILocalizedInfo> LanguageCollection
        {
            get
            {
                return langCollection;
            }
            set
            {
                langCollection = value;
            }
        }
    }
}
