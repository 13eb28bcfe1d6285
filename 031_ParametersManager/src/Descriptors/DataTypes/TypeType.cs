using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// The type of attributes whose value is a data type, named by the factories that create it.
    /// </summary>
    public class TypeType : DataType
    {
        private readonly DataTypeFactoriesManager dataTypeFactoriesManager;

        public TypeType(DataTypeFactoriesManager myDataTypeFactoriesManager)
            : base("Type")
        {
            dataTypeFactoriesManager = myDataTypeFactoriesManager;
        }

        public DataTypeFactoriesManager DataTypeFactoriesManager
        {
            get { return dataTypeFactoriesManager; }
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            return new TypeAttribute(this, attributeId, asConstant, initialValue);
        }
    }
}
