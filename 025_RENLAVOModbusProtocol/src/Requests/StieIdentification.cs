/*
 * Reads controller identification through the private protocol, on the PS3 path only; both native
 * methods throw. Encode sends the single byte 0x41 wrapped by ModbusProtocol and remembers the
 * connection id. Decode walks a length-prefixed block: the controller name, the hardware version,
 * 11 firmware characters, then three capacity bytes. The result is four id/value pairs in the same
 * seven-element shape that ZallanexIdentification returns. A reply with any other header is read
 * as an exception record instead.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.ModbusProtocol.Requests
{
    class StieIdentification : SimpleRequestFoMB
    {
        #region Constants
        public const string READ_DEVICE_ID_CODE_ATT = "readDeviceIdCode";

        /// <summary>
        /// Private-protocol header of both the request and a normal reply.
        /// </summary>
        private const byte REQUEST_CODE = 0x41;

        private const string REQUEST_ID = "STIE_IDENTIFICATION";

        #endregion

        #region Attributs

        private string currentConnectionId;

        #endregion

        #region Constructor

        public StieIdentification(IKernel kernel, ModbusProtocol protocol)
            : base(REQUEST_ID, kernel, protocol)
        { }

        #endregion

        #region SimpleRequestFoMB Members

        #region PS3

        public override string EncodeInPS3Format(object[] arguments)
        {
            string currentConnectionId = (string)arguments[0];
            byte readDeviceIdCode = Utilities.ConvertIntoByte(arguments[1]);
            // A direct cast, so the timeout must be a boxed int, not another numeric type.
            int timeOut = (int)arguments[2];
            // Stored for decode, which puts it first in the output array.
            this.currentConnectionId = currentConnectionId;

            byte[] privateContent = new byte[] { REQUEST_CODE };

            return ModbusProtocol.EncodePrivateRequest(currentConnectionId, privateContent, timeOut);
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            // On decode le format specifique
            byte[] result = ModbusProtocol.DecodePrivateRequest(response);

            if (result == null || result.Length < 2)
            {
                return null;
            }

            object[] output = null;
            //On identifie la trame de réponse par l'entête de cette trame: 41
            if (result[0] == REQUEST_CODE)
            {
                // Nb Caractères nom du controleur.
                int pos = 1;
                byte nbCar = result[pos++];
                // Needs the name bytes plus the following hardware-length byte. With nbCar = 4,
                // pos = 2, so at least 7 bytes.
                if (result.Length < pos + nbCar + 1)
                {
                    return null;
                }

                // Nom du controleur.
                string controllerName = "";
                for (int pOctet = 0; pOctet < nbCar; pOctet++)
                {
                    controllerName += (char)result[pos++];
                }

                // Nb Caractères version matérielle
                byte nbHard = result[pos++];
                // Needs the hardware characters, 11 firmware characters and 3 capacity bytes.
                if (result.Length < pos + nbHard + 11 + 3)
                {
                    return null;
                }

                // Version matérielle
                string versionHard = "";
                for (int pOctet = 0; pOctet < nbHard; pOctet++)
                {
                    versionHard += (char)result[pos++];
                }

                // Version firmware
                string versionFirm = "";
                for (int pOctet = 0; pOctet < 11; pOctet++)
                {
                    versionFirm += (char)result[pos++];
                }

                // Version capacité (Hexa)
                byte v1 = result[pos++];
                byte v2 = result[pos++];
                byte v3 = result[pos++];

                // Built from the first and third capacity bytes around the literal "IE": 0x01 and
                // 0x0A give "01IE0A".
                string versionCapa = v1.ToString("X2") + "IE" + v3.ToString("X2");

                // result[0] -> 41 l'entête de la trame private
                // result[1] -> nb caractères nom controleur
                // result[...] -> nom du controleur
                // result[...] -> version matériel nb caractères
                // result[...] -> version matériel <Elements>
                // result[...] -> version firmware <Code>
                // result[...] -> version package <Interface>
                // result[...] -> version package <Internal>
                List<string[]> objects = new List<string[]>();
                objects.Add(new string[] { "0", controllerName });
                objects.Add(new string[] { "1", versionHard });
                objects.Add(new string[] { "2", versionFirm });
                objects.Add(new string[] { "3", versionCapa });
                // Layout: connection id, then the constants 1, 2, 0, 0 in the slots that hold read
                // code, conformity, more-follows and next id in the other identification reply.
                // Then the object count (4) and the list.
                output = new object[] { currentConnectionId, 1, 2, 0, 0, objects.Count, objects };
            }
            else
            {//Traitement specifique
                // Non-0x41 reply: sender id at bytes 4–5 and a 32-bit big-endian exception code at
                // bytes 6–9, so 10 bytes are required.
                if (result.Length < 10)
                {
                    return null;
                }
                ushort senderId = (ushort)((result[4] << 8) | result[5]);
                uint exceptionCode = (uint)((result[6] << 24) | (result[7] << 16) | (result[8] << 8) | result[9]);
                output = new object[] { true, senderId, exceptionCode };
            }
            return output;
        }

        #endregion

        #region Native

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            // Only available through the private PS3 path.
            throw new System.NotSupportedException();
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #endregion
    }
}
