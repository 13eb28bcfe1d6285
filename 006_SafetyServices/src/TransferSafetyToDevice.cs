/*
 * Imports a safety configuration from an encrypted PC file into the connected device. DoExecute
 * first checks the device states, then decrypts the chosen file to a temporary text file and
 * parses it into an address-to-value map. It checks the map's size against the device's safety
 * group, asks for confirmation and a password, and writes every value to the device. When all
 * writes succeed, it mirrors them into the parameter model. The StatesManager passed in, and the
 * SafetyParametersManager built from it, are kept in fields so the dialog and write helpers share
 * them; outcomes are reported through message boxes, and the returned array holds true on every
 * path.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;
using DD.FM;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Tools;
using SafetyUtils;
using ATH2xxFunctionsTools;
using System.Globalization;
using ParametersManager;
using System.Text;
using System.Security.Cryptography;
using ArchitectureLayer.Architecture.Attributes;


namespace SafetyServices
{
    /// <summary>
    /// Registered as a default service; it runs synchronously, with its logic in DoExecute.
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    public class TransferSafetyToDevice : SynchronousService
    {
        #region Private members

        private const string SERVICE_ID = "TransferSafetyToDevice";

        DeviceBrick deviceBrick;
        SafetyPasswordManager passwordManager;
        SafetySessionManager sessionManager;
        /// <summary>
        /// Set at the start of each DoExecute from arguments[0]; the helper methods read this
        /// field, so they only work during or after an execution.
        /// </summary>
        SafetyUtils.StatesManager statesManager;
        SafetyUtils.SafetyParametersManager safetyParametersManager;
        /// <summary>
        /// Tells the shared dialog whether to show its extra panel: false for the password prompt,
        /// true for the confirmation that shows a value from the file.
        /// </summary>
        bool panelVisibility;

        /// <summary>
        /// Device addresses compared with the parsed file keys or used for online reads and writes.
        /// File keys are parsed as decimal, so a line for 0x3BEC carries 15340.
        /// </summary>
        uint _SSSParameterAddress = 0x3BED;
        uint _SAF1ParameterAddress = 0x3BF6;
        uint _CRC2ParameterAddress = 0x3BF1;
        uint _SCRCParameterAddress = 0x3BEC;
        uint _SDPWParameterAddress = 0x3BF1;

        /// <summary>
        /// Receives the full 32-bit CRC2 value during parsing; the map itself gets only a 16-bit
        /// parse of it.
        /// </summary>
        private uint valueCRC2 = 0;

        private const string controlLabelText = "Copy";

        #endregion


        #region Constructors

        /// <summary>
        /// Only a DeviceBrick owner sets the brick and the password and session managers; any other
        /// owner leaves them null, and DoExecute then fails at its first use of deviceBrick.
        /// </summary>
        public TransferSafetyToDevice(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            if (serviceOwner != null)
            {
                DeviceBrick deviceBrick = serviceOwner as DeviceBrick;
                if (deviceBrick != null)
                {
                    this.deviceBrick = deviceBrick;
                    this.passwordManager = new SafetyPasswordManager(deviceBrick);
                    this.sessionManager = new SafetySessionManager(deviceBrick);
                }
            }
        }

        #endregion

        #region Methods

        protected override object[] DoExecute(params object[] arguments)
        {
            // If an exception is raised before the end of this method, it will be caught by Services.Service.Execute
            //and used to build the ReturnStruct to return

            ConfigureSafety conSafety = new ConfigureSafety(this.deviceBrick);

            // The first argument must be a StatesManager; the cast throws otherwise, and Execute
            // turns that exception into the return struct.
            statesManager = (SafetyUtils.StatesManager)arguments[0];
            safetyParametersManager = new SafetyUtils.SafetyParametersManager(statesManager);
            ATH2xxFunctionsTools.PleaseDialogBoxManager pleaseDialogBoxManager = new ATH2xxFunctionsTools.PleaseDialogBoxManager(deviceBrick);
            object[] result = { true };

            //Motor Running/Current Injection/Local Mode forced/ Forced Local
            IAttribute motorRunAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");
            IAttribute currentInjAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");
            IAttribute localModeforcedAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#LocalModeForced|ATB#value");
            IAttribute forcedLocalAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value");

            // A device already in the SAFE state refuses a new configuration before any other
            // check.
            if (safetyParametersManager.SFTYValAttr.AsString().Equals("SAFE"))
            {
                this.DisplayMessage(Properties.ResourceFile.DUPLICATIONRESULT, Properties.ResourceFile.Operation_Not_Allowed_AlreadyConfigured, MsgIco.mic_Warning);
                return result;
            }
            else if ((motorRunAttr != null && motorRunAttr != null && motorRunAttr.AsBoolean())
                || (currentInjAttr != null && currentInjAttr != null && currentInjAttr.AsBoolean())
                || (forcedLocalAttr != null && forcedLocalAttr != null && forcedLocalAttr.AsBoolean())
                || (localModeforcedAttr != null && localModeforcedAttr != null && localModeforcedAttr.AsBoolean()))
            {
                this.DisplayMessage(Properties.ResourceFile.DUPLICATIONRESULT, Properties.ResourceFile.CANNOT_IMPORT_CONF_MESSAGE, MsgIco.mic_Warning);
                result[0] = true;
                return result;
            }
            // The import continues only while this attribute reads false; true leads to the
            // SAFF-fault message in the else branch.
            if (!safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean()) //safety fault
            {
                object[] dialogResult = deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("SafetyRelatedScreenId", new object[] { SERVICE_ID });
                // Only the answer "1" from the safety-related screen continues; null or any other
                // answer falls through to the final return with no message.
                if (dialogResult != null && dialogResult[0].ToString() == "1")
                {
                    string filePath = ShowOpenFileDialog();
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        string key = "sftyfile";
                        // The decrypted text goes to a fresh temporary file, which
                        // ReadDecryptedFileToTempFile deletes after reading it.
                        string outputPath = Path.GetTempFileName();

                        if (DecryptFile(filePath, outputPath, key))
                        {
                            IDictionary<uint, ushort> dictionary = ReadDecryptedFileToTempFile(outputPath);
                            if (dictionary != null)
                            {
                                //Check the compatibility 
                                IGroup deviceparamgroup = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetGroup(Properties.ResourceFile.SAFETY_FUNCTION_GROUP);
                                if (deviceparamgroup != null)
                                {
                                    // The file must yield exactly as many distinct addresses as
                                    // the safety function group has parameters; for example, 39
                                    // parsed entries against 40 parameters stops here. A missing
                                    // group skips this check.
                                    if (!dictionary.Count.Equals(deviceparamgroup.GetParameters().Count))
                                    {
                                        this.DisplayMessage(Properties.ResourceFile.COPYRESULT, Properties.ResourceFile.USECONVERTFUNC + Environment.NewLine + Properties.ResourceFile.NOTCOMPATIBLE, MsgIco.mic_Warning);
                                        result[0] = true;
                                        return result;
                                    }
                                }

                                ushort scrcValue = 0;

                                // If the file has no entry for this address, scrcValue stays 0 and
                                // the confirmation shows "0"; a stored 6699 is shown as "1A2B".
                                dictionary.TryGetValue(_SCRCParameterAddress, out scrcValue);

                                int confirmResult = this.DisplayConfirmationMessage(scrcValue.ToString("X"));
                                if (confirmResult == (int)ResultCode.OK)
                                {
                                    int sendPwdResult;
                                    // sendPwdResult is 1 only when the password dialog returned
                                    // OK. A cancel ends silently, while OK followed by a failed
                                    // password write, or by a fault raised meanwhile, shows the
                                    // invalid-password message.
                                    bool bPwdResult = SendPasswordToDevice(out sendPwdResult);
                                    if (sendPwdResult.Equals(1))
                                    {
                                        if (bPwdResult && !safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean())  //safety fault
                                        {
                                            pleaseDialogBoxManager.LaunchWaitDialogBox();
                                            // The parameter model is updated only when every
                                            // device write succeeded, so a partial write leaves
                                            // the model unchanged.
                                            if (UpdateSafetyParamsInDrive(dictionary))
                                            {
                                                UpdateSafetyParamsInPMFile(dictionary);
                                            }
                                            pleaseDialogBoxManager.CloseWaitDialogBox();


                                            if (statesManager.connectionAtt.AsString() == "ONLINE")  // device online
                                            {

                                                // After the writes, an online read of this address
                                                // equal to 2 is reported as failure; any other value
                                                // reports success.
                                                if (sessionManager.ReadParamValueOnline(_SAF1ParameterAddress).ToString() != "2")
                                                {
                                                    this.DisplayMessage("Copy from PC to Device", Properties.ResourceFile.DUPLICATION_SUCCESS_MESSAGE, MsgIco.mic_Warning);
                                                }
                                                else
                                                {
                                                    this.DisplayMessage("Copy from PC to Device", Properties.ResourceFile.DUPLICATION_FAILURE_MESSAGE, MsgIco.mic_Cancel);
                                                }
                                            }
                                            else   // device offline
                                            {
                                                // When the device is not online, the failure message
                                                // is shown.
                                                this.DisplayMessage("Copy from PC to Device", Properties.ResourceFile.DUPLICATION_FAILURE_MESSAGE, MsgIco.mic_Warning);
                                            }
                                        }
                                        else
                                        {
                                            conSafety.ShowInvalidPasswordMessage();
                                            result[0] = true;
                                            return result;
                                        }
                                    }
                                }
                                else
                                {
                                    result[0] = true;
                                    return result;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                this.DisplayMessage("Copy not Allowed", "Copy from PC to Device is not possible when SAFF fault has occured", MsgIco.mic_Cancel);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Copies the parsed values into the model's SafetyParameterGroup, matching each
        /// parameter's mbAddress attribute to a map key. Returns true if at least one matching
        /// parameter had a Value attribute to change.
        /// </summary>
        private bool UpdateSafetyParamsInPMFile(IDictionary<uint, ushort> safetyParamNames)
        {
            bool bResult = false;

            IGroup safetyParamGrp = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetGroup("SafetyParameterGroup");
            if (safetyParamGrp != null)
            {
                foreach (IParameter safetyParam in safetyParamGrp.GetParameters())
                {
                    IAttribute mbAddress = safetyParam.GetAttribute("mbAddress");
                    if (mbAddress != null)
                    {
                        foreach (var dictionaryItem in safetyParamNames)
                        {
                            // Keys are compared as decimal strings, so mbAddress must hold the
                            // address in decimal; "15340" matches key 0x3BEC.
                            if (dictionaryItem.Key.ToString().Equals(mbAddress.AsString()))
                            {
                                IAttribute attrValue = safetyParam.GetAttribute("Value");
                                if (attrValue != null)
                                {
                                    // Enum-template parameters take the value as a hex string, so
                                    // 26 becomes "1A"; other parameters take the number directly.
                                    if (safetyParam.TemplateId.StartsWith("enum")) //check whether parameter is enum type
                                    {
                                        attrValue.ChangeFromHexString(this, dictionaryItem.Value.ToString("X"));
                                        bResult = true;
                                    }
                                    else
                                    {
                                        attrValue.ChangeFrom(this, dictionaryItem.Value);
                                        bResult = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // The status change runs whenever the group exists, even if no parameter matched.
                statesManager.safetyStatusAttr.ChangeFromString(this, "SAFE");  //change to SAFE
                statesManager.passwordStatusAttr.ChangeFromString(this, "DEF");
            }
            return bResult;
        }

        /// <summary>
        /// Writes each map entry online, then writes 2 to 0x2138. The &amp;= does not
        /// short-circuit, so every write is attempted after a failure, and the result is true only
        /// if all writes succeeded.
        /// </summary>
        private bool UpdateSafetyParamsInDrive(IDictionary<uint, ushort> safetyParamNames)
        {
            bool bSafeStatus = true;
            uint cmiAddress = 0x2138; // CMI Address

            foreach (var dictionaryItem in safetyParamNames)
            {
                bSafeStatus &= safetyParametersManager.WriteSafetyParameterOnline(dictionaryItem.Key, dictionaryItem.Value, "write" + dictionaryItem.Key.ToString());
            }
            bSafeStatus &= safetyParametersManager.WriteSafetyParameterOnline(cmiAddress, 2, "writeCMI");

            return bSafeStatus;
        }

        /// <summary>
        /// Shows the password prompt without its extra panel. dialogResult is 1 on OK and 0
        /// otherwise. Convert.ToUInt16 throws if the returned text is not a number from 0 to 65535.
        /// The return value is the result of writing that number to _SDPWParameterAddress.
        /// </summary>
        private bool SendPasswordToDevice(out int dialogResult)
        {
            bool bResult = false;
            ushort SPWD = 0x0000;
            panelVisibility = false;
            object[] sendPasswordDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("CopyFromPCToDeviceDialogBox", new object[] { statesManager, safetyParametersManager, panelVisibility, controlLabelText });
            if (sendPasswordDialogResult != null && (int)sendPasswordDialogResult[0] == (int)ResultCode.OK)
            {
                dialogResult = 1;
                SPWD = Convert.ToUInt16(sendPasswordDialogResult[1].ToString());
                bResult = passwordManager.WritePasswordOnLine(SPWD, _SDPWParameterAddress);// Write current SPWD to RAM

            }
            else
            {
                dialogResult = 0;
            }
            return bResult;
        }

        /// <summary>
        /// Reads lines of the form name:key:value, with at least three colon-separated fields per
        /// line. The key is decimal and the value is hex, except that SPWD and CRC2 values are
        /// parsed as plain numbers; "X:100:1F" yields 100 → 31. Lines whose key or value fails to
        /// parse are skipped, and a repeated key keeps its first value.
        /// </summary>
        private IDictionary<uint, ushort> ReadDecryptedFileToTempFile(string outputFile)
        {
            string[] decryptedFile = File.ReadAllLines(outputFile);
            IDictionary<uint, ushort> dictionary = new Dictionary<uint, ushort>(decryptedFile.Length + 1);
            uint key = 0;
            ushort value = 0;
            bool success = false;

            uint linkParamId = 0;
            ushort linkParamValue = 0;

            foreach (string line in decryptedFile)
            {
                string[] split = line.Split(new char[] { ':' });
                if (split[0].Trim().Equals("SPWD"))
                {
                    // NumberStyles.Any does not accept hex digits, so an SPWD value such as "1F"
                    // fails and the line is skipped.
                    success = UInt16.TryParse(split[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
                }
                else if (split[0].Trim().Equals("CRC2"))
                {
                    // A CRC2 value above 65535 parses as 32-bit but fails the 16-bit reparse,
                    // whose result is unchecked; value is then 0 and 0 is stored.
                    success = UInt32.TryParse(split[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out valueCRC2);
                    UInt16.TryParse(valueCRC2.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
                }
                else
                {
                    success = UInt16.TryParse(split[2].Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
                }
                success &= UInt32.TryParse(split[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out key);
            

                if (success)
                {
                    if (key == 0x3C17)
                    {
                        linkParamId = key;
                        linkParamValue = value;
                        if (dictionary.ContainsKey(0x3C14) && !dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, value);
                        }
                    }

                    // Excluding 0x3C17 here keeps the held entry from being added ahead of 0x3C14.
                    if (!dictionary.ContainsKey(key) && key != 0x3C17)
                    {
                        if (key == 0x3C14)  
                        {

                            dictionary.Add(key, value);
                            // If 0x3C17 appeared several times before 0x3C14, the last value read
                            // is the one added.
                            if (linkParamId != 0)
                            {
                                dictionary.Add(linkParamId, linkParamValue);
                            }
                        }
                        else
                        {
                            dictionary.Add(key, value);
                        }
                    }

                }

            }

            // The decrypted temporary file is removed once all its lines have been read into the
            // map.
            File.Delete(outputFile);
            return dictionary;
        }

        private int DisplayConfirmationMessage(string paramValue)
        {
            panelVisibility = true;
            // Reuses the password dialog with the panel shown and the value to confirm. The
            // dialog's first result element is returned as an int for comparison with
            // ResultCode.OK.
            return (int)deviceBrick.functionManager.DisplayComplexDialogBox("CopyFromPCToDeviceDialogBox", new object[] { statesManager, safetyParametersManager, panelVisibility, controlLabelText, paramValue })[0];
        }


        /// <summary>
        /// Returns the full path of the chosen file, starting from the desktop. A null result or
        /// anything but OK gives an empty string, which the caller treats as a cancel.
        /// </summary>
        private string ShowOpenFileDialog()
        {
            string selectedFilePath = string.Empty;
            object[] result = deviceBrick.FunctionManager.DisplayFileDialogBox(new FileDialogSettings("OpenFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "", Properties.ResourceFile.SAFETYCONF_FILTER, false));
            if (result != null)
            {
                if ((int)result[0] == (int)ResultCode.OK)
                {
                    selectedFilePath = Path.GetFullPath(((FileDialogSettings)result[1]).SelectedFile);
                }
            }

            return selectedFilePath;
        }

        /// <summary>
        /// Decrypts with DES, using the ASCII bytes of sKey as both key and IV, and writes the
        /// plaintext as text. Any exception, such as a missing file or a padding error from wrong
        /// data, shows the invalid-file message and returns false.
        /// </summary>
        private bool DecryptFile(string sInputFilename, string sOutputFilename, string sKey)
        {
            bool result = false;
            try
            {
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    des.Key = Encoding.ASCII.GetBytes(sKey);
                    des.IV = Encoding.ASCII.GetBytes(sKey);
                    FileStream fs = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
                    ICryptoTransform desdecrypt = des.CreateDecryptor();
                    // Disposing the CryptoStream also closes fs.
                    using (CryptoStream cryptostreamDecr = new CryptoStream(fs, desdecrypt, CryptoStreamMode.Read))
                    {
                        using (StreamWriter fsDecrypted = new StreamWriter(sOutputFilename))
                        {
                            fsDecrypted.Write(new StreamReader(cryptostreamDecr).ReadToEnd());
                            fsDecrypted.Flush();
                            fsDecrypted.Close();
                            result = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
                DisplayMessage(Properties.ResourceFile.INVALIDFILE, "Selected File is not valid", MsgIco.mic_None);
            }
            return result;
        }

        /// <summary>
        /// Shows a one-line, OK-only message box; the text passes through string.Format with no
        /// arguments.
        /// </summary>
        private void DisplayMessage(string messageTitle, string messageToDisplay, MsgIco icon)
        {
            List<string> message = new List<string>();
            MsgConf result = new MsgConf(icon, MsgStyle.mst_Normal, MsgBt.mbt_Ok, messageTitle);
            message.Add(string.Format(messageToDisplay));
            deviceBrick.functionManager.DisplayMessageDialogBox(result, message);
        }
        #endregion

    }

}
