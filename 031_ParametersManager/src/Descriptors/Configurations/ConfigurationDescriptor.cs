/*
 * Describes a configuration. It inherits AttributeSetDescriptor for its own attributes and also
 * holds parameter descriptors, sub-configurations and per-parameter attribute overrides.
 * Parameters come first from the template, copied in the constructor, then from
 * AddParameterDescriptor. Overrides for a parameter's attributes live in an attribute set created
 * for that parameter on its first write. The parameter getters return that override when it is not
 * null and otherwise ask the parameter descriptor. Adding a sub-configuration marks it as no
 * longer root.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Descriptors.RemoteAccess;

namespace ParametersManager.Descriptors.Configurations
{
    /// <summary>
    /// Describes a configuration: its own attributes, the parameters it holds with the values
    /// their attributes take in it, and its sub-configurations.
    /// </summary>
    public class ConfigurationDescriptor : AttributeSetDescriptor, IConfigurationDescriptor
    {
        private readonly string id;
        private readonly bool isPersistent;
        /// <summary>
        /// Stored and returned as the same array, so changes through either side are shared.
        /// </summary>
        private readonly string[] persistentParameterAttributes;
        private readonly ConfigurationDescriptor template;
        private readonly List<IParameterDescriptor> parameters = new List<IParameterDescriptor>();
        private readonly List<IConfigurationDescriptor> subConfigurations = new List<IConfigurationDescriptor>();
        /// <summary>
        /// Per parameter id, an attribute set that holds only overrides; AddAttribute is never
        /// called on it.
        /// </summary>
        private readonly Dictionary<string, AttributeSetDescriptor> parameterAttributes = new Dictionary<string, AttributeSetDescriptor>();
        /// <summary>
        /// Parameter id to that parameter's map of local id to path.
        /// </summary>
        private readonly Dictionary<string, IDictionary<string, string>> parameterLinksToAttribute = new Dictionary<string, IDictionary<string, string>>();

        public ConfigurationDescriptor(string myId, bool asPersistent, string[] myPersistentParameterAttributes, ConfigurationDescriptor myTemplate)
        {
            id = myId;
            isPersistent = asPersistent;
            persistentParameterAttributes = myPersistentParameterAttributes;
            template = myTemplate;
            // Every configuration starts as root; only being added as a sub-configuration clears
            // it.
            IsRoot = true;
            if (template != null)
            {
                // Copies only the template's parameter list as it stands now. Parameters added to
                // the template later, its sub-configurations and its overrides are not carried
                // over.
                foreach (IParameterDescriptor parameter in template.GetParameterDescriptors())
                {
                    AddParameterDescriptor(parameter);
                }
            }
        }

        public string Id
        {
            get { return id; }
        }

        public bool IsPersistent
        {
            get { return isPersistent; }
        }

        /// <summary>
        /// False once the configuration is held by another one.
        /// </summary>
        public bool IsRoot { get; set; }

        public IConfigurationDescriptor GetTemplate()
        {
            return template;
        }

        public void AddParameterDescriptor(IParameterDescriptor parameterDescriptor)
        {
            // Null and an instance already present are ignored; a different descriptor with the
            // same Id is still added.
            if (parameterDescriptor != null && !parameters.Contains(parameterDescriptor))
            {
                parameters.Add(parameterDescriptor);
            }
        }

        public IList<IParameterDescriptor> GetParameterDescriptors()
        {
            return parameters;
        }

        public IParameterDescriptor GetParameterDescriptor(string parameterId)
        {
            // The first parameter with this Id, or null.
            return parameters.Find(p => p.Id == parameterId);
        }

        public void AddSubConfigurationDescriptor(ConfigurationDescriptor subConfigurationDescriptor)
        {
            if (subConfigurationDescriptor != null && !subConfigurations.Contains(subConfigurationDescriptor))
            {
                subConfigurations.Add(subConfigurationDescriptor);
                // Nothing here sets IsRoot back to true, and the same descriptor can be added to
                // several parents.
                subConfigurationDescriptor.IsRoot = false;
            }
        }

        public IList<IConfigurationDescriptor> GetSubConfigurationDescriptors()
        {
            return subConfigurations;
        }

        public IConfigurationDescriptor GetSubConfigurationDescriptor(string configurationDescriptorId)
        {
            return subConfigurations.Find(c => c.Id == configurationDescriptorId);
        }

        /// <summary>
        /// Creates and stores the override set on first use; the getters use TryGetValue and so
        /// never create one.
        /// </summary>
        private AttributeSetDescriptor ParameterAttributes(string parameterId)
        {
            AttributeSetDescriptor result;
            if (!parameterAttributes.TryGetValue(parameterId, out result))
            {
                result = new AttributeSetDescriptor();
                parameterAttributes[parameterId] = result;
            }
            return result;
        }

        public void SetParameterAttributeDefaultValue(string parameterId, string attributeId, string value)
        {
            ParameterAttributes(parameterId).SetAttributeDefaultValue(attributeId, value);
        }

        public void SetParameterAttributeRange(string parameterId, string attributeId, string range)
        {
            ParameterAttributes(parameterId).SetAttributeRange(attributeId, range);
        }

        public void SetParameterAttributeExternalLinkData(string parameterId, string attributeId, ExternalLinkData linkData)
        {
            ParameterAttributes(parameterId).SetAttributeExternalLinkData(attributeId, linkData);
        }

        /// <summary>
        /// The value the parameter's attribute takes in this configuration, else the parameter's.
        /// </summary>
        public string GetParameterAttributeDefaultValue(string parameterId, string attributeId)
        {
            AttributeSetDescriptor own;
            string result = null;
            if (parameterAttributes.TryGetValue(parameterId, out own))
            {
                // The override set has no descriptors, so without a stored value it finds neither
                // an attribute nor a type and returns null. That null is what lets the parameter
                // answer.
                result = own.GetAttributeDefaultValue(attributeId);
            }
            // A stored null also falls through to the parameter, unlike AttributeDescriptor, where
            // a stored null is returned.
            if (result == null)
            {
                IParameterDescriptor parameter = GetParameterDescriptor(parameterId);
                result = parameter != null ? parameter.GetAttributeDefaultValue(attributeId) : null;
            }
            return result;
        }

        /// <summary>
        /// Same order as for default values: this configuration's stored range, then the
        /// parameter's own, then null.
        /// </summary>
        public string GetParameterAttributeRange(string parameterId, string attributeId)
        {
            AttributeSetDescriptor own;
            string result = null;
            if (parameterAttributes.TryGetValue(parameterId, out own))
            {
                result = own.GetAttributeRange(attributeId);
            }
            if (result == null)
            {
                IParameterDescriptor parameter = GetParameterDescriptor(parameterId);
                result = parameter != null ? parameter.GetAttributeRange(attributeId) : null;
            }
            return result;
        }

        /// <summary>
        /// A link stored for this configuration wins; otherwise the parameter descriptor's link, or
        /// null when the parameter is unknown.
        /// </summary>
        public ExternalLinkData GetParameterAttributeExternalLinkData(string parameterId, string attributeId)
        {
            AttributeSetDescriptor own;
            ExternalLinkData result = null;
            if (parameterAttributes.TryGetValue(parameterId, out own))
            {
                result = own.GetAttributeExternalLinkData(attributeId);
            }
            if (result == null)
            {
                IParameterDescriptor parameter = GetParameterDescriptor(parameterId);
                result = parameter != null ? parameter.GetAttributeExternalLinkData(attributeId) : null;
            }
            return result;
        }

        public void AddParameterLinkToAttribute(string parameterId, string localId, string path)
        {
            IDictionary<string, string> links;
            // The inner map is created on the first link for a parameter; a repeated local id
            // replaces the path.
            if (!parameterLinksToAttribute.TryGetValue(parameterId, out links))
            {
                links = new Dictionary<string, string>();
                parameterLinksToAttribute[parameterId] = links;
            }
            links[localId] = path;
        }

        public IDictionary<string, IDictionary<string, string>> GetParameterLinksToAttribute()
        {
            // The live nested maps, not copies.
            return parameterLinksToAttribute;
        }

        public string[] GetPersistentParameterAttributes()
        {
            return persistentParameterAttributes;
        }
    }
}
