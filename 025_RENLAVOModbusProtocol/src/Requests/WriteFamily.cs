/*
 * Selects the Family variant of the WriteFamilyFunction base under request id "WRITE_FAMILY".
 */
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    class WriteFamily : WriteFamilyFunction
    {
        private const string REQUEST_ID = "WRITE_FAMILY";

        public WriteFamily(IKernel kernel, ModbusProtocol protocol)
            : base(REQUEST_ID, kernel, protocol)
        { }

        protected override FamilyFunction GetRequestType()
        {
            return FamilyFunction.Family;
        }

    }
}
