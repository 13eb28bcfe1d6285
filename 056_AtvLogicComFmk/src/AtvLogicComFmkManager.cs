using System;
using System.Globalization;
using System.Xml;
using AtvLogicInterfaces;
using AtvLogicMain;
using AtvLogicMain.ICom;
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using GUIManager.Architecture;
using ParametersManager.Architecture;
using GUILibraryInterfaces.DialogBox;

namespace AtvLogicComFmk
{
    /// <summary>
    /// Manage Atv320 and Atv12 Logic function.
    /// </summary>
    public class AtvLogicComFmkManager : FunctionalPort, IComFmk, IAtvLogicKerComFmk
    {
        // Node name
        private const string _dataSavedNode = "_ATVLogicData";

        // Attribute name
        private const string _valueAttribute = "ATVLogicValue";

        #region Variables constant

        // ParameterModel
        private const string _ParametersManagerPath = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";

        // Logic data
        protected const string _FunctionNameManager = "Manager";

        // Data
        protected const string _AtvLogicData = "_ATVLogicData";
       

        // Error message
        protected const string _KernelName = "Kernel";
        /// <summary>
        /// These names and the null-parameter message format are declared here, but the constructor
        /// does not check its arguments, so null ports are accepted without any error being raised.
        /// </summary>
        protected const string _FunctionManagerName = "FunctionManager";
        protected const string _GuiManagerName = "GuiManager";
        protected const string _SystemDeviceName = "SystemDevice";
        // Error messages
        protected const string _ParameterNotNullMessage = "The parameter manager brick can not be null";
        protected const string _OwnerName = "Owner";
        protected const string _ErrorMsgNullParameter = "null is not allowed for parameter : \"{0}\".";
        protected const string _ErrorAttributeParameter = "Attribute";

        // Architecture
        /// <summary>
        /// Kernel port instance of the Atv320 and Atv12 Logic function
        /// </summary>
        protected IKernel Kernel { get; set; }

        /// <summary>
        /// GuiManager port instance of the Atv320 and Atv12 Logic function
        /// </summary>
        protected IGUIManagerPort GuiManager { get; set; }

        /// <summary>
        /// FunctionManager port instance of the Atv320 and Atv12 Logic function
        /// </summary>
        protected IFunctionsProvider FunctionManager { get; set; }

        /// <summary>
        /// SystemDevice port instance of the Atv320 and Atv12 Logic function
        /// </summary>
        protected ISystemDevicePort SystemDevice { get; set; } 
        #endregion

        #region Constructor
        /// -------------------------------
        /// <summary>
        ///<para>Description : Constructor of Atv320 and Atv12 Logic function Manager</para>
        ///<para>Contained actions :
        ///     - Initialize All component Atv320 and Atv12 Logic object (view, ...)</para>
        /// </summary>
        /// <param name="owner">Owner of the port</param>
        /// <param name="kernel">kernel element</param>
        /// <param name="functionManager">function manager element</param>
        /// <param name="guiManager">gui manager element</param>
        /// <param name="systemDevice">system device element</param>
        /// -------------------------------
        public AtvLogicComFmkManager(IArchitectureElement owner, IKernel kernel, IFunctionsProvider functionManager, IGUIManagerPort guiManager, ISystemDevicePort systemDevice)
            : base(owner)
        {
            // protect access to brick's architecture elements by childs
            this.Kernel = kernel;
            // The ports are stored as they are and read on every call, so a null port only fails
            // when a method that uses it is called, not when the manager is built.
            this.FunctionManager = functionManager;
            this.GuiManager = guiManager;
            this.SystemDevice = systemDevice;

            // The logic kernel is created last and given this manager, so by the time it is
            // constructed all four ports it reaches back through are already assigned.
            AtvLogicKernel = new AtvLogicMain.AtvLogic(this);
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Kernel port instance of ATV320 and ATV12 Logic
        /// </summary>
        public IKernelComFmk AtvLogicKernel { get; protected set; }
        #endregion

        #region Methods

            #region Communication Fonction

        /// <summary>
        /// <para>Description :Display a complex dialog box</para>
        /// </summary>
        /// <param name="panelId">ID of the panel to be open.</param>
        /// <param name="userData">Userdatas used for a specific panel.</param>
        /// <returns>Userdatas available from the UI.</returns>
        public object[] DisplayDialogBox(string panelId, params object[] userData)
        {
            // Dialogs are shown through the function manager; the kernel never calls the GUI
            // manager directly for them.
            return this.FunctionManager.DisplayComplexDialogBox(panelId, userData);
        }

        /// <summary>
        /// Display a message box.
        /// </summary>
        /// <param name="settings">Settings linked to the message box to display.</param>
        /// <param name="textLinesList">The text lines to display in the popup.</param>
        /// <returns>Give the button on wich the user cliked on.</returns>
        public MsgBt DisplayMessageDialogBox(MsgConf settings, System.Collections.Generic.List<string> textLinesList)
        {
            return this.FunctionManager.DisplayMessageDialogBox(settings, textLinesList);
        }

        /// <summary>
        /// <para>Description : Display a file dialog box</para>
        /// </summary>
        /// <param name="fileDialogSettings">Information about the file dialog settings.</param>
        /// <returns>UserDatas available from the UI.</returns>
        public object[] DisplayFileDialogBox(FileDialogSettings fileDialogSettings)
        {
            return this.FunctionManager.DisplayFileDialogBox(fileDialogSettings);
        }

        /// <summary>
        /// Sets the property for the given element id of the panel.
        /// </summary>
        /// <param name="panelId">Panel identifier which has the element.</param>
        /// <param name="propertyName">Name of the property to set.</param>
        /// <param name="propertyValue">Value of the property to set.</param>
        public void SetPanelProperty(string panelId, string propertyName, object propertyValue)
        {
            // The panel property is set on the UI of the device that owns the system-device port.
            // If that owner is not a DeviceBrick, the cast gives null and reading OwnerUI throws a
            // NullReferenceException.
            this.GuiManager.SetFunctionalProperty((this.SystemDevice.Owner as DeviceBrick).OwnerUI, panelId, propertyName, propertyValue);
        }

        /// <summary>
        /// <para>Description : get Parameter model</para>
        /// </summary>
        /// <returns>Return ParameterModel</returns>
        public ParametersManagerBrick GetParametersManager()
        {
            // The parameter model is looked up each time by its path in the kernel's domain. The result
            // comes from the kernel's element provider and is not cached here.
            return this.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(_ParametersManagerPath, this.Kernel.DomainId));
        }

        /// -------------------------------
        /// <summary>
        ///<para>Description : Get functions manager element</para>
        /// </summary>
        /// <returns>function manager element</returns>
        /// -------------------------------
        public IFunctionsProvider functionManager()
        {
            // Returns the same provider that the dialog methods use.
            return FunctionManager;
        }


        #endregion

            #region IATV320ATV12LogicComFmk methods
        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      Exec Command With Parameter</para>
        ///</summary>
        ///<param name="commandId">
        ///      commandId parameter
        ///</param>
        ///<returns type="bool">result of the command execution</returns>
        /// <include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="ExecuteCommand"]/*' />
        /// -------------------------------
        public bool ExecuteCommandMenu(string commandId)
        {
            // Every IComFmk and IAtvLogicKerComFmk method in this region passes its call unchanged
            // to the logic kernel, and the kernel's result is returned as it is.
            return AtvLogicKernel.ExecuteCommand(commandId);
        }

        /// -------------------------------
        /// <summary>
        /// 
        /// <para>Description : This interface is implemented to have a communication between ATV320AtvLogicComFmk and ATV320AtvLogicMain</para>
        /// <para>Contained actions :
        ///     Change Culture Info</para>
        /// </summary>
        /// <param name="cultureInfo">cultureInfo</param>
        /// <include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="ChangeUICulture"]/*' />
        /// -------------------------------
        public void ChangeUICulture(CultureInfo cultureInfo)
        {
            AtvLogicKernel.ChangeUICulture(cultureInfo);
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      Download Drive In function Of drive Type</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="DownloadDrive"]/*' />
        /// -------------------------------
        public object[] DownloadDrive(object[] arguments)
        {
            // The arguments array is passed through without being checked or copied, and the
            // kernel's returned array goes straight back to the caller.
            return AtvLogicKernel.DownloadDrive(arguments);
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      Can Download Drive</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="CanDownload"]/*' />
        /// -------------------------------
        public bool CanDownload()
        {
            return AtvLogicKernel.CanDownload();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      AfterDownload</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="AfterDownload"]/*' />
        /// -------------------------------
        public bool AfterDownload()
        {
            return AtvLogicKernel.AfterDownload();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      UploadDrive</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="UploadDrive"]/*' />
        /// -------------------------------
        public object[] UploadDrive(object[] arguments)
        {
            return AtvLogicKernel.UploadDrive(arguments);
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      Can Upload Drive</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="CanUpload"]/*' />
        /// -------------------------------
        public bool CanUpload()
        {
            return AtvLogicKernel.CanUpload();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      After Upload</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="AfterUpload"]/*' />
        /// -------------------------------
        public bool AfterUpload()
        {
            return AtvLogicKernel.AfterUpload();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      after Export</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="AfterExport"]/*' />
        /// -------------------------------
        public bool AfterExport()
        {
            return AtvLogicKernel.AfterExport();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      after Import</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="AfterImport"]/*' />
        /// -------------------------------
        public bool AfterImport()
        {
            return AtvLogicKernel.AfterImport();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      can Export</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="CanExport"]/*' />
        /// -------------------------------
        public bool CanExport()
        {
            return AtvLogicKernel.CanExport();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      can Import</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="CanImport"]/*' />
        /// -------------------------------
        public bool CanImport()
        {
            return AtvLogicKernel.CanImport();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions : if Program Exists</para></summary>
        /// -------------------------------
        public bool IfProgramExists()
        {
            return AtvLogicKernel.IfProgramExists();
        }

        /// -------------------------------
        ///<summary>
        ///<para>Description : This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk</para>
        ///<para>Contained actions :
        ///      if a function is executed</para>
        ///</summary>
        ///<include file='../ATV320AtvLogicMain/doc/Code_Source_Doc.xml' path='doc/IAtvLogicKerComFmk[@name="IsFunctionExecuted"]/*' />
        /// -------------------------------
        public bool IsFunctionExecuted()
        {
            return AtvLogicKernel.IsFunctionExecuted();
        }

        /// -------------------------------
        /// <summary>
        /// <para>Description :This interface is implemented to have a communication between ATV320AtvLogicMain and ATV320AtvLogicComFmk. to remove the drive configuration</para>
        /// </summary>
        /// -------------------------------
        public bool RemoveAll()
        {
            return AtvLogicKernel.RemoveAll();
        }
        #endregion
        #endregion

        #region Override method

        /// -------------------------------
        /// <summary>
        ///<para>Description : Free all AtvLogic objects</para>
        /// </summary>
        /// -------------------------------
        protected override void DoRelease()
        {
            // Called by the FunctionalPort release path; it frees the kernel's objects but does
            // not clear AtvLogicKernel.
            AtvLogicKernel.DoRelease();
        }
        #endregion

        #region Kernel save methods

        /// -------------------------------
        /// <summary>
        /// <para>Description : Save Architecture</para>
        /// </summary>
        /// <param name="savedDataElement">Xml element where to save the current state</param>
        /// -------------------------------
        public void SaveData(XmlElement savedDataElement)
        {
            // A null target is skipped without any error, so nothing is saved and no exception
            // reaches the brick.
            if (savedDataElement != null)
            {
                // get the current state of the logic
                string dump = AtvLogicKernel.DoSave();

                // save the logic state in its own element
                XmlElement atvLogicSavedDataElement = savedDataElement.OwnerDocument.CreateElement(_AtvLogicData);
                // The whole logic state is stored as one attribute string, and SetAttribute
                // escapes it as XML text. A null dump is stored as an empty value.
                atvLogicSavedDataElement.SetAttribute(_valueAttribute, dump);
                // A new child element is appended on each call, so saving twice into the same
                // element leaves two "_ATVLogicData" children; loading only reads the first one.
                savedDataElement.AppendChild(atvLogicSavedDataElement);
            }
        }

        /// -------------------------------
        /// <summary>
        /// <para>Description : Load the current State</para>
        /// </summary>
        /// <param name="dataElement">Xml element where he load the dataElement</param>
        /// -------------------------------
        public void LoadData(XmlElement dataElement)
        {
            if (dataElement != null)
            {
                // The XmlElement indexer returns the first child named "_ATVLogicData", or null if
                // there is none, and then GetAttribute throws. If the attribute is missing,
                // GetAttribute returns an empty string, which is passed to DoLoad.
                string dump = dataElement[_AtvLogicData].GetAttribute(_valueAttribute);
                // The load reads the same node and attribute names that SaveData writes, so the
                // two methods must be kept in step when either name changes.
                AtvLogicKernel.DoLoad(dump);
            }
        }
        #endregion
    }
}
