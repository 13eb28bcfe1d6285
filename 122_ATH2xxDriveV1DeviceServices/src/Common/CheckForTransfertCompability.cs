/*
 * Builds a 38-byte buffer of 19 two-byte words from drive parameter values and three fixed byte
 * pairs. It sends the buffer to the drive through the "CheckDeviceCompatibility" communication
 * service, holding the protocol lock, and checks the bytes the drive echoes back.
 * CheckDriveCompatibility turns that result into a pass, a confirmation popup or an error key in
 * errorMsg, which ShowError later displays, so ShowError must run after a check. The two Get…Datas
 * methods return the 19 words either from the local buffer or from the drive's
 * "GetDeviceCompatibility" reply, both decoded by parseCompatData.
 */
namespace ATH2xxDriveV1DeviceServices.Common
{
    using ArchitectureLayer.Architecture;
    using DD.FM.Architecture;
    using static DD.FM.Architecture.SafetyParams;
    using RENLAVO.ProtMgr.Architecture;
    using RENLAVO.SysDev.Architecture;
    using GUIDeviceLibrary.SafetyPopup;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Model;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class CheckForTransfertCompability
    {
        /// <summary>
        /// Holds the error key from the last failing CheckDriveCompatibility; an empty string means
        /// ShowError shows nothing. No method here resets it, so a key from an earlier failure
        /// stays after a later success.
        /// </summary>
        public string errorMsg = string.Empty;
        private readonly SafetyMessages m_safetyMsgs = new SafetyMessages();
        private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        /// <summary>
        /// Stays null when the extra-data lookup does not yield a StringAttribute; the status-bar
        /// updates in the public ExecuteDeviceCompatibility are then skipped.
        /// </summary>
        private StringAttribute currentOperationLabelAttribute;
        public DeviceBrick deviceToUpload;
        private readonly IProtocolsManagerPort protocolsManager;
        private readonly IOCConnection iocConnection;
        private const string MDL_path = "MDL#DeviceParameters|CFG#RAM|";
        private const string ATB_Value = "|ATB#Value";
        private const string CHECK_ACTION = "CheckAction";
        private readonly byte deviceAddress;
        private readonly IFunctionsProvider functionManager;
        /// <summary>
        /// Word count used by parseCompatData; 0x13 is 19, one word per path added in
        /// getDeviceCompatDatas. A larger value would make parseCompatData read past the 38-byte
        /// buffer.
        /// </summary>
        public uint COMPATIBILITYCOUNT = 0x13;
        private readonly string serviceId = string.Empty;
        private const string BRICK_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string MODEL_ID = "DeviceParameters";
        /// <summary>
        /// Shared list that getDeviceCompatDatas clears and refills on every call, so it never
        /// holds more than the 19 paths.
        /// </summary>
        private readonly List<string> compatibilityPaths = new List<string>();

        /// <summary>
        /// The protocols manager is taken from the device once and reused for every lock, service
        /// call and release.
        /// </summary>
        public CheckForTransfertCompability(DeviceBrick systemDevice, byte deviceAddress, string serviceId)
        {
            this.deviceToUpload = systemDevice;
            this.protocolsManager = this.deviceToUpload.ProtocolsManager;
            this.iocConnection = new IOCConnection(this.deviceToUpload, this.protocolsManager);
            this.deviceAddress = deviceAddress;
            this.functionManager = systemDevice.functionManager;
            this.serviceId = serviceId;
            StringAttribute attribute = systemDevice.extraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
            // The label attribute is kept only when the cast succeeds; otherwise the field stays
            // null.
            if (attribute != null)
            {
                this.currentOperationLabelAttribute = attribute;
            }
        }

        /// <summary>
        /// Decodes the locally built buffer, not a drive reply, so the words reflect the current
        /// parameter values plus the fixed pairs.
        /// </summary>
        public ushort[] GetDeviceCompatibilityDatas()
        {
            byte[] compatibilityDatas = this.getDeviceCompatDatas();
            return this.parseCompatData(compatibilityDatas);
        }

        /// <summary>
        /// Returns true only for answer code 0, or for code 2 when the user confirms; every other
        /// case leaves false and, for codes 1, 3 and 4, sets errorMsg.
        /// </summary>
        public bool CheckDriveCompatibility()
        {
            // Starts at 1 so a null result falls into the "Error1006" case. The private overload
            // returns a boxed byte, so the unboxing cast matches.
            byte answerCode = 1;
            bool isCompatible = false;
            byte[] compatibilityDatas = this.getDeviceCompatDatas();
            object[] compatibilityResult = this.ExecuteDeviceCompatibility(compatibilityDatas);
            if (compatibilityResult != null)
            {
                answerCode = (byte)compatibilityResult[0];
            }
            switch (answerCode)
            {
                case 0:
                    isCompatible = true;
                    break;

                case 1:
                    this.errorMsg = "Error1006";
                    break;

                // Code 2 defers to the popup: OK passes the check, any other answer stores
                // "CONF_ASKUSER".
                case 2:
                    if (!this.ShowQuestionBox(this.serviceId))
                    {
                        this.errorMsg = "CONF_ASKUSER";
                    }
                    else
                    {
                        isCompatible = true;
                    }
                    break;

                case 3:
                    this.errorMsg = "CONF_NOTUNDERSTOOD";
                    break;

                case 4:
                    this.errorMsg = "CONF_NOTCOMPAT";
                    break;
            }
            return isCompatible;
        }

        /// <summary>
        /// Any exception while fetching the model or filling the dictionaries is swallowed, so the
        /// safety messages stay as they were and ShowQuestionBox may find no "VFDC" entry.
        /// </summary>
        private void RetrieveSafetyMessages()
        {
            try
            {
                IModel model = this.deviceToUpload.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");
                this.m_safetyMsgs.FillSafetyDictionaries(model);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true without any dialog when no "VFDC" safety message exists. With the message,
        /// only DialogResult.OK returns true; Cancel or closing the window returns false.
        /// </summary>
        public bool ShowQuestionBox(string currentServiceId)
        {
            this.RetrieveSafetyMessages();
            if (this.m_safetyMsgs.SafetyParameters.ContainsKey("VFDC"))
            {
                using (SafetyPopupWindow window = new SafetyPopupWindow(this.m_safetyMsgs.SafetyParameters["VFDC"], ePopupButtonType.eOkCancel))
                {
                    if (window.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Element 1 of the reply array holds the parsed words; it is null when the lock is not
        /// obtained or the reply carries no data, so callers must handle null.
        /// </summary>
        public ushort[] GetDriveCompatibilityDatas()
        {
            return (ushort[])(this.ExecuteDeviceCompatibility()[1]);
        }

        /// <summary>
        /// Asks the drive for its compatibility data and returns { flag, words }. Here flag means
        /// the drive's first reply byte was 1, and words are the drive's bytes decoded by
        /// parseCompatData.
        /// </summary>
        public object[] ExecuteDeviceCompatibility()
        {
            if (this.currentOperationLabelAttribute != null)
            {
                this.currentOperationLabelAttribute.ChangeFrom(this, Properties.Resources.CHECKING_DRIVE_COMPATIBILITY);
            }
            bool flag = false;
            ushort[] compatibilityWords = null;
            // When the lock cannot be taken, no request is sent and the result is { false, null }.
            if (this.protocolsManager.LockProtocol())
            {
                try
                {
                    object[] reply = this.protocolsManager.ExecuteCommunicationService("GetDeviceCompatibility", new object[] { this.deviceAddress, (byte)0, "CheckAction" });
                    if ((reply != null) && ((reply.Length > 0) && ((reply[0] is bool) && ((bool)reply[0]))))
                    {
                        object[] replyData = (object[])reply[1];
                        if ((replyData != null) && (replyData.Length > 1))
                        {
                            // Only the exact value 1 sets the flag; any other byte leaves it
                            // false.
                            if (((byte)replyData[0]) == 1)
                            {
                                flag = true;
                            }
                            if (replyData[1] != null)
                            {
                                compatibilityWords = this.parseCompatData((byte[])replyData[1]);
                            }
                        }
                    }
                }
                finally
                {
                    this.protocolsManager.ReleaseProtocolLock();
                }
            }
            // Clears the status text after the request, whether the lock was taken or not.
            if (this.currentOperationLabelAttribute != null)
            {
                this.currentOperationLabelAttribute.ChangeFrom(this, string.Empty);
            }
            return new object[] { flag, compatibilityWords };
        }

        /// <summary>
        /// Sends the locally built buffer and returns { answerCode, words }. answerCode is 0 only
        /// for an exact echo and 1 in every other case, including a failed lock.
        /// </summary>
        private object[] ExecuteDeviceCompatibility(byte[] compatibilityDatas)
        {
            byte answerCode = 1;
            ushort[] compatibilityWords = null;
            Stopwatch stopwatch = new Stopwatch();
            // When the lock fails, nothing is sent and { 1, null } is returned.
            if (this.protocolsManager.LockProtocol())
            {
                try
                {
                    stopwatch.Start();
                    object[] reply = this.protocolsManager.ExecuteCommunicationService("CheckDeviceCompatibility", new object[] { this.deviceAddress, (byte)0, "CheckAction", compatibilityDatas });
                    stopwatch.Stop();
                    // A null reply, or one whose second element is not an object array holding a
                    // byte array at index 1, leaves the result at { 1, null }. The finally
                    // block still releases the lock.
                    object[] replyData = ((reply != null) && (reply.Length > 1) && (reply[0] is bool) && ((bool)reply[0])) ? (reply[1] as object[]) : null;
                    if ((replyData != null) && (replyData.Length > 1))
                    {
                        byte[] echoedData = replyData[1] as byte[];
                        // The result becomes 0 only when the drive echoes back the same length and
                        // every byte matches. Any mismatch, a null echo or a length difference
                        // leaves answerCode at 1. With an empty buffer the loop never runs, so answerCode
                        // also stays 1.
                        if ((echoedData != null) && (echoedData.Length == compatibilityDatas.Length))
                        {
                            // Example with 38 bytes where byte 5 differs: answerCode becomes 0
                            // after bytes 0 to 4, then i = 5 sets it back to 1 and the loop stops.
                            for (int i = 0; i < echoedData.Length; i++)
                            {
                                if (echoedData[i] != compatibilityDatas[i])
                                {
                                    answerCode = 1;
                                    break;
                                }
                                answerCode = 0;
                            }
                            // The echo is decoded whenever its length matches, even when a byte
                            // differed, so the words are returned alongside code 1.
                            compatibilityWords = this.parseCompatData(echoedData);
                        }
                    }
                }
                finally
                {
                    this.protocolsManager.ReleaseProtocolLock();
                }
            }
            return new object[] { answerCode, compatibilityWords };
        }

        /// <summary>
        /// The order of these adds fixes the word order in the buffer, and parseCompatData and
        /// CompatibilityEnum rely on that same order.
        /// </summary>
        private byte[] getDeviceCompatDatas()
        {
            this.compatibilityPaths.Clear();
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#NCV|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#VCAL|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#C1CT|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#PWVU|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#CTVU|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#PN0|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#PN1|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#PN2|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#SPN|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#SFE1|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#SFE2|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#SFE3|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#SFE4|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#VGP|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#VFD|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#O1CT|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#O1CG|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#BNVD|ATB#Value");
            this.compatibilityPaths.Add("MDL#DeviceParameters|CFG#RAM|PRM#CTVD|ATB#Value");
            // 19 paths give 38 bytes, two bytes per parameter, which is the minimum
            // parseCompatData needs.
            byte[] buffer = new byte[this.compatibilityPaths.Count * 2];
            int index = 0;
            foreach (string str in this.compatibilityPaths)
            {
                byte[] valueBytes;
                // PN0, PN1 and PN2 use fixed byte pairs instead of device values; "SPN" does not
                // contain "PN0", "PN1" or "PN2", so it still reads from the parameters manager.
                if (str.Contains("PN0"))
                {
                    valueBytes = new byte[] { 84, 0x41 };
                }
                else if (str.Contains("PN1"))
                {
                    valueBytes = new byte[] { 0x33, 0x56 };
                }
                else if (str.Contains("PN2"))
                {
                    valueBytes = new byte[] { 0, 50 };
                }
                else
                {
                    // Only the first two bytes of AsBytes are copied, so the attribute must yield
                    // at least two bytes; any extra bytes are ignored.
                    valueBytes = this.deviceToUpload.ParametersManager.GetAttribute(str).AsBytes();
                }
                // The two bytes are stored swapped: valueBytes[0] goes to the odd offset and
                // valueBytes[1] to the even offset. For example, bytes {0x12, 0x34} are written as
                // 0x34, 0x12.
                buffer[index + 1] = valueBytes[0];
                buffer[index] = valueBytes[1];
                index += 2;
            }
            return buffer;
        }

        /// <summary>
        /// Reads COMPATIBILITYCOUNT words from the front of compatData, so the array needs at least
        /// 38 bytes by default. A shorter array throws IndexOutOfRangeException, and extra bytes
        /// are ignored.
        /// </summary>
        private ushort[] parseCompatData(byte[] compatData)
        {
            ushort[] numArray = new ushort[(int)this.COMPATIBILITYCOUNT];
            byte[] value = new byte[2];
            for (int i = 0; i < this.COMPATIBILITYCOUNT; i++)
            {
                // This undoes the swap made in getDeviceCompatDatas. Buffer bytes 0x34, 0x12
                // become value {0x12, 0x34}, which BitConverter reads as 0x3412 on a little-endian
                // host.
                value[0] = compatData[(i * 2) + 1];
                value[1] = compatData[i * 2];
                numArray[i] = BitConverter.ToUInt16(value, 0);
            }
            return numArray;
        }

        /// <summary>
        /// The stored key is passed as the only argument to the "ErrorMessageDisplayPanel" dialog.
        /// </summary>
        public void ShowError()
        {
            if (this.errorMsg != string.Empty)
            {
                this.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { this.errorMsg });
            }
        }

        /// <summary>
        /// The values 0 to 4 match the answer codes switched on in CheckDriveCompatibility.
        /// </summary>
        public enum AnswerCodeEnum
        {
            CONF_OK,
            CONF_ERROR,
            CONF_ASKUSER,
            CONF_NOTUNDERSTOOD,
            CONF_NOTCOMPAT
        }

        /// <summary>
        /// The members follow the order of the paths added in getDeviceCompatDatas, so a member's
        /// value is the word index at that position. The last member, COMPATIBILITYCOUNT, equals
        /// 19.
        /// </summary>
        public enum CompatibilityEnum
        {
            NCV,
            VCAL,
            C1CT,
            PWVU,
            CTVU,
            PN0,
            PN1,
            PN2,
            SPN,
            SFE1,
            SFE2,
            SFE3,
            SFE4,
            VGP,
            VFDC,
            O1CT,
            O1CG,
            BNVD,
            CTVD,
            COMPATIBILITYCOUNT
        }
    }
}
