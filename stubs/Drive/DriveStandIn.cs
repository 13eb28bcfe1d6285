// Stand-in for the drive (the device) that the host's communication layer reaches. It answers the XML
// communication requests the protocols send (Modbus typed and private requests, the IOC frames carried by the
// private function 0x42, the file blocks of the private function 0x5A, CANopen SDO transfers and the Modbus
// frames tunnelled through them) from an in-memory store of registers, objects and files. Nothing is canned:
// every answer is computed from the request and the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Constants

        private const byte EXCEPTION_ILLEGAL_FUNCTION = 0x01;
        private const byte EXCEPTION_ILLEGAL_DATA_ADDRESS = 0x02;
        private const byte EXCEPTION_ILLEGAL_DATA_VALUE = 0x03;

        /// <summary>
        /// CANopen object that carries tunnelled Modbus frames.
        /// </summary>
        private const uint MODBUS_TUNNEL_OBJECT = 0x5FFD01;

        #endregion

        #region Store

        /// <summary>Holding registers, by address.</summary>
        public readonly Dictionary<ushort, ushort> Registers = new Dictionary<ushort, ushort>();

        /// <summary>IOC objects (16-bit words), by 32-bit address.</summary>
        public readonly Dictionary<uint, ushort> Objects = new Dictionary<uint, ushort>();

        /// <summary>Parameters of the families and functions of the private function 0x45, by (object address, parameter).</summary>
        public readonly Dictionary<uint, ushort> FamilyParameters = new Dictionary<uint, ushort>();

        /// <summary>Files, by their four ids written "id1.id2.id3.id4".</summary>
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

        /// <summary>CANopen objects, by index * 0x100 + sub-index.</summary>
        public readonly Dictionary<uint, byte[]> CanObjects = new Dictionary<uint, byte[]>();

        /// <summary>Identity the identification requests report.</summary>
        public string VendorName = string.Empty;
        public string ProductReference = string.Empty;
        public string FirmwareVersion = string.Empty;
        public string HardwareVersion = string.Empty;

        /// <summary>Sender id holding the lock of the private function 0x45 (0 when unlocked).</summary>
        public ushort LockOwner;

        /// <summary>Opened connections (Modbus connection ids and CANopen communication references) and their address.</summary>
        private readonly Dictionary<string, byte> connections = new Dictionary<string, byte>();

        /// <summary>Answers of the Modbus frames tunnelled through CANopen, waiting for the SDO upload.</summary>
        private byte[] tunnelAnswer;

        #endregion

        #region Loading

        /// <summary>
        /// Fills the store from an XML file:
        /// &lt;Drive vendorName productReference firmwareVersion hardwareVersion compatibilityData&gt; with &lt;Register address value/&gt;,
        /// &lt;Object address value/&gt;, &lt;FamilyParameter object parameter value/&gt;, &lt;File id data/&gt; and
        /// &lt;CanObject index subIndex data/&gt; elements (numbers in decimal or 0x hex, data in hex); a register or object may
        /// give the values it takes (min, max) and the file word it is (file, offset).
        /// </summary>
        public void Load(string storeFile)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(storeFile);
            XmlElement root = document.DocumentElement;
            VendorName = root.GetAttribute("vendorName");
            ProductReference = root.GetAttribute("productReference");
            FirmwareVersion = root.GetAttribute("firmwareVersion");
            HardwareVersion = root.GetAttribute("hardwareVersion");
            CompatibilityData = FromHex(root.GetAttribute("compatibilityData"));
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                switch (element == null ? null : element.Name)
                {
                    case "Register":
                        Registers[(ushort)Number(element, "address")] = (ushort)Number(element, "value");
                        LoadParameter(element);
                        break;
                    case "Object":
                        Objects[Number(element, "address")] = (ushort)Number(element, "value");
                        LoadParameter(element);
                        break;
                    case "FamilyParameter":
                        FamilyParameters[(Number(element, "object") << 16) | Number(element, "parameter")] = (ushort)Number(element, "value");
                        break;
                    case "File":
                        Files[element.GetAttribute("id")] = FromHex(element.GetAttribute("data"));
                        break;
                    case "CanObject":
                        CanObjects[(Number(element, "index") << 8) | Number(element, "subIndex")] = FromHex(element.GetAttribute("data"));
                        break;
                    case "Security":
                        LoadSecurity(element);
                        break;
                    case "Scope":
                        LoadScope(element);
                        break;
                    case "Protection":
                        LoadProtection(element);
                        break;
                    case "Status":
                        LoadStatus(element);
                        break;
                    case "Safety":
                        LoadSafety(element);
                        break;
                    case "Diagnostics":
                        LoadDiagnostics(element);
                        break;
                }
            }
            LockProtectionCodes();
            romObjects = new Dictionary<uint, ushort>(Objects);
        }

        private static uint Number(XmlElement element, string name)
        {
            string text = element.GetAttribute(name);
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return uint.Parse(text.Substring(2), NumberStyles.HexNumber);
            }
            return uint.Parse(text, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Communication requests

        /// <summary>
        /// Answers a communication request (XML) of the host's communication layer.
        /// </summary>
        /// <param name="request">The XML request.</param>
        /// <returns>The XML answer.</returns>
        public string Execute(string request)
        {
            lock (this)
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(request);
                XmlElement r = document.DocumentElement;
                string connectionId = r.GetAttribute("connectionId");
                switch (r.Name)
                {
                    case "MBConnectRequest":
                        connectionId = Guid.NewGuid().ToString();
                        connections[connectionId] = (byte)Number(r, "address");
                        return Answer("MBConnectResponse", "connectionId", connectionId);
                    case "MBDisconnectRequest":
                    case "MBAbortRequest":
                        if (!connections.Remove(connectionId))
                        {
                            return NotConnected(connectionId);
                        }
                        return Answer(r.Name.Replace("Request", "Response"), "connectionId", connectionId);
                    case "MBDiagnosticsRequest":
                        connectionId = r.GetAttribute("communicationId");
                        break;
                    case "CANConnectRequest":
                        connectionId = Guid.NewGuid().ToString();
                        connections[connectionId] = (byte)Number(r, "nodeID");
                        return Answer("CANConnectResponse", "communicationReference", connectionId);
                    case "CANDisconnectRequest":
                    case "CANAbortRequest":
                        connectionId = r.GetAttribute("communicationReference");
                        if (!connections.Remove(connectionId))
                        {
                            return NotConnected(connectionId);
                        }
                        return Answer(r.Name.Replace("Request", "Response"), "communicationReference", connectionId);
                    case "CANSDODownloadRequest":
                    case "CANSDOUploadRequest":
                        return ExecuteSdo(r);
                }
                if (!connections.ContainsKey(connectionId))
                {
                    return NotConnected(connectionId);
                }
                byte[] pdu = ToPdu(r);
                if (pdu == null)
                {
                    return Error("notSupported", "Request '" + r.Name + "' is not supported.");
                }
                byte[] answer = ExecutePdu(pdu);
                if ((answer[0] & 0x80) != 0)
                {
                    return Answer("MBErrorResponse", "connectionId", connectionId, "modbusExceptionCode", answer[1].ToString());
                }
                return FromPdu(r, connectionId, pdu, answer);
            }
        }

        /// <summary>
        /// Turns a Modbus XML request into its protocol data unit (function code first).
        /// </summary>
        private static byte[] ToPdu(XmlElement r)
        {
            switch (r.Name)
            {
                case "MBReadHoldingRegistersRequest":
                    return Pdu(0x03, Word(Number(r, "startAddress")), Word(Number(r, "quantity")));
                case "MBWriteSingleRegisterRequest":
                    return Pdu(0x06, Word(Number(r, "outputAddress")), FromHex(r.GetAttribute("value")));
                case "MBWriteMultipleRegistersRequest":
                    byte[] values = FromHex(r.GetAttribute("registerValues"));
                    return Pdu(0x10, Word(Number(r, "startAddress")), Word(Number(r, "quantity")), new byte[] { (byte)values.Length }, values);
                case "MBReadDeviceIdentificationRequest":
                    return Pdu(0x2B, new byte[] { 0x0E, (byte)Number(r, "readDeviceCode"), byte.Parse(r.GetAttribute("objectId"), NumberStyles.HexNumber) });
                case "MBDiagnosticsRequest":
                    return Pdu(0x08, Word(uint.Parse(r.GetAttribute("subFunction"), NumberStyles.HexNumber)), FromHex(r.GetAttribute("data")));
                case "MBPrivateRequest":
                    return FromHex(r.GetAttribute("privateRequest"));
            }
            return null;
        }

        /// <summary>
        /// Turns the answer data unit into the XML answer of the request.
        /// </summary>
        private string FromPdu(XmlElement r, string connectionId, byte[] pdu, byte[] answer)
        {
            switch (r.Name)
            {
                case "MBReadHoldingRegistersRequest":
                    return Answer("MBReadHoldingRegistersResponse", "connectionId", connectionId, "value", ToHex(answer, 2, answer[1]));
                case "MBWriteSingleRegisterRequest":
                    return Answer("MBWriteSingleRegisterResponse", "connectionId", connectionId,
                                  "outputAddress", r.GetAttribute("outputAddress"), "value", r.GetAttribute("value"));
                case "MBWriteMultipleRegistersRequest":
                    return Answer("MBWriteMultipleRegistersResponse", "connectionId", connectionId,
                                  "startAddress", r.GetAttribute("startAddress"), "quantity", r.GetAttribute("quantity"));
                case "MBDiagnosticsRequest":
                    return Answer("MBDiagnosticsResponse", "communicationId", connectionId,
                                  "subFunction", ToHex(answer, 1, 2), "data", ToHex(answer, 3, answer.Length - 3));
                case "MBReadDeviceIdentificationRequest":
                    XmlDocument document = new XmlDocument();
                    XmlElement root = document.CreateElement("MBReadDeviceIdentificationResponse");
                    document.AppendChild(root);
                    root.SetAttribute("connectionId", connectionId);
                    root.SetAttribute("readDeviceIdCode", answer[2].ToString());
                    root.SetAttribute("conformityLevel", answer[3].ToString());
                    root.SetAttribute("moreFollows", answer[4].ToString());
                    root.SetAttribute("nextObjectId", answer[5].ToString("X2"));
                    root.SetAttribute("numberOfObjects", answer[6].ToString());
                    for (int i = 7; i < answer.Length; i += 2 + answer[i + 1])
                    {
                        XmlElement identificationObject = document.CreateElement("IdentificationObject");
                        identificationObject.SetAttribute("objectId", answer[i].ToString("X2"));
                        identificationObject.SetAttribute("objectValue", ToHex(answer, i + 2, answer[i + 1]));
                        root.AppendChild(identificationObject);
                    }
                    return document.OuterXml;
            }
            return Answer("MBPrivateResponse", "connectionId", connectionId, "privateResponse", ToHex(answer, 0, answer.Length));
        }

        /// <summary>
        /// Answers the CANopen SDO transfers: object 0x5FFD/1 tunnels Modbus frames (a zero byte, the
        /// frame with its slave address), other objects are read and written in the store.
        /// </summary>
        private string ExecuteSdo(XmlElement r)
        {
            string reference = r.GetAttribute("communicationReference");
            if (!connections.ContainsKey(reference))
            {
                return NotConnected(reference);
            }
            uint key = (Number(r, "index") << 8) | (r.HasAttribute("subIndex") ? Number(r, "subIndex") : 0);
            XmlElement data = (XmlElement)r.GetElementsByTagName("fdtCommunicationData").Item(0);
            byte[] bytes;
            if (r.Name == "CANSDODownloadRequest")
            {
                bytes = FromHex(data.GetAttribute("byteArray"));
                if (key == MODBUS_TUNNEL_OBJECT)
                {
                    byte[] answer = ExecutePdu(Slice(bytes, 2));
                    tunnelAnswer = Pdu(new byte[] { 0, bytes[1] }, answer);
                }
                else
                {
                    CanObjects[key] = bytes;
                }
                return Answer("CANSDODownloadResponse", "communicationReference", reference);
            }
            if (key == MODBUS_TUNNEL_OBJECT)
            {
                bytes = tunnelAnswer ?? new byte[0];
                tunnelAnswer = null;
            }
            else if (!CanObjects.TryGetValue(key, out bytes))
            {
                return Error("sdoAbort", "Object " + key.ToString("X6") + " does not exist.");
            }
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("CANSDOUploadResponse");
            document.AppendChild(root);
            root.SetAttribute("communicationReference", reference);
            XmlElement communicationData = document.CreateElement("fdtCommunicationData");
            communicationData.SetAttribute("nodeId", connections[reference].ToString());
            communicationData.SetAttribute("byteArray", ToHex(bytes, 0, bytes.Length));
            root.AppendChild(communicationData);
            return document.OuterXml;
        }

        #endregion

        #region Modbus functions

        /// <summary>
        /// Executes a Modbus protocol data unit on the store and returns the answer unit (an
        /// exception answer has the function code with bit 7 set, then the exception code).
        /// </summary>
        public byte[] ExecutePdu(byte[] pdu)
        {
            if (pdu.Length == 0)
            {
                return Exception(0, EXCEPTION_ILLEGAL_FUNCTION);
            }
            byte function = pdu[0];
            switch (function)
            {
                case 0x03:
                    {
                        int start = Word(pdu, 1);
                        // Unlike a Modbus device, which answers exception 3 to a quantity outside
                        // 1 to 125 registers, the quantity is not range-checked here; a quantity
                        // of 0 gets an answer that carries no registers.
                        int quantity = Word(pdu, 3);
                        byte[] answer = new byte[2 + 2 * quantity];
                        answer[0] = function;
                        answer[1] = (byte)(2 * quantity);
                        for (int i = 0; i < quantity; i++)
                        {
                            ushort value;
                            if (!Registers.TryGetValue((ushort)(start + i), out value))
                            {
                                return Exception(function, EXCEPTION_ILLEGAL_DATA_ADDRESS);
                            }
                            answer[2 + 2 * i] = (byte)(value >> 8);
                            answer[3 + 2 * i] = (byte)value;
                        }
                        return answer;
                    }
                case 0x06:
                    if (!Registers.ContainsKey((ushort)Word(pdu, 1)))
                    {
                        return Exception(function, EXCEPTION_ILLEGAL_DATA_ADDRESS);
                    }
                    if (!Takes((uint)Word(pdu, 1), (ushort)Word(pdu, 3)))
                    {
                        return Exception(function, EXCEPTION_ILLEGAL_DATA_VALUE);
                    }
                    Registers[(ushort)Word(pdu, 1)] = (ushort)Word(pdu, 3);
                    OnDiagnosticsWritten(Word(pdu, 1), 1);
                    return Slice(pdu, 0, 5);
                case 0x10:
                    {
                        int start = Word(pdu, 1);
                        // A Modbus device refuses a write of more than 123 registers or of none
                        // with exception 3, but only the byte count against the quantity is
                        // checked here.
                        int quantity = Word(pdu, 3);
                        if (pdu[5] != 2 * quantity || pdu.Length < 6 + 2 * quantity)
                        {
                            return Exception(function, EXCEPTION_ILLEGAL_DATA_VALUE);
                        }
                        for (int i = 0; i < quantity; i++)
                        {
                            if (!Registers.ContainsKey((ushort)(start + i)))
                            {
                                return Exception(function, EXCEPTION_ILLEGAL_DATA_ADDRESS);
                            }
                            if (!Takes((uint)(start + i), (ushort)Word(pdu, 6 + 2 * i)))
                            {
                                return Exception(function, EXCEPTION_ILLEGAL_DATA_VALUE);
                            }
                        }
                        for (int i = 0; i < quantity; i++)
                        {
                            Registers[(ushort)(start + i)] = (ushort)Word(pdu, 6 + 2 * i);
                        }
                        OnDiagnosticsWritten(start, quantity);
                        return Slice(pdu, 0, 5);
                    }
                case 0x08:
                    // Sub-function 0 returns the query data.
                    return Word(pdu, 1) == 0 ? pdu : Exception(function, EXCEPTION_ILLEGAL_FUNCTION);
                case 0x2B:
                    return ReadDeviceIdentification(pdu);
                case 0x41:
                    return Pdu(new byte[] { 0x41 }, Text(ProductReference), Text(HardwareVersion),
                               Encoding.ASCII.GetBytes(FirmwareVersion.PadRight(11).Substring(0, 11)), new byte[] { 0x01, 0x00, 0x01 });
                case 0x42:
                    return ExecuteIocEncapsulation(pdu);
                case 0x45:
                    return ExecuteFamilyFunction(pdu);
                case 0x5A:
                    return ExecuteFileBlock(pdu);
                case SECURE_FUNCTION:
                    return ExecuteSecureFunction(pdu);
            }
            return Exception(function, EXCEPTION_ILLEGAL_FUNCTION);
        }

        /// <summary>
        /// Function 0x2B/0x0E: the identification objects 0 (vendor), 1 (product reference) and
        /// 2 (firmware version) from the requested object on.
        /// </summary>
        private byte[] ReadDeviceIdentification(byte[] pdu)
        {
            if (pdu.Length < 4 || pdu[1] != 0x0E)
            {
                return Exception(pdu[0], EXCEPTION_ILLEGAL_FUNCTION);
            }
            string[] identity = new string[] { VendorName, ProductReference, FirmwareVersion };
            // Under Modbus stream access, an object id the device does not know restarts the
            // answer at object 0, and only individual access answers exception 2; this stub
            // answers exception 2 for either.
            if (pdu[3] >= identity.Length)
            {
                return Exception(pdu[0], EXCEPTION_ILLEGAL_DATA_ADDRESS);
            }
            MemoryStream answer = new MemoryStream();
            // The read device code in pdu[2] is only echoed back. Every code, including 4, which
            // in Modbus asks for one individual object, gets all objects from the requested one to
            // the last, with more-follows and next object id fixed at 0.
            answer.Write(new byte[] { 0x2B, 0x0E, pdu[2], 0x01, 0x00, 0x00, (byte)(identity.Length - pdu[3]) }, 0, 7);
            for (int i = pdu[3]; i < identity.Length; i++)
            {
                byte[] value = Encoding.ASCII.GetBytes(identity[i]);
                answer.WriteByte((byte)i);
                answer.WriteByte((byte)value.Length);
                answer.Write(value, 0, value.Length);
            }
            return answer.ToArray();
        }

        /// <summary>
        /// Private function 0x45: object address 0 locks or unlocks the device for a sender (bit 6 of
        /// the command asks the lock); other object addresses read (sub-index 0) or write (sub-index 1)
        /// consecutive parameters of a family or a function.
        /// </summary>
        private byte[] ExecuteFamilyFunction(byte[] pdu)
        {
            if (pdu.Length < 9)
            {
                return Exception(pdu[0], EXCEPTION_ILLEGAL_DATA_VALUE);
            }
            uint objectAddress = (uint)Word(pdu, 1);
            ushort sender = (ushort)Word(pdu, 4);
            if (objectAddress == 0)
            {
                if (LockOwner != 0 && LockOwner != sender)
                {
                    return Exception(pdu[0], 0x06);
                }
                LockOwner = ((pdu[6] & 0x40) != 0) ? sender : (ushort)0;
                return Slice(pdu, 0, 6);
            }
            int start = Word(pdu, 6);
            int count = pdu[8];
            if (pdu[3] == 0)
            {
                byte[] answer = new byte[7 + 2 * count];
                Array.Copy(pdu, answer, 6);
                answer[6] = (byte)count;
                for (int i = 0; i < count; i++)
                {
                    ushort value;
                    if (!FamilyParameters.TryGetValue((objectAddress << 16) | (uint)(start + i), out value))
                    {
                        return Exception(pdu[0], EXCEPTION_ILLEGAL_DATA_ADDRESS);
                    }
                    answer[7 + 2 * i] = (byte)(value >> 8);
                    answer[8 + 2 * i] = (byte)value;
                }
                return answer;
            }
            if (pdu.Length < 9 + 2 * count)
            {
                return Exception(pdu[0], EXCEPTION_ILLEGAL_DATA_VALUE);
            }
            for (int i = 0; i < count; i++)
            {
                if (!FamilyParameters.ContainsKey((objectAddress << 16) | (uint)(start + i)))
                {
                    return Exception(pdu[0], EXCEPTION_ILLEGAL_DATA_ADDRESS);
                }
            }
            for (int i = 0; i < count; i++)
            {
                FamilyParameters[(objectAddress << 16) | (uint)(start + i)] = (ushort)Word(pdu, 9 + 2 * i);
            }
            return Pdu(Slice(pdu, 0, 6), new byte[] { (byte)count });
        }

        /// <summary>
        /// Private function 0x5A: one block of a file read or write. Header: 0x5A, key (2), two
        /// codes, four file ids, block number (2). A read block asks the block size (2) and gets
        /// 0xFE, more-follows, length, data; a write block carries last-block flag, length, data.
        /// Files are read and written by the blocks' own numbering: a write with block 0 starts
        /// the file anew.
        /// </summary>
        private byte[] ExecuteFileBlock(byte[] pdu)
        {
            if (pdu.Length < 13)
            {
                return Exception(pdu[0], EXCEPTION_ILLEGAL_DATA_VALUE);
            }
            string id = pdu[5] + "." + pdu[6] + "." + pdu[7] + "." + pdu[8];
            int block = Word(pdu, 9);
            byte[] file;
            if (pdu.Length == 13)
            {
                int blockSize = Math.Min(Word(pdu, 11), 200);
                if (block == 0)
                {
                    OnFileAsked(id);
                    ReadFileWords(id);
                }
                if (!Files.TryGetValue(id, out file) || blockSize == 0 || block * blockSize > file.Length)
                {
                    return new byte[] { 0x5A, EXCEPTION_ILLEGAL_DATA_ADDRESS };
                }
                int length = Math.Min(blockSize, file.Length - block * blockSize);
                bool more = block * blockSize + length < file.Length;
                return Pdu(new byte[] { 0x5A, 0xFE, (byte)(more ? 1 : 0), (byte)length }, Slice(file, block * blockSize, length));
            }
            if (pdu.Length < 13 + pdu[12])
            {
                return new byte[] { 0x5A, EXCEPTION_ILLEGAL_DATA_VALUE };
            }
            byte[] previous;
            if (block == 0 || !Files.TryGetValue(id, out previous))
            {
                previous = new byte[0];
            }
            Files[id] = Pdu(previous, Slice(pdu, 13, pdu[12]));
            WriteFileWords(id);
            return new byte[] { 0x5A, 0xFE };
        }

        #endregion

        #region Helpers

        private static byte[] Exception(byte function, byte code)
        {
            return new byte[] { (byte)(function | 0x80), code };
        }

        private static string Answer(string root, params string[] attributes)
        {
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement(root);
            document.AppendChild(element);
            for (int i = 0; i < attributes.Length; i += 2)
            {
                element.SetAttribute(attributes[i], attributes[i + 1]);
            }
            return document.OuterXml;
        }

        private static string Error(string type, string message)
        {
            return Answer("Error", "type", type, "message", message);
        }

        private static string NotConnected(string connectionId)
        {
            return Error("notConnected", "Connection '" + connectionId + "' is not opened.");
        }

        private static int Word(byte[] bytes, int index)
        {
            return (bytes[index] << 8) | bytes[index + 1];
        }

        private static byte[] Word(uint value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        private static byte[] Text(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            return Pdu(new byte[] { (byte)bytes.Length }, bytes);
        }

        private static byte[] Pdu(byte function, params byte[][] parts)
        {
            return Pdu(new byte[] { function }, parts);
        }

        private static byte[] Pdu(byte[] first, params byte[][] parts)
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(first, 0, first.Length);
            foreach (byte[] part in parts)
            {
                stream.Write(part, 0, part.Length);
            }
            return stream.ToArray();
        }

        private static byte[] Slice(byte[] bytes, int start)
        {
            return Slice(bytes, start, bytes.Length - start);
        }

        private static byte[] Slice(byte[] bytes, int start, int length)
        {
            byte[] slice = new byte[length];
            Array.Copy(bytes, start, slice, 0, length);
            return slice;
        }

        private static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber);
            }
            return bytes;
        }

        private static string ToHex(byte[] bytes, int start, int length)
        {
            StringBuilder hex = new StringBuilder();
            for (int i = start; i < start + length; i++)
            {
                hex.Append(bytes[i].ToString("X2"));
            }
            return hex.ToString();
        }

        #endregion
    }
}
