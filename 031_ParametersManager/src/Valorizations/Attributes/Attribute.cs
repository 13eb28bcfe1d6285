namespace ParametersManager.Valorizations.Attributes
{
  using System;
  using System.Collections.Generic;

  using ParametersManager.Descriptors.DataTypes;
  using ParametersManager.Descriptors.Properties;
  using ParametersManager.Descriptors.RemoteAccess;
  using ParametersManager.Valorizations.Attributes.Ranges;
  using ParametersManager.Valorizations.RemoteAccess;
  using ParametersManager.Services;
  using ParametersManager.Valorizations.Parameters;
  using ArchitectureLayer.Services;

  /// <summary>
  /// Represents an indivisible element.
  /// </summary>
  public abstract class Attribute : Element, IExtendedAttribute, IAttribute, IElement
  {
    private IDataType dataType;
    private bool isConstant;
    private ElementDictionary<Attribute> properties;
    protected Range valuesRange;
    private String initialValue = String.Empty;
    public bool m_RangeCheckRequired = true;
    private IServicesManager ServicesManager;
    private IExternalLinkManager externalLinkManager;

    /// <summary>
    /// Initializes a new instance of the <see cref="Attribute"/> class.
    /// </summary>
    /// <param name="myDataType">The attribute's data type.</param>
    /// <param name="myId">The <see cref="System.String"/> by which the Atribute is identified.</param>
    /// <param name="asConstant">if set to <c>true</c> then this attribute is a readonly one.</param>
    /// <param name="myInitialValue">An <see cref="System.String"/> containing the value with which the Attribute must be initialized.</param>
    protected Attribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue)
      : base(myId)
    {
      isConstant = asConstant;
      initialValue = myInitialValue;
      dataType = myDataType;
    }



    internal IExternalLinkManager ExternalLinkManager
    {
      get
      {
        lock (this)
        {
          return externalLinkManager;
        }
      }

      set
      {
        lock (this)
        {
          // Setting null over null does nothing.
          if (externalLinkManager == null && value == null)
          {
            return;
          }
          // A manager with equal link data is treated as the same one, so the current one is kept
          // and the new one is not built.
          if (externalLinkManager != null && value != null && externalLinkManager.LinkData.Equals(value.LinkData))
          {
            return;
          }

          if (externalLinkManager != null)
          {
            // The old manager is released before the new one is stored and built, so the two are
            // never active at once.
            externalLinkManager.Release();
          }

          externalLinkManager = value;

          if (externalLinkManager != null)
          {
            // Build runs inside the instance lock; code it calls that locks this attribute on
            // another thread may block.
            externalLinkManager.Build(this);
          }
        }
      }
    }

    /// <summary>
    /// Initializes the ranges.
    /// </summary>
    public void InitializeRange()
    {
      // No range object is created when range checking is off.
      if (RangeCheckRequired )
      {
        if (valuesRange == null)
        {
          valuesRange = new Range( );
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [range check required].
    /// </summary>
    /// <value><c>true</c> if [check range]; otherwise, <c>false</c>.</value>
    public virtual bool RangeCheckRequired
    {
      get
      {
        return m_RangeCheckRequired;
      }

      set
      {
        m_RangeCheckRequired = value;
        if (!m_RangeCheckRequired)
        {
          // Turning checking off drops the range; turning it back on creates an empty range, so
          // earlier bounds are lost.
          valuesRange = null;
        }
      }
    }

    /// <summary>
    /// Gets the range.
    /// </summary>
    /// <value>The range.</value>
    public virtual IRange Range
    {
      get
      {
        if (RangeCheckRequired )
        {
          // Reading the Range lazily creates an empty range when checking is on.
          InitializeRange();
          // The lock is held only while returning the reference, so callers use the range
          // unlocked.
          lock (valuesRange)
          {
            return valuesRange;
          }
        }
        else
        {
          return null;
        }
      }

    }

    /// <summary>
    /// Gets the type of data held by the Attribute.
    /// </summary>
    /// <value>The type of data held by the Attribute.</value>
    public IDataType DataType
    {
      get
      {
        // Locking on dataType throws if the data type was null at construction.
        lock (dataType)
        {
          return dataType;
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is constant.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is constant; otherwise, <c>false</c>.
    /// </value>
    public bool ISConstant
    {
      get
      {
        lock (this)
        {
          return isConstant;
        }
      }

      set
      {
        lock (this)
        {
          isConstant = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the initial value.
    /// </summary>
    /// <value>The initial value.</value>
    public String InitialValue
    {
      get
      {
        lock (this)
        {
          return initialValue;
        }
      }

      set
      {
        lock (this)
        {
          initialValue = value;
        }
      }
    }

    bool IAttribute.Modified
    {
      get;
    }

    /// <summary>
    /// Defines if the attribute is constant or not
    /// </summary>
    /// <returns>true if the attribute is constant, false otherwise.</returns>
    public virtual bool IsConstant()
    {
      lock (this)
      {
        return isConstant;
      }
    }
    #region IAttibute Membres

    /// <summary>
    /// Gets the list of properties
    /// </summary>
    /// <returns>The list of properties</returns>
    public IList<IAttribute> GetProperties()
    {
      IList<IAttribute> retval = null;
      if (properties != null)
      {
        lock (properties)
        {
          // Returns a snapshot copy; later additions do not show in the returned list.
          retval = new List<IAttribute>(properties.Count);
          foreach (Attribute property in properties.Values)
          {
            retval.Add(property);
          }
        }
      }
      else
      {
        // An attribute without properties gives an empty list, never null.
        retval = new List<IAttribute>(0);
      }
      return retval;
    }

    /// <summary>
    /// Gets the <see cref="IAttribute"/> with the specified property id.
    /// </summary>
    /// <returns>The requested property or null</returns>
    public IAttribute GetProperty(String propertyId)
    {
      IAttribute retVal = null;
      if (properties != null)
      {
        lock (properties)
        {
          if (properties.ContainsKey(propertyId))
          {
            retVal = properties[propertyId];
          }
        }
      }
      return retVal;
    }

		/// <summary>
		/// Occurs when [value changed].
		/// </summary>
		public event IAttributeValueChangedHandler ValueChanged;

    #endregion

    #region IAttribute Members

    /// <summary>
    /// Returns the <see cref="IAttributeDescriptor"/> associated with this instance.
    /// </summary>
    public IAttributeDescriptor GetDescriptor()
    {
      // Always null here.
      return null;
    }
    #endregion

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value as an <see cref="System.Boolean"/>.</returns>
    public virtual bool AsBoolean()
    {
      // Only types that support a boolean view override this; the base always throws.
      throw new InvalidOperationException();
    }

    /// <summary>
    /// Returns the represented byte array.
    /// </summary>
    /// <returns>The bytes array that represents the attribute value.</returns>
    public virtual byte[] AsBytes()
    {
      //We convert the value in 16 bits to send it to the device, for 
      //compatibility between devices (there is no 32 bits values)
      string valueHexa = AsHexString();
      // Left-padding with four zeros and keeping the last four hex digits keeps the low 16 bits,
      // for example "12345" becomes "2345".
      valueHexa = "0000" + valueHexa;
      ushort valueHexaAs = UInt16.Parse(valueHexa.Substring(valueHexa.Length - 4, 4), System.Globalization.NumberStyles.HexNumber);
      // Bytes are big-endian: 0x2345 gives { 0x23, 0x45 }.
      return new byte[] { (byte)((valueHexaAs & 0xFF00) >> 8), (byte)(valueHexaAs & 0xFF) };
    }

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value as an <see cref="System.String"/>.</returns>
    public virtual string AsDisplayedValue()
    {
      return AsString();
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.Object"/>.
    /// </summary>
    /// <param name="sender">The originator of the new value.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    public bool ChangeFrom(object sender, object value)
    {
      bool retVal = true;
      // A non-writable attribute reports success without changing the value, so true does not
      // prove a change.
      if (IsWritable()) 
      {
        retVal = From(sender, value);
      }
      return retVal;
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">The originator of the new value.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    public bool ChangeFromString(object sender, string value)
    {
      bool retVal = true;
      if (IsWritable() ) 
      {
        retVal = FromString(sender, value);
      }
      return retVal;
    }

    /// <summary>
    /// Changes the internal value from the specified hexadecimal representation <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">Changes the value from the specified <see cref="System.String"/>.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    public bool ChangeFromHexString(object sender, string value)
    {
      bool retVal = true;
      if (IsWritable() )
      {
        retVal = FromHexString(sender, value);
      }
      return retVal;
    }

    /// <summary>
    /// Sets the default value of the attribute
    /// </summary>
    /// <param name="defaultValue">The default value of the attribute</param>
    public virtual bool SetDefaultValue(string defaultValue)
    {
      // Goes through writability checks, so a constant or remote-linked attribute keeps its value
      // and still returns true.
      return ChangeFromString(null, defaultValue);
    }
    /// <summary>
    /// Changes the internal value from the specified displayed value <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">Changes the value from the specified <see cref="System.String"/>.</param>
    /// <param name="displayedValue">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    public bool ChangeFromDisplayedString(object sender, string displayedValue)
    {
      bool retVal = true;
      if (IsWritable() )
      {
        retVal = FromDisplayedValue(sender, displayedValue);
      }
      return retVal;
    }

    /// <summary>
    /// Initializes the Attribute from its descriptor.
    /// </summary>
    /// <param name="myDescriptor">The <see cref="IAttributeDescriptor"/> describing this attribute.</param>
    public virtual void Initialize(IAttributeDescriptor myDescriptor)
    {
      lock (this)
      {
        // The root valorizator is looked up twice; it must give the same result both times.
        if (myDescriptor.GetRootValorizator() != null)
        {
          ServicesManager = myDescriptor.GetRootValorizator().ServicesManager;
        }
        // FromString is called directly, bypassing IsWritable, so constant attributes still
        // receive their initial value.
        this.FromString(null, this.initialValue);
      }
    }

    /// <summary>
    /// returns the child associated with the given identifier, located at the given path whose root node is the instance this method call stands for
    /// </summary>
    /// <param name="childPath">The path identifier the child should be found in.</param>
    /// <returns>The child identified by the given identifier located in the hierarchy pointed by the given path or <c>null</c> if this children is not found.</returns>
    public override IElement GetChild(string childPath)
    {
      IElement retVal = null;
      string node = ElementPath._GetFirstNode(childPath);
      string childType = ElementPath._GetFirstElementType(node);
      string childId = ElementPath._GetFirstElementId(node);
      // Only the first path node is resolved here; the rest of the path is handed to the found
      // child.
      retVal = getIdentifiedChild(childType, childId);
      if (retVal != null)
      {
        childPath = ElementPath._RemoveFirstNode(childPath);
        // An empty remainder means the first node was the target.
        if (!String.IsNullOrEmpty(childPath))
        {
          retVal = retVal.GetChild(childPath);
        }
      }
      return retVal;
    }
    #region IElement Membres

    /// <summary>
    /// Release any manage resources held.
    /// </summary>
    public virtual void Release()
    {
      ReleaseExternalLinkManager();
    }

    private void ReleaseExternalLinkManager()
    {
      if (ExternalLinkManager != null)
      {
        ExternalLinkManager.Release();
        // Setting to null after Release goes through the setter, which finds the stored manager
        // and releases it a second time.
        ExternalLinkManager = null;
      }
    }
    #endregion

    /// <summary>
    /// Determines whether this instance is writable.
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance is writable; otherwise, <c>false</c>.
    /// </returns>
    protected bool IsWritable()
    {
      bool retval = !IsConstant();
      if (ExternalLinkManager != null)
      {
        // A remote link makes the attribute read-only for ordinary writes; only the master path
        // below can still write.
        if (ExternalLinkManager.LinkType == ExternalLinkData.LinkType.Remote)
        {
          retval = false;
        }
      }
      return retval;
    }

    /// <summary>
    /// Determines whether this instance is writable from master.
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance is writable; otherwise, <c>false</c>.
    /// </returns>
    protected bool IsWritableFromMaster()
    {
      // Ignores any external link, so the master can write remote-linked attributes.
      return !IsConstant();
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">The originator of the new value.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    public bool ChangeFromMasterString(object sender, string value)
    {
      bool retVal = true;
      if (IsWritableFromMaster())
      {
        retVal = FromString(sender, value);
      }
      return retVal;
    }

    /// <summary>
    /// gets the identified child whose type and id are given
    /// </summary>
    /// <param name="childType">the type identifier of the child</param>
    /// <param name="childId">the identifier of the child</param>
    /// <returns>the child, or null if there is none with specified identifier and type</returns>
    protected virtual IElement getIdentifiedChild(string childType, string childId)
    {
      IElement retVal = null;
      if (properties != null)
      {
        lock (properties)
        {
          switch (childType)
          {
            // Only "PPT" children (properties) are reachable from an attribute; any other type
            // gives null.
            case "PPT":
              if (properties.ContainsKey(childId))
              {
                retVal = properties[childId];
              }
              break;
            default:
              break;
          }
        }
      }
      return retVal;
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">The originator of the new value.</param>
    /// <param name="displayedValue">The new displayed value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected virtual bool FromDisplayedValue(object sender, string displayedValue)
    {
      return FromString(sender, displayedValue);
    }

    #region	ownership methods

    /// <summary>
    /// Adds the given property attribute.
    /// </summary>
    /// <param name="property">the property attribute</param>
    public void AddProperty(Attribute property)
    {
      // The dictionary is created outside the lock, so two first adds from different threads may
      // race.
      if (properties == null)
      {
        properties = new ElementDictionary<Attribute>();
      }
      lock (properties)
      {
        // Null and already present properties are ignored; the parent is set only for newly added
        // ones.
        if (property != null && !properties.ContainsKey(property))
        {
          properties.Add(property);
          property.Parent = this;
        }
      }
    }
    #endregion

    /// <summary>
    /// Notifies the attribute changed.
    /// </summary>
    protected void NotifyValueChanged(object sender)
    {
      // Constant attributes raise no local event, but the service notification below still runs.
      if (ValueChanged != null && !ISConstant )
      {
        ValueChanged(sender, this);
      }      
      lock (this)
      {
        // The service is notified only when a services manager was found in Initialize and the
        // root has been updated.
        if (ServicesManager != null && IsRootUpdated)
        {
          ServicesManager.ExecuteInternalService(AttributsConstants.PARAMETERS_MANAGER_SERVICES_ID, 
            new object[] { PMServicesType.OnAttributeValueChanged, this, sender });
        }
      }
    }

    /// <summary>
    /// Performs pathes update on each element of the hierarchy.
    /// </summary>
    /// <remarks><h2>Aims</h2>
    /// Set the <see cref="Element.Path"/> property on each element of hierarchy
    /// <h2>Details of operation</h2>
    /// <para>Update the path of an Attribute depends on whether the attribute is a property or not.
    /// In the former case the id of the attribute must be prepended by the type PPT, in the latter by ATB. 
    /// </para>
    /// <h2>Post-conditions</h2>
    /// <ul>
    /// <li>Parent:Element must contain a valid path ie not an empty string</li>
    /// </ul>
    /// </remarks>
    /// <returns>Returns the updated path</returns>
    public override string UpdatePathes()
    {
      string retVal;
      if (Parent != null)
      {
        // An attribute under another attribute is a property and uses type "PPT"; otherwise "ATB".
        if (Parent is IAttribute)
        {
          retVal = ElementPath._CreatePath(Parent.Path, "PPT", Id);
        }
        else
        {
          retVal = ElementPath._CreatePath(Parent.Path, "ATB", Id);
        }
      }
      else
      {
        // An attribute without a parent has an empty path.
        retVal = String.Empty;
      }      
      return retVal;
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.Object"/>.
    /// </summary>
    /// <param name="sender">The originator of the new value.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected abstract bool From( object sender, Object value );

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">The originator of the new value.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected abstract bool FromString(object sender, string value );
    
    /// <summary>
    /// Changes the internal value from the specified hexadecimal representation <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">Changes the value from the specified <see cref="System.String"/>.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected abstract bool FromHexString(object sender, string value);

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value as an hexadecimal <see cref="System.String"/>.</returns>
    public abstract String AsHexString();

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value as an <see cref="System.String"/>.</returns>
    public abstract String AsString();

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value as an <see cref="System.Object"/>.</returns>
    public abstract object AsObject();

    /// <summary>
    /// Updates the range.
    /// </summary>
    /// <param name="newRange">The new range.</param>
    public virtual void UpdateRange(String newRange)
    {
      if (RangeCheckRequired)
      {
        InitializeRange();
        // The data type is passed so the range text can be parsed as the attribute's own type.
        valuesRange.UpdateRange(dataType, newRange);
      }
    }
    #region IAttribute Membres

    bool IAttribute.ApplyChanges()
    {
      // Changes are applied immediately, so there is nothing to commit or cancel.
      return true;
    }

    bool IAttribute.CancelChanges()
    {
      return true;
    }
    #endregion
  }
}
