using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    class WriteFunction : WriteFamilyFunction
    {
        public const string ID = "WRITE_FUNCTION";

        public WriteFunction(IKernel kernel, ModbusProtocol protocol)
            : base(ID, kernel, protocol)
        { }

        protected override FamilyFunction GetRequestType()
        {
            return FamilyFunction.Function;
        }
    }
}
