/*
 * Common base for the Modbus request classes. It keeps the owning ModbusProtocol and fixes how
 * replies are screened before the subclass decoders run. PS3 replies are first checked by the
 * protocol for a Modbus exception and only decoded when there is none. Native replies need more
 * than 2 bytes, and a function code with the 0x80 bit set is reported to the protocol as an error
 * code instead of being decoded.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.ModbusProtocol.Requests
{
    abstract class SimpleRequestFoMB : SimpleRequestForPhysical
    {

        #region Attribut

        /// <summary>
        /// Same object as the base class owner, kept with its Modbus type so subclasses can look up
        /// addresses and connections.
        /// </summary>
        protected ModbusProtocol mbProtocol;

        #endregion

        protected SimpleRequestFoMB(string id, IKernel kernel, ModbusProtocol protocolOwner)
            : base(id, kernel, protocolOwner)
        {
            this.mbProtocol = protocolOwner;
        }

        #region Redefinition de méthodes hérités

        public abstract object[] DecodeFromPS3Format(string response);
        public abstract object[] DecodeNativeFormat(byte[] response);
       
        /// <summary>
        /// Sealed so every PS3 reply passes the exception check. Subclasses implement
        /// DecodeFromPS3Format instead.
        /// </summary>
        public sealed override object[] DecodePS3Format(string response)
        {
            object[] returnObject = null;

            if (!mbProtocol.IsModbusException(response))
            {
                returnObject = DecodeFromPS3Format(response);
            }

            return returnObject;
        }

        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] returnObject = null;

            if (response != null &&
                response.Length > 2)
            {
                // Modbus exception reply: for example 01 83 02 records error 2 and returns null.
                if ((response[1] & 0x80) == 0x80)
                {
                    mbProtocol.SetCurrentError(response[2]);
                }
                else
                {
                    returnObject = DecodeNativeFormat(response);
                }
            }
            else
            {
                // A null frame or one of 2 bytes or fewer records error -1 and returns null.
                mbProtocol.SetCurrentError(-1);
            }
            return returnObject;
        }

        #endregion
    }
}
