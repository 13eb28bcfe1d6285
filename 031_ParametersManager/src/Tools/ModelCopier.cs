/*
 * Copies values from one configuration tree into another, pairing each element with its
 * counterpart by a suffix rename: an id ending in "_" + SourceKeyword maps to the same stem ending
 * in "_" + DestinationKeyword, and any other id maps to itself. CopyConfiguration is the public
 * entry point. It copies the configuration's own attributes, then the attributes of each
 * parameter, then recurses into sub-configurations. At each level it looks up the destination
 * element under the renamed id and skips it when it is absent. Values move as strings through
 * AsString and ChangeFromString, with the copier passed as the sender, so both keywords should be
 * set before copying.
 */
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using System.Collections.Generic;

namespace ParametersManager.Tools
{
    /// <summary>
    /// Utilitary class to copy functional parts of a model.
    /// </summary>
    public sealed class ModelCopier
    {
        private string sourceKeyword;
        private string destinationKeyword;

        private const string _ErrorMsgCantFindAttributeProperty = "{0}-{1} : the property \"{2}\" can't be found in attribute \"{3}\".";
        private const string _FunctionNameCopyAttribute = "CopyAttribute";
        private const string _ErrorMsgCantFindParameterAttribute = "{0}-{1} : the attribute \"{2}\" can't be found in parameter \"{3}\".";
        private const string _FunctionNameCopyParameter = "CopyParameter";
        private const string _ErrorMsgCantFindConfigurationAttribute = "{0}-{1} : the attribute \"{2}\" can't be found in configuration \"{3}\".";
        private const string _FunctionNameCopyConfiguration = "CopyConfiguration";
        private const string _ErrorMsgCantFindConfigurationParameter = "{0}-{1} : the parameter \"{2}\" can't be found in configuration \"{3}\".";
        private const string _ErrorMsgCantFindConfigurationSubConfiguration = "{0}-{1} : the sub configuration \"{2}\" can't be found in configuration \"{3}\".";

        /// <summary>
        /// Gets or set the keyword to mark the source parameter (typically "A|B").
        /// </summary>
        public string SourceKeyword
        {
            get
            {
                return sourceKeyword;
            }
            set
            {
                sourceKeyword = value;
            }
        }

        /// <summary>
        /// Gets or set the keyword to mark the destination parameter (typically "A|B").
        /// </summary>
        public string DestinationKeyword
        {
            get
            {
                return destinationKeyword;
            }
            set
            {
                destinationKeyword = value;
            }
        }

        /// <summary>
        /// Returns the id with its source suffix swapped for the destination suffix. For example,
        /// with SourceKeyword "A", DestinationKeyword "B" and id "Speed_A" (length 7),
        /// indexToRemove is 7 - 1 - 1 = 5, so Substring gives "Speed" and the result is "Speed_B".
        /// An id such as "Speed_C" is returned unchanged.
        /// </summary>
        private string GetDestinationElementName(string elementId)
        {
            string destinationElementName = elementId;
            string sourceElementName = elementId;
            if (sourceElementName.EndsWith("_" + SourceKeyword))
            {
                // Despite its name, this is the length of the stem to keep, not an index to drop.
                int indexToRemove = sourceElementName.Length - SourceKeyword.Length - "_".Length;
                destinationElementName = sourceElementName.Substring(0, indexToRemove) + "_" + DestinationKeyword;
            }

            return destinationElementName;
        }

        /// <summary>
        /// The value crosses as its string form, so the destination's own parsing decides whether
        /// it is accepted.
        /// </summary>
        private void CopyProperty(IAttribute sourceProperty, IAttribute destinationProperty)
        {
            destinationProperty.ChangeFromString(this, sourceProperty.AsString());
        }

        /// <summary>
        /// Copies the attribute's own value first and then each of its properties, each under its
        /// renamed id. A null destination ends the copy at once; the source is not checked for
        /// null.
        /// </summary>
        private void CopyAttribute(IExtendedAttribute sourceAttribute, IExtendedAttribute destinationAttribute)
        {
            if (destinationAttribute == null)
            {
                return;
            }

            destinationAttribute.ChangeFromString(this, sourceAttribute.AsString());

            foreach (IAttribute sourceProperty in sourceAttribute.GetProperties())
            {
                string destinationElementName = GetDestinationElementName(sourceProperty.Id);
                IAttribute destinationProperty = destinationAttribute.GetProperty(destinationElementName);
                // The destination property is looked up by the renamed id; if it is absent, the
                // property is skipped.
                if (destinationProperty != null)
                {
                    CopyProperty(sourceProperty, destinationProperty);
                }
            }
        }

        private void CopyParameter(IParameter sourceParameter, IParameter destinationParameter)
        {
            // A null attribute dictionary means the parameter has no attributes, so nothing is
            // copied.
            if (sourceParameter.GetAttributes() != null)
            {
                foreach (KeyValuePair<string, IExtendedAttribute> attributeEntry in sourceParameter.GetAttributes())
                {
                    IExtendedAttribute sourceAttribute = attributeEntry.Value;
                    // Entries filed under a key other than the attribute's own id are skipped, so
                    // each attribute is copied once, through the entry keyed by its id.
                    if (attributeEntry.Key == sourceAttribute.Id)
                    {
                        string destinationElementName = GetDestinationElementName(sourceAttribute.Id);
                        // This lookup may return null; CopyAttribute then returns without copying.
                        IExtendedAttribute destinationAttribute = destinationParameter.GetAttribute(destinationElementName);
                        CopyAttribute(sourceAttribute, destinationAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// Works in three passes: own attributes, then parameters, then sub-configurations
        /// recursively, so the recursion goes as deep as the sub-configuration nesting. Only
        /// GetAttributes is checked for null; the parameter and sub-configuration lists are
        /// enumerated directly.
        /// </summary>
        public void CopyConfiguration(IConfiguration sourceConfiguration, IConfiguration destinationConfiguration)
        {
            // Reused by all three passes; each assignment is made right before its lookup.
            string destinationElementName;

            IDictionary<string, IExtendedAttribute> sourceAttributes = sourceConfiguration.GetAttributes();
            if (sourceAttributes != null)
            {
                foreach (KeyValuePair<string, IExtendedAttribute> attributeEntry in sourceAttributes)
                {
                    IExtendedAttribute sourceAttribute = attributeEntry.Value;
                    // Same primary-key filter as in CopyParameter, applied to the configuration's
                    // own attributes.
                    if (attributeEntry.Key == sourceAttribute.Id)
                    {
                        destinationElementName = GetDestinationElementName(sourceAttribute.Id);
                        IExtendedAttribute destinationAttribute = destinationConfiguration.GetAttribute(destinationElementName);
                        CopyAttribute(sourceAttribute, destinationAttribute);
                    }
                }
            }

            foreach (IParameter sourceParameter in sourceConfiguration.GetParameters())
            {
                destinationElementName = GetDestinationElementName(sourceParameter.Id);
                IParameter destinationParameter = destinationConfiguration.GetParameter(destinationElementName);
                // A missing destination parameter is skipped.
                if (destinationParameter != null)
                {
                    CopyParameter(sourceParameter, destinationParameter);
                }
            }

            foreach (IConfiguration sourceSubConfiguration in sourceConfiguration.GetSubConfigurations())
            {
                // Sub-configuration ids are renamed like every other element, so a suffixed
                // sub-configuration is paired with its destination-suffixed counterpart.
                destinationElementName = GetDestinationElementName(sourceSubConfiguration.Id);
                IConfiguration destinationSubConfiguration = destinationConfiguration.GetSubConfiguration(destinationElementName);
                // A missing destination sub-configuration is skipped.
                if (destinationSubConfiguration != null)
                {
                    CopyConfiguration(sourceSubConfiguration, destinationSubConfiguration);
                }
            }
        }
    }
}
