/*
 * Prepares an ATV320 target topology from a saved ATV31 or ATV312 parameter model. DoExecute reads
 * the saved parameter-model list at ConversionConstants.PM_Index and checks the drive reference of
 * its first entry against the supported reference tables. It then opens a dialog in which the
 * target reference and firmware are chosen. Finally it writes these, together with a "None" option
 * card, into the temporary topology attributes of the system device. A failed validation,
 * selection or write is reported in a warning dialog box and DoExecute returns false.
 */
using RENLAVO.SysDev.System;
using ATH2xxSystemServices.DeviceConversion;

using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System.Collections.Generic;
using RENLAVO.SysDev.Architecture;
using System.Windows.Forms;
using DD.FM.Architecture;
using ATV320SystemServices.Properties;

namespace ATV320SystemServices.DeviceConversion
{
    internal class ATV312To320TopologySetter
    {
        #region local class fields..

        IDeviceBrick systemDevice;

        ArchitectureLayer.Architecture.IKernel kernel;

        string Drive312_Current = "DriveAtv312_Current";
        string Drive312_Identification = "DriveAtv312_Identification";
        string selectedSourceRef = string.Empty;
        /// <summary>
        /// Default target values; DoExecute reaches SetTargetTopology only after
        /// SelectTargetReference has replaced them with the dialog's choices.
        /// </summary>
        string selectedTargetReference = "ATV320U02M2B";
        string selectedTargetFirmware = "V2.7IEXX";
        string selectedPwtValue = string.Empty;
        readonly IDeviceConversionLogger messageLogger = null;

        string sourceNCV = string.Empty;
        string sourceVCAL = string.Empty;
        /// <summary>
        /// Created anew in each DoExecute call; the reference checks and the selection dialog share
        /// this instance.
        /// </summary>
        AtvReferences atvReferences;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ATV312To320TopologySetter"/> class.
        /// </summary>
        public ATV312To320TopologySetter(IDeviceConversionLogger logger)
        {
            // ClearLog is called at once, so each new setter starts from an empty conversion log.
            messageLogger = logger;
            //Clear logs 
            messageLogger.ClearLog();
            
        }
        internal bool DoExecute(IDeviceBrick systemDevice_m, object[] arguments, ArchitectureLayer.Architecture.IKernel kernel_m)
        {
            // Invalid input returns false without showing any message.
            bool result = false;
            //initialize the local variables..
            if (systemDevice_m == null || arguments == null || kernel_m == null || arguments.Length <= ConversionConstants.PM_Index)
            {
                return result;
            }
            
            //local references

            systemDevice = systemDevice_m;
            // systemDevice is stored before validation so DisplayConversionErrorMessage can use it
            // for the failures that follow.
            kernel = kernel_m;

            // Only the first saved entry is validated; an empty list returns false without a
            // message.
            IList<DeviceSavedPMStructure> savedPMCollection = (IList<DeviceSavedPMStructure>)arguments[ConversionConstants.PM_Index];
            if(savedPMCollection == null || savedPMCollection.Count == 0 )
            {
                return result;
            }

            string errorMessage = string.Empty;
            atvReferences = new AtvReferencesManager();
            if (!ValidateAtv312Device(savedPMCollection[0], ref errorMessage))
            {
                DisplayConversionErrorMessage(errorMessage);
                errorMessage = string.Empty;
            }
            else
            {
                if (!SelectTargetReference())
                {
                    DisplayConversionErrorMessage(Resources.TargetDevice_Fail);
                }
                else
                {
                    result = SetTargetTopology();
                    if (!result)
                    {
                        DisplayConversionErrorMessage(Resources.TargetTopo_Fail);
                    }
                }
            }
            return result;
        }
        


        private bool ValidateAtv312Device(DeviceSavedPMStructure pmStructure, ref string errorMessage)
        {
            bool result = false;   
            if (pmStructure == null || pmStructure.Model == null)
            {
                // This inner test is always true when reached, so a null structure or model returns false.
                if (pmStructure?.Model == null)
                {
                    return false;
                }
            }

            // An empty reference means neither the ATV312 nor the ATV31 identification was found,
            // which gives the Support_Atv312 message.
            string reference = GetMatchDriveReference(pmStructure?.Model);
            if (string.IsNullOrEmpty(reference))
            {
                errorMessage = Resources.Support_Atv312;
            }
            else
            {
                if (atvReferences != null)
                {
                    // The ATV312 table is checked first, and Is31ReferenceSupports runs only when
                    // that fails; that call also sets IsATV31Reference, which later picks the
                    // mapping table.
                    if (atvReferences.Is312ReferenceSupports(reference) || atvReferences.Is31ReferenceSupports(reference))
                    {
                        selectedSourceRef = reference;
                        result = true;
                    }
                    else
                    {
                        errorMessage = string.Format(Resources.ATV312_Ref_NoSupport, reference);
                    } 
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the match drive reference.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        private string GetMatchDriveReference(IModel model)
        {
            // Reads the ATV312 reference from DriveAtv312_Current first and tries the ATV31 path
            // only when that yields no text; both paths take the displayed value.
            string referenceStr = string.Empty;
            IConfiguration configuration = model.GetConfiguration(Drive312_Current);
            if (configuration != null)
            {
                IParameter identificationParameter = configuration.GetParameter(Drive312_Identification);
                if (identificationParameter != null)
                {
                    IExtendedAttribute referenceAttribute = identificationParameter.GetAttribute("DriveAtv312_Reference") as IExtendedAttribute;
                    if (referenceAttribute != null)
                    {
                        referenceStr = referenceAttribute.AsDisplayedValue();
                    }
                }
            }

            if (string.IsNullOrEmpty(referenceStr))
            {
                IConfiguration configuration_31 = model.GetConfiguration("DriveAtv31_Current");
                if (configuration_31 != null)
                {
                    IParameter identificationParameter = configuration_31.GetParameter("DriveAtv31_Identification");
                    if (identificationParameter != null)
                    {
                        IExtendedAttribute referenceAttribute = identificationParameter.GetAttribute(
                            "DriveAtv31_Reference") as IExtendedAttribute;
                        if (referenceAttribute != null)
                        {
                            referenceStr = referenceAttribute.AsDisplayedValue();
                        }
                    }
                }
            }

            return referenceStr;
        }

        /// <summary>
        /// Selects the target reference.
        /// </summary>
        /// <returns></returns>
        private bool SelectTargetReference()
        {
            bool result = false;
            string fnPanelId = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
            // The function-module element id is built from the kernel's domain id.
            fnPanelId = string.Format(fnPanelId, kernel.DomainId);

            FunctionsManagerBrick functionsManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(fnPanelId);
            if (functionsManager != null)
            {
                string Atv320TopoPanelId = ConversionConstants.Atv320TopoPanelId;

                // The dialog gets the system device, the reference tables and the source
                // reference; its result is read as confirmation flag, target reference and
                // firmware, in that order.
                object[] args = functionsManager.DisplayComplexDialogBoxNoBorder(Atv320TopoPanelId, new object[] { systemDevice, atvReferences, selectedSourceRef });

                // Fewer than three items or a first item that is not a bool are treated as not
                // confirmed.
                if (args != null && args.Length >= 3)
                {
                    if (args[0] is bool)
                    {
                        result = (bool)args[0];
                        if (result)
                        {
                            selectedTargetReference = args[1] as string;
                            selectedTargetFirmware = args[2] as string;
                            // Shows the wait cursor once the choice is confirmed.
                            Cursor.Current = Cursors.WaitCursor;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the target topology.
        /// </summary>
        /// <returns>
        /// true if drive is set successfully otherwise false
        /// </returns>
        private bool SetTargetTopology()
        {
            bool result = false;
            bool result_fw = false;
            bool result_atv320 = false;

            // All writes go to the temporary drive configuration under the system device's
            // Topology model.
            string attributeInternalPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp";

            // The DeviceModuleToLoad attribute must exist as a list-of-strings attribute,
            // otherwise nothing is written and the call fails.
            ListOfStringsAttribute drivePath = systemDevice.ParametersManager.GetAttribute(attributeInternalPath + "|ATB#DeviceModuleToLoad") as ListOfStringsAttribute;
            if (drivePath == null)
            {
                return false;
            }

            //Drive reference
            IAttribute attributeReference = systemDevice.ParametersManager.GetAttribute(attributeInternalPath + "|PRM#Drive_Identification|ATB#Drive_Reference");
            if (attributeReference != null)
            {
                result = attributeReference.ChangeFromString(this, selectedTargetReference);
            }

            //Drive firmware version
            attributeReference = systemDevice.ParametersManager.GetAttribute(attributeInternalPath + "|PRM#Drive_Identification|ATB#Drive_Firmware Version");
            if (attributeReference != null)
            {
                result_fw = attributeReference.ChangeFromString(this, selectedTargetFirmware);
            }

            //ATV320 communication card
            string noneCard = "None";
            // The option card is always set to "None".
            string fullAttributePath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#ATV320OB_Temp|PRM#ATV320OB_Identification|ATB#ATV320OB_Name";
            attributeReference = systemDevice.ParametersManager.GetAttribute(fullAttributePath);
            if(attributeReference!=null)
            {
                result_atv320 = attributeReference.ChangeFromString(this, noneCard);
            }
            // All three writes are attempted first; a missing attribute or a rejected value in any
            // one makes the result false, while the writes that did succeed stay in place.
            return result & result_fw & result_atv320;
        }

        /// <summary>
        /// Displays the conversion error message.
        /// </summary>
        /// <param name="errorMsgToDisplay">The error MSG to display.</param>
        private void DisplayConversionErrorMessage(string errorMsgToDisplay)
        {
            if (systemDevice != null)
            {
                // Messages are shown only when the system device is a DeviceBrick; otherwise no
                // message appears.
                DeviceBrick  deviceBrick = systemDevice as DeviceBrick;
                
                if(deviceBrick!=null)
                deviceBrick?.FunctionManager.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Warning, DD.FM.MsgStyle.Simple, DD.FM.MsgBt.OK, Resources.ConversionError), new List<string> { errorMsgToDisplay });
            }
        }
    }
}
