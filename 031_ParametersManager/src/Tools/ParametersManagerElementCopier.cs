/*
 * Copies a chosen set of attribute values from the parameters of one configuration to the
 * parameters with the same ids in another. The caller registers source-to-target attribute id
 * pairs with AddAttributeToCopy, may set groupToExclude, and then calls CopyConfiguration or
 * CopyParameter. Reset clears both settings. These settings persist across calls until Reset is
 * called. Ids are not renamed: target parameters are found by their source id, and attributes by
 * the registered map.
 */
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using System.Collections.Generic;

namespace ParametersManager.Tools
{
    /// <summary>
    /// Utilitary class to copy functional part of a model.
    /// </summary>
    public class ParametersManagerElementCopier
    {
        private const string _ErrorMsgCantFindParameterAttribute = "{0}-{1} : the attribute \"{2}\" can't be found in parameter \"{3}\".";
        private const string _FunctionNameCopyParameter = "CopyParameter";

        /// <summary>
        /// Keys are source attribute ids and values are target ids. Add throws on a repeated source
        /// id, but several sources may name the same target, in which case later copies overwrite
        /// earlier ones in enumeration order.
        /// </summary>
        private readonly Dictionary<string, string> attributesToCopy = new Dictionary<string, string>();
        public void Reset()
        {
            attributesToCopy.Clear();
            groupToExclude = null;
        }
        public void AddAttributeToCopy(string sourceAttributeId, string targetAttributeId)
        {
            attributesToCopy.Add(sourceAttributeId, targetAttributeId);
        }

        private void CopyProperty(IAttribute sourceProperty, IAttribute targetProperty)
        {
            targetProperty.ChangeFromString(this, sourceProperty.AsString());
        }

        /// <summary>
        /// Only the attribute's own value is copied, as a string; its properties are not visited.
        /// </summary>
        private void CopyAttribute(IExtendedAttribute sourceAttribute, IExtendedAttribute targetAttribute)
        {
            targetAttribute.ChangeFromString(this, sourceAttribute.AsString());
        }

        public void CopyParameter(IParameter sourceParameter, IParameter targetParameter)
        {
            // With no registered pairs, nothing is copied.
            if (attributesToCopy.Count > 0)
            {
                foreach (KeyValuePair<string, string> attributeEntry in attributesToCopy)
                {
                    // Each registered pair is looked up on both sides independently, so one
                    // parameter may receive only some of the pairs.
                    IExtendedAttribute sourceAttribute = sourceParameter.GetAttribute(attributeEntry.Key);
                    // Source attributes missing from this parameter are skipped silently; the
                    // target is checked the same way.
                    if (sourceAttribute != null)
                    {
                        IExtendedAttribute targetAttribute = targetParameter.GetAttribute(attributeEntry.Value);
                        if (targetAttribute != null)
                        {
                            CopyAttribute(sourceAttribute, targetAttribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parameters of this group, matched by id, are left out of CopyConfiguration; null means
        /// nothing is excluded.
        /// </summary>
        public IGroup groupToExclude;

        public void CopyConfiguration(IConfiguration sourceConfiguration, IConfiguration targetConfiguration)
        {
            IList<IParameter> sourceParameters = sourceConfiguration.GetParameters();
            IDictionary<string, IParameter> sourceParametersDictionnary = new Dictionary<string, IParameter>();

            foreach (IParameter sourceParameter in sourceParameters)
            {
                // Add throws if two source parameters share an id.
                sourceParametersDictionnary.Add(sourceParameter.Id, sourceParameter);
            }

            if (groupToExclude != null)
            {
                foreach (IParameter excludedParameter in groupToExclude.GetParameters())
                {
                    // Removing an id that is not present does nothing, so group members outside
                    // this configuration are harmless.
                    sourceParametersDictionnary.Remove(excludedParameter.Id);
                }
            }

            // Only the configuration's direct parameters are visited; sub-configurations are not
            // descended into.
            foreach (KeyValuePair<string, IParameter> sourceParameterEntry in sourceParametersDictionnary)
            {
                IParameter sourceParameter = sourceParameterEntry.Value;
                IParameter targetParameter = targetConfiguration.GetParameter(sourceParameter.Id);
                if (targetParameter != null)
                {
                    CopyParameter(sourceParameter, targetParameter);
                }
            }
        }
    }
}
