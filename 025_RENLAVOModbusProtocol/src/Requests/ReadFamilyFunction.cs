using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    /// <summary>
    /// Shared encode and decode for private request 0x45 reading a parameter group; subclasses only
    /// choose family or function.
    /// </summary>
    abstract class ReadFamilyFunction : SimpleRequestFoMB
    {

        protected const byte REQUEST_NUMBER = 0x45;

        protected ReadFamilyFunction(string id, IKernel kernel, ModbusProtocol protocolOwner)
            : base(id, kernel, protocolOwner)
        { }

        protected abstract FamilyFunction GetRequestType();

        public override string EncodeInPS3Format(object[] arguments)
        {
            string currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort senderId = Utilities.ConvertIntoUShort(arguments[1]);
            ushort identifier = Utilities.ConvertIntoUShort(arguments[2]);
            ushort startParameter = Utilities.ConvertIntoUShort(arguments[3]);
            byte parametersCount = Utilities.ConvertIntoByte(arguments[4]);
            // A direct cast, so the timeout must already be a boxed int.
            int timeOut = (int)arguments[5];

            byte[] privateContent = ReadFamilyFunctionEncoding(GetRequestType(), senderId, identifier, startParameter, parametersCount);
           
            return ModbusProtocol.EncodePrivateRequest(currentConnectionId, privateContent, timeOut)  ;
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            // On decode le format specifique
            byte[] result = ModbusProtocol.DecodePrivateRequest(response);

            return ReadFamilyFunctionDecoding(result);
        }

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            string currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort senderIdentifier = Utilities.ConvertIntoUShort(arguments[1]);
            ushort identifier = Utilities.ConvertIntoUShort(arguments[2]);
            ushort startParameter = Utilities.ConvertIntoUShort(arguments[3]);
            byte parametersCount = Utilities.ConvertIntoByte(arguments[4]);

            ushort objectaddress = 0;
            ushort typeFamille = 0;

            // Type 1 is family and 2 is function; any other value leaves 0 in the low bits.
            switch (GetRequestType())
            {
                case FamilyFunction.Family:
                    typeFamille = 1;
                    break;
                case FamilyFunction.Function:
                    typeFamille = 2;
                    break;
            }

            //entier correspondant à l'entête du protocole de communication modbus
            objectaddress = (ushort) (objectaddress | typeFamille);

            //entier correspondant à l'famille ou à la fonction
            identifier = (ushort)(identifier << 6);     //decalage sur le bit 6 (fonction à 6 bits)
            objectaddress = (ushort)(objectaddress | identifier);

            byte[] request = new byte[10];
            byte modBusAddress = mbProtocol.GetMbAddress(currentConnectionId);
            request[0] = modBusAddress;
            request[1] = REQUEST_NUMBER;
            request[2] = Utilities.GetMostSignificantByte(objectaddress);
            request[3] = Utilities.GetLeastSignificantByte(objectaddress);
            // le subIndex est 0
            request[4] = 0x00;
            request[5] = Utilities.GetMostSignificantByte(senderIdentifier);  
            request[6] = Utilities.GetLeastSignificantByte(senderIdentifier);
            request[7] = Utilities.GetMostSignificantByte(startParameter);
            request[8] = Utilities.GetLeastSignificantByte(startParameter);
            request[9] = parametersCount;

            return request;
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            object[] result;
            byte responseCode = response[1];

            if (responseCode == REQUEST_NUMBER)
            {
                // The header holds 8 bytes and each value adds 2; for example a count of 3 needs
                // at least 14 bytes.
                if (response.Length < 8 || response.Length < 8 + 2 * response[7])
                {
                    return null;
                }
                result = new object[4];
                result[0] = true;
                // Sender id is big-endian at bytes 5 and 6.
                result[1] = (ushort)((response[5] << 8) | response[6]);
                byte valuesReadCount = response[7];
                result[2] = valuesReadCount;
                ushort[] tabValuesRead = new ushort[valuesReadCount];
                result[3] = tabValuesRead;
                int indexInResponse = 8;
                for (int i = 0; i < valuesReadCount; i++)
                {
                    tabValuesRead[i] = (ushort)((response[indexInResponse] << 8) | response[indexInResponse + 1]);
                    indexInResponse += 2;
                }
            }
            else
            {
                result = new object[2];
                result[0] = false;
                // On failure byte 2 is returned as the error code.
                result[1] = response[2];
            }

             return result;
        }

        #region Methods for Private Protocol

        /// <summary>
        /// privateContent = (REQUEST_NUMBER 	emission nouveau tableau de 45H (69d)	   -
        ///                     HMSB hexa de poids fort adresse debut          emplacement a partir duquel se feront les acces en lecture
        ///                     LMSB hexa de poids faible adresse debut
        ///                     HMSB hexa de poids fort Identifier de l'objet concerné(ne peut etre a 0)
        ///                     LMSB hexa de poids faible Identifier (emplacement de la fonction(seule utilisation ))
        ///                     HMSB hexa de poids fort startPParam  les parametres lus commencent a partir de cette adresse
        ///                     LMSB hexa de poids faible startParam
        ///                     NbParam                                nb de parametres a lire)
        /// objectValue = calcul de objectAddress TypeFamille | (Identifier << 6);
        /// </summary>

        private byte[] ReadFamilyFunctionEncoding(FamilyFunction type, ushort senderIdentifier,ushort identifier, 
           ushort startParameter, byte parametersCount)
        {
            ushort objectAddress = 0;
            ushort typeFamille = 0;

            switch(type)
            {
                case FamilyFunction.Family:
                    typeFamille = 1;
                    break;
                case FamilyFunction.Function:
                    typeFamille = 2;
                    break;
            }

            //entier correspondant à l'entête du protocole de communication modbus
            objectAddress = (ushort) (objectAddress | typeFamille);      

            //entier correspondant à la famille ou à la fonction
            identifier = (ushort)(identifier << 6);    //décalage sur le bit 6 (fonction à 6 bits)
            objectAddress = (ushort)(objectAddress | identifier);

            
            return new byte[] { REQUEST_NUMBER, Utilities.GetMostSignificantByte(objectAddress),Utilities.GetLeastSignificantByte(objectAddress),
                0x00,Utilities.GetMostSignificantByte(senderIdentifier),Utilities.GetLeastSignificantByte(senderIdentifier),
                Utilities.GetMostSignificantByte(startParameter),Utilities.GetLeastSignificantByte(startParameter), parametersCount};
        }

        private object[] ReadFamilyFunctionDecoding(byte[] valuesResult)
        {
            object[] result;
            // Null or under two bytes returns null.
            if (valuesResult == null || valuesResult.Length < 2)
            {
                return null;
            }
            //valuesResult[0] correspond au format du protocole : byte
            if (valuesResult[0] == REQUEST_NUMBER)
            {
                // With no address byte, the count sits at index 6 and values start at 7; a count
                // of 3 needs 13 bytes.
                if (valuesResult.Length < 7 || valuesResult.Length < 7 + 2 * valuesResult[6])
                {
                    return null;
                }
                result = new object[4];
                result[0] = true;
                result[1] = (ushort)((valuesResult[4] << 8) | valuesResult[5]);
                byte valuesReadCount = valuesResult[6];
                result[2] = valuesReadCount;
                ushort[] tabValuesRead = new ushort[valuesReadCount];
                result[3] = tabValuesRead;
                int indexInResponse = 7;
                for (int i = 0; i < valuesReadCount; i++)
                {
                    tabValuesRead[i] = (ushort)((valuesResult[indexInResponse] << 8) | valuesResult[indexInResponse + 1]);
                    indexInResponse += 2;
                }
            }
            else
            {
                result = new object[2];
                result[0] = false;
                result[1] = valuesResult[1];
            }
            return result;
        }

        #endregion

    }
}
