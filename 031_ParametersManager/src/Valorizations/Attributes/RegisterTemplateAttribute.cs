/*
 * Models a register as three linked views: one inner attribute holding the whole value, one
 * BooleanAttribute per named bit, and one attribute per named field made of bits. The constructor
 * builds the bits and fields from a RegisterDataTypeTemplate description and subscribes to their
 * ValueChanged events. The callbacks then copy each change between the views, and three busy flags
 * stop a copy from bouncing back. Reads, writes and conversions of the register itself go to the
 * inner attribute. Subclasses supply the byte and BitArray conversions for their base type, which
 * fix the bit numbering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Attributes
{
    public abstract class RegisterTemplateAttribute<BaseType> : RegisterBaseAttribute
    {
        #region Internal value and bits

        /// <summary>
        /// The internal value of the register.
        /// </summary>
        private IAttribute internalValue;

        /// <summary>
        /// The dictionary of bits indexed by bits ids...
        /// </summary>
        private Dictionary<string, BitAttribute> bitsByIdDico;
        private Dictionary<string, FieldAttribute> fieldsByIdDico;

        /// <summary>
        /// Flag that indicates if the bits are being updated
        /// </summary>
        private bool isBitsUpdating;

        /// <summary>
        /// Flag that indicates if the internal value is being updated
        /// </summary>
        private bool isInternalValueUpdating;
        private bool isFieldsUpdating;

        #endregion

        protected abstract object ConvertBitArrayToBaseTypeValue(BitArray bitArray);
        /// <summary>
        /// BitArray(byte[]) reads these bytes with bit 0 of byte 0 as register position 0.
        /// </summary>
        protected abstract byte[] GetInternalValueInByteArray();
        protected abstract byte[] GetFiedlValueInByteArray(FieldAttribute field);

        protected RegisterTemplateAttribute(IDataType type, string myId, bool asConstant, string initialValue, DataType attributeFactory)
            : base(type, myId, asConstant, initialValue)
        {
            #region Dictionaries initialization

            bitsByIdDico = new Dictionary<string, BitAttribute>();
            fieldsByIdDico = new Dictionary<string, FieldAttribute>();

            // Bits and fields are created only when type is a RegisterDataTypeTemplate of the same
            // BaseType; otherwise both dictionaries stay empty and the register has no children.
            if (type is RegisterDataTypeTemplate<BaseType>)
            {
                RegisterDataTypeTemplate<BaseType> registerType = type as RegisterDataTypeTemplate<BaseType>;

                // Création des attributbits à partir des données du type de données
                foreach (Bit myBit in registerType.BitsList)
                {
                    // Création de l'attribut
                    BitAttribute bitAttribute = new BitAttribute();
                    #region Type de l'attribut...
                    
                    // Each bit gets a full BooleanAttribute that starts at false, uses the boolean
                    // type's range and takes the bit's id.
                    bitAttribute._id = myBit._id;
                    bitAttribute._registerPosition = myBit._registerPosition;

                    // Création d'un attribut complet
                    Attribute tmpAtt = BooleanTypeFactory._BooleanType.InstantiateAttribute(bitAttribute._id, false, "false");
                    tmpAtt.UpdateRange(BooleanTypeFactory._BooleanType.GetRange());
                    bitAttribute._boolAttribute = (BooleanAttribute)tmpAtt;
                    
                    // Dictionary.Add throws on a duplicate bit id, which aborts construction; the
                    // same holds for field ids below.
                    bitsByIdDico.Add(bitAttribute._id, bitAttribute);
                    tmpAtt.ValueChanged += new IAttributeValueChangedHandler(booleanAttribute_ValueChanged);
    
                    #endregion
                }
                foreach (Field field in registerType.FieldsList)
                {
                    FieldAttribute fieldAttribute = new FieldAttribute();
                    #region Type de l'attribut...
                    fieldAttribute._bitsIdList = new List<string>();
                    fieldAttribute._id = field._id;
                    
                    // Field attributes come from the same factory as the register value, start at
                    // "0" and take that factory's range.
                    Attribute tmpAtt = attributeFactory.InstantiateAttribute(fieldAttribute._id, false, "0");
                    tmpAtt.UpdateRange(attributeFactory.GetRange());
                    fieldAttribute._value = tmpAtt;
                    
                    // The order of this list sets significance: the first id becomes bit 0 of the
                    // field value.
                    foreach (string id in field._bitsIdList)
                    {
                        fieldAttribute._bitsIdList.Add(id);
                    }
                    fieldsByIdDico.Add(fieldAttribute._id, fieldAttribute);
                    fieldAttribute._value.ValueChanged += new IAttributeValueChangedHandler(fieldAttribute_ValueChanged);
                    #endregion
                }
            }
            #endregion

            #region InternalValue initialization

            // An empty initialValue starts the register at "0". initialValue must not be null,
            // because Equals is called on it.
            string strInitialValue = "0";
            if (!initialValue.Equals(string.Empty))
            {
                strInitialValue = initialValue;
            }

            // On crée l'attribut de stockage du registre, il sera en mode non constant pour le moment...
            internalValue = attributeFactory.InstantiateAttribute(myId, false, strInitialValue);

            #endregion

            // mise à jour des bits à partir des valeurs des flags reçus
            UpdateBitsValuesFromInternalValue();

            // On abonne le callback de changement de la valeur interne à notre callback
            internalValue.ValueChanged += new IAttributeValueChangedHandler(internalValue_ValueChanged);

            // The initial bit sync runs before internalValue_ValueChanged is subscribed. That sync
            // still rebuilds the value from the bits, but it raises no register notification. The
            // parent walk then marks the first IParameter from Parent upward, if Parent is already
            // set.
            IParameter parameter = this.Parent as IParameter;
            IElement currParent = this.Parent;

            while ((null == parameter) && (null != currParent))
            {
                parameter = currParent as IParameter;
                currParent = currParent.Parent;
            }
            if (null != parameter)
            {
                parameter.IsModifiedFromDefault = true;
            }
        }

        #region Callbacks

        /// <summary>
        /// Callback appelé quand le registre global change de valeur
        /// </summary>
        private void internalValue_ValueChanged(object sender, IAttribute attribute)
        {
            // la valeur interne commence à être modifiée, on passe le flag
            IsInternalValueUpdating = true;

            // Skipped when the change came from the bits, since they already hold the new state.
            // The register notification is raised for every inner change, with the original
            // sender.
            if (!IsBitsUpdating)
            {
                UpdateBitsValuesFromInternalValue();
            }

            NotifyValueChanged(sender);

            IsInternalValueUpdating = false;
        }

        /// <summary>
        /// Callback appelé quand un flag change de valeur
        /// </summary>
        private void booleanAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // While IsBitsUpdating is set, the inner value and field callbacks do not push back
            // into the bits. When a client sets a bit, the inner value is rebuilt and its callback
            // notifies without touching the bits. The fields are then recomputed, and their
            // callback also leaves the bits alone.
            IsBitsUpdating = true;

            // Skipped when the inner value is already driving this bit change, as during
            // UpdateBitsValuesFromInternalValue, whose loop sets the remaining bits itself.
            if (!IsInternalValueUpdating)
            {
                UpdateInternalValueFromBitsValues();
            }
            // Fields are recomputed after each single bit change, so during a multi-bit update
            // they pass through intermediate values.
            if (!IsFieldsUpdating)
            {
                UpdateFieldsValuesFromBitsValues();
            }

            IsBitsUpdating = false;
        }
        private void fieldAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // A field change rewrites its bits, and each bit change then rebuilds the inner value.
            // The set flag keeps those bit callbacks from recomputing the fields.
            IsFieldsUpdating = true;

            if (!IsBitsUpdating)
            {
                UpdateBitsValuesFromFieldsValues();
            }

            IsFieldsUpdating = false;
        }
        #endregion

        /// <summary>
        /// Walks each position of the inner value's bytes, 0 to 15 for 16 bits, and finds the bit
        /// attribute defined there. That bit is updated only if it differs. The search stops at the
        /// first match, so a second bit at the same position is never updated, and bits past the
        /// value width are never touched. Each bit gets the register's Parent first, so its own
        /// change marks the same parameter as modified.
        /// </summary>
        protected void UpdateBitsValuesFromInternalValue()
        {
            BitArray bitArray = new BitArray(GetInternalValueInByteArray());

            // Pour chaque bit contenu dans la BitArray, on met à jour
            // l'attribut associé avec la valeur correspondante...
            for (int i = 0; i < bitArray.Count; i++)
            {
                foreach (KeyValuePair<string, BitAttribute> pair in BitsByIdDico)
                {
                    BitAttribute bitAttr = pair.Value;

                    if (bitAttr._registerPosition == i)
                    {
                        if (bitArray[i] != bitAttr._boolAttribute.Value)
                        {
                            bitAttr._boolAttribute.Parent = this.Parent;
                            bitAttr._boolAttribute.ChangeFrom(this, bitArray[i]);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the current inner value so undefined positions keep their bits, then
        /// overwrites each defined position with its attribute's value. Inner 0x00F0 with bit 0
        /// true gives 0x00F1. A _registerPosition outside the BitArray length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void UpdateInternalValueFromBitsValues()
        {
            BitArray bitArray = new BitArray(GetInternalValueInByteArray());

            // on récupère, pour tous les bits contenus,
            // la valeur du flag positionné dans la BitArray créée tout à l'heure
            foreach (KeyValuePair<string, BitAttribute> pair in BitsByIdDico)
            {
                pair.Value._boolAttribute.Parent = this.Parent;
                BitAttribute bitAttr = pair.Value;
                int registerPosition = bitAttr._registerPosition;
                bool bitState = bitAttr._boolAttribute.Value;
                
                // Bits with no attribute keep their current value from the register.
                bitArray[registerPosition] = bitState;
            }

            InternalValue.ChangeFrom(this, ConvertBitArrayToBaseTypeValue(bitArray));

        }
        /// <summary>
        /// Builds each field from its listed bits in list order, with the first id as the least
        /// significant bit. Ids [b3, b4] with b3 true and b4 false give 1. The value reaches the
        /// field as text through ToString. An id missing from the bits dictionary throws
        /// KeyNotFoundException, and every field is recomputed, not only those holding the changed
        /// bit.
        /// </summary>
        protected void UpdateFieldsValuesFromBitsValues()
        {
            foreach (KeyValuePair<string, FieldAttribute> pair in FieldsByIdDico)
            {
                FieldAttribute fieldAttr = pair.Value;

                BitArray bitArray = new BitArray(fieldAttr._bitsIdList.Count);

                for (int i = 0; i < bitArray.Count; i++)
                {
                    string bitId = fieldAttr._bitsIdList[i];
                    BitsByIdDico[bitId]._boolAttribute.Parent = this.Parent;
                    bitArray[i] = BitsByIdDico[bitId]._boolAttribute.Value;
                }

                object val = ConvertBitArrayToBaseTypeValue(bitArray);
                fieldAttr._value.ChangeFromString(this, val.ToString());
            }
        }
        /// <summary>
        /// Spreads each field value over its listed bits, the first id taking bit 0: a value of 2
        /// over [b3, b4] sets b3 false and b4 true. Value bits beyond the list length are ignored,
        /// and list entries beyond the value width are left unchanged. Every field is written back,
        /// not only the one that changed.
        /// </summary>
        protected void UpdateBitsValuesFromFieldsValues()
        {
            foreach (KeyValuePair<string, FieldAttribute> pair in FieldsByIdDico)
            {
                FieldAttribute fieldAttr = pair.Value;

                BitArray bitArray = new BitArray(GetFiedlValueInByteArray(fieldAttr));

                int bitsListLength = fieldAttr._bitsIdList.Count;
                for (int i = 0; i < bitsListLength;i++)
                {
                    if (i < bitArray.Count)
                    {
                        string bitId = fieldAttr._bitsIdList[i];
                        BitsByIdDico[bitId]._boolAttribute.Parent = this.Parent;
                        BitsByIdDico[bitId]._boolAttribute.ChangeFrom(this, bitArray[i]);
                    }
                }
            }
        }

        #region IAttribute Members

        /// <summary>
        /// The getter hands out the inner attribute itself, so callers read and change the live
        /// register value through it.
        /// </summary>
        public override IAttribute Value
        {
            get
            {
                return InternalValue;
            }

            set
            {
                // The setter keeps the same inner attribute and passes value to its ChangeFrom
                // with a null sender.
                InternalValue.ChangeFrom(null, value);
            }
        }

        #region Locking properties
        
        /// <summary>
        /// Each of these accessors locks only around its own single read or write.
        /// </summary>
        protected IAttribute InternalValue
        {
            get
            {
                lock (this)
                {
                    return internalValue;
                }
            }
            set
            {
                lock (this)
                {
                    internalValue = value;
                }
            }
        }

        private Dictionary<string, BitAttribute> BitsByIdDico
        {
            get
            {
                lock (this)
                {
                    return bitsByIdDico;
                }
            }
            set
            {
                lock (this)
                {
                    bitsByIdDico = value;
                }
            }
        }
        private Dictionary<string, FieldAttribute> FieldsByIdDico
        {
            get
            {
                lock (this)
                {
                    return fieldsByIdDico;
                }
            }
            set
            {
                lock (this)
                {
                    fieldsByIdDico = value;
                }
            }
        }

        private bool IsBitsUpdating
        {
            get
            {
                lock (this)
                {
                    return isBitsUpdating;
                }
            }
            set
            {
                lock (this)
                {
                    isBitsUpdating = value;
                }
            }
        }

        private bool IsInternalValueUpdating
        {
            get
            {
                lock (this)
                {
                    return isInternalValueUpdating;
                }
            }
            set
            {
                lock (this)
                {
                    isInternalValueUpdating = value;
                }
            }
        }
        private bool IsFieldsUpdating
        {
            get
            {
                lock (this)
                {
                    return isFieldsUpdating;
                }
            }
            set
            {
                lock (this)
                {
                    isFieldsUpdating = value;
                }
            }
        }
        #endregion
        /// <summary>
        /// Text and object forms come straight from the inner attribute.
        /// </summary>
        public override string AsHexString()
        {
            return InternalValue.AsHexString();
        }
        public override string AsString()
        {
            return InternalValue.AsString();
        }
        public override object AsObject()
        {
            return InternalValue.AsObject();
        }

        /// <summary>
        /// Writes go to the inner attribute; its ValueChanged then drives the bit and field updates
        /// and the register's own notification.
        /// </summary>
        protected override bool From(object sender, object value)
        {
            return InternalValue.ChangeFrom(sender, value);
        }

        protected override bool FromString(object sender, string value)
        {
            return InternalValue.ChangeFromString(sender, value);
        }

        protected override bool FromHexString(object sender, string value)
        {
            return InternalValue.ChangeFromHexString(sender, value);
        }

        #endregion

        /// <summary>
        /// childType matching is case-sensitive. "BIT" returns the bit's BooleanAttribute and
        /// "FIELD" the field's attribute, each given the register's Parent before it is returned.
        /// Unknown types or ids fall back to the base lookup.
        /// </summary>
        protected override IElement getIdentifiedChild(string childType, string childId)
        {
            IElement elem = null;
            switch (childType)
            {
                case "BIT":
                    if (BitsByIdDico.ContainsKey(childId))
                    {
                        BitsByIdDico[childId]._boolAttribute.Parent = this.Parent;
                        elem = BitsByIdDico[childId]._boolAttribute;
                    }
                    break;

                case "FIELD":

                    if (FieldsByIdDico.ContainsKey(childId))
                    {
                        ((Attribute)FieldsByIdDico[childId]._value).Parent = this.Parent;
                        elem = FieldsByIdDico[childId]._value;
                    }
                    break;
            }
            if (null == elem)
            {
                elem = base.getIdentifiedChild(childType, childId);
            }
            return elem;
        }
        public override void UpdateRange(string rangeAsString)
        {
            // The range string is applied to both the register and its inner attribute, which
            // performs the actual writes.
            base.UpdateRange(rangeAsString);
            ((Attribute)InternalValue).UpdateRange(rangeAsString);
        }
    }

}
