/*
 * Holds a parameter's own attributes from its base set, plus a separate table of linked attributes
 * added later under a local id. Lookup by id, lookup by path and the full attribute listing all
 * check the parameter's own attributes first and fall back to the linked ones. So an own attribute
 * hides a linked attribute that has the same id. Path lookup resolves only attribute nodes at this
 * level and hands the rest of the path to the child it finds.
 */
using System;
using System.Collections.Generic;

using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations.Attributes;

using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Valorizations.Parameters
{
    /// <summary>
    /// @ingroup valorization_element
    /// 
    /// Specialisation of a Configurable Element dedicated to static parameters
    /// </summary>
    internal sealed class Parameter : AttributeSet, IParameter
    {
        /// <summary>
        /// Stays null until the first AddAttribute call; readers test the field for null before
        /// going through the locking property, since locking on a null reference throws.
        /// </summary>
        private Dictionary<string, IExtendedAttribute> linkedAttributes = null;

        public string TemplateId { get; private set; }


        /// <summary>
        /// Create a new writable parameter at initializsation, within scope of an existing ConfigurableElement
        /// </summary>
        /// <param name="myId">Parameter's name</param>
        /// <param name="myDescriptor">Static descriptor template</param>
        public Parameter(string myId, IParameterDescriptor myDescriptor)
            : base(myId, myDescriptor)
        {
            // TemplateId stays null when the descriptor has no template.
            if (myDescriptor.GetTemplate() != null)
                this.TemplateId = myDescriptor.GetTemplate().Id;
            this.Persisted = myDescriptor.IsPersistent;
        }

        public IParameterDescriptor GetDescriptor()
        {
            return null;
        }

        public override IElement GetChild(string childPath)
        {
            IElement child = null; ;

            string firstNode = ElementPath._GetFirstNode(childPath);
            string firstType = ElementPath._GetFirstElementType(firstNode);
            string firstId = ElementPath._GetFirstElementId(firstNode);

            // Only attribute nodes resolve here; any other first node type leaves the result null.
            if (firstType == "ATB")
            {
                bool isIdFound = false;
                if (MyAttributes != null)
                    isIdFound = MyAttributes.ContainsKey(firstId);
                if (isIdFound)
                {
                    child = MyAttributes[firstId];
                }
                else if (linkedAttributes != null)
                {
                    isIdFound = this.LinkedAttributes.ContainsKey(firstId);
                    if (isIdFound)
                        child = this.LinkedAttributes[firstId];
                }
            }

            if (child != null)
            {
                // Once the first node is consumed, any remaining nodes are resolved by the found
                // attribute itself; with nothing left, that attribute is the result.
                childPath = ElementPath._RemoveFirstNode(childPath);
                if (!String.IsNullOrEmpty(childPath))
                {
                    child = child.GetChild(childPath);
                }
            }
            return child;
        }

        public override Dictionary<string, IExtendedAttribute> GetAttributes()
        {
            Dictionary<string, IExtendedAttribute> allAttributes = null;

            Dictionary<string, IExtendedAttribute> attributes = base.GetAttributes();

            if (attributes != null)
            {
                // Copies the base result, so adding linked entries below leaves the base
                // dictionary unchanged.
                allAttributes = new Dictionary<string, IExtendedAttribute>(attributes);
            }

            if (linkedAttributes != null)
            {
                lock (linkedAttributes)
                {
                    // With no own attributes the result starts empty, so linked ones still appear;
                    // with neither set present the method returns null.
                    if (attributes == null)
                        allAttributes = new Dictionary<string, IExtendedAttribute>();
                    // On a duplicate id the own attribute wins and the linked entry is skipped.
                    foreach (KeyValuePair<string, IExtendedAttribute> entry in linkedAttributes)
                        if (!allAttributes.ContainsKey(entry.Key))
                            allAttributes.Add(entry.Key, entry.Value);
                }
            }
            return allAttributes;
        }

        public override IExtendedAttribute GetAttribute(string attributeId)
        {
            IExtendedAttribute attribute = base.GetAttribute(attributeId);;
            // Linked attributes are consulted only when the base set has nothing under this id.
            if (attribute == null && linkedAttributes != null && LinkedAttributes.ContainsKey(attributeId))
                attribute = LinkedAttributes[attributeId];
            return attribute;
        }

        public void AddAttribute(string localId, Attribute attribute)
        {
            if (linkedAttributes == null)
            {
                linkedAttributes = new Dictionary<string, IExtendedAttribute>();
            }
                
            // A second attribute under an existing local id is ignored, and the first one stays.
            if (!LinkedAttributes.ContainsKey(localId))
            {
                LinkedAttributes.Add(localId, attribute);
            }
        }

        private Dictionary<string, IExtendedAttribute> LinkedAttributes
        {
            get
            {
                // Locks on the dictionary object itself, the same object GetAttributes locks while
                // enumerating it.
                lock (linkedAttributes) { return linkedAttributes; }
            }
            set
            {
                lock (linkedAttributes) { linkedAttributes = value; }
            }
        }

        #region IPersistable Membres


        /// <summary>
        /// Starts true, but the constructor overwrites it with the descriptor's persistence flag.
        /// </summary>
        private bool persisted = true;
        public bool Persisted
        {
            get { return this.persisted; }
            set { this.persisted = value; }
        }

        public bool IsModifiedFromDefault { get; set; }

        #endregion
    }
}
