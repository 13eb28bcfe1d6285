using System;
using System.Collections.Generic;
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations.Attributes
{
  /// <summary>
  /// This class represent a particular implementation for the Attribute set.
  /// This implementation use a dictionary in order to stock ans search the Attribute
  /// </summary>
  public class AttributeSet : Element
  {
    /// <summary>
    /// Stays null until the first attribute is added.
    /// </summary>
    ElementDictionary<Attribute> attributes;
    /// <summary>
    /// Initializes a new instance of the <see cref="AttributeSet"/> class.
    /// </summary>
    /// <param name="myId">My id.</param>
    /// <param name="attributeSetDescriptor">The attribute set descriptor.</param>
    public AttributeSet(String myId, IAttributeSetDescriptor attributeSetDescriptor)
      : base(myId)
    {
    }

    /// <summary>
    /// Gets or sets my attributes.
    /// </summary>
    /// <value>My attributes.</value>
    protected ElementDictionary<Attribute> MyAttributes
    {
      get { return attributes; }
      set { attributes = value; }
    }

    #region ValorizedIAttributeSet Membres

    /// <summary>
    /// Gets the attributes.
    /// </summary>
    /// <returns>the dictionary of Attributes valorized.</returns>
    public virtual Dictionary<string, IExtendedAttribute> GetAttributes()
    {
      // Returns null, not an empty dictionary, when no attribute was ever added.
      Dictionary<string, IExtendedAttribute> retVal = null;

      if (attributes != null)
      {
        lock (attributes)
        {
          retVal = new Dictionary<string, IExtendedAttribute>();
          foreach (Attribute valuedAttribute in attributes.Values)
          {
            // Add throws if two attributes share the same Id.
            retVal.Add(valuedAttribute.Id, valuedAttribute);
          }
        }
      }
      return retVal;
    }

    /// <summary>
    /// Gets the attribute.
    /// </summary>
    /// <param name="attributeId">The attribute id.</param>
    /// <returns>the valorized attribute identified by the given name, or null if there is no attribute with given name</returns>
    public virtual IExtendedAttribute GetAttribute(string attributeId)
    {
      IExtendedAttribute retVal = null;

      // Read without the lock used in GetAttributes.
      if (attributes != null && attributeId != null && attributes.ContainsKey(attributeId))
      {
        retVal = attributes[attributeId];
      }
      return retVal;
    }
    #endregion

    #region	ownership methods

    /// <summary>
    /// Adds the attribute.
    /// </summary>
    /// <param name="attribute">The attribute.</param>
    public virtual void AddAttribute(Attribute attribute)
    {
      if (attribute != null)
      {
        if (attributes == null)
        {
          attributes = new ElementDictionary<Attribute>();
        }
        // Adding an attribute already present does nothing and keeps its existing parent.
        if (!attributes.ContainsKey(attribute))
        {
          attributes.Add(attribute);
          attribute.Parent = this;
        }
      }
    }
    #endregion

    #region TreeElement Members

    /// <summary>
    /// Performs pathes update on each element of the hierarchy.
    /// </summary>
    /// <remarks><h2>Aims</h2>
    /// Set the <see cref="Element.Path"/> property on each element of hierarchy
    /// <h2>Details of operation</h2>
    /// <para>update the path of the AttributeSet
    /// The specific type for AttributeSets is <c>PRM</c>, used to compute the hierarchical path of AttributeSet.</para>
    /// <h2>Post-conditions</h2>
    /// <ul>
    /// <li>Parent:Element must contain a valid path ie not an empty string</li>
    /// </ul>
    /// </remarks>
    /// <returns>Returns the updated path</returns>
    public override string UpdatePathes()
    {
      // Requires a parent; a parentless set throws here.
      return ElementPath._CreatePath(Parent.Path, "PRM", Id);
    }
    #endregion

    #region IExtendedAttributeSet Membres

    /// <summary>
    /// Gets the descriptor.
    /// </summary>
    public IAttributeSetDescriptor GetDescriptor()
    {
      // Always null here.
      return null;
    }

    #endregion
  }
}
