/*
 * Acts as the root of a valorized tree: it owns the top-level configurations, groups, data types
 * and versioned files, and resolves element paths that start at the model. Once the configurations
 * and groups are added, UpdateLinks connects attributes referenced by the descriptor.
 * UpdateExternalLinks then connects group parameters, which may live in other models or on other
 * devices, through the owning brick. Both read the descriptor, so they must run before
 * ReleaseDescriptor clears it. The model's path is built from valorizedModelId, which starts as
 * the constructor id and can be changed without changing the element id.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using Tools.Collection;

namespace ParametersManager.Valorizations.Model
{
    internal sealed class Model : Element, IModel
    {
        private IModelDescriptor descriptor;

        /// <summary>
        /// Files are keyed by name and version together; AddFile takes both keys from the file
        /// itself.
        /// </summary>
        private readonly DoubleDictionnary<string, string, File> files;

        private readonly ElementDictionary<Configuration> configurations = new ElementDictionary<Configuration>();

        private readonly ElementDictionary<Group> groups = new ElementDictionary<Group>();

        /// <summary>
        /// Filled from the descriptor in the constructor and again by UpdateDataTypes. GetChild
        /// reads it to resolve TYP nodes.
        /// </summary>
        private readonly DataTypes dataTypes = new DataTypes();

        private bool saved = false;

        /// <summary>
        /// Id used in this model's path. It starts equal to the element id and is changed only by
        /// ChangeValorizedModelId.
        /// </summary>
        private string valorizedModelId = string.Empty;

        /// <summary>
        /// An empty value means the id is not set, and PMId then falls back to the base value.
        /// </summary>
        private string valorizedPMId = string.Empty;

        /// <summary>
        /// Set by UpdateExternalLinks to the brick passed in; it stays null until that call.
        /// </summary>
        private ParametersManagerBrick environmentPm;

        public Model(string myId, IModelDescriptor myDescriptor) : base(myId)
        {
            // Data types and the persistence and release flags are read here, before any release
            // can clear the descriptor.
            this.descriptor = myDescriptor;
            files = new DoubleDictionnary<string, string, File>();
            valorizedModelId = myId;
            foreach (IDataType dataType in myDescriptor.GetDataTypes())
            {
                dataTypes.AddDescriptor(dataType);
            }

            IsPersistent = this.descriptor.IsPersistent;
            DescriptorReleaseEnabled = myDescriptor.DescriptorReleaseEnabled();
        }

        public void UpdateDataTypes()
        {
            // Does nothing once ReleaseDescriptor has cleared the descriptor, so data types can
            // only be refreshed while the descriptor is kept.
            if (descriptor != null)
            {
                foreach (IDataType dataType in descriptor.GetDataTypes())
                {
                    dataTypes.AddDescriptor(dataType);
                }
            }
        }


        public bool Saved()
        {
            return saved;
        }

        public void ChangeValorizedModelId(string modelId)
        {
            valorizedModelId = modelId;
        }

        public IList<IConfiguration> GetConfigurations()
        {
            lock (configurations)
            {
                IList<IConfiguration> results = new List<IConfiguration>(configurations.Count);
                foreach (Configuration configuration in configurations.Values)
                {
                    results.Add(configuration);
                }

                return results;
            }
        }

        /// <summary>
        /// Only looks at configurations added to this model with AddConfiguration. Nested
        /// sub-configurations are reached through GetChild paths instead.
        /// </summary>
        public IConfiguration GetConfiguration(string configurationId)
        {
            lock (configurations)
            {
                IConfiguration result = null;
                if (configurations.ContainsKey(configurationId))
                {
                    result = configurations[configurationId];
                }

                return result;
            }
        }

        /// <summary>
        /// Filters on IsRoot and copies under the lock, like GetConfigurations.
        /// </summary>
        public IList<IConfiguration> GetRootConfigurations()
        {
            lock (configurations)
            {
                IList<IConfiguration> results = new List<IConfiguration>(configurations.Count);
                foreach (IConfiguration configuration in configurations.Values)
                {
                    if (configuration.IsRoot)
                    {
                        results.Add(configuration);
                    }
                }

                return results;
            }
        }

        public IGroup GetGroup(string groupId)
        {
            lock (groups)
            {
                IGroup result = null;
                if (groups.ContainsKey(groupId))
                {
                    result = groups[groupId];
                }

                return result;
            }
        }

        public IList<IGroup> GetRootGroups()
        {
            lock (groups)
            {
                IList<IGroup> results = new List<IGroup>(groups.Count);
                foreach (IGroup group in groups.Values)
                {
                    if (group.IsRoot)
                    {
                        results.Add(group);
                    }
                }

                return results;
            }
        }

        public IList<IGroup> GetGroups()
        {
            lock (groups)
            {
                IList<IGroup> results = new List<IGroup>(groups.Count);
                foreach (Group group in groups.Values)
                {
                    results.Add(group);
                }

                return results;
            }
        }

        public IModelDescriptor GetDescriptor()
        {
            return descriptor;
        }

        public byte[] GetFileContent(string fileName, string fileVersion)
        {
            // The name and version pair selects one entry added through AddFile; FileExists tests
            // the same pair.
            return files[fileName, fileVersion].EncodeFileContent();
        }

        public bool SetFileContent(string fileName, string fileVersion, byte[] fileContent)
        {
            return files[fileName, fileVersion].SetFileContent(fileContent);
        }

        public bool FileExists(string fileName, string fileVersion)
        {
            return files.ContainsKeys(fileName, fileVersion);
        }

        public ParametersManagerBrick GetEnvironmentPm()
        {
            return environmentPm;
        }

        public override IElement GetChild(string childPath)
        {
            IElement foundChild = null;

            string firstNode = ElementPath._GetFirstNode(childPath);
            string childType = ElementPath._GetFirstElementType(firstNode);
            string childId = ElementPath._GetFirstElementId(firstNode);
            switch (childType)
            {
                case "CFG":
                    if (configurations.ContainsKey(childId))
                    {
                        foundChild = configurations[childId];
                    }

                    break;
                case "GRP":
                    if (groups.ContainsKey(childId))
                    {
                        foundChild = groups[childId];
                    }

                    break;
                case "TYP":
                    // A TYP node is resolved together with the node after it. The TYP node is
                    // stripped here, and only a following ATB node selects an inner attribute of
                    // the data type. Any other following node, or a data type without child
                    // access, leaves foundChild null.
                    if (GetDataType(childId) is IDataTypeChildAccess dataType)
                    {
                        childPath = ElementPath._RemoveFirstNode(childPath);
                        childType = ElementPath._GetFirstElementType(childPath);
                        childId = ElementPath._GetFirstElementId(childPath);
                        if (childType == "ATB")
                        {
                            foundChild = dataType.GetInnerAttribute(childId);
                        }
                    }

                    break;
            }

            if (foundChild != null)
            {
                // Strips the node just matched. For TYP, that is the ATB node, because the TYP
                // node was already removed above. Example: a path of TYP, ATB, then one more node
                // leaves that last node for the inner attribute to resolve.
                childPath = ElementPath._RemoveFirstNode(childPath);
                if (!string.IsNullOrEmpty(childPath))
                {
                    foundChild = foundChild.GetChild(childPath);
                }
            }

            return foundChild;
        }

        public void ReleaseDescriptor()
        {
            // Clears the descriptor only when the descriptor enabled release at construction.
            // Afterwards GetDescriptor returns null and UpdateDataTypes stops adding types.
            if (DescriptorReleaseEnabled)
            {
                descriptor = null;
            }
        }

        public bool DescriptorReleaseEnabled { get; set; }

        public IDataType GetDataType(string dataTypeId)
        {
            if (dataTypes == null)
            {
                return null;
            }

            return dataTypes.GetDescriptor(dataTypeId);
        }

        public void AddConfiguration(Configuration configuration)
        {
            if (configuration != null)
            {
                lock (configurations)
                {
                    // A duplicate is ignored. Parent is set under the same lock, so the added
                    // configuration can build its path from this model.
                    if (!configurations.ContainsKey(configuration))
                    {
                        configurations.Add(configuration);
                        configuration.Parent = this;
                    }
                }
            }
        }

        public void AddGroup(Group group)
        {
            if (group != null)
            {
                lock (groups)
                {
                    if (!groups.ContainsKey(group))
                    {
                        groups.Add(group);
                        group.Parent = this;
                    }
                }
            }
        }

        public void AddFile(File file)
        {
            string fileName = file.GetName();
            string fileVersion = file.GetVersion();

            files.Add(fileName, fileVersion, file);
        }

        public override string UpdatePathes()
        {
            // Uses the valorized id rather than the element id, so ChangeValorizedModelId changes
            // this path.
            return "MDL" + '#' + valorizedModelId;
        }

        public override string PMId
        {
            get
            {
                // A null or empty value both count as unset.
                if (string.IsNullOrEmpty(valorizedPMId))
                {
                    return base.PMId;
                }

                return valorizedPMId;
            }
            set
            {
                valorizedPMId = value;
            }
        }

        public void UpdateLinks()
        {
            // For each configuration, descriptor links are resolved by path from the model root
            // with GetChild. Targets that are missing or are not an Attribute are skipped.
            // Configuration links store the attribute under a local id, and parameter links attach
            // attributes to parameters found by id in that configuration.
            foreach (Configuration configuration in configurations.Values)
            {
                var configurationDescriptor =
                    descriptor.GetConfigurationDescriptor(configuration.Id);
                foreach (KeyValuePair<string, string> linkToAttribute in
                    configurationDescriptor.GetLinksToAttribute())
                {
                    if (GetChild(linkToAttribute.Value) is Attributes.Attribute attribute)
                    {
                        configuration.AddAttribute(linkToAttribute.Key, attribute);
                    }
                }

                foreach (KeyValuePair<string, IDictionary<string, string>> parameterLinks
                    in configurationDescriptor.GetParameterLinksToAttribute())
                {
                    // parameterLinks.Key is a parameter id inside this configuration. Each inner
                    // entry maps a local attribute id to an attribute path.
                    if (configuration.GetParameter(parameterLinks.Key) is Parameter parameter)
                    {
                        foreach (KeyValuePair<string, string> parameterLink in parameterLinks.Value)
                        {
                            if (GetChild(parameterLink.Value) is Attributes.Attribute attribute)
                            {
                                parameter.AddAttribute(parameterLink.Key, attribute);
                            }
                        }
                    }
                }
            }

            // Groups get only their direct attribute links here; their parameter links are handled
            // by UpdateExternalLinks.
            foreach (Group group in groups.Values)
            {
                foreach (KeyValuePair<string, string> linkToAttribute
                    in descriptor.GetGroupDescriptor(group.Id).GetLinksToAttribute())
                {
                    if (GetChild(linkToAttribute.Value) is Attributes.Attribute attribute)
                    {
                        group.AddAttribute(linkToAttribute.Key, attribute);
                    }
                }
            }
        }

        public void UpdateExternalLinks(ParametersManagerBrick owner)
        {
            environmentPm = owner;
            foreach (Group group in groups.Values)
            {
                foreach (var linkToParameter in descriptor.GetGroupDescriptor(group.Id).GetLinksToParameter())
                {
                    var parameterLink = linkToParameter.Value;
                    // A link may start with a device node and then a model node, separated by '|',
                    // before the parameter path.
                    string deviceSocket = "DEV" + '#';
                    string modelSocket = "MDL" + '#';


                    string deviceId = string.Empty;
                    string modelId = string.Empty;
                    string prmId = string.Empty;
                    IModel model = null;


                    if (parameterLink.StartsWith(deviceSocket))
                    {
                        // Example: DEV#d|MDL#m|PRM#p gives deviceId DEV#d, tag included, and
                        // leaves MDL#m|PRM#p after the leading separator is dropped.
                        deviceId = parameterLink.Substring(0, parameterLink.IndexOf('|'));
                        parameterLink = parameterLink.Replace(deviceId, string.Empty).Substring(1);
                    }

                    if (parameterLink.StartsWith(modelSocket))
                    {
                        // Continuing the example: mdlId is MDL#m, modelId becomes m, and prmId
                        // becomes PRM#p. A link without a model node leaves modelId and prmId
                        // empty.
                        string mdlId = parameterLink.Substring(0, parameterLink.IndexOf('|'));
                        modelId = mdlId.Replace(modelSocket, string.Empty);
                        prmId = parameterLink.Replace(mdlId, string.Empty).Substring(1);
                    }
                    
                    if (!string.IsNullOrEmpty(deviceId))
                    {
                        // With a device, the model comes from the first brick whose architecture
                        // owner id ends with the device id and which returns a model for modelId.
                        // Without a device, the owner brick itself is asked.
                        foreach (ParametersManagerBrick pmBrick in owner.Kernel.ElementsProvider
                                                                      .GetElements<ParametersManagerBrick>())
                        {
                            if (pmBrick.ArchitectureOwner != null &&
                                pmBrick.ArchitectureOwner.Id.EndsWith(deviceId))
                            {
                                if (pmBrick.GetModel(modelId) is IModel m)
                                {
                                    model = m;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        model = owner.GetModel(modelId);
                    }

                    // The old parameter under this key is removed before rebinding, so a target
                    // that is not found leaves the key empty rather than pointing at the previous
                    // parameter. If no model is found, the key is also cleared. If a model is
                    // found but there is no parameter path, nothing changes.
                    if (model != null && !string.IsNullOrEmpty(prmId))
                    {
                        var parameter = model.GetChild(prmId) as Parameter;
                        group.RemoveParameter(linkToParameter.Key);
                        if (parameter != null)
                        {
                            group.AddParameter(parameter, linkToParameter.Key);
                        }
                    }
                    else if (model == null)
                    {
                        group.RemoveParameter(linkToParameter.Key);
                    }
                }
            }
        }

        public bool IsPersistent { get; private set; }
    }
}
