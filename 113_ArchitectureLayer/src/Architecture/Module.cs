/*
 * Holds, for one module, its elements in load order and two tables keyed by element id: the ports
 * each element publishes, and the type of each port it consumes. Elements fill these tables from
 * their Load through the IArchitectureElementOwner calls and empty them in PrepareToRelease.
 * ModulesManager reads the tables to connect ports. Save writes a Module node holding one Element
 * node per element, and LoadData reads such a node back.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ArchitectureLayer.Architecture.Constants;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// A module of the topology: it owns its elements, keeps the ports they publish and consume,
    /// and saves and loads their data.
    /// </summary>
    internal class Module : IArchitectureElementOwner, IModule
    {
        /// <summary>
        /// Same names as in ArchitectureElement and ModulesManager, so data written by Save is read
        /// back by LoadData.
        /// </summary>
        private const string _DATA_MODULE_NAME = "Module";
        private const string _DATA_ELEMENT_NAME = "Element";
        private const string _DATA_ID_ATTRIBUTE = "id";

        private readonly ModulesManager modulesManager;
        private readonly string id;
        private readonly string dataFolderRelativePath;
        /// <summary>
        /// Filled and emptied by ModulesManager. The order is load order, and release walks it in
        /// reverse.
        /// </summary>
        private readonly List<ArchitectureElement> elements = new List<ArchitectureElement>();
        private readonly Dictionary<string, Dictionary<string, IFunctionalPort>> providedPorts = new Dictionary<string, Dictionary<string, IFunctionalPort>>();
        private readonly Dictionary<string, Dictionary<string, Type>> consumedPorts = new Dictionary<string, Dictionary<string, Type>>();

        public Module(ModulesManager modulesManager, string moduleId, string dataFolderRelativePath)
        {
            this.modulesManager = modulesManager;
            this.id = moduleId;
            this.dataFolderRelativePath = dataFolderRelativePath;
        }

        public string Id
        {
            get { return id; }
        }

        public string FullId
        {
            // The manager's domain id, the separator and the module id. Each element of this
            // module prefixes its own id with this value to form its full id.
            get { return modulesManager.Id + Strings._FULLIDENTIFIER_SEPARATOR + id; }
        }

        public string DataFolderRelativePath
        {
            get { return dataFolderRelativePath; }
        }

        public List<ArchitectureElement> Elements
        {
            get { return elements; }
        }

        /// <summary>
        /// Published ports of the elements, by element id and port id.
        /// </summary>
        public Dictionary<string, Dictionary<string, IFunctionalPort>> ProvidedPorts
        {
            get { return providedPorts; }
        }

        /// <summary>
        /// Consumed ports of the elements (port type by port id), by element id.
        /// </summary>
        public Dictionary<string, Dictionary<string, Type>> ConsumedPorts
        {
            get { return consumedPorts; }
        }

        public void RegisterConsumedPort(string architectureElementId, string consumedPortId, Type consumedportType)
        {
            // Registering the same port id again for an element replaces the earlier type.
            GetPorts(consumedPorts, architectureElementId)[consumedPortId] = consumedportType;
        }

        public void RegisterProvidedPort(string architectureElementId, string providedPortId, IFunctionalPort providedPort)
        {
            GetPorts(providedPorts, architectureElementId)[providedPortId] = providedPort;
        }

        public void UnregisterConsumedPorts(string architectureElementId)
        {
            // Removes all of the element's ports at once; an unknown id changes nothing.
            consumedPorts.Remove(architectureElementId);
        }

        public void UnregisterProvidedPorts(string architectureElementId)
        {
            providedPorts.Remove(architectureElementId);
        }

        public void NotifyErrorMessage(ErrorMessage errorMessage)
        {
            // Errors of the elements go to the kernel's services manager with their level
            // unchanged.
            modulesManager.Kernel.ServicesManager.NotifyError(errorMessage.Level, errorMessage.Message);
        }

        public void Save(XmlElement parentData)
        {
            XmlElement moduleData = parentData.OwnerDocument.CreateElement(_DATA_MODULE_NAME);
            moduleData.SetAttribute(_DATA_ID_ATTRIBUTE, id);
            parentData.AppendChild(moduleData);
            // Each element appends its own Element node inside this Module node, in element order.
            foreach (ArchitectureElement element in elements)
            {
                element.Save(moduleData);
            }
        }

        /// <summary>
        /// Hands each element the data saved under its id, when they are compatible with it.
        /// </summary>
        public void LoadData(XmlElement elementData)
        {
            foreach (XmlNode node in elementData.ChildNodes)
            {
                XmlElement data = node as XmlElement;
                // Text, comments and other kinds of child node are skipped.
                if (data != null && data.Name == _DATA_ELEMENT_NAME)
                {
                    // The element is found by the id attribute. If two Element nodes carry the
                    // same id, both are handed to it in document order.
                    ArchitectureElement element = elements.Find(e => e.Id == data.GetAttribute(_DATA_ID_ATTRIBUTE));
                    // An element with no matching node, or whose CheckDataCompatibility refuses
                    // the version, gets no LoadData call.
                    if (element != null && element.CheckDataCompatibility(data))
                    {
                        element.LoadData(data);
                    }
                }
            }
        }

        private static Dictionary<string, T> GetPorts<T>(Dictionary<string, Dictionary<string, T>> ports, string elementId)
        {
            Dictionary<string, T> elementPorts;
            // The inner table is created on an element's first port, so the Register calls need no
            // prior setup.
            if (!ports.TryGetValue(elementId, out elementPorts))
            {
                elementPorts = new Dictionary<string, T>();
                ports.Add(elementId, elementPorts);
            }
            return elementPorts;
        }
    }
}
