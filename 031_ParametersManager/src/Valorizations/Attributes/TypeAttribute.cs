/*
 * Stores a data type as an attribute value: the embedded IDataType object, with its Id mirrored
 * into InitialValue. Text input is resolved through the TypeType's factory manager. The hex form
 * is the UTF-16 little-endian encoding of InitialValue, so FromHexString of AsHexString resolves
 * the same type id.
 */
using System;
using System.Text;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public sealed class TypeAttribute : Attribute
    {
        #region attributs pour implémentation de la classe

        private TypeType typeType;
        private IDataType embeddedType;

        #endregion

        public TypeAttribute (IDataType myDataType, string myId, bool asConstant, String myInitialValue) : 
            base (myDataType, myId, asConstant, myInitialValue)
        {
            // The cast makes construction fail unless the data type is a TypeType.
            this.typeType = (TypeType)myDataType;
        }

        public IDataType EmbeddedType
        {
            get
            {
                lock (this)
                {
                    return this.embeddedType;
                }
            }
            set
            {
                lock (this)
                {
                    this.embeddedType = value;
                    // Setting mirrors the new type's Id into InitialValue, which AsHexString
                    // encodes. value must not be null, because its Id is read.
                    InitialValue = this.embeddedType.Id;
                }
            }
        }

        private TypeType TYpeType
        {
            get
            {
                lock (this)
                {
                    return typeType;
                }
            }
            set
            {
                lock (this)
                {
                    typeType = value;
                }
            }
        }

        public override string AsHexString()
        {
            // Encoding.Unicode is UTF-16 little-endian, two bytes per char, each printed as two
            // upper-case hex digits: "A" gives "4100".
            byte[] tab = System.Text.Encoding.Unicode.GetBytes(InitialValue);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in tab)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public override string AsString()
        {
            IDataType current = EmbeddedType;
            // Before any type is set, the text falls back to the InitialValue given at
            // construction.
            return current != null ? current.Id : InitialValue;
        }

        public override object AsObject()
        {
            return EmbeddedType;
        }

        protected override bool From(object sender, object value)
        {
            bool ret = false;

            // Only IDataType instances are accepted; anything else returns false and leaves the
            // value unchanged.
            if (typeof(IDataType).IsInstanceOfType(value))
            {
                ChangeValue (sender, (IDataType)value);
                ret = true;
            }

            return ret;
        }

        private void ChangeValue(object sender, IDataType newValue)
        {
            // The != comparison on the interface is by reference, so a distinct object with the
            // same Id still counts as a change and notifies.
            if (this.EmbeddedType != newValue)
            {
                EmbeddedType = newValue;
                NotifyValueChanged(sender);
            }
        }

        protected override bool FromString(object sender, string value)
        {
            // Text without a registered factory returns false. Otherwise that factory creates the
            // data type for the text, and the result is applied.
            bool ret = TYpeType.DataTypeFactoriesManager.HasFactory(value);

            if (ret)
            {
                ChangeValue(sender, TYpeType.DataTypeFactoriesManager[value].InstantiateDataType(value));
            }

            return ret;
        }

        protected override bool FromHexString(object sender, string value)
        {
            bool ret;
            try
            {
                // The integer division drops an odd trailing character, so "41004" decodes two
                // bytes. Null input, non-hex pairs or an exception from FromString end in the
                // catch and return false.
                byte[] tab = new byte[value.Length / 2];
                // conversion de chaque couple d'octets
                for (int i = 0; i < tab.Length; i++)
                {
                    tab[i] = System.Convert.ToByte(value.Substring(i * 2, 2), 16);
                }
                // maintenant, on cherche à transformer en Chaîne notre tableau d'octets...
                ret = FromString(sender, System.Text.Encoding.Unicode.GetString(tab));
            }
            catch
            {
                // erreur...
                ret = false;
            }

            return ret;
        }
    }
}
