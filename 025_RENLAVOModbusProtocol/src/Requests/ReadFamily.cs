/*
 * Selects the Family variant of the shared ReadFamilyFunction encoding, which sets type bit value
 * 1, under request id "READ_FAMILY".
 */
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    class ReadFamily : ReadFamilyFunction
    {

        private const string ID = "READ_FAMILY";

        public ReadFamily(IKernel kernel, ModbusProtocol protocolOwner)
            : base(ID, kernel, protocolOwner)
        { }

        protected override FamilyFunction GetRequestType()
        {
            return FamilyFunction.Family;
        }

    }
}
