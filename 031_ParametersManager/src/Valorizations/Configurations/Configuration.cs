/*
 * Holds the valorized state of one configuration: its parameters, its nested configurations, its
 * own attributes from the base set, and attributes linked in from elsewhere. Model.UpdateLinks
 * fills the linked attributes through AddAttribute after the tree is built. From then on,
 * GetAttribute, GetAttributes and GetChild resolve an id against own attributes first and linked
 * ones second. AddParameter and AddSubConfiguration set Parent, which UpdatePathes needs to build
 * this configuration's path under its parent. Persistence flags and the persistent parameter
 * attribute names are copied from the descriptor once, in the constructor, and read by the
 * configuration serializer.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Descriptors.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Configurations
{
    internal sealed class Configuration : AttributeSet, IConfiguration
    {
        /// <summary>
        /// Copied from the descriptor at construction and read through IsPersistent. The
        /// configuration serializer writes nothing for a configuration where it is false.
        /// </summary>
        public bool isPersistent;

        /// <summary>
        /// Attribute names that the serializer passes on when it saves each parameter. They are
        /// taken from the descriptor once and not refreshed.
        /// </summary>
        private readonly string[] persistentAttributes;

        /// <summary>
        /// Stays null until the first AddAttribute call, so every reader checks for null first.
        /// Keys are local ids, which may differ from the linked attribute's own Id.
        /// </summary>
        private Dictionary<String, IExtendedAttribute> linkedAttributes;

        private ElementDictionary<Parameter> parameters = new ElementDictionary<Parameter>();

        private ElementDictionary<Configuration> subConfigurations = new ElementDictionary<Configuration>();

        public Configuration(string myId, IConfigurationDescriptor myDescriptor) : base(myId, myDescriptor)
        {
            this.IsRoot = myDescriptor.IsRoot;
            this.isPersistent = myDescriptor.IsPersistent;
            persistentAttributes = myDescriptor.GetPersistentParameterAttributes();
        }

        public bool IsRoot { get; private set; }

        public IList<IParameter> GetParameters()
        {
            // Copies into a new list under the lock, so the caller can iterate it without holding
            // the lock. The list is a snapshot and does not follow later additions.
            lock (parameters)
            {
                IList<IParameter> results = new List<IParameter>(parameters.Count);
                foreach (Parameter parameter in parameters.Values)
                {
                    results.Add(parameter);
                }

                return results;
            }
        }

        public IList<IConfiguration> GetSubConfigurations()
        {
            lock (subConfigurations)
            {
                IList<IConfiguration> results = new List<IConfiguration>(subConfigurations.Count);
                foreach (IConfiguration subConfiguration in subConfigurations.Values)
                {
                    results.Add(subConfiguration);
                }

                return results;
            }
        }

        public IParameter GetParameter(string parameterId)
        {
            IParameter result = null;
            // A null id returns null instead of reaching the dictionary lookup.
            if (parameterId != null)
            {
                if (Parameters.ContainsKey(parameterId))
                {
                    result = Parameters[parameterId];
                }
            }

            return result;
        }

        public IConfiguration GetSubConfiguration(string configurationId)
        {
            IConfiguration result = null;
            if (configurationId != null)
            {
                if (SubConfigurations.ContainsKey(configurationId))
                {
                    result = SubConfigurations[configurationId];
                }
            }

            return result;
        }

        new public IConfigurationDescriptor GetDescriptor()
        {
            return null;
        }

        public override IElement GetChild(String childPath)
        {
            IElement foundChild = null;

            // Only the first node of the path is resolved here. Its type tag picks the collection,
            // and any remaining nodes are handed to the found child. An unknown tag or a missing
            // id leaves foundChild null, and the whole lookup then returns null.
            String firstNode = ElementPath._GetFirstNode(childPath);
            String childType = ElementPath._GetFirstElementType(firstNode);
            String childId = ElementPath._GetFirstElementId(firstNode);
            switch (childType)
            {
                case "CFG":
                    if (SubConfigurations.ContainsKey(childId))
                    {
                        foundChild = SubConfigurations[childId];
                    }

                    break;
                case "PRM":
                    if (Parameters.ContainsKey(childId))
                    {
                        foundChild = Parameters[childId];
                    }

                    break;
                case "ATB":
                    bool found = false;
                    // Own attributes are checked before linked ones, so an own attribute hides a
                    // linked one with the same id, as in GetAttribute and GetAttributes.
                    if (MyAttributes != null)
                    {
                        found = MyAttributes.ContainsKey(childId);
                    }

                    if (found)
                    {
                        foundChild = MyAttributes[childId];
                    }
                    else
                    {
                        if (linkedAttributes != null)
                        {
                            found = LinkedAttributes.ContainsKey(childId);
                            if (found)
                            {
                                foundChild = LinkedAttributes[childId];
                            }
                        }
                    }

                    break;
            }

            if (foundChild != null)
            {
                // Example: a path with a CFG node followed by a PRM node finds the
                // sub-configuration here, strips the CFG node, and asks that sub-configuration to
                // resolve the PRM node.
                childPath = ElementPath._RemoveFirstNode(childPath);
                if (!string.IsNullOrEmpty(childPath))
                {
                    foundChild = foundChild.GetChild(childPath);
                }
            }

            return foundChild;
        }

        public void AddParameter(Parameter parameter)
        {
            // A duplicate id is ignored without error, and Parent is set only on the instance
            // actually stored.
            if (parameter != null && !Parameters.ContainsKey(parameter.Id))
            {
                Parameters.Add(parameter);
                parameter.Parent = this;
            }
        }

        public void AddSubConfiguration(Configuration subConfiguration)
        {
            if (subConfiguration != null && !SubConfigurations.ContainsKey(subConfiguration))
            {
                SubConfigurations.Add(subConfiguration);
                subConfiguration.Parent = this;
            }
        }

        public override String UpdatePathes()
        {
            // Needs Parent, which is set only when this configuration is added to a model or to
            // another configuration.
            return ElementPath._CreatePath(Parent.Path, "CFG", Id);
        }

        /// <summary>
        /// Returns a new dictionary, so callers may change it freely. Null means neither own nor
        /// linked attributes exist. A linked id equal to an own id keeps the own attribute.
        /// </summary>
        public override Dictionary<string, IExtendedAttribute> GetAttributes()
        {
            Dictionary<string, IExtendedAttribute> results = null;
            Dictionary<string, IExtendedAttribute> attributes = base.GetAttributes();
            if (attributes != null)
            {
                results = new Dictionary<string, IExtendedAttribute>(attributes);
            }

            if (linkedAttributes != null)
            {
                lock (linkedAttributes)
                {
                    if (attributes == null)
                    {
                        results = new Dictionary<string, IExtendedAttribute>();
                    }

                    foreach (KeyValuePair<string, IExtendedAttribute> keyValuePair in linkedAttributes)
                    {
                        if (!results.ContainsKey(keyValuePair.Key))
                        {
                            results.Add(keyValuePair.Key, keyValuePair.Value);
                        }
                    }
                }
            }

            return results;
        }

        public override IExtendedAttribute GetAttribute(string attributeId)
        {
            // Tries the base lookup first; linked attributes are consulted only when no own
            // attribute has this id.
            IExtendedAttribute result = base.GetAttribute(attributeId);
            if (result == null)
            {
                if (linkedAttributes != null)
                {
                    if (LinkedAttributes.ContainsKey(attributeId))
                    {
                        result = LinkedAttributes[attributeId];
                    }
                }
            }

            return result;
        }

        public void AddAttribute(string localId, Attributes.Attribute attribute)
        {
            // The dictionary is created lazily on the first link. A local id that is already taken
            // makes the call do nothing, so the first link registered under an id wins.
            if (linkedAttributes == null)
            {
                linkedAttributes = new Dictionary<string, IExtendedAttribute>();
            }
            if (!LinkedAttributes.ContainsKey(localId))
            {
                LinkedAttributes.Add(localId, attribute);
            }
        }

        private Dictionary<String, IExtendedAttribute> LinkedAttributes
        {
            get => linkedAttributes;
            set => linkedAttributes = value;
        }

        private ElementDictionary<Parameter> Parameters
        {
            get => parameters;
            set => parameters = value;
        }

        private ElementDictionary<Configuration> SubConfigurations
        {
            get => subConfigurations;
            set => subConfigurations = value;
        }

        public string[] PersistentParameterAttributes => persistentAttributes;

        public bool IsPersistent => isPersistent;
    }
}
