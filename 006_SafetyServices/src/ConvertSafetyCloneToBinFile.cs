/*
 * Two synchronous device services move a device's safety parameter set to and from an encrypted
 * file on the PC. CreateSafetyClone checks the safety function states, the device states and the
 * SAFF flag, then opens a password session. It reads the parameters of a duplication group and
 * writes them to a temp text file as "Id : address : hex : text" lines, then encrypts that file to
 * a user-chosen path. ImportSafetyFromFile decrypts such a file with the same fixed key and turns
 * its lines back into an Id-to-value map. It then loads those values into the parameter model and,
 * after the user confirms, writes them to the drive, or restores the previous model values. In
 * both classes DoExecute sets the statesManager and safetyParametersManager fields before any
 * helper that reads them is called.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.DialogBox;
using DD.FM;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;
using ATH2xxFunctionsTools;
using SafetyUtils;
using System.Security.Cryptography;
using System.Text;
using SafetyServices.Properties;

namespace SafetyServices
{
    /// <summary>
    /// -This class is used to copy the safety parameters from the device to the PC.
    /// -The parameters are read from the device and saved as an encrypted .sfty file.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class CreateSafetyClone : SynchronousService
    {
        /// <summary>
        /// Service identifier handed to the SynchronousService base constructor.
        /// </summary>
        private const string SERVICE_ID = "CreateSafetyClone";
        /// <summary>
        /// Set only when the owner passed to the constructor is a DeviceBrick; DoExecute and every
        /// helper dereference it, so another owner type leaves them unusable.
        /// </summary>
        private RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick;
        private SafetyPasswordManager passwordManager;
        private SafetySessionManager sessionManager;
        private StatesManager statesManager;
        private SafetyParametersManager safetyParametersManager;
        private ConfigureSafety configSafety;
        /// <summary>
        /// Passed to CopyFromDeviceToPCDialogBox: false when the dialog is used for password entry,
        /// true when it shows the exported configuration together with its checksum.
        /// </summary>
        private bool panelVisibility;
        private const string controlLabelText = "Configuration";
        private bool isSessionOpen;
        /// <summary>
        /// Parameter address handed to ReadSessionStatusOnline to learn whether the safety session
        /// is open.
        /// </summary>
        private uint _SSSParameterAddress = 15341;
        /// <summary>
        /// Address read for the CRC state; it is also written into the CRC2 line that ends the
        /// exported file.
        /// </summary>
        private uint _CRC2ParameterAddress = 15346;
        private uint _SCRCParameterAddress = 15340;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateSafetyClone"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public CreateSafetyClone(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // With a null owner or one that is not a DeviceBrick, deviceBrick and both managers
            // stay null.
            if (serviceOwner != null)
            {
                DeviceBrick deviceBrickTmp = serviceOwner as DeviceBrick;
                if (deviceBrickTmp != null)
                {
                    this.deviceBrick = deviceBrickTmp;
                    passwordManager = new SafetyPasswordManager(deviceBrickTmp);
                    sessionManager = new SafetySessionManager(deviceBrickTmp);
                }
            }
        }

        /// <summary>
        /// Copy from DEVICE to PC. 1. Checks the device state and the safety password.
        /// 2. Reads the safety parameters from the device.
        /// 3. Saves them as an encrypted .sfty file in the PC.
        /// </summary>
        /// <param name="arguments">The arguments
        /// arguments[0] = states manager (the file is chosen in the save dialog)
        /// </param>
        protected override object[] DoExecute(params object[] arguments)
        {
                // initializing the safety configuration helper
            configSafety = new ConfigureSafety(deviceBrick);           
            // Single-element result returned on every early exit; element 0 is true on all of
            // those paths.
            object[] dialogResult = { true };

            // arguments[0] must be a StatesManager: the cast throws for any other type, and an
            // empty array throws before any dialog is shown.
            statesManager = (StatesManager)arguments[0];

            //Initialize Safety parameters Port manager
            safetyParametersManager = new SafetyParametersManager(statesManager);

            // Each of these four device-state attributes may be null; the combined check further
            // down only blocks the export for an attribute that exists and reads true.
            IAttribute motorRunningStatusAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");
            IAttribute currentInjectedStatusAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");

            IAttribute forcedLocalModeAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value");
            IAttribute localModeForcedAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#LocalModeForced|ATB#value");

            // The safety-function state check runs only while the SAFF flag is clear. With SAFF
            // set, control passes the state checks and is stopped by the else branch of the later
            // SAFF test.
            if (!safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean())
            {
            string safetystoState = safetyParametersManager.STOSValAttr.AsString();
            string safetyslssState = safetyParametersManager.SLSSValAttr.AsString();
            string safetySS1SState = safetyParametersManager.SS1SValAttr.AsString();
            string idleString="IDLE";
            string noValue = "NO";
            // The export is refused unless STO reads exactly "IDLE" and SS1 and SLS each read "NO"
            // or "IDLE"; for example, STO "IDLE", SS1 "NO", SLS "IDLE" passes, while SLS in any
            // other state blocks.
            if (safetystoState != idleString || (safetySS1SState != noValue && safetySS1SState != idleString) || (safetyslssState != noValue && safetyslssState != idleString))
            {
                DisplayMessage(ResourceFile.DUPLICATIONRESULT, ResourceFile.Operation_Not_Allowed_Activated, MsgIco.Information);
                return dialogResult;
            }
            }
            // Refuses the export if the motor is running, current is being injected, or either
            // forced-local flag is true.
            if (motorRunningStatusAttr != null && motorRunningStatusAttr != null && motorRunningStatusAttr.AsBoolean()
                || (currentInjectedStatusAttr != null && currentInjectedStatusAttr != null && currentInjectedStatusAttr.AsBoolean())
                    || (forcedLocalModeAttr != null && forcedLocalModeAttr != null && forcedLocalModeAttr.AsBoolean())
                        || (localModeForcedAttr != null && localModeForcedAttr != null && localModeForcedAttr.AsBoolean()))
            {
                DisplayMessage(ResourceFile.DUPLICATIONRESULT, ResourceFile.CANNOT_EXPORT_CONF_MESSAGE, MsgIco.Information);
                dialogResult[0] = true;
                return dialogResult;
            }
            if (!safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean())
            {
                // Without a stored safety password, the user is asked to define one instead of
                // entering one; both helpers open the session the same way.
                bool isSafetyPwdSet = configSafety.IsSafetyPasswordSet();
                bool res = false;
                int passwordDialogResult;
                if (isSafetyPwdSet)
                {
                    res = ExecuteEnterSafetyPassword(out passwordDialogResult);                    
                }
                else
                {
                    res = ExecuteDefineSafetyPassword(out passwordDialogResult);                    
                }
                // The password helpers return false with a dialog code of 1 only when the user
                // confirmed and the session reported open afterwards. A cancel (code 0) or a
                // rejected password (true) falls through to the final return.
                if (passwordDialogResult == 1 && res == false)
                {                  
                        
                        {                            
                            // The session status is read once more before reading the device; if
                            // it is closed, the stored session state is marked invalid and the
                            // export stops.
                            isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                            if (isSessionOpen == false)
                            {                                
                                Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                                Settings.Default.Save();
                                configSafety.ShowSessionClosedMessage(ResourceFile.SESSION_CLOSED);
                                return dialogResult;
                            }
                            //Read CRC State here
                            ushort CRCStatus = sessionManager.ReadParamValueOnline(_CRC2ParameterAddress);
                            // The CRC state is read while the session is open, and the session is
                            // closed right after, before the bulk parameter read.
                            sessionManager.CloseSessionStatus();                            
                            Dictionary<string, string> safetyParamVals = new Dictionary<string, string>();
                            // The exported set is the DuplicateSafetyParameterGroup of the
                            // DeviceParameters model; if the group is missing, the session is
                            // treated as closed and no file is produced.
                            IGroup safetyDuplicationParamGroup = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetGroup("DuplicateSafetyParameterGroup");
                            if (safetyDuplicationParamGroup != null)
                            {
                                IList<IParameter> duplicationParameters = safetyDuplicationParamGroup.GetParameters();
                                // Both a parameter list and the ReadSynchronizedParameter device
                                // service are needed; if either is missing, the default true
                                // result is returned without a file.
                                if (duplicationParameters != null && deviceBrick.SynchronousServiceExists("ReadSynchronizedParameter"))
                                {
                                    // Refreshes the model values of the listed parameters from the
                                    // device, so the Value attributes read below hold device data.
                                    object[] readResult = deviceBrick.ExecuteSynchronousDeviceService("ReadSynchronizedParameter", duplicationParameters);
                                    if (readResult != null && readResult.Length > 0)
                                    {
                                        //Store parameters to temp file
                                        string tempFile = Path.GetTempFileName();
                                        // The temp file created by Path.GetTempFileName is
                                        // overwritten here; it is deleted after the result dialog
                                        // whether or not the user saves.
                                        StreamWriter writer = new StreamWriter(tempFile);
                                        string checksum = string.Empty;
                                        foreach (IParameter parameter in duplicationParameters)
                                        {
                                            // A parameter lacking a Value or an mbAddress
                                            // attribute gets no line, so the line count can be
                                            // smaller than the group size.
                                            IAttribute parameterValueAttr = parameter.GetAttribute("Value");
                                            IAttribute parameterAddress = parameter.GetAttribute("mbAddress");
                                            if (parameterValueAttr != null && parameterAddress != null)
                                            {
                                                // For SPWD the line holds the password saved in
                                                // Settings by the password step, as decimal text,
                                                // rather than the device value. This gives three
                                                // fields, so the importer's field 2 is the password
                                                // itself.
                                                if (parameter.Id == "SPWD")
                                                {
                                                    // For example, a stored password of 42 yields "SPWD
                                                    // : <address> : 42", and the importer later compares
                                                    // that "42" with the text the user types.
                                                    writer.WriteLine(parameter.Id + " : " + parameterAddress.AsString() + " : " + Settings.Default.SPWD.ToString());
                                                }
                                                else if (parameter.Id == "CRC2")
                                                {
                                                    //do nothing as we do not store it
                                                }
                                                else
                                                {
                                                    // Normal lines carry four fields: Id, address,
                                                    // upper-case hex value and upper-case text value;
                                                    // the importer reads only the hex field.
                                                    writer.WriteLine(parameter.Id + " : " + parameterAddress.AsString() + " : " + parameterValueAttr.AsHexString().ToUpperInvariant() + " : " + parameterValueAttr.AsString().ToUpperInvariant());
                                                }                                                
                                            }
                                            // The SCRC hex value is kept as the checksum shown in
                                            // the result dialog; if SCRC is absent or has no
                                            // Value, the checksum stays empty or becomes null.
                                            if (parameter.Id == "SCRC")
                                            {
                                                checksum = parameterValueAttr != null ? parameterValueAttr.AsHexString()?.ToUpperInvariant() : null;
                                            }
                                        }
                                        // CRC2 is skipped in the loop and appended once at the end
                                        // with the CRC state read earlier, written as decimal
                                        // text.
                                        writer.WriteLine("CRC2" + " : " + _CRC2ParameterAddress.ToString() + " : " + CRCStatus.ToString());
                                        writer.Flush();
                                        // The writer is closed before the dialog so that the file
                                        // is complete when EncryptFile reads it.
                                        writer.Close();
                                        panelVisibility = true;
                                        // The result dialog gets the checksum, with
                                        // panelVisibility now true; its element 0 decides whether
                                        // the file is saved.
                                        object[] result = deviceBrick.functionManager.DisplayComplexDialogBox("CopyFromDeviceToPCDialogBox", statesManager,safetyParametersManager,panelVisibility,controlLabelText,checksum);
                                        // OK leads to the save-file dialog. Cancelling either
                                        // dialog still deletes the temp file and returns the
                                        // result dialog's array.
                                        if ((int)result[0] == (int)(ResultCode.OK))
                                        {
                                            SaveTheConfToSelectedFile(tempFile);
                                            File.Delete(tempFile);
                                            return result;
                                        }
                                        else
                                        {
                                            File.Delete(tempFile);
                                            return result;
                                        }
                                    }
                                    // An empty or null read result is returned as is, with no file
                                    // written.
                                    return readResult;
                                }
                                return dialogResult;
                            }
                            else
                            {
                                Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                                Settings.Default.Save();
                                configSafety.ShowSessionClosedMessage(ResourceFile.SESSION_CLOSED);
                                dialogResult[0] = true;
                                return dialogResult;
                            }
                        }                    
                }
            }

            else
            {
                // With the SAFF flag set, nothing is read and a critical message is shown instead.
                DisplayMessage("Copy not Allowed", "Copy from Device to PC is not possible when SAFF fault has occured", MsgIco.Critical);
                return dialogResult;
            }
                // Reached when the password step was cancelled or the session did not open;
                // nothing is exported.
                dialogResult[0] = true;
                return dialogResult;           
        }

        /// <summary>
        /// Shows a captioned dialog with a single Yes button containing one message line.
        /// </summary>
        private void DisplayMessage(string messageTitle, string messageToDisplay, MsgIco icon)
        {
            List<string> errorMessages = new List<string>();
            MsgConf msg = new MsgConf(icon, MsgStyle.WithCaption, MsgBt.Yes, messageTitle);
            errorMessages.Add(string.Format(messageToDisplay));
            deviceBrick.functionManager.DisplayMessageDialogBox(msg, errorMessages);
        }

        /// <summary>
        /// Returns true only when the user confirmed and the session stayed closed after the
        /// password was written. Returns false on success, and on cancel with dialogResult 0.
        /// </summary>
        private bool ExecuteEnterSafetyPassword(out int dialogResult)
        {
            bool res = true;
            ushort enteredPassword = 0;
                panelVisibility = false;
                // Same dialog as the export result, shown without a checksum and with the panel
                // hidden, so it acts as the password prompt.
                object[] result = deviceBrick.functionManager.DisplayComplexDialogBox("CopyFromDeviceToPCDialogBox", statesManager, safetyParametersManager,panelVisibility,controlLabelText);
                if ((int)result[0] == (int)(ResultCode.OK))
                {                                       
                    dialogResult = 1;
                    // The entered text must parse as a UInt16 (0 to 65535); other input makes
                    // Convert.ToUInt16 throw out of DoExecute.
                    enteredPassword = Convert.ToUInt16(result[1].ToString());                    
                        // The password is written to the device and saved to EEPROM. A following
                        // open-session read then shows whether the device accepted it.
                        passwordManager.WritePasswordOnLine(enteredPassword);
                        safetyParametersManager.SaveToEEPROM();
                        isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                        if (isSessionOpen == false)
                        {                            
                            Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                            Settings.Default.Save();
                            // On rejection only the invalid-session state is saved; the stored
                            // SPWD keeps its previous value.
                            configSafety.ShowInvalidPasswordMessage();
                        }
                        else
                        {                            
                            Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID;
                            Settings.Default.SPWD = enteredPassword;
                            Settings.Default.Save();
                            // On acceptance the password is stored in Settings, and the exporter
                            // later writes it into the SPWD line.
                            res = false;
                        }                    
                }
                else
                {
                    // A cancelled dialog gives code 0 and false, which DoExecute treats as "do
                    // nothing".
                    dialogResult = 0;
                    res = false;
                }
                return res;
        }

        /// <summary>
        /// Same flow and return convention as ExecuteEnterSafetyPassword, but it uses the dialog
        /// that defines a new password.
        /// </summary>
        private bool ExecuteDefineSafetyPassword(out int dialogResult)
        {
            bool res = true;            
                ushort enteredPassword = 0;
                // This dialog gets only the states manager; its element 1 carries the new password
                // as text.
                object[] result = deviceBrick.functionManager.DisplayComplexDialogBox("DefineSafetyPasswordDialogBox", statesManager);
                if ((int)result[0] == (int)(ResultCode.OK))
                {
                    dialogResult = 1;
                    // Same UInt16 parsing rule as when entering a password.
                    enteredPassword = Convert.ToUInt16(result[1].ToString());                                        
                        passwordManager.WritePasswordOnLine(enteredPassword);
                        safetyParametersManager.SaveToEEPROM();
                        isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                        if (isSessionOpen == false)
                        {                            
                            Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                            Settings.Default.Save();
                            configSafety.ShowInvalidPasswordMessage();
                        }
                        else
                        {                            
                            Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID;
                            Settings.Default.SPWD = enteredPassword;
                            Settings.Default.Save();
                            res = false;
                        }                    
                }
                else
                {
                    dialogResult = 0;
                    res = false;
                }
                // true means the device did not open a session with the new password.
                return res;
            
        }
        /// <summary>
        /// Asks for a destination path and encrypts the temp file there; a cancelled or null dialog
        /// result writes nothing and shows no message.
        /// </summary>
        private void SaveTheConfToSelectedFile(string inputFileName)
        {
            // The save dialog opens on the desktop, with the file filter from the resources and no
            // extension added automatically.
            object[] saveDialogResult = deviceBrick.FunctionManager.DisplayFileDialogBox(new FileDialogSettings(
                                                                                              dialogBoxType: FileDialogType.SaveFileDialog,
                                                                                              initialDirectory: Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                                                                                              initialFileName: string.Empty,
                                                                                              filter: ResourceFile.SAFETYCONF_FILTER,
                                                                                              addExtension: false));

            if (saveDialogResult != null && (int)ResultCode.OK == (int)saveDialogResult[0])
            {
                // Get user selected file name
                FileDialogSettings info = (FileDialogSettings)saveDialogResult[1];
                info.Filter = "Safety Files|*.sfty";
                // Relative selections are resolved against the current directory.
                String outputFile = Path.GetFullPath(info.SelectedFile);
                string password = "sftyfile";
                // The same fixed key string is used by DecryptFile in the import service, so files
                // produced here can be read back there.
                bool result = EncryptFile(inputFileName, outputFile, password);
                string message = string.Empty;
                string messageTitle = "Save File Result";
                
                     if (result)
                {
                    message = "Safety Parameters Successfully saved to " + outputFile;
                    DisplayMessage(messageTitle, message, MsgIco.Information);
                }
                else
                {
                    message = "Safety Parameters could not be saved , Please try again";
                    DisplayMessage(messageTitle, message, MsgIco.Information);
                }
            }
        }

        /// <summary>
        /// Encrypts the whole input file into the output file with DES, using the key string's
        /// ASCII bytes as both key and IV. Returns false after showing the exception text if
        /// anything throws.
        /// </summary>
        private bool EncryptFile(string sInputFilename,string sOutputFilename,string sKey)
                {
            bool res = false;
            try
            {
                // The input is opened read-only; the output is created or truncated.
                FileStream fsInput = new FileStream(sInputFilename,
                FileMode.Open,
                FileAccess.Read);
                FileStream fsEncrypted = new FileStream(sOutputFilename,
                FileMode.Create,
                FileAccess.Write);
                
               // DES needs an 8-byte key and IV, so the key string must be exactly 8 ASCII
               // characters or the Key setter throws into the catch.
               using(var DES = new  DESCryptoServiceProvider())
                {
                    DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                    DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                    ICryptoTransform desencrypt = DES.CreateEncryptor();
                    
                    CryptoStream cryptostream = new CryptoStream(fsEncrypted,
                                              desencrypt,
                                              CryptoStreamMode.Write);
                    // The file is read in a single Read into a buffer sized to its length, then
                    // pushed through the encrypting stream.
                    byte[] bytearrayinput = new byte[fsInput.Length];
                    fsInput.Read(bytearrayinput, 0, bytearrayinput.Length);
                    cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
                    // Closing the CryptoStream writes the final padded block; the output is
                    // incomplete until this call.
                    cryptostream.Close();
                    fsInput.Close();
                    fsEncrypted.Close();
                    res = true;
                }           
                }
            catch (Exception ex)
                {
                // Any failure (file access, key size, write) is reported with the exception
                // message under a "Save Action Failed" caption.
                List<string> errorMessages = new List<string>();
            MsgConf msg = new MsgConf(MsgIco.Critical, MsgStyle.WithCaption, MsgBt.Yes, "Save Action Failed");
            errorMessages.Add(string.Format(ex.Message));
            deviceBrick.functionManager.DisplayMessageDialogBox(msg, errorMessages);
        }
            // true only when every step up to closing the streams completed.
            return res;
        }
    }

   /// <summary>
   /// This class is used to import safety parameters from an encrypted .sfty file.
   /// Import Safety means
   /// 1.Get the file from local machine
   /// 2.Call the Configure safety to display the param values in device
   /// 3.Write the imported safety parameters to the device
   /// </summary>
   [DefaultServiceAttribute(true)]
    public class ImportSafetyFromFile : SynchronousService
    {
        /// <summary>
        /// Service identifier handed to the SynchronousService base constructor.
        /// </summary>
        private const string SERVICE_ID = "ImportSafetyFromFile";
        private RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick;        
        private SafetyPasswordManager passwordManager;
        private SafetySessionManager sessionManager;
        private StatesManager statesManager;
        private SafetyParametersManager safetyParametersManager;
        private uint valueCRC2;
        /// <summary>
        /// Address used for the session-status read after the imported password is written.
        /// </summary>
        private uint _SSSParameterAddress = 15341;
        private uint _SAF1ParameterAddress = 15350;
        private uint _CRC2ParameterAddress = 15345;
        private uint _SCRCParameterAddress = 15340;
        /// <summary>
        /// Ids never copied from a file into the model: the checksum, the password and the CRC
        /// state. The same filter decides what gets rolled back on cancel.
        /// </summary>
        private IList<string> donotTranferParams = new List<string>() { "SCRC", "SPWD", "CRC2" };
        /// <summary>
        /// Parameters that must read "NO" before an import; any other value blocks the import and
        /// is listed to the user.
        /// </summary>
        private IList<string> LIParamsforSafety = new List<string>() { "L3A", "L4A", "L5A", "L6A" };

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSafetyFromFile"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public ImportSafetyFromFile(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // As in the export service, a non-DeviceBrick owner leaves deviceBrick and the
            // managers null.
            if (serviceOwner != null)
            {
                DeviceBrick deviceBrickTmp = serviceOwner as DeviceBrick;
                if (deviceBrickTmp != null)
                {
                    this.deviceBrick = deviceBrickTmp;
                    passwordManager = new SafetyPasswordManager(deviceBrickTmp);
                    sessionManager = new SafetySessionManager(deviceBrickTmp);
                }
            }
        }
        
        /// <summary>
        /// Import from PC to DEVICE. 1. Checks the device state, the logic input assignments and the safety password.
        /// 2. Reads and decrypts the selected safety file.
        /// 3. Displays the imported configuration and writes the parameters to the drive.
        /// </summary>
        /// <param name="arguments">The arguments
        /// Arguments[0] = states manager
        /// </param>
        protected override object[] DoExecute(params object[] arguments)
        {
            // initializing the safety configuration helper
            ConfigureSafety configSafety = new ConfigureSafety(deviceBrick);
            // arguments[0] must be a StatesManager; the cast throws otherwise.
            statesManager = (StatesManager)arguments[0];
            //Initialize Safety parameters Port manager
            safetyParametersManager = new SafetyParametersManager(statesManager);
            PleaseDialogBoxManager pleaseDialogBoxManager = new PleaseDialogBoxManager(deviceBrick);
            object[] dialogResult = { true };

            IAttribute motorRunningStatusAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");
            IAttribute currentInjectedStatusAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");
            IAttribute localModeForcedAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#LocalModeForced|ATB#value");
            IAttribute forcedLocalModeAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value");
            bool passwordisValid = true;
            bool checkforLI = false;
            // A device whose SFTY value reads "SAFE" already has safety configured, and the import
            // is refused.
            if (safetyParametersManager.SFTYValAttr.AsString().Equals("SAFE"))
            {
                DisplayMessage(ResourceFile.IMPORTDIALOGTITLE, ResourceFile.IMPORTNOTALLOWEDINSAFETYPRESENCE, MsgIco.Information);
                return dialogResult;
            }
            // The same four device-state flags as the export are checked; any one that exists and
            // is true blocks the import.
            if ((motorRunningStatusAttr != null && motorRunningStatusAttr != null && motorRunningStatusAttr.AsBoolean())
                || (currentInjectedStatusAttr != null && currentInjectedStatusAttr != null && currentInjectedStatusAttr.AsBoolean())
                    || (forcedLocalModeAttr != null && forcedLocalModeAttr != null && forcedLocalModeAttr.AsBoolean())
                        || (localModeForcedAttr != null && localModeForcedAttr != null && localModeForcedAttr.AsBoolean()))
            {
                DisplayMessage(ResourceFile.IMPORTDIALOGTITLE, ResourceFile.CANNOT_IMPORT_CONF_MESSAGE, MsgIco.Information);
                return dialogResult;
            }

            // Checked before the SAFF test, so blocked logic inputs are reported even when a SAFF
            // fault is also present.
            checkforLI = CheckForLIUseInOtherFunctions();
                if (checkforLI == true)
                {
                    return dialogResult;
                }
            if (!safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean())
            {
                // An import is refused while a password is already set on the device; the user is
                // told to remove it first.
                bool passwordStatus = passwordManager.ReadPasswordStatus();
                if (passwordStatus)
                {
                    DisplayMessage(ResourceFile.PasswordAlreadyExists, ResourceFile.RemoveExistingPassword, MsgIco.Information);
                    dialogResult[0] = true;
                    return dialogResult;
                }
                object[] res = deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("SafetyRelatedScreenId", SERVICE_ID);
                // Only a result whose element 0 reads "1" continues; any other result, or null,
                // leads to the final return.
                if (res != null && res[0].ToString() == "1")
                {
                    
                    // An empty string means the open dialog was cancelled, and nothing further
                    // happens.
                    string filePath = ShowOpenFileDialog(); 
                    //to check that the user select file with out selecting "files of type"
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        // Must match the key used by EncryptFile in CreateSafetyClone, otherwise
                        // decryption fails with an invalid-file message.
                        string password = "sftyfile";
                        
                        //Get a Temporary File Name;
                        string tempFile = Path.GetTempFileName();
                            
                        //Call DecryptFile and Check if its true if not raise and exception and exit
                        if (DecryptFile(filePath, tempFile, password) == true)
                        {
                            string pwdInFile = string.Empty;
                            // The helper deletes the temp file once it has parsed it, whether or
                            // not the import goes on.
                            IDictionary<string, string> paramforSfty = ReadDecryptedFileToTempFile(tempFile);
                            if (paramforSfty != null)
                            {
                                IGroup safetyParamGroup = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetGroup(Properties.ResourceFile.SAFETY_FUNCTION_GROUP);
                                // A file whose entry count equals the number of parameters in the
                                // SAFETY_FUNCTION_GROUP group is not imported here; the user is
                                // pointed to the other copy function.
                                if (paramforSfty.Count.Equals(safetyParamGroup.GetParameters().Count))
                                {
                                    DisplayMessage("Import Result", "Use 'Copy from PC to DEVICE' function to transfer this file." + Environment.NewLine + " This File is compatible with the connected device", MsgIco.Information);
                                    dialogResult[0] = true;                                    
                                    return dialogResult;
                                }
                                // pwdInFile stays null if the file has no SPWD entry; the password
                                // check then never matches.
                                paramforSfty.TryGetValue("SPWD", out pwdInFile);
                                // The user must type the same password text that the file holds,
                                // before any model value is touched.
                                passwordisValid = CheckIfPasswordisValid(pwdInFile);
                                if (passwordisValid)
                                {
                                    IDictionary<string, string> oldSafetyParamsValues = new Dictionary<string, string>();
                                    // Only ids that are present in the file and not excluded are
                                    // changed; each one's current hex value is saved first so that
                                    // a cancel can restore it.
                                    foreach (IParameter safetyParam in safetyParamGroup.GetParameters())
                                    {
                                        if (paramforSfty.ContainsKey(safetyParam.Id) && !donotTranferParams.Contains(safetyParam.Id))
                                        {
                                            // Dictionary.Add throws if the group lists the same id
                                            // twice.
                                            oldSafetyParamsValues.Add(safetyParam.Id, safetyParam.GetAttribute("Value").AsHexString());
                                            // The file value is the hex field written by the
                                            // exporter, so it is applied with ChangeFromHexString.
                                            safetyParam.GetAttribute("Value").ChangeFromHexString(this, paramforSfty[safetyParam.Id].ToString());
                                        }
                                    }
                                    // Confirmation, the drive write and the rollback all happen in
                                    // this call; its dialog result becomes the service result.
                                    dialogResult = ConfigureTheImportedSafety(paramforSfty,safetyParamGroup,oldSafetyParamsValues,configSafety);

                                }
                                else
                                {
                                    // A wrong or cancelled password leaves the model untouched.
                                    configSafety.ShowInvalidPasswordMessage();
                                    dialogResult[0] = true;
                                    return dialogResult;
                                }


                            }
                        }
                    }
                }
            }
            
            else
            {
                // With the SAFF flag set, nothing is read or written.
                DisplayMessage("Import not Allowed", "Import not possible when SAFF fault has occured", MsgIco.Critical);
                return dialogResult;
            }
            
            // Also reached after a cancelled file dialog, a failed decryption or a cancelled
            // screen, each of which returns the default true.
            return dialogResult;      
        }
        
        /// <summary>
        /// Shows the configuration dialog with the imported values already in the model. On
        /// confirmation it sets the file's password, writes the parameters to the drive and reports
        /// the outcome; on any other answer it restores the saved values.
        /// </summary>
        private object[] ConfigureTheImportedSafety(IDictionary<string,string> safetyParamNames, IGroup safetyParametersGroup, IDictionary<string,string> existingSafetyParamValues, ConfigureSafety configgSafety)
        {
            bool res = false;
            object[] configResult = deviceBrick.functionManager.DisplayComplexDialogBox("ConfigureSafetyDialogBox", statesManager, safetyParametersManager,true,true);
            PleaseDialogBoxManager pleaseDialogBoxManager = new PleaseDialogBoxManager(deviceBrick);
            // Only "1" in element 0 confirms; a null result or any other value leads to the
            // rollback.
            if (configResult != null && configResult[0].ToString() == "1")
            {
                //Lock the data downloadStatusAttr and unlock after transaction is complete
                IAttribute downloadStatusAttr = safetyParametersManager.downloadStatus;
                // The download-status attribute is used as the monitor for the whole write, so
                // other code locking the same object waits until the transaction ends.
                lock (downloadStatusAttr)
                {
                    pleaseDialogBoxManager.LaunchWaitDialogBox();
                    // The password taken from the file is written first, and the session is opened
                    // with it before any parameter write. A missing entry throws
                    // KeyNotFoundException, and text that is not a UInt16 makes Convert throw.
                    passwordManager.WritePasswordOnLine(Convert.ToUInt16(safetyParamNames[Properties.ResourceFile.SAFEPASSKEY]));
                    safetyParametersManager.SaveToEEPROM();
                    // The session status read here is not checked; the session is marked valid
                    // regardless.
                    sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID;
                    Settings.Default.SPWD = Convert.ToUInt16(safetyParamNames[Properties.ResourceFile.SAFEPASSKEY]);
                    Settings.Default.Save();
                    // The write uses Settings.Default.SPWD, which was just set to the file's
                    // password.
                    res = WriteParametersToDriveOnline();
                    if (res)
                    {
                        configgSafety.UpdateCurrentInformation(safetyParametersManager);
                        pleaseDialogBoxManager.CloseWaitDialogBox();
                        DisplayMessage(ResourceFile.ConvertResult,ResourceFile.DUPLICATION_SUCCESS_MESSAGE, MsgIco.Information);
                    }
                    else
                    {
                        pleaseDialogBoxManager.CloseWaitDialogBox();
                        DisplayMessage(ResourceFile.ConvertResult, ResourceFile.IMPORT_FAILURE_MESSAGE, MsgIco.Critical);
                    }
                    // If the device reports a password afterwards, the password status attribute
                    // is set to "DEF".
                    if (passwordManager.ReadPasswordStatus())
                    {
                        statesManager.passwordStatusAttr.ChangeFromString(this, "DEF");
                    }
                }
            }
            else
            {
                //if Import Param is canceled then rollback the safety param values attributes to its old values we have maintained.
                foreach (IParameter safetyParam in safetyParametersGroup.GetParameters())
                {
                    // Mirrors the import filter, so every id changed in DoExecute has a saved old
                    // value here.
                    if (safetyParamNames.ContainsKey(safetyParam.Id) && !donotTranferParams.Contains(safetyParam.Id))
                    {
                        safetyParam.GetAttribute("Value").ChangeFromHexString(this, existingSafetyParamValues[safetyParam.Id]);
                    }
                }
            }
            // Returns the configuration dialog's own result array to DoExecute.
            return configResult;
        }
        /// <summary>
        /// Writes the safety parameters while holding the protocol lock, then reads back SCRC and
        /// SFTY into the model and saves to EEPROM. Returns false if the lock is not acquired or
        /// anything throws.
        /// </summary>
        private bool WriteParametersToDriveOnline()
        {
            bool res = false;
            ushort checksumValue = 0;
            try
            {
                // If the lock is not acquired, nothing is written and false is returned.
                if (safetyParametersManager.LockProtocol())
                {
                    try
                    {
                    // The write is authorised with the password stored in Settings.
                    res = safetyParametersManager.WriteSafetyParametersOnlineVersionBased(Settings.Default.SPWD);
                    if (res)
                    {
                        // After a successful write the device checksum is read back and stored as
                        // SCRC in the RAM configuration.
                        res = safetyParametersManager.ReadSafetyParameter(safetyParametersManager.SCRCAddress, "ReadCRC1", ref checksumValue);
                    }
                    if (res)
                    {
                        IConfiguration _currentConfiguration = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM");
                        if (_currentConfiguration != null)
                        {
                            // SCRC is stored before the SFTY read, which reuses the same variable
                            // and overwrites it.
                            _currentConfiguration.GetParameter("SCRC").GetAttribute("Value").ChangeFrom(this, checksumValue);
                        }
                    }
                    //Mandatory to call safety function to Update the SFTY Parameter in EEPROM
                    bool sftyRead = safetyParametersManager.ReadSafetyParameter(safetyParametersManager.SFTYAddress, "ReadSFTY", ref checksumValue);
                    // SFTY is read even when the write failed, so the model reflects the device's
                    // current safety state either way.
                    if (sftyRead)
                    {
                        safetyParametersManager.SFTYValAttr.ChangeFrom(this, checksumValue);
                    }
                    // Success requires both the write chain and the SFTY read; for example, a good
                    // write with a failed SFTY read returns false.
                    res = res && sftyRead;
                    }
                    finally
                    {
                        // The protocol lock is released even if a read or write throws.
                        safetyParametersManager.ReleaseProtocolLock();
                    }
                    // Runs only after a successful lock, once the lock has been released; an
                    // exception in the block above skips it.
                    safetyParametersManager.SaveToEEPROM();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from SaveToEEPROM, turns the result into false.
                res = false;
            }
            return res;
         }
        
        /// <summary>
        /// Returns true, after telling the user, when any listed logic-input parameter in the RAM
        /// configuration is not "NO". Returns false if the configuration is missing.
        /// </summary>
        private bool CheckForLIUseInOtherFunctions()
        {
            string liConfigured = string.Empty;
            bool result = false;
            IConfiguration _currentConfiguration = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM");
            if (_currentConfiguration != null)
            {
                foreach (string paramId in LIParamsforSafety)
                {
                    // The comparison ignores case, so "no" counts as unassigned as well.
                    if (!_currentConfiguration.GetParameter(paramId).GetAttribute("Value").AsString().ToUpperInvariant().Equals("NO"))
                    {
                        // Each blocking input is listed on its own line as "Id = displayed value".
                        liConfigured += paramId + " = " + _currentConfiguration.GetParameter(paramId).GetAttribute("DisplayedValue").AsString() + Environment.NewLine;
                    }
                }                
            }
            // A non-empty list means at least one input is assigned.
            if (string.IsNullOrEmpty(liConfigured).Equals(false))
            {
                DisplayMessage(ResourceFile.IMPORTDIALOGTITLE, ResourceFile.LIsAREASSIGNED + Environment.NewLine + liConfigured, MsgIco.Information);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Copies address-keyed values into the matching SafetyParameterGroup parameters. It
        /// returns true if at least one value was set, and it sets the safety and password status
        /// attributes whenever the group exists.
        /// </summary>
        private bool UpdateSafetyParamsInPMFile(IDictionary<uint, ushort> safetyParamNames)
        {
            bool res = false;
            // If the group is missing, nothing changes and the result is false.
            IGroup safetyParamGroup = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetGroup("SafetyParameterGroup");
            if(safetyParamGroup != null)
            {
                foreach (IParameter param in safetyParamGroup.GetParameters())
                {
                    IAttribute AddressAttribute = param.GetAttribute("mbAddress");
                    if (AddressAttribute != null)
                    {
                        foreach (KeyValuePair<uint, ushort> safetyParam in safetyParamNames)
                        {
                            // Matching is by text: key 100 matches a parameter whose mbAddress
                            // reads "100".
                            if (safetyParam.Key.ToString().Equals(AddressAttribute.AsString()))
                            {
                                IAttribute valueAttribute = param.GetAttribute("Value");
                                if (valueAttribute != null)
                                {
                                    // Enum parameters get the value's decimal text through
                                    // ChangeFromHexString, and all other parameters get the raw
                                    // number.
                                    if (param.TemplateId.StartsWith("enum"))
                                    {
                                        valueAttribute.ChangeFromHexString(this, safetyParam.Value.ToString());
                                        res = true;
                                    }
                                    else
                                    {
                                        valueAttribute.ChangeFrom(this, safetyParam.Value);
                                        res = true;
                                    }
                                }

                            }
                        }

                    }
                }
                // These status updates run even when no address matched.
                statesManager.safetyStatusAttr.ChangeFromString(this, "SAFE");
                statesManager.passwordStatusAttr.ChangeFromString(this, "DEF");
            }
            return res;
        }
        /// <summary>
        /// Writes each address/value pair to the device, tagging each write with "write" plus the
        /// address.
        /// </summary>
        private bool UpdateSafetyParamsInDrive(IDictionary<uint, ushort> safetyParamNames)
        {
            bool res = true;
            foreach (KeyValuePair<uint, ushort> safetyParam in safetyParamNames)
            {                
                // The return value of each write is ignored.
                safetyParametersManager.WriteSafetyParameterOnline(safetyParam.Key, safetyParam.Value, "write" + safetyParam.Key.ToString());                
            }
            // Returns true whatever the individual writes report.
            return res;

        }

        /// <summary>
        /// Asks the user for the safety password and compares the typed text with the file's SPWD
        /// value as exact strings.
        /// </summary>
        private bool CheckIfPasswordisValid(string pwdInFile)
        {
            bool res = false;
            object[] enterSafetyPassword = deviceBrick.functionManager.DisplayComplexDialogBox("EnterSafetyPasswordDialogBox",statesManager,safetyParametersManager);
            if (enterSafetyPassword != null && (int)(ResultCode.OK) == (int)enterSafetyPassword[0])
            {
                // The comparison is textual: typing "042" does not match a file value of "42".
                if (enterSafetyPassword[1].ToString().Equals(pwdInFile))
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            // A cancelled or null dialog result returns false.
            return res;
        }
        /// <summary>
        /// Parses the decrypted text into an Id-to-value map, then deletes the file.
        /// </summary>
        private IDictionary<string, string> ReadDecryptedFileToTempFile(string outputFile)
        {
            // The whole file is read before it is deleted.
            string[] strDataToSplit = File.ReadAllLines(outputFile);
            // The capacity is only a size hint; every line adds one entry.
            IDictionary<string, string> safetyParamInFile = new Dictionary<string, string>(strDataToSplit.Length + 1);
            foreach(string line in strDataToSplit)
            {
                // Fields are split on ':'. A line "ABC : 12 : 00FF : 255" gives key "ABC" and
                // value "00FF"; a three-field SPWD or CRC2 line gives its last field.
                string[] paramValues = line.Split(':');
                // A line with fewer than three fields, an empty line included, throws
                // IndexOutOfRangeException, and a repeated id throws ArgumentException. Neither is
                // caught in DoExecute.
                safetyParamInFile.Add(paramValues[0].Trim(), paramValues[2].Trim());
            }
            // Not reached if parsing throws, so the temp file then stays on disk.
            File.Delete(outputFile);
            return safetyParamInFile;
        }
        /// <summary>
        /// Returns the full path of the chosen file, or an empty string if the dialog was cancelled
        /// or returned null.
        /// </summary>
        private string ShowOpenFileDialog()
        {
            string fileName = string.Empty;
            object[] saveDialogResult = deviceBrick.FunctionManager.DisplayFileDialogBox(new FileDialogSettings(
                                                                                              dialogBoxType: FileDialogType.OpenFileDialog,
                                                                                              initialDirectory: Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                                                                                              initialFileName: string.Empty,
                                                                                              filter: Properties.ResourceFile.SAFETYCONF_FILTER,
                                                                                              addExtension: false));
            // The file is taken only when element 0 equals the OK result code.
            if (saveDialogResult != null && (int)ResultCode.OK == (int)saveDialogResult[0])
            {
                // Get user selected file name
                FileDialogSettings info = (FileDialogSettings)saveDialogResult[1];
                // The path is made absolute before it is returned.
                fileName = Path.GetFullPath(info.SelectedFile);
            }
            return fileName;
        }
        /// <summary>
        /// Reverses EncryptFile: it decrypts the whole input with the same key-as-IV DES setup and
        /// writes the plain text to the output file. Any failure shows an invalid-file message and
        /// returns false.
        /// </summary>
        private bool DecryptFile(string sInputFilename,string sOutputFilename,string sKey)
        {
            bool res = false;
            try
            {
                // The key string must be 8 ASCII characters, as for encryption, or the Key setter
                // throws into the catch.
                using (var DES = new DESCryptoServiceProvider())
                {
                    DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                    DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                    FileStream fsread = new FileStream(sInputFilename,
                        FileMode.Open,
                        FileAccess.Read);
                    ICryptoTransform desdecrypt = DES.CreateDecryptor();
                    // A wrong key or a file that was not produced by EncryptFile usually fails
                    // padding removal, which throws while reading and lands in the catch.
                    using (CryptoStream cryptostreamDecr = new CryptoStream(fsread,
                    desdecrypt,
                    CryptoStreamMode.Read))
                    {
                        TextWriter tw = new StreamWriter(sOutputFilename);
                        // The decrypted content is read as text in one pass and written to the
                        // temp file.
                        tw.Write(new StreamReader(cryptostreamDecr).ReadToEnd());
                        //Close and clean tw
                        tw.Flush();
                        tw.Close();
                        res = true;
                    }
                }
                
            }
            catch (Exception e)
            {
                // Every exception type is reported as an invalid selected file, a missing input
                // file included.
                res = false;
                DisplayMessage(ResourceFile.INVALIDFILE, ResourceFile.SELECTED_FILE_INVALID, MsgIco.Error);
            }
            return res;
        }
        /// <summary>
        /// Same single-button captioned message dialog as in the export service.
        /// </summary>
        private void DisplayMessage(string messageTitle, string messageToDisplay, MsgIco icon)
        {
            List<string> errorMessages = new List<string>();
            MsgConf msg = new MsgConf(icon, MsgStyle.WithCaption, MsgBt.Yes, messageTitle);
            errorMessages.Add(string.Format(messageToDisplay));
            deviceBrick.functionManager.DisplayMessageDialogBox(msg, errorMessages);
        }
    }
}
