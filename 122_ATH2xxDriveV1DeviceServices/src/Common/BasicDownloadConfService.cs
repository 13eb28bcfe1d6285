/*
 * Runs a drive download only when the communication-mode states allow it, then hands off to a
 * subclass's LaunchDownload. DoExecute reads those states from the system device's extra-data
 * parameter manager and either aborts, asks ShowQuestionBox for a go or no-go, or proceeds.
 * BeforeExecute should run first so the functions manager used by ShowQuestionBox is resolved;
 * without it one error panel is not shown. TransfertDeviceConfiguration builds an ordered list of
 * file ids for DownloadFiles, which opens a session, sends each file found in the device model,
 * reopens the session, writes extra parameter groups, restores the saved SCS value and closes the
 * session. ProtectionUnlock and ProtectionRelock run the protection services over a device and its
 * sub-devices.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes;
using ATH2xxDriveV1DeviceServices.Upload;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ATH2xxDriveV1DeviceServices.Properties;

#endregion

namespace ATH2xxDriveV1DeviceServices.Common
{
    /// <summary>
    /// Instances keep the action id actId for every open, download and close call in one session,
    /// and two attributes that the constructor looks up once.
    /// </summary>
    public abstract class BasicDownloadConfService : BasicTransferService
    {
        #region Constants

        /// <summary>
        /// Set by the constructor and passed to ShowQuestionBox by DoExecute.
        /// </summary>
        private readonly string serviceId = string.Empty;

        private const string _FunctionNameDisplayComplexDialogBox =
            "DisplayComplexDialogBox";

        private const string _ErrorMsgCanNotGetAFunctionsManagerBrick =
         "{0}-{1} : can not get a functions manager brick";

        //DowngradedCom node path

        private const string DOWNGRADEDCOMPATH =
        "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";

        //DowngradedMode node path

        private const string DOWNGRADEDMODEPATH =
        "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

        //CompatibilityMode node path

        private const string COMPATIBILITYMODEPATH =
        "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#CompatibilityMode|ATB#value";

        // FirstdownloadOrNot node path

        private const string FIRST_DOWNLOAD_WARNING_PATH =
            "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#FirstTimeDownload|ATB#value";

        // Previous download compatibility mode node path

        private const string PREV_DOWNLOAD_COMPTMODE_PATH =
            "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#PrevDownloadComptMode|ATB#value";

        private const byte DRIVE_SERIAL_NUMBER_ADDRESS = 128;
        /// <summary>
        /// The VSPE index.
        /// </summary>
        private const int VSPE_INDEX = 2;

        #endregion

        #region Fields
        protected ParametersManagerBrick environmentPm;

        // Node path for current UC attribute
        private const string currentUCPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC"; //$NON-NLS-1$

        // node path for firmware version attribute
        private const string firmwarePath = "MDL#Topology|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version";

        // current UC attribute field
        protected IAttribute currentUCAttribute;

        // firmware version attribute field
        private IAttribute firmwareVersionAttribute = null;

        /// <summary>
        /// The get object.
        /// </summary>
        private const string GET_OBJECT = "ReadIdentificationObject";

        /// <summary>
        /// The system device address.
        /// </summary>
        private const byte SYSTEM_DEVICE_ADD = 1;

        /// <summary>
        /// The PORT_ ID.
        /// </summary>
        private const byte PORT_ID = 0;

        /// <summary>
        /// The action id.
        /// </summary>
        private const string ACTION_ID = "ReadObjectAction";

        /// <summary>
        /// The act_ id.
        /// </summary>
        protected string actId;

        /// <summary>
        /// The scs param.
        /// </summary>
        private IParameter scsParam;

        /// <summary>
        /// The _function manager brick path.
        /// </summary>
        private const string cFunctionManagerBrickPath =
            "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// The FunctionsManager.
        /// </summary>
        private FunctionsManagerBrick functionManager = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicDownloadConfService"/> class.
        /// </summary>
        /// <param name="serviceId">The service id.</param>
        /// <param name="actionId">The action id.</param>
        /// <param name="serviceOwner">The service owner.</param>
        public BasicDownloadConfService(
            string serviceId,
            string actionId,
            IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {

            // actId is reused as the action for OpenSystemForDownload, DownloadFile and
            // CloseSystem, so every call inside DownloadFiles refers to the same action.
            this.serviceId = serviceId;
            this.actId = actionId;

            // initializing the current UC and firmware version attributes
            if (systemDeviceBrick != null)
            {

                // When systemDeviceBrick is null, both attributes stay null, and
                // TransfertDeviceConfiguration then leaves out the firmware-dependent file.
                IParametersManagerPort EnvironmentPm = this.systemDeviceBrick.ExtraDataParametersManager;
                IAttribute currentUcParameter = EnvironmentPm.GetElement(currentUCPath) as IAttribute;
                if (currentUcParameter != null)
                {
                    currentUCAttribute = currentUcParameter;
                }

                // Looked up only once here, but its string value is read again on each
                // TransfertDeviceConfiguration call and checked against supportedFWList.
                firmwareVersionAttribute = systemDeviceBrick.ParametersManager.GetElement(firmwarePath) as IAttribute;

            }

        }

        #endregion


        #region IService Members

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <param name="arguments">The next arguments.</param>
        /// <returns>
        /// The result of service execution.
        /// true: service is successfull.
        /// false: service is failed.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Both abort paths return this default {false, null}; only LaunchDownload replaces it.
            object[] result_l = new object[2] { false, null };

            // A missing DowngradedCom attribute reads as false, so both downgraded checks are
            // skipped and the download is launched directly.
            if (DowngradedCom())
            {
                string downgradedMode = DowngradedMode();

                // Only the exact string DOWNLOAD_ONLY aborts here, with a fatal error
                // notification; an empty mode or any other value falls through to the
                // compatibility check.
                if ((!string.IsNullOrEmpty(downgradedMode))
                        && (_DOWNLOAD_ONLY_MODE == downgradedMode))
                {
                    kernel.ServicesManager.NotifyError(ErrorLevel.FatalError,
                        Resources.ERROR_UPLOAD_ABORTED_FIRMWARE_VERSION);
                    return result_l;

                }
            }

            // CompatibilityMode returns null when the attribute is absent; null differs from
            // NUTRAL, so under downgraded communication it still reaches ShowQuestionBox, matches
            // no case there and the download goes ahead.
            string compatibilityMode = CompatibilityMode();

            // The && chain evaluates ShowQuestionBox last, so its dialogs appear only under
            // downgraded communication with a non-neutral mode; a false answer returns {false,
            // null}.
            if ((DowngradedCom()) && (compatibilityMode != _NUTRAL_CMPT_MODE)
                && (!ShowQuestionBox(serviceId, compatibilityMode)))
            {
                result_l[0] = false;

                return result_l;
            }

            // The array returned by the subclass becomes the service result unchanged.
            result_l = LaunchDownload(arguments);

            return result_l;
        }

       
        /// <summary>
        /// Reads the DowngradedCom flag as a boolean, giving false when the element is missing or
        /// is not an attribute.
        /// </summary>
        private bool DowngradedCom()
        {
            IAttribute value = null;
            bool valid = false;

            IAttribute downgradedCom =
                systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH) as IAttribute;

            if (downgradedCom != null)
            {
                value = downgradedCom;
            }

            if (value != null)
            {
                valid = value.AsBoolean();
            }

            return valid;
        }

       

        /// <summary>
        /// Returns the DowngradedMode text, or an empty string when the attribute is missing, so
        /// this method does not itself produce null for DoExecute.
        /// </summary>
        private string DowngradedMode()
        {
            IAttribute value = null;

            IAttribute downgradedCom =
                systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH) as IAttribute;

            if (downgradedCom != null)
            {
                value = downgradedCom;
            }

            if (value != null)
            {
                return value.AsString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the brick path by putting the kernel's domain id in front, e.g. a domain id D
        /// gives D#FunctionModule#FunctionModule.DD.UserFunctions; when kernel is null,
        /// functionManager stays as it was.
        /// </summary>
        public override bool BeforeExecute()
        {
            if (kernel != null)
            {
                this.functionManager =
                    kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(
                        string.Format(cFunctionManagerBrickPath, kernel.DomainId));
            }

            return base.BeforeExecute();
        }

        /// <summary>
        /// Unlike DowngradedMode, this returns null rather than an empty string when the attribute
        /// is missing.
        /// </summary>
        private string CompatibilityMode()
        {
            IAttribute value = null;
            IAttribute currentCompat =
                systemDeviceBrick.ExtraDataParametersManager.GetElement(COMPATIBILITYMODEPATH) as IAttribute;
            if (currentCompat != null)
            {
                value = currentCompat;
            }

            if (value == null)
            {
                return null;
            }

            return value.AsString();

        }

        /// <summary>
        /// Maps the compatibility mode to a go or no-go: DRIVE_SUP and DRIVE_LESS continue,
        /// DRIVE_INCONSISTENT and DEVICE_INCONSISTENT show a message and stop, and any other value,
        /// null included, matches no case and keeps the default true.
        /// </summary>
        public bool ShowQuestionBox(string currentServiceId, string compatibilityMode)
        {
            //default is ok button.
            DialogBoxUtility.DialogBoxStyle buttonSelected = DialogBoxUtility.DialogBoxStyle.OK;
            bool forwardToDownload = true;
            IList<string> conflictingSoftwareVersions = new List<string>();

            switch (compatibilityMode)
            {
                case _DRIVE_SUPR_CMPT_MODE:
                    forwardToDownload = true;
                    break;

                case _DRIVE_INCONST_CMPT_MODE:
                    // The error panel appears only when BeforeExecute resolved the functions
                    // manager, but the download is refused either way.
                    if (functionManager != null)
                    {
                        functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1013" });
                    }

                    forwardToDownload = false;
                    break;

                case _DRIVE_LESS_CMPT_MODE:
                    forwardToDownload = true;
                    break;

                // Builds a two-entry message list, the title and then the avoidance statement,
                // shows it in the CompatConfirmationId dialog with the OK style, and refuses the
                // download.
                case _DEVICE_INCONST_CMPT_MODE:

                    //structure form sub warning message lists.
                    conflictingSoftwareVersions.Add(Resources.FWC_STMT_TITLE);

                    conflictingSoftwareVersions.Add(
                        Resources.FWC_STMT_DOWNLOAD_AVOIDANCE_DEVICE_INCONST);

                    buttonSelected = DialogBoxUtility.DialogBoxStyle.OK;

                    // CompatConfirmationId GUI
                    DisplayModalDialogBox("CompatConfirmationId",
                        true, new object[] { conflictingSoftwareVersions, buttonSelected });

                    forwardToDownload = false;
                    break;
            }

            return forwardToDownload;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Launchs the download.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns>The result of select batch service.</returns>
        protected abstract object[] LaunchDownload(object[] arguments);

        /// <summary>
        /// Transferts the device configuration.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns>Result of transfert device configuration.</returns>
        protected object[] TransfertDeviceConfiguration(object[] arguments)
        {
            // A one-element array holding the boolean from DownloadFiles; it starts false.
            object[] result =
            new object[] { false };

            // Each FileId is parsed from a four-byte buffer starting at offset 0, and the order of
            // the list is the order in which DownloadFiles sends the files.
            byte[] buffer_l = new byte[] { 0, 0, 10, 0 };

            FileId fileId_l = new FileId();
            fileId_l.FromBuffer(buffer_l, 0);

            IList<FileId> fileIds = new List<FileId>();

            fileIds.Add(fileId_l);

            // The middle file is added only when the firmware version string exactly matches an
            // entry in supportedFWList; with a null attribute or no match, the list holds two
            // files instead of three.
            if ((firmwareVersionAttribute != null) && supportedFWList.Contains(firmwareVersionAttribute.AsString()))
            {

                byte[] bufferHmiCommon_l = new byte[] { 0, 0, 16, 0 };

                FileId fileIdHmiCommon_l = new FileId();
                fileIdHmiCommon_l.FromBuffer(bufferHmiCommon_l, 0);

                fileIds.Add(fileIdHmiCommon_l);
            }

            byte[] buffer1_l = new byte[] { 0, 0, 18, 0 };

            FileId fileId1_l = new FileId();
            fileId1_l.FromBuffer(buffer1_l, 0);

            fileIds.Add(fileId1_l);
            // All files go to the device at SYSTEM_DEVICE_ADD within one DownloadFiles session.
            result[0] = DownloadFiles(fileIds, SYSTEM_DEVICE_ADD);

            // On failure the transfer interruption screen is displayed, and the false result is
            // still returned to the caller.
            if (!(bool)result[0])
            {
                DisplayModalDialogBox(_TransferInterruptionDangerScreenGuiId, false, new object[] { false });
            }

            return result;
        }


        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="fileIds">The file ids.</param>
        /// <param name="deviceAddress_m">The device address_m.</param>
        /// <returns>
        /// Returns true if succeess else false
        /// </returns>
        private bool DownloadFiles(IList<FileId> fileIds, byte deviceAddress_m)
        {
            string message_l = Resources.DownloadParameters;
            bool result_l = true;

            // The device ids come from ComputeDeviceId once and are reused for both opens below.
            IList<DeviceId> deviceIdList_l = ComputeDeviceId();

            // The SCS value is captured before any file is sent so it can be written back at the
            // end; if the value is missing or is not a boxed short, val is 0, and that 0 is what
            // gets written back when SCS exists.
            this.scsParam = deviceModel?.GetConfiguration("RAM")?.GetParameter("SCS");
            short val = (this.scsParam?.GetAttribute("Value")?.AsObject() as short?).GetValueOrDefault();
            // total is the file count used to scale the progress values passed for each file.
            uint total = (uint)fileIds.Count;

            NotifyProgress(message_l, 100, 0);

            bool openok_l =
                this.OpenSystemForDownload(deviceIdList_l, deviceAddress_m, this.actId);

            // If the first open fails, no file is sent, a warning is raised, and the method
            // returns false after the final close.
            if (openok_l)
            {
                //
                // A flag to identify the file being processed.This is required to know
                // how much progress has been accomplished while dowloading the first file.
                // This flag also helps in setting the progress bar to the right percentage.
                //
                uint fileCount = 2;

                // Files are sent in list order, and V1 content is used when both versions exist; a
                // file with neither version is skipped without changing result_l, so a skipped
                // file does not fail the download.
                foreach (FileId id_l in fileIds)
                {
                    string fileIdString = id_l.ToString();
                    string version = string.Empty;
                    byte[] fileContent = null;
                    if (deviceModel != null && deviceModel.FileExists(fileIdString, "V1"))
                    {
                        version = "V1";
                    }
                    else if (deviceModel != null && deviceModel.FileExists(fileIdString, "V2"))
                    {
                        version = "V2";
                    }

                    if (!string.IsNullOrEmpty(version))
                    {
                        try
                        {
                            // An exception while reading the content stops the loop with a false
                            // result, and later files are not attempted.
                            fileContent = deviceModel.GetFileContent(fileIdString, version);
                        }
                        catch (Exception)
                        {
                            result_l = false;
                            break;
                        }

                        // Null content is skipped in the same way as a missing file.
                        if (fileContent != null)
                        {
                            // Worked example with three files: total is 3, so each call passes 30
                            // and fileCount*5, giving 10, 15 and 20 for the first, second and
                            // third file, since fileCount starts at 2.
                            NotifyProgress(message_l, (total * 10), (fileCount * 5));
                            // The first DownloadFile that fails stops the loop and leaves result_l
                            // false.
                            result_l = DownloadFile(deviceAddress_m, this.actId, id_l, fileContent);

                            if (!result_l)
                            {
                                break;
                            }
                        }
                    }

                    // fileCount advances for skipped files too, so each progress value stays tied
                    // to the file's position in the list.
                    fileCount++;
                }

                // The session is closed and opened again with the same ids and action before the
                // parameter writes; a failed reopen makes the result false even when every file
                // was sent.
                this.CloseSystem(this.actId);
                openok_l =
                    this.OpenSystemForDownload(deviceIdList_l, deviceAddress_m, this.actId);

                result_l &= openok_l;
                if (result_l & (openok_l))
                {
                    // The parameter writes below happen only after a successful download and
                    // reopen.
                    NotifyProgress(message_l, 100, 80);

                    // The settings group is written first when the device model defines it; a
                    // missing group is skipped.
                    IGroup settingsParamsInOtherFileGroup = deviceModel?.GetGroup("SettingsParametersInOtherFilesGroup");
                    if (settingsParamsInOtherFileGroup != null)
                    {
                        IList<IParameter> settingsInOtherFilesParameterList = settingsParamsInOtherFileGroup.GetParameters();
                        // WriteParameters runs on a thread-pool thread and receives the parameter
                        // list and the event; WaitOne blocks this thread until the event is set,
                        // so the next step waits for that signal.
                        AutoResetEvent evt = new AutoResetEvent(false);
                        object[] parameters = new object[2] { settingsInOtherFilesParameterList, evt };
                        ThreadPool.QueueUserWorkItem(new WaitCallback(WriteParameters), parameters);
                        evt.WaitOne();
                    }

                    // Ethernet parameters are considered only when both the current and the new
                    // drive configurations exist in the Topology model.
                    IConfiguration currentTopologyConfigurationAfterDownload = systemDeviceBrick?.ParametersManager?
                        .GetModel("Topology")?.GetConfiguration("System_Current")?.GetSubConfiguration("Drive_Current");

                    if (currentTopologyConfigurationAfterDownload != null)
                    {
                        IAttribute nominalMode = currentTopologyConfigurationAfterDownload
                            .GetParameter("Drive_Identification")?.GetAttribute("Drive_IsStandardMode");

                        IConfiguration newTopologyConfigurationAfterDownload = systemDeviceBrick?.ParametersManager?
                            .GetModel("Topology")?.GetConfiguration("System_New")?.GetSubConfiguration("Drive_New");

                        if (newTopologyConfigurationAfterDownload != null)
                        {
                            IAttribute standardMode = newTopologyConfigurationAfterDownload
                                .GetParameter("Drive_Identification")?.GetAttribute("Drive_IsStandardMode");

                            bool validOptionName = false;
                            // If the current configuration's Drive_IsStandardMode has text, the
                            // current option board name decides; otherwise the new configuration's
                            // flag and option board name are used, and if neither flag has text,
                            // validOptionName stays false.
                            if (nominalMode != null && !string.IsNullOrEmpty(nominalMode.AsString()))
                            {
                                IAttribute currentOptionName = currentTopologyConfigurationAfterDownload.GetSubConfiguration("ATH2xxOB_Current")?
                                    .GetParameter("ATH2xxOB_Identification")?.GetAttribute("ATH2xxOB_Name");

                                validOptionName = CheckIfOptionBoardParameterListTabExists(currentOptionName);
                            }
                            else if (standardMode != null && !string.IsNullOrEmpty(standardMode.AsString()))
                            {
                                IAttribute newoptionBoardNameAfterDownload = newTopologyConfigurationAfterDownload.GetSubConfiguration("ATH2xxOB_New")?
                                       .GetParameter("ATH2xxOB_Identification")?.GetAttribute("ATH2xxOB_Name");

                                validOptionName = CheckIfOptionBoardParameterListTabExists(newoptionBoardNameAfterDownload);
                            }

                            if (validOptionName)
                            {
                                // Written in the same blocking way as the settings group above.
                                IGroup ethernetModeParamList = deviceModel?.GetGroup("EtherNetParametersGroup");

                                if (ethernetModeParamList != null)
                                {
                                    IList<IParameter>  ethernetModeParameterList = ethernetModeParamList.GetParameters();
                                    AutoResetEvent evt = new AutoResetEvent(false);
                                    object[] parameters = new object[2] { ethernetModeParameterList, evt };
                                    ThreadPool.QueueUserWorkItem(new WaitCallback(WriteParameters), parameters);
                                    evt.WaitOne();
                                }
                            }
                        }
                    }

                    NotifyProgress(message_l, 100, 90);

                    // Writes back val, the SCS value captured before the first file was sent.
                    if (deviceModel != null)
                    {
                        IConfiguration conf = deviceModel.GetConfiguration("RAM");
                        scsParam = conf?.GetParameter("SCS");
                        if (scsParam != null)
                        {
                            ((IAttribute)scsParam.GetAttribute("Value"))?.ChangeFrom(this, val);
                            this.WriteParameter(scsParam);
                        }
                    }

                    NotifyProgress(message_l, 100, 100);
                }
            }
            else
            {
                kernel?.ServicesManager?.NotifyError(ErrorLevel.Warning, Resources.ErrorDownload);
                result_l = false;
            }

            // The final progress call and close run on every path, after both successful and
            // failed sessions.
            NotifyProgress(message_l, 100, 100);
            this.CloseSystem(this.actId);

            return result_l;
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match with the Modbus TCP - EtherNet IP
        /// name; a null attribute gives false.
        /// </summary>
        private bool CheckIfOptionBoardParameterListTabExists(IAttribute optionBoardNameAttr)
        {
            bool paraListTabExists = false;
            if (optionBoardNameAttr != null && optionBoardNameAttr.AsString().Equals("Modbus TCP - EtherNet IP"))
            {
                paraListTabExists = true;
            }

            return paraListTabExists;
        }

        /// <summary>
        /// Protections the relock.
        /// </summary>
        /// <param name="device">The
        /// device.</param>
        protected void ProtectionRelock(IDeviceBrick device)
        {
            // Runs the relock service on this device when it offers it, then recurses into each
            // sub-device that also offers it; a sub-device without the service is not descended
            // into, so its own sub-devices are not relocked.
            if (device.SynchronousServiceExists("ATH2xxProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService(
                    "ATH2xxProtectionRelock", null);
            }

            foreach (IDeviceBrick subElt_l in device.SubDevices.Values)
            {
                if (subElt_l.SynchronousServiceExists("ATH2xxProtectionRelock"))
                {
                    this.ProtectionRelock(subElt_l);
                }
            }
        }

        /// <summary>
        /// Protections the unlock.
        /// </summary>
        /// <param name="device">The
        /// device.</param>
        /// <param name="currentAction">The current
        /// action.</param>
        /// <returns>The result of protection
        /// unlock.</returns>
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction)
        {
            // The default {true} is returned when neither the device nor any direct sub-device
            // offers the unlock service.
            object[] result_l = new object[]
            {
                true
            };

            if (device.SynchronousServiceExists("ATH2xxProtectionUnlock"))
            {
                result_l = (object[])
                    device.ExecuteSynchronousDeviceService(
                    "ATH2xxProtectionUnlock",
                        new object[]
                            {
                                currentAction
                            });
            }

            // Only direct sub-devices are visited, without recursion; each call overwrites
            // result_l, so the returned array is that of the last device that ran the service.
            foreach (IDeviceBrick subElt_l in device.SubDevices.Values)
            {
                if (subElt_l.SynchronousServiceExists("ATH2xxProtectionUnlock"))
                {
                    result_l = (object[])
                        subElt_l.ExecuteSynchronousDeviceService(
                        "ATH2xxProtectionUnlock",
                            new object[]
                                {
                                    currentAction
                                });
                }
            }

            return result_l;
        }

        #endregion

        #region Constants
        /// <summary>
        /// Constant: _DRIVE_LESS_MODE
        /// </summary>
        private const string _DRIVE_LESS_MODE = "DRIVE_LESS";

        /// <summary>
        /// Constant: _DOWNLOAD_ONLY_MODE
        /// </summary>
        private const string _DOWNLOAD_ONLY_MODE = "DOWNLOAD_ONLY";

        /// <summary>
        /// Constant: _DRIVE_SUP_MODE
        /// </summary>
        private const string _DRIVE_SUP_MODE = "DRIVE_SUP";

        /// <summary>
        /// Constant: _NONE_MODE
        /// </summary>
        private const string _NONE_MODE = "NONE";

        /// <summary>
        /// Constant: _NUTRAL_CMPT_MODE
        /// </summary>
        private const string _NUTRAL_CMPT_MODE = "NUTRAL";

        /// <summary>
        /// Constant: _DRIVE_SUPR_CMPT_MODE
        /// </summary>
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";

        /// <summary>
        /// Constant: _DRIVE_LESS_CMPT_MODE
        /// </summary>
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";

        /// <summary>
        /// Constant: _DRIVE_INCONST_CMPT_MODE
        /// </summary>
        private const string _DRIVE_INCONST_CMPT_MODE = "DRIVE_INCONSISTENT";

        /// <summary>
        /// Constant: _DEVICE_INCONST_CMPT_MODE
        /// </summary>
        private const string _DEVICE_INCONST_CMPT_MODE = "DEVICE_INCONSISTENT";

        /// <summary>
        /// Constant: _TransferInterruptionDangerScreenGuiId
        /// Description: The modal selection id of service Error_0011 series log.
        /// </summary>
        private const string _TransferInterruptionDangerScreenGuiId =
            "TransferInterruptionDangerScreen";
        #endregion

        /// <summary>
        /// Firmware version strings for which TransfertDeviceConfiguration adds the middle file;
        /// List.Contains requires an exact match.
        /// </summary>
        private IList<string> supportedFWList = new List<string> { "V1.1IEXX" };
    }
}
