/*
 * Lets the user view and change the device's transfer rights through a dialog, then writes the
 * choice back and reports the outcome. The constructor takes the parameter manager from the owning
 * device, finds the user function module and creates an ATH2xxProtectionManager. ExecuteFunction
 * reads the password state and the current rights through that manager and shows one of two
 * dialogs depending on whether a password is set. Both dialogs pass their result to
 * UpdateTransferRights, which writes the rights and shows either a success message or an error
 * panel.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using RENLAVO.SysDev.Architecture;
using GUILibraryInterfaces;
using RENLAVO.SysDev.Device;
using DD.FM;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;


namespace ATH2xxProtection
{
    public class ATH2xxProtectionTransferRights :  RENLAVO.SysDev.Device.FunctionService
    {
        private readonly DeviceBrick deviceBrick = null;
        /// <summary>
        /// The same string serves as function model id and service id in the base constructor.
        /// </summary>
        public const string _FunctionModelId = "TransferRightService";
        private readonly IParametersManagerPort parameterManager = null;
        private const string _ReadObjectCommunicationServiceId = "IocReadObject";
        private const string _WriteObjectCommunicationServiceId = "IocWriteObject";

        public UInt32 _CODParameterAddress = 0;
        public UInt32 _COD2ParameterAddress = 0;

        public UInt32 _DLRParameterAddress = 0;
        public UInt32 _ULRParameterAddress = 0;

        public UInt32 _parameterAddress = 0;

        public UInt16MixedAttribute parameterCODAttribute = null;
        public UInt16MixedAttribute parameterCOD2Attribute = null;

        public Int16EnumAttribute parameterULRAttribute = null;
        public Int16EnumAttribute parameterDLRAttribute = null;

        public UInt16Attribute parameterKEYAttribute = null;

        private const byte _NbObject = 1;
        private const byte _TotalObjectsSize = 2;
        public const byte _DestinationAddress = 1;
        public const byte _PortId = 0;

        public const string _ServiceId = "TransferRightService";
        private readonly FunctionsManagerBrick functionManager = null;
        private readonly ATH2xxProtectionManager protectionManager = null;

        public const string _CODPath = "MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#Value";
        public const string _COD2Path = "MDL#DeviceParameters|CFG#RAM|PRM#COD2|ATB#Value";
        public const string _KEYPath = "MDL#DeviceParameters|CFG#RAM|PRM#KEY|ATB#Value";

        public const string _CODPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#mbAddress";
        public const string _COD2PathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#COD2|ATB#mbAddress";
        public const string _KEYPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#KEY|ATB#mbAddress";

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ATH2xxProtectionTransferRights class.
        /// </summary>
        public ATH2xxProtectionTransferRights(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            {
                // If the owner is not a DeviceBrick, parameterManager, functionManager and
                // protectionManager stay null, and ExecuteFunction cannot proceed.
                DeviceBrick dBrick = serviceOwner as DeviceBrick;

                if (dBrick != null)
                {
                    deviceBrick = dBrick;
                }
            }
        
            if (deviceBrick != null)
            {
                parameterManager = deviceBrick.ParametersManager;

                // The function manager is looked up by a fixed element id, and it is used for
                // every dialog and message this class shows.
                functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>
                                    ("ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions");

                protectionManager = new ATH2xxProtectionManager(deviceBrick);
            }

        }

        #endregion
        /// <summary>
        /// Execution methof for function This function will influence the Graphical User Interface
        /// and the released data via the business layer.
        /// </summary>
        protected override bool ExecuteFunction()
        {
            // The placeholder text is passed by reference for ReadPassword to fill, but only the
            // returned number decides which dialog is shown.
            string password = "NotKnown";
            UInt16 result = protectionManager.ReadPassword(ref password);
            TransferRights defaultTransferRights = protectionManager.ReadTransferRights();

            object[] returnedValues = null;
            // The result is unsigned, so the branches for above 0 and for 0 cover every value, and
            // exactly one dialog is always shown.
            if (result > 0)
            {
                returnedValues = functionManager.DisplayComplexDialogBox("TransferRightWhenPasswordDefinedDialogBox", new object[] { defaultTransferRights });
                UpdateTransferRights(returnedValues);
            }
            else if (result == 0)
            {
                returnedValues = functionManager.DisplayComplexDialogBox("TransferRightWhenPasswordNotDefinedDialogBox", new object[] { defaultTransferRights });
                UpdateTransferRights(returnedValues);
            }

            // Returns true whatever the user chose and whether or not the write succeeded.
            return true;
        }

        /// <summary>
        /// Expects the dialog result as {DialogBoxResult, TransferRights}. A null or empty array,
        /// or any answer other than Yes, changes nothing. A Yes needs a second element, or the
        /// index throws.
        /// </summary>
        private void UpdateTransferRights(object[] result)
        {
            if (result != null && result.Length > 0)
            {
                // If dialog box result is "Yes"
                if ((DialogBoxResult)result[0] == DialogBoxResult.Yes)
                {
                    // Update ultimate & default transfer rights.
                    TransferRights transferRights = (TransferRights)result[1];

                    // A successful write shows an information box with the transfer-right title
                    // and success text, and a failed write shows the error panel below.
                    if ((protectionManager.WriteTransferRights(transferRights) == true) )
                    {

                        DD.FM.MsgConf msgConf = new DD.FM.MsgConf(
                            MsgIco.INFO
                            , MsgStyle.forModule
                            , MsgBt.OK
                            , Properties.Resources.TITLE_TRANSFER_RIGHT);

                        System.Collections.Generic.List<string> textList = new System.Collections.Generic.List<string>();

                        textList.Add(Properties.Resources.TRANSFER_RIGHTS_SUCCESS);
                        functionManager.DisplayMessageDialogBox(msgConf, textList);




                    }
                    else 
                    {
                        // The error panel is shown with the id "Error1030" only when a function
                        // manager was found.
                        if (functionManager != null)
                        {
                            // Display the maintenance view maintainability failure.
                            functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1030" });
                        }
                   

                    }
                   

                }
            }

        
        }
    }
}
