using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    /// <summary>
    /// Function variant of the family/function read.
    /// </summary>
    class ReadFunction : ReadFamilyFunction
    {

        public const string ID = "READ_FUNCTION";

        public ReadFunction(IKernel kernel, ModbusProtocol protocol)
            : base(ID, kernel, protocol)
        { }

        protected override FamilyFunction GetRequestType()
        {
            return FamilyFunction.Function;
        }
    }
}
