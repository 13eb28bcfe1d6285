/*
 * Connects a diagnostics panel to a drive's parameter models and runs diagnostic tests on the
 * device. Initialize resolves bricks from the kernel by domain-prefixed ids, caches attributes
 * from the device parameter model and from an environment model, and subscribes to their changes.
 * InitializeTestPanel then links panel controls to RAM attributes. Reads and edits go through
 * ParametersManager internal services, using the active numbered configuration when the
 * Synchronized state reads "YES" and the RAM configuration otherwise. LaunchDiagnosticTest
 * connects and locks the device through the service tools, writes a command to DIAC, polls it back
 * to zero, reads DIAG, and records launch flags and results in environment attributes that
 * GetDiagnosticTestStatus reads back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading;
using ArchitectureLayer.Services;
using ATV71Diagnostics.Common;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ATV71SketchviewCommon;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV71Diagnostics.Model
{
    /// <summary>
    /// Business Model of the Diagnostics brick.
    /// </summary>
    internal class ATV71DiagnosticsBusinessModel : IAsynchronousServiceLauncher
    {
        #region Nested Types

        /// <summary>
        /// Class defining the attribute names/ids.
        /// </summary>
        private static class AttributeNames
        {
            /// <summary>
            /// Id of the value attribute.
            /// </summary>
            public const string Value = "Value";

            /// <summary>
            /// Id of the editing attribute.
            /// </summary>
            public const string Editing = "editing";

            /// <summary>
            /// Id of the max value attribute.
            /// </summary>
            public const string MaxValue = "MaxValue";

            /// <summary>
            /// Id of the min value attribute.
            /// </summary>
            public const string MinValue = "MinValue";

            /// <summary>
            /// Id of the read only attribute.
            /// </summary>
            public const string ReadOnly = "readonly";

            /// <summary>
            /// Id of the range changed attribute.
            /// </summary>
            public const string RangeChanged = "RangeChanged";

            /// <summary>
            /// Id of the decimal number attribute.
            /// </summary>
            public const string DecimalNumber = "DecimalNb";
        }

        /// <summary>
        /// Class defining the attribute suffix that specifies which value of the given parameter should get updated.
        /// </summary>
        private static class AttributeSuffix
        {
            /// <summary>
            /// Suffix used to update the given range of the given parameter.
            /// </summary>
            public const string RangeChanged = "_Range";

            /// <summary>
            /// Suffix used to update the read only value of the given parameter.
            /// </summary>
            public const string ReadOnly = "_ReadOnly";

            /// <summary>
            /// Suffix used to update the decimal number of the given parameter.
            /// </summary>
            public const string DecimalNumber = "_DecimalNumber";
        }

        /// <summary>
        /// Class defining ids of services that packs will be using 
        /// </summary>
        private static class ServiceIds
        {
            /// <summary>
            /// Write synchronized parameter.
            /// </summary>
            public const string WriteSyncParameter = "WriteSynchronizedParameter";

            /// <summary>
            /// Id for the ParameterManger service
            /// </summary>
            public const string ParametersManager = "ParametersManagerServices";
        }

        #endregion

        #region Fields

        /// <summary>
        /// Answer of "Yes"
        /// </summary>
        private const string SynchronizedYes = "YES";

        /// <summary>
        /// Wait time for the tests progress
        /// </summary>
        private const int _WaitTimeForDiagnosticCompletion = 10000;

        /// <summary>
        /// Wait time between the check for test completion
        /// </summary>
        private const int _WaitTimeBetweenDiagnosticCompletionChecks = 100;

        /// <summary>
        /// Holds the associated businessPresenter.
        /// </summary>
        private readonly ATV71DiagnosticsBusinessPresenter businessPresenter;

        /// <summary>
        /// Identifier of the active configuration
        /// </summary>
        private string activeConfigurationName;

        /// <summary>
        /// RAM Configuration of the device.
        /// </summary>
        private IConfiguration ramConfiguration;

        /// <summary>
        /// Device parameters model
        /// </summary>
        private IModel deviceModel;

        /// <summary>
        /// Diagnostics parameters model
        /// </summary>
        private ParametersManagerBrick parametersManagerBrick;

        /// <summary>
        /// Grid table state information previously flowered by diagnostics panel.
        /// </summary>
        private Dictionary<string, SketchviewControlInfo> sketchviewControlsInfo;

        /// <summary>
        /// Active Configuration attribute
        /// </summary>
        private IAttribute activeConfigAttribute;

        /// <summary>
        /// Motor Running Attribute.
        /// </summary>
        private IAttribute motorRunningAttribute;

        /// <summary>
        /// Current Injection Attribute.
        /// </summary>
        private IAttribute currentInjectionAttribute;

        /// <summary>
        /// Motor flux Attribute.
        /// </summary>
        private IAttribute motorinFluxAttribute;

        /// <summary>
        /// Drive Power Attribute.
        /// </summary>
        private Int16EnumAttribute drivePowerAttribute;

        /// <summary>
        /// IO Test Attribute
        /// </summary>
        private IAttribute ioTestAttribute;

        /// <summary>
        /// Thyristors Test Attribute
        /// </summary>
        private IAttribute thyristorTestAttribute;

        /// <summary>
        /// Transistor Test Attribute
        /// </summary>
        private IAttribute transisitorTestAttribute;

        /// <summary>
        /// Current Rating Test Attribute
        /// </summary>
        private IAttribute currentRatingTestAttribute;

        /// <summary>
        /// Bus voltage regulation Test Attribute
        /// </summary>
        private IAttribute busVoltageTestAttribute;

        /// <summary>
        /// LIC Test Attribute
        /// </summary>
        private IAttribute licTestAttribute;

        /// <summary>
        /// Braking Resistance Test Attribute
        /// </summary>
        private IAttribute breakresistanceTestAttribute;

        /// <summary>
        /// IO Test Result Attribute
        /// </summary>
        private UInt32EnumAttribute ioTestResultAttribute;

        /// <summary>
        /// Thyristors Test Result Attribute
        /// </summary>
        private UInt32EnumAttribute thyristorTestResultAttribute;

        /// <summary>
        /// Transistor Test Result Attribute
        /// </summary>
        private UInt32EnumAttribute transisitorTestResultAttribute;

        /// <summary>
        /// Current Rating Test Result Attribute
        /// </summary>
        private UInt32EnumAttribute currentRatingTestResultAttribute;

        /// <summary>
        /// Bus voltage regulation Test Result Attribute
        /// </summary>
        private UInt32EnumAttribute busVoltageTestResultAttribute;

        /// <summary>
        /// LIC Test Result Attribute
        /// </summary>
        private UInt32EnumAttribute licTestResultAttribute;

        /// <summary>
        /// Braking Resistance Test Result Attribute
        /// </summary>
        private UInt32EnumAttribute breakresistanceTestResultAttribute;

        /// <summary>
        /// IO Test DIAG Value Attribute
        /// </summary>
        private UInt16Attribute ioTestDIAGValueAttribute;

        /// <summary>
        /// Transistors Test DIAG Value Attribute
        /// </summary>
        private UInt16Attribute transistorTestDIAGValueAttribute;

        /// <summary>
        /// Thyristors Test DIAG Value Attribute
        /// </summary>
        private UInt16Attribute thyristorTestDIAGValueAttribute;

        /// <summary>
        /// Synchronized/Not Synchronosied attribute
        /// </summary>
        private UInt32EnumAttribute synchronizedAttribute;

        /// <summary>
        /// ForcedLocal Attribute
        /// </summary>
        private BooleanAttribute forcedLocalAttribute;

        /// <summary>
        /// FR1 configuration attribute
        /// </summary>
        private Int16EnumAttribute fr1Attribute;

        /// <summary>
        /// DD Device brick to support Synchronous calls and diagnostics
        /// </summary>
        private IDeviceBrick deviceBrick;

        /// <summary>
        /// Service Tools
        /// </summary>
        private ServiceToolsModbus serviceTools;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ATV71DiagnosticsBusinessModel "/> class.
        /// Constructor.
        /// </summary>
        /// <param name="businessPresenter">The business presenter</param>
        public ATV71DiagnosticsBusinessModel(ATV71DiagnosticsBusinessPresenter businessPresenter)
        {
            // Only the presenter is stored here; every model, brick and attribute is resolved
            // later by Initialize, so Initialize must run before any other member is used.
            this.businessPresenter = businessPresenter;
        }

        #endregion


        #region IAsynchronousServicesLauncher

        /// <summary>
        /// Get results regarding the asynchronous launched service.
        /// </summary>
        /// <param name="serviceId">The asynchronous service identifier</param>
        /// <param name="owner">The service owner</param>
        /// <param name="result">The service results</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }

        #endregion IAsynchronousServicesLauncher

        #region ParametersManager Link Methods

        /// <summary>
        /// Initializes the Business models link to Parameters Manager model
        /// </summary>
        /// <returns>True for Success</returns>
        public bool Initialize()
        {
            // The kernel's domain id prefixes every element identifier built below, so the bricks
            // found belong to this client's domain; for a domain "D1" the parameter brick id
            // becomes "D1#DEV#Drive#DeviceModule.CD.ParameterModel".
            string clientDomainId = businessPresenter.Kernel.DomainId;

            string parametersManagerBrickIdentifier = clientDomainId + "#DEV#Drive#DeviceModule.CD.ParameterModel";

            string deviceBrickIdentifier = clientDomainId + "#DEV#Drive#DeviceModule.DD.Device";

            // The device brick is optional at this point: when it is not found, serviceTools stays
            // null, and every device access used by LaunchDiagnosticTest and
            // UpdateReadDiagnosticResultParameterValue goes through serviceTools.
            deviceBrick = businessPresenter.Kernel.ElementsProvider.GetElement<DeviceBrick>(deviceBrickIdentifier);
            if (deviceBrick != null)
            {
                // The tools instance is created once per initialization and shared by every
                // diagnostic launch; LaunchDiagnosticTest connects and disconnects it around each
                // test.
                serviceTools = new ServiceToolsModbusATV71("Diagnostics", deviceBrick);
            }

            // Get parameters manager
            parametersManagerBrick = businessPresenter.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(parametersManagerBrickIdentifier);

            // The "DeviceParameters" model holds both the RAM configuration and the numbered
            // configurations that GetAttributeOfParameterFromActiveConf and
            // GetParameterFromActiveConf choose between.
            deviceModel = parametersManagerBrick.GetModel("DeviceParameters");

            // The RAM configuration is fetched only when a device model exists.
            ramConfiguration = deviceModel != null ? deviceModel.GetConfiguration("RAM") : null;

            // HMIS is looked up only in the "CommandPanel" configuration, not in RAM or the active
            // configuration; when the model, configuration or parameter is absent,
            // motorinFluxAttribute stays null and GetLaunchButtonStatus treats the flux condition
            // as false.
            if (deviceModel != null)
            {
                IConfiguration commandPanelConfiguration = deviceModel.GetConfiguration("CommandPanel");
                if (commandPanelConfiguration != null)
                {
                    IParameter measurementScaleHMISParameter = commandPanelConfiguration.GetParameter("HMIS");
                    if (measurementScaleHMISParameter != null)
                    {
                        // GetLaunchButtonStatus compares this attribute's string with "FLU";
                        // subscribing lets the launch button be re-evaluated whenever that string
                        // changes.
                        motorinFluxAttribute = measurementScaleHMISParameter.GetAttribute(AttributeNames.Value);
                        motorinFluxAttribute.ValueChanged += OnMotorFluxValueChanged;
                    }
                }
            }

            // NCV must be an Int16EnumAttribute for the thyristor precondition; any other
            // attribute type leaves the field null, and CanThyristorTestCanBeLaunched then refuses
            // the thyristor test.
            this.drivePowerAttribute = GetAttributeOfParameterFromRAM("NCV", AttributeNames.Value) as Int16EnumAttribute;
            // FR1 is read by CommandFromHMIActive, which maps its displayed value back to a code;
            // a change of FR1 re-evaluates the launch button.
            this.fr1Attribute = GetAttributeOfParameterFromRAM("FR1", AttributeNames.Value) as Int16EnumAttribute;

            if (fr1Attribute != null)
            {
                fr1Attribute.ValueChanged += this.OnFR1ValueChanged;
            }

            // CNFS carries the active configuration name; its handler keeps
            // activeConfigurationName in step so online lookups follow the configuration the
            // device uses.
            this.activeConfigAttribute = GetAttributeOfParameterFromRAM("CNFS", AttributeNames.Value);
            if (activeConfigAttribute != null)
            {
                this.activeConfigAttribute.ValueChanged += this.OnActiveConfigurationValueChanged;
            }

            // This second parameter brick is the environment model; it holds the application and
            // device state flags and the DiagnosticState configuration used for test flags and
            // results.
            string diagnosticsModelId = clientDomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

            ParametersManagerBrick diagnosticsParametersManagerBrick = businessPresenter.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(diagnosticsModelId);

            // InitializeDiagnostics is called even when the environment brick is null; it then
            // leaves every test attribute null.
            this.InitializeDiagnostics(diagnosticsParametersManagerBrick);
            if (diagnosticsParametersManagerBrick != null)
            {
                // The Synchronized value decides Online: its string must equal "YES" exactly, and
                // Online drives both the configuration choice and the launch button.
                synchronizedAttribute = diagnosticsParametersManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value")
                                            as UInt32EnumAttribute;

                // MotorRunning and CurrentInjection are read as booleans in GetLaunchButtonStatus;
                // either being true disables the launch button.
                motorRunningAttribute = diagnosticsParametersManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");

                currentInjectionAttribute = diagnosticsParametersManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");

                // ForcedLocal must be a BooleanAttribute; when true while online, controls and the
                // launch button are disabled.
                forcedLocalAttribute = diagnosticsParametersManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value")
                                            as BooleanAttribute;

                // Each subscription made here and above has a matching removal in
                // UnregisterValueChangedHandlers; adding a new handler needs a matching removal
                // there.
                if (forcedLocalAttribute != null)
                {
                    forcedLocalAttribute.ValueChanged += OnForcedLocalValueChanged;
                }

                if (synchronizedAttribute != null)
                {
                    synchronizedAttribute.ValueChanged += this.OnSynchronizedValueChanged;
                }

                if (motorRunningAttribute != null)
                {
                    motorRunningAttribute.ValueChanged += this.OnMotorRunningValueChanged;
                }

                if (currentInjectionAttribute != null)
                {
                    currentInjectionAttribute.ValueChanged += this.OnCurrentInjectionValueChanged;
                }
            }

            // Reads CNFS once now, so activeConfigurationName is set before any change of CNFS
            // arrives; without it, online lookups would use a null configuration name.
            this.UpdateActiveConfigurationName();
            // Always reports success, even when a brick or attribute was not found; such gaps only
            // show up later as null fields.
            return true;
        }

        /// <summary>
        /// Initialize the ParametersManager Links
        /// </summary>
        /// <param name="controlsInfo">The controls informations.</param>
        /// <returns>True for successful linking else false</returns>
        public bool InitializeTestPanel(Dictionary<string, SketchviewControlInfo> controlsInfo)
        {
            // A null dictionary is the only input that makes this method return false.
            if (controlsInfo == null)
            {
                return false;
            }

            // The stored dictionary is created on the first call and merged on later calls, so
            // several panels or repeated calls accumulate controls.
            if (sketchviewControlsInfo == null)
            {
                sketchviewControlsInfo = new Dictionary<string, SketchviewControlInfo>();
            }

            foreach (var controlInfo in controlsInfo)
            {
                // A key already present keeps its earlier control info object; notifications and
                // value updates then act on that stored object.
                if (!sketchviewControlsInfo.ContainsKey(controlInfo.Key))
                {
                    sketchviewControlsInfo.Add(controlInfo.Key, controlInfo.Value);
                }
            }

            // Link the grid Table values to the Model  
            LinkDeviceParameters(controlsInfo);
            // LinkDeviceParameters is given the dictionary passed in, not the merged one, so only
            // these controls get links registered on this call.
            return true;
        }

        /// <summary>
        /// Gets the edit mode value of the parameter associated to the given control.
        /// </summary>
        /// <param name="controlInfo">Sketchview control Info.</param>
        /// <returns>The edit mode value.</returns>
        public object GetEditModeValue(SketchviewControlInfo controlInfo)
        {
            // Returns null when the control has no parameter code, the attribute is missing, or
            // the service returns no first element; callers must handle null.
            if (controlInfo != null && !string.IsNullOrEmpty(controlInfo.ParameterCode))
            {
                // The attribute comes from the active configuration when online and from RAM when
                // offline.
                IAttribute attribute = this.GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Value);
                if (attribute != null)
                {
                    // GetEditionModeValue returns the pending edit value of the attribute rather
                    // than its stored value; only the first element of the result is used.
                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                        ServiceIds.ParametersManager,
                        PMServicesType.GetEditionModeValue,
                        attribute);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        return result[0];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unlinks the device parameters
        /// </summary>
        public void UnlinkDeviceParameters()
        {
            if (sketchviewControlsInfo != null)
            {
                foreach (var numericControlData in sketchviewControlsInfo)
                {
                    businessPresenter.UnRegisterLink(numericControlData.Value.Id);
                    businessPresenter.UnRegisterLink(numericControlData.Value.Id + AttributeSuffix.ReadOnly);
                    if (numericControlData.Value.ValueControlType == ValueControlType.Combobox)
                    {
                        businessPresenter.UnRegisterLink(numericControlData.Value.Id + AttributeSuffix.RangeChanged);
                    }

                    if (numericControlData.Value.ValueControlType == ValueControlType.NumericUpDown)
                    {
                        businessPresenter.UnRegisterLink(numericControlData.Value.Id + AttributeSuffix.DecimalNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the edit mode value of the parameter associated to the given control.
        /// </summary>
        /// <param name="controlInfo">Sketchview control Info.</param>
        /// <param name="forceWrite">if set to <c>true</c> [force write].</param>
        /// <returns>The edit mode value.</returns>
        public object WriteEditModeValue(SketchviewControlInfo controlInfo, bool forceWrite)
        {
            // Null comes back for a missing control, parameter code or value attribute; nothing is
            // written in those cases.
            if (controlInfo != null && !string.IsNullOrEmpty(controlInfo.ParameterCode))
            {
                IAttribute attribute = this.GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Value);
                if (attribute != null)
                {
                    // The value is converted with the invariant culture, so a decimal 12.5 becomes
                    // "12.5" whatever the panel's culture.
                    string valueToWrite = Convert.ToString(controlInfo.Value, CultureInfo.InvariantCulture);
                    // Only NumericUpDown text is passed through Utilities.GetValueWithoutUnit; the
                    // stripped text is what gets compared, stored and range-checked below.
                    if (controlInfo.ValueControlType == ValueControlType.NumericUpDown)
                    {
                        valueToWrite = Utilities.GetValueWithoutUnit(valueToWrite);
                    }

                    // The editing attribute brackets the store: it is set true before the value is
                    // stored and set false again after it.
                    IAttribute editingAttribute = this.GetAttributeOfParameterFromActiveConf(
                        controlInfo.ParameterCode,
                        AttributeNames.Editing);

                    // Online, an editing flag that is already true is cleared and set again, so
                    // its listeners see a fresh false-to-true change before the store.
                    if (Online && editingAttribute != null && editingAttribute.AsBoolean())
                    {
                        // Attribute fix: Attribute must be taken in edit mode, if it isn't, force on it.
                        editingAttribute.ChangeFrom(this, false);
                        editingAttribute.ChangeFrom(this, true);
                    }

                    // Offline, or when the flag was false, editing is set true here; after both
                    // steps editing is true whenever the attribute exists.
                    if (editingAttribute != null && editingAttribute.AsBoolean() == false)
                    {
                        // Attribute must be in edit mode to store edited value.
                        editingAttribute.ChangeFrom(this, true);
                    }

                    // The pending edit value is read to spot a forced write of an unchanged value;
                    // if the service returns nothing, currentValue stays empty and the normal
                    // store path is taken.
                    string currentValue = string.Empty;
                    object[] getEditModeValueServiceResult = businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                        ServiceIds.ParametersManager,
                        PMServicesType.GetEditionModeValue,
                        attribute);
                    if (getEditModeValueServiceResult != null && getEditModeValueServiceResult.Length > 0 && getEditModeValueServiceResult[0] != null)
                    {
                        currentValue = getEditModeValueServiceResult[0].ToString();
                    }

                    object[] result;
                    // Example: pending "50", entry "50", forceWrite true and the device brick
                    // offers WriteSynchronizedParameter, so the parent parameter is written to the
                    // device as is; entry "55" or forceWrite false goes to StoreEditionModeValue
                    // instead. The comparison is ordinal and case-sensitive.
                    if (!string.IsNullOrEmpty(currentValue) && forceWrite == true && string.Equals(currentValue, valueToWrite)
                        && deviceBrick.SynchronousServiceExists(ServiceIds.WriteSyncParameter))
                    {
                        // If value not changed and write forced, then write the synchronized parameter.
                        result = businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                            ServiceIds.WriteSyncParameter,
                            deviceBrick,
                            attribute.Parent as IParameter);
                    }
                    else
                    {
                        // StoreEditionModeValue receives the text without unit; its first result
                        // element is inspected below.
                        result = businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                            ServiceIds.ParametersManager,
                            PMServicesType.StoreEditionModeValue,
                            attribute,
                            valueToWrite);
                    }

                    bool isValueOutsideRange;
                    // The clamp runs only for NumericUpDown controls and only when the first
                    // result element's text parses as a boolean equal to false; a non-boolean
                    // result, such as a number, skips it.
                    if (controlInfo.ValueControlType == ValueControlType.NumericUpDown
                         && result != null && result.Length > 0 && result[0] != null
                         && bool.TryParse(Convert.ToString(result[0], CultureInfo.CurrentCulture), out isValueOutsideRange)
                         && isValueOutsideRange == false)
                    {
                        // CheckIfNumericValueWithinRange may overwrite the value attribute with
                        // the minimum or maximum raw value, so the value returned below can differ
                        // from the entry.
                        this.CheckIfNumericValueWithinRange(controlInfo, valueToWrite, attribute);
                    }

                    // Editing is cleared only after the store and the range check, so the value
                    // read next is the committed value.
                    if (editingAttribute != null)
                    {
                        editingAttribute.ChangeFrom(this, false);
                    }

                    // Returns the model's stored value, not the requested text, so the panel shows
                    // what the model kept after any clamping or rejection.
                    result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                        ServiceIds.ParametersManager,
                        PMServicesType.GetValue,
                        attribute);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        return result[0];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// When pressing + key, returns the incremented value for the controlInfo.
        /// </summary>
        /// <param name="parameterId">Unique parameter Id</param>
        /// <param name="currentValue">Current editMode value.</param>
        /// <returns>
        /// Incremented value.
        /// </returns>
        public object GetIncrementedEditModeValue(string parameterId, string currentValue)
        {
            // Both inputs must be non-empty; otherwise null is returned and no service is called.
            if (!string.IsNullOrEmpty(parameterId) && !string.IsNullOrEmpty(currentValue))
            {
                // The attribute is always taken from the RAM configuration, even when online,
                // unlike the read and write paths, which use the active configuration.
                var attribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.Value);

                if (attribute != null)
                {
                    string valueWithoutUnit = Utilities.GetValueWithoutUnit(currentValue);
                    // IncrementValue gets the current text without unit and decides the step; the
                    // first result element is returned as a string.
                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                        ServiceIds.ParametersManager,
                        PMServicesType.IncrementValue,
                        attribute,
                        valueWithoutUnit);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        return result[0].ToString();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Marks the editing attribute of the given parameter, to get the value to the model
        /// </summary>
        /// <param name="parameterId">Unique identifier</param>
        /// <param name="controlNotValidated">Bool object to indicate the composite validation status</param>
        public void MarkParameterValidatedStatusChanged(string parameterId, bool controlNotValidated)
        {
            // An empty parameter id does nothing; a missing editing attribute also does nothing.
            if (!string.IsNullOrEmpty(parameterId))
            {
                IAttribute attribute = this.GetAttributeOfParameterFromActiveConf(parameterId, AttributeNames.Editing);

                if (attribute != null)
                {
                    // The flag is written as given: true puts the parameter's editing attribute
                    // on, false takes it off.
                    attribute.ChangeFrom(this, controlNotValidated);
                }
            }
        }

        /// <summary>
        /// Restores the previously validated numeric value.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        public void RestorePreviouslyValidatedNumericValue(string parameterId)
        {
            // Only clears the editing flag of the active-configuration parameter; no value is
            // written by this method.
            if (!string.IsNullOrEmpty(parameterId))
            {
                IAttribute attribute = this.GetAttributeOfParameterFromActiveConf(parameterId, AttributeNames.Editing);

                if (attribute != null)
                {
                    attribute.ChangeFrom(this, false);
                }
            }
        }

        /// <summary>
        /// When pressing - key, returns the decremented value for the controlInfo.
        /// </summary>
        /// <param name="parameterId">Unique parameter Id</param>
        /// <param name="currentValue">Current editMode value.</param>
        /// <returns>
        /// Decremented value.
        /// </returns>
        public object GetDecrementedEditModeValue(string parameterId, string currentValue)
        {
            // Mirrors GetIncrementedEditModeValue: same inputs, RAM lookup and unit stripping,
            // with DecimalValue as the service.
            if (!string.IsNullOrEmpty(parameterId) && !string.IsNullOrEmpty(currentValue))
            {
                var attribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.Value);
                if (attribute != null)
                {
                    string valueWithoutUnit = Utilities.GetValueWithoutUnit(currentValue);
                    // DecrementValue gets the current text without unit; a null or empty service
                    // result makes the method return null.
                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                        ServiceIds.ParametersManager,
                        PMServicesType.DecrementValue,
                        attribute,
                        valueWithoutUnit);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        return result[0].ToString();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Launches the diagnostic test.
        /// </summary>
        /// <param name="diagnosticInfo">The diagnostic information.</param>
        /// <returns>Whether diagnostic test has been launched successfully</returns>
        public DiagnosticsInfo LaunchDiagnosticTest(DiagnosticsInfo diagnosticInfo)
        {
            // The finally block unlocks and disconnects on every path, including the early return
            // for an unmet thyristor condition and any exception thrown while the test runs.
            try
            {
                // The launched flag is raised before any check, so GetDiagnosticTestStatus reports
                // this test even when it is refused or fails.
                UpdateTestLaunchedStatus(diagnosticInfo);
                // The thyristor precondition is checked before connecting; when refused, the
                // result ConditionsNotMet is stored and the device is never contacted.
                if (diagnosticInfo.TestType == DiagnosticsTestType.ThyristorsTest && !CanThyristorTestCanBeLaunched())
                {
                    diagnosticInfo.State = DiagnosticTestState.ConditionsNotMet;
                    UpdateTestStatus(diagnosticInfo);
                    return diagnosticInfo;
                }

                // The lock is attempted only when Connect succeeded, through the short-circuit &&.
                bool isSuccess = serviceTools.Connect();
                bool isLocked = isSuccess && serviceTools.LockDevice(LockStates.DiagnosticMode);
                if (isLocked)
                {
                    // WriteDiagnosticCommand sets State to Error when the command could not be
                    // written, which is how commandSent is derived.
                    diagnosticInfo = WriteDiagnosticCommand(diagnosticInfo);
                    bool commandSent = diagnosticInfo.State != DiagnosticTestState.Error;
                    // A polling timeout or a failed DIAC read marks the test as Error.
                    if (commandSent && !CheckDiagnosticsCompletion())
                    {
                        diagnosticInfo.State = DiagnosticTestState.Error;
                    }

                    // The result is read whenever the command was written, even after a polling
                    // timeout, and ReadDiagnosticResult sets State again from what it reads.
                    if (commandSent)
                    {
                        diagnosticInfo = ReadDiagnosticResult(diagnosticInfo);
                    }
                }
                else
                {
                    // When the lock fails, State becomes Error only on a global communication
                    // loss; otherwise it keeps the value the caller passed in.
                    if (serviceTools.HasGlobalCommunicationLoss)
                    {
                        diagnosticInfo.State = DiagnosticTestState.Error;
                    }
                }
            }
            finally
            {
                // The device is unlocked before the connection is closed; each step runs only if
                // its state shows it is needed.
                if (serviceTools.DeviceIsLocked)
                {
                    serviceTools.UnlockDevice();
                }

                if (serviceTools.IsConnected)
                {
                    serviceTools.Disconnect();
                }
            }

            // The final state is stored in the environment result attribute of this test type,
            // where GetDiagnosticTestStatus reads it back.
            UpdateTestStatus(diagnosticInfo);

            return diagnosticInfo;
        }

        /// <summary>
        /// Converts the entered display text to its raw form and clamps the value attribute to the
        /// raw minimum and maximum; for min "0" and max "500", raw "650" writes "500", raw "-3"
        /// writes "0", and raw "120" writes nothing.
        /// </summary>
        private void CheckIfNumericValueWithinRange(SketchviewControlInfo controlInfo, string valueToWrite, IAttribute valueAttribute)
        {
            object[] result;

            // The entry is turned into raw form so it can be compared with the raw bounds from
            // GetRawValueOfAttribute.
            result = businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                ServiceIds.ParametersManager,
                PMServicesType.TransformDisplayedValueToRaw,
                valueAttribute,
                valueToWrite);

            if (result != null && result.Length > 0 && result[0] != null)
            {                
                // Both bounds are read from the active configuration; an empty string means that
                // bound was missing or unreadable.
                string maxRawValue = this.GetMaximumRawValue(controlInfo.ParameterCode);
                string minRawValue = this.GetMinimumRawValue(controlInfo.ParameterCode);
                valueToWrite = result[0].ToString();
                // With either bound empty, no clamping happens at all.
                if (!string.IsNullOrEmpty(minRawValue) && !string.IsNullOrEmpty(maxRawValue))
                {
                    decimal numericValueInput;
                    // The entry is parsed with the current culture, allowing only a leading sign
                    // and a decimal point; in an en-US culture "1,000" fails to parse and the
                    // minimum is written.
                    if (decimal.TryParse(valueToWrite, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out numericValueInput))
                    {
                        decimal maxValue, minValue;
                        // The bounds are parsed with decimal.TryParse defaults; if either fails,
                        // the value is left unchanged.
                        if (decimal.TryParse(maxRawValue, out maxValue) && decimal.TryParse(minRawValue, out minValue))
                        {
                            if (numericValueInput < minValue)
                            {
                                valueAttribute.ChangeFrom(this, minRawValue);
                            }
                            else if (numericValueInput > maxValue)
                            {
                                valueAttribute.ChangeFrom(this, maxRawValue);
                            }
                        }
                    }
                    else
                    {
                        // An entry whose raw form is not a number is replaced by the minimum raw
                        // value.
                        valueAttribute.ChangeFrom(this, minRawValue);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the MinValue attribute of the parameter and returns its raw form, or empty when it
        /// is missing.
        /// </summary>
        private string GetMinimumRawValue(string parameterId)
        {
            IAttribute valueAttribute = GetAttributeOfParameterFromActiveConf(parameterId, AttributeNames.MinValue);
            return GetRawValueOfAttribute(valueAttribute);
        }

        /// <summary>
        /// Reads the MaxValue attribute of the parameter and returns its raw form, or empty when it
        /// is missing.
        /// </summary>
        private string GetMaximumRawValue(string parameterId)
        {
            IAttribute valueAttribute = GetAttributeOfParameterFromActiveConf(parameterId, AttributeNames.MaxValue);
            return GetRawValueOfAttribute(valueAttribute);
        }

        /// <summary>
        /// Returns an empty string when the attribute is null or either service gives no first
        /// element; CheckIfNumericValueWithinRange treats empty as no bound.
        /// </summary>
        private string GetRawValueOfAttribute(IAttribute attribute)
        {
            var rawValueFromAttribute = string.Empty;
            if (attribute == null)
            {
                return rawValueFromAttribute;
            }

            // GetValue supplies the stored value, which is converted to text with the invariant
            // culture before the raw transform.
            object[] result = businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                ServiceIds.ParametersManager,
                PMServicesType.GetValue,
                attribute);
            if (result != null && result.Length > 0 && result[0] != null)
            {
                // The stored value goes through TransformDisplayedValueToRaw before it is
                // returned. The callers compare the result with the raw form of the entry.
                result = businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                    ServiceIds.ParametersManager,
                    PMServicesType.TransformDisplayedValueToRaw,
                    attribute,
                    Convert.ToString(result[0], CultureInfo.InvariantCulture));
                if (result != null && result.Length > 0 && result[0] != null)
                {
                    rawValueFromAttribute = Convert.ToString(result[0], CultureInfo.InvariantCulture);
                }
            }

            return rawValueFromAttribute;
        }

        /// <summary>
        /// Check if diagnostics completed.
        /// </summary>
        /// <returns><c>true</c> if the diagnostics completed</returns>
        private bool CheckDiagnosticsCompletion()
        {
            // Polls DIAC until it reads zero: one read every 100 ms, for at most 10000 ms. Each
            // read must be a boxed UInt16, because the unboxing cast below throws on any other
            // type.
            var completed = false;

            // Read
            IParameter diaParameter =
                deviceBrick.ParametersManager.GetElement(
                    "MDL#DeviceParameters|CFG#RAM|PRM#DIAC") as IParameter;
            if (diaParameter != null)
            {
                var timeleft = _WaitTimeForDiagnosticCompletion;
                // Environment.TickCount counts milliseconds; the difference with start gives the
                // time elapsed since polling began.
                int start = Environment.TickCount;
                do
                {
                    object value = serviceTools.ReadFunction(diaParameter);

                    // A null read ends polling at once with false, and LaunchDiagnosticTest then
                    // marks the test as Error.
                    if (value == null)
                    {
                        break;
                    }

                    ushort uiValue = (UInt16)value;

                    if (uiValue == 0)
                    {
                        completed = true;
                    }

                    // Example: 10050 ms after start, timeleft is 10000 - 10050 = -50, so the loop
                    // ends after this pass unless this read was zero.
                    timeleft = _WaitTimeForDiagnosticCompletion - (Environment.TickCount - start);

                    // looping
                    if (!completed)
                    {
                        // No sleep after completion, so a zero read returns at once.
                        Thread.Sleep(_WaitTimeBetweenDiagnosticCompletionChecks);
                    }
                }

                while (timeleft >= 0 && !completed);
            }

            return completed;
        }

        /// <summary>
        /// Updates the Write Diagnostic Command
        /// </summary>
        /// <param name="diagInfo">Diagnostic information</param>
        /// <returns>The Updated Diagnostic Information</returns>
        private DiagnosticsInfo WriteDiagnosticCommand(DiagnosticsInfo diagInfo)
        {
            try
            {
                // DIAC comes from the active configuration here, while CheckDiagnosticsCompletion
                // polls the RAM copy held by the device brick.
                IParameter diaParameter = this.GetParameterFromActiveConf("DIAC");
                object fileValue = serviceTools.ReadFunction(diaParameter);
                // Only a non-zero value boxed as Int32 sets InProgress.
                if ((fileValue is Int32) && ((int)fileValue != 0))
                {
                    diagInfo.State = DiagnosticTestState.InProgress;
                }

                // The test type's enum value, cast to ushort, is the command written to DIAC;
                // State then shows only whether the write succeeded.
                bool success = serviceTools.WriteFunction(diaParameter, (ushort)diagInfo.TestType);
                // Any exception from the read or the write is caught below, and State is then
                // set to Error.
                diagInfo.State = success ? DiagnosticTestState.Completed : DiagnosticTestState.Error;
            }
            catch (Exception)
            {
                diagInfo.State = DiagnosticTestState.Error;
            }

            return diagInfo;
        }

        /// <summary>
        /// Reads the result of the diagnostic test from the device.
        /// </summary>
        /// <param name="diagInfo">Diagnostic information</param>
        /// <returns>The Updated Diagnostic Information</returns>
        private DiagnosticsInfo ReadDiagnosticResult(DiagnosticsInfo diagInfo)
        {
            // DIAG comes from the active configuration when online and from RAM when offline; when
            // it is missing or the read is not a ushort, State keeps its value from the command
            // write.
            IParameter diagParameter = this.GetParameterFromActiveConf("DIAG");
            if (diagParameter != null)
            {
                object readValue = serviceTools.ReadFunction(diagParameter);
                if (readValue != null && readValue is ushort)
                {
                    ushort diagValue = (ushort)readValue;
                    // The read value is stored in the model's DIAG attribute, and is also kept as
                    // text in a ParameterInfo for the tests that return it.
                    diagParameter.GetAttribute(AttributeNames.Value).ChangeFrom(this, diagValue);

                    var parameterInfo = new ParameterInfo
                    {
                        LinkedParameterId = diagParameter.Id,
                        Value = diagValue.ToString(CultureInfo.InvariantCulture)
                    };

                    switch (diagInfo.TestType)
                    {
                        case DiagnosticsTestType.IoTest:
                            // Completed only when each of the low 15 bits is set: 0x7FFF and
                            // 0xFFFF give Completed, 0x7FFE gives Error; bit 15 is ignored.
                            diagInfo.State = (diagValue & 32767) == 32767 ? DiagnosticTestState.Completed : DiagnosticTestState.Error;
                            // The raw DIAG value is also stored in the environment so
                            // GetDiagnosticTestStatus can return it later.
                            this.ioTestDIAGValueAttribute.ChangeFrom(this, diagValue);
                            // The list is created or cleared so it holds exactly one entry, the
                            // DIAG value from this run.
                            if (diagInfo.Parameters == null)
                            {
                                diagInfo.Parameters = new List<ParameterInfo>();
                            }
                            else
                            {
                                diagInfo.Parameters.Clear();
                            }

                            diagInfo.Parameters.Add(parameterInfo);
                            break;
                        case DiagnosticsTestType.ThyristorsTest:
                            // Completed only when the low 3 bits are all set: 7 and 15 give
                            // Completed, 5 gives Error.
                            diagInfo.State = (diagValue & 7) == 7 ? DiagnosticTestState.Completed : DiagnosticTestState.Error;
                            // Same recording as for the IO test: raw DIAG into the environment and
                            // a single ParameterInfo in the list.
                            this.thyristorTestDIAGValueAttribute.ChangeFrom(this, diagValue);
                            if (diagInfo.Parameters == null)
                            {
                                diagInfo.Parameters = new List<ParameterInfo>();
                            }
                            else
                            {
                                diagInfo.Parameters.Clear();
                            }

                            diagInfo.Parameters.Add(parameterInfo);
                            break;
                        case DiagnosticsTestType.TransistorTest:
                            // Completed only when the low 12 bits are all set: 4095 and 0xFFFF
                            // give Completed, 4094 gives Error.
                            diagInfo.State = (diagValue & 4095) == 4095 ? DiagnosticTestState.Completed : DiagnosticTestState.Error;
                            this.transistorTestDIAGValueAttribute.ChangeFrom(this, diagValue);
                            if (diagInfo.Parameters == null)
                            {
                                diagInfo.Parameters = new List<ParameterInfo>();
                            }
                            else
                            {
                                diagInfo.Parameters.Clear();
                            }

                            diagInfo.Parameters.Add(parameterInfo);
                            break;
                        case DiagnosticsTestType.CurrentRatingTest:
                            // The && chain stops at the first failure, so when IPUR is not read,
                            // IPVR and IPWR are not uploaded.
                            bool currentsRead = this.UpdateReadDiagnosticResultParameterValue("IPUR")
                                && this.UpdateReadDiagnosticResultParameterValue("IPVR")
                                && this.UpdateReadDiagnosticResultParameterValue("IPWR");
                            diagInfo.State = currentsRead ? DiagnosticTestState.Completed : DiagnosticTestState.Error;
                            break;
                        case DiagnosticsTestType.LicTest:
                            // Needs BLIC to be read and bit 0 of DIAG set: DIAG 3 gives Completed,
                            // DIAG 2 gives Error.
                            bool licRead = this.UpdateReadDiagnosticResultParameterValue("BLIC");
                            diagInfo.State = licRead && (diagValue & 1) == 1 ? DiagnosticTestState.Completed : DiagnosticTestState.Error;
                            break;
                        case DiagnosticsTestType.BusVoltageRegulationTest:
                            // Only the ULN upload decides the outcome; the DIAG bits are not
                            // checked.
                            bool busVoltageRead = this.UpdateReadDiagnosticResultParameterValue("ULN");
                            diagInfo.State = busVoltageRead ? DiagnosticTestState.Completed : DiagnosticTestState.Error;
                            break;
                        case DiagnosticsTestType.BrakingResistanceTest:
                            // Completed as soon as DIAG was read as a ushort, whatever its bits.
                            diagInfo.State = DiagnosticTestState.Completed;
                            break;
                        // Any other test type is reported as Error.
                        default:
                            diagInfo.State = DiagnosticTestState.Error;
                            break;
                    }
                }
            }

            return diagInfo;
        }

        /// <summary>
        /// Uploads the value of the given parameter and updates the controls showing it.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns><c>true</c> if all the updated controls got a value</returns>
        private bool UpdateReadDiagnosticResultParameterValue(string parameterId)
        {
            // Returns true when the parameter is missing or when no control shows it. The flag is
            // cleared when an upload comes back null.
            bool allValuesRead = true;
            // Uses the active configuration when online, as ReadDiagnosticResult does.
            IParameter parameter = this.GetParameterFromActiveConf(parameterId);
            if (parameter != null)
            {
                // One upload is made per control that shows the parameter, so two controls on the
                // same code mean two device reads.
                IList<SketchviewControlInfo> controlInfos = this.GetSketchviewControlInfosOfParameter(parameterId);
                foreach (SketchviewControlInfo controlInfo in controlInfos)
                {
                    object uploadedValue = serviceTools.UploadParameterValueAsObject(parameter);
                    if (uploadedValue != null)
                    {
                        IAttribute valueAttribute = this.GetAttributeOfParameterFromActiveConf(parameterId, AttributeNames.Value);
                        // StoreValue writes the uploaded value into the model; its first result
                        // element becomes the control's value.
                        object[] result = businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                            ServiceIds.ParametersManager,
                            PMServicesType.StoreValue,
                            valueAttribute,
                            uploadedValue.ToString());
                        if (result != null && result.Length > 0 && result[0] != null)
                        {
                            // A null store result leaves the flag unchanged and sends nothing for
                            // that control.
                            controlInfo.Value = result[0];
                            SendInfoToHMI("SetControlValue", controlInfo);
                            allValuesRead = allValuesRead && controlInfo.Value != null;
                        }
                    }
                    else
                    {
                        allValuesRead = false;
                    }
                }
            }

            return allValuesRead;
        }

        /// <summary>
        /// Updates the Test in Progress Status to concerned attribute
        /// </summary>
        /// <param name="diagnosticInfo">Diagnostics information</param>
        private void UpdateTestLaunchedStatus(DiagnosticsInfo diagnosticInfo)
        {
            // Raises the launched flag of the test's environment attribute; no method here sets
            // these flags back to false, so GetDiagnosticTestStatus keeps reporting a test once it
            // has been launched.
            switch (diagnosticInfo.TestType)
            {
                case DiagnosticsTestType.IoTest:
                    this.ioTestAttribute.ChangeFrom(this, true);
                    break;
                case DiagnosticsTestType.ThyristorsTest:
                    this.thyristorTestAttribute.ChangeFrom(this, true);
                    break;
                case DiagnosticsTestType.TransistorTest:
                    this.transisitorTestAttribute.ChangeFrom(this, true);
                    break;
                case DiagnosticsTestType.CurrentRatingTest:
                    this.currentRatingTestAttribute.ChangeFrom(this, true);
                    break;
                case DiagnosticsTestType.LicTest:
                    this.licTestAttribute.ChangeFrom(this, true);
                    break;
                case DiagnosticsTestType.BusVoltageRegulationTest:
                    this.busVoltageTestAttribute.ChangeFrom(this, true);
                    break;
                case DiagnosticsTestType.BrakingResistanceTest:
                    this.breakresistanceTestAttribute.ChangeFrom(this, true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Determines whether [is thyristor test can be laucnhed].
        /// </summary>
        /// <returns><c>true</c> if [is thyristor test can be laucnhed]; otherwise, <c>false</c>.</returns>
        private bool CanThyristorTestCanBeLaunched()
        {
            bool canRun = false;
            // The drive power value must be a boxed Int16 greater than 20: 21 allows the thyristor
            // test, 20 refuses it, and a null attribute refuses it.
            if (drivePowerAttribute != null && (Int16)drivePowerAttribute.AsObject() > 20)
            {
                canRun = true;
            }

            return canRun;
        }

        /// <summary>
        /// Determines whether [is online].
        /// </summary>
        /// <value><c>true</c> if [is online]; otherwise, <c>false</c>.</value>
        private bool Online
        {
            // The match is ordinal and case-sensitive, so "Yes" counts as offline; a missing
            // Synchronized attribute also counts as offline.
            get { return this.synchronizedAttribute != null && string.Equals(this.synchronizedAttribute.AsString(), SynchronizedYes); }
        }

        /// <summary>
        /// Generates an array of possible values from the Range of the given Attribute
        /// </summary>
        /// <param name="editAttribute">Attribute with is being updated in edit mode</param>
        /// <returns>Collection of enum items to be supplied to slider</returns>
        private static Collection<string> GetPossibleValuesOfEditionAttribute(IAttribute editAttribute)
        {
            // Builds combobox items from the allowed set ranges minus the forbidden ones, then
            // maps codes to displayed values. Example: allowed {0,1,2}, forbidden {1} gives
            // "0","2". Only ISetRange entries count; other range kinds are ignored.
            var enumItemsCollection = new Collection<string>();

            if (editAttribute != null && editAttribute.Range != null)
            {
                // Allowed Range
                foreach (var allowedRange in editAttribute.Range.AllowedValues)
                {
                    var setRange = allowedRange as ISetRange;
                    if (setRange != null)
                    {
                        foreach (object value in setRange.Values)
                        {
                            enumItemsCollection.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }

                // Forbidden Range
                foreach (var forbiddenRange in editAttribute.Range.ForbiddenValues)
                {
                    var setRange = forbiddenRange as ISetRange;
                    if (setRange != null)
                    {
                        foreach (object value in setRange.Values)
                        {
                            // Remove drops only the first equal item, so a code listed twice among
                            // allowed values and forbidden once stays once.
                            enumItemsCollection.Remove(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }

                // Replace CodeValues by DisplayedValue.
                var enumerableAttribute = editAttribute as IEnumerableAttribute;
                // For enum attributes, codes become displayed texts and repeated texts are kept
                // once; other attributes keep the code strings.
                if (enumerableAttribute != null)
                {
                    Collection<string> oldEnumItemsCollection = enumItemsCollection;
                    enumItemsCollection = new Collection<string>();
                    foreach (var item in oldEnumItemsCollection)
                    {
                        string displayedValue = enumerableAttribute.GetDisplayedValueFromCode(item);
                        if (!enumItemsCollection.Contains(displayedValue))
                        {
                            enumItemsCollection.Add(displayedValue);
                        }
                    }
                }
            }

            return enumItemsCollection;
        }

        /// <summary>
        /// Initializes the diagnostics.
        /// </summary>
        /// <param name="environmentModel">The environment model.</param>
        private void InitializeDiagnostics(ParametersManagerBrick environmentModel)
        {
            // Each test has one parameter in the DiagnosticState configuration with up to three
            // attributes: "value" for the launched flag, "DiagnosticResult" for the stored state,
            // and "DiagnosticDIAGValue" for the raw DIAG, which only the IO, transistor and
            // thyristor tests use.
            var ioTestAttributeLinkedData = string.Format(
               "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#value",
               "IOTestStatus");

            var transisitorTestAttributeLinkedData = string.Format(
               "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#value",
               "TransistorTestStatus");

            var thyristorTestAttributeLinkedData = string.Format(
               "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#value",
               "ThyristorTestStatus");

            var currentRatingTestAttributeLinkedData = string.Format(
               "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#value",
               "CurrentRatingTestStatus");

            var licTestAttributeLinkedData = string.Format(
               "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#value",
               "LICTestStatus");

            var busVoltageTestAttributeLinkedData = string.Format(
               "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#value",
               "BusVoltageTestStatus");

            var breakresistanceTestAttributeLinkedData = string.Format(
              "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#value",
              "BrakingResistanceTestStatus");

            var linkedIOTestResultAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticResult",
                "IOTestStatus");

            var linkedTransisitorTestResultAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticResult",
                "TransistorTestStatus");

            var linkedTThyristorTestResultAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticResult",
                "ThyristorTestStatus");

            var linkedCurrentRatingTestResultAttribute = string.Format(
               "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticResult",
               "CurrentRatingTestStatus");

            var linkedLicTestResultAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticResult",
                "LICTestStatus");

            var linkedBusVoltageTestResultAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticResult",
                "BusVoltageTestStatus");

            var linkedBreakingResistanceTestResultAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticResult",
                "BrakingResistanceTestStatus");

            var IOTestDiagValueAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticDIAGValue",
                "IOTestStatus");

            var TransistorTestDiagValueAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticDIAGValue",
                "TransistorTestStatus");

            var ThyristorTestDiagValueAttribute = string.Format(
                "MDL#Environment|CFG#DiagnosticState|PRM#{0}|ATB#DiagnosticDIAGValue",
                "ThyristorTestStatus");

            // With no environment model, every test attribute stays null, and the methods that
            // record or read test states depend on these attributes.
            if (environmentModel != null)
            {
                ioTestAttribute = environmentModel.parameterManagerPort.GetAttribute(ioTestAttributeLinkedData);
                thyristorTestAttribute = environmentModel.parameterManagerPort.GetAttribute(thyristorTestAttributeLinkedData);
                transisitorTestAttribute = environmentModel.parameterManagerPort.GetAttribute(transisitorTestAttributeLinkedData);
                currentRatingTestAttribute = environmentModel.parameterManagerPort.GetAttribute(currentRatingTestAttributeLinkedData);
                licTestAttribute = environmentModel.parameterManagerPort.GetAttribute(licTestAttributeLinkedData);
                busVoltageTestAttribute = environmentModel.parameterManagerPort.GetAttribute(busVoltageTestAttributeLinkedData);
                breakresistanceTestAttribute = environmentModel.parameterManagerPort.GetAttribute(breakresistanceTestAttributeLinkedData);

                // Result attributes must be UInt32EnumAttribute, because UpdateTestStatus writes
                // the state as a uint and GetDiagnosticTestStatus unboxes it as a uint.
                ioTestResultAttribute = environmentModel.parameterManagerPort.GetAttribute(linkedIOTestResultAttribute) as UInt32EnumAttribute;
                thyristorTestResultAttribute = environmentModel.parameterManagerPort.GetAttribute(linkedTThyristorTestResultAttribute) as UInt32EnumAttribute;
                transisitorTestResultAttribute = environmentModel.parameterManagerPort.GetAttribute(linkedTransisitorTestResultAttribute) as UInt32EnumAttribute;
                currentRatingTestResultAttribute = environmentModel.parameterManagerPort.GetAttribute(linkedCurrentRatingTestResultAttribute) as UInt32EnumAttribute;
                licTestResultAttribute = environmentModel.parameterManagerPort.GetAttribute(linkedLicTestResultAttribute) as UInt32EnumAttribute;
                busVoltageTestResultAttribute = environmentModel.parameterManagerPort.GetAttribute(linkedBusVoltageTestResultAttribute) as UInt32EnumAttribute;
                breakresistanceTestResultAttribute = environmentModel.parameterManagerPort.GetAttribute(linkedBreakingResistanceTestResultAttribute) as UInt32EnumAttribute;

                // The DIAG value attributes must be UInt16Attribute, matching the ushort that
                // ReadDiagnosticResult stores.
                ioTestDIAGValueAttribute = environmentModel.parameterManagerPort.GetAttribute(IOTestDiagValueAttribute) as UInt16Attribute;
                transistorTestDIAGValueAttribute = environmentModel.parameterManagerPort.GetAttribute(TransistorTestDiagValueAttribute) as UInt16Attribute;
                thyristorTestDIAGValueAttribute = environmentModel.parameterManagerPort.GetAttribute(ThyristorTestDiagValueAttribute) as UInt16Attribute;
            }
        }

        /// <summary>
        /// Links the device parameters.
        /// </summary>
        /// <param name="controlInfos">The control infos.</param>
        private void LinkDeviceParameters(Dictionary<string, SketchviewControlInfo> controlInfos)
        {
            // Registers links from control ids to RAM attribute paths of the form "PMId|Path". An
            // exception for any control ends the loop; links already registered stay, and nothing
            // is reported to the caller.
            try
            {
                foreach (KeyValuePair<string, SketchviewControlInfo> pair in controlInfos)
                {
                    // Controls without an Id are skipped; their keys still sit in
                    // sketchviewControlsInfo.
                    if (!string.IsNullOrEmpty(pair.Value.Id))
                    {
                        // Links always point at the RAM configuration, even when the device is
                        // online.
                        IAttribute valueAttribute = GetAttributeOfParameterFromRAM(pair.Value.ParameterCode, AttributeNames.Value);
                        if (pair.Value.ValueControlType == ValueControlType.NumericUpDown)
                        {
                            IAttribute decimalNumber = GetAttributeOfParameterFromRAM(pair.Value.ParameterCode, AttributeNames.DecimalNumber);
                            if (decimalNumber != null)
                            {
                                // The key is the control id plus "_DecimalNumber";
                                // OnNotificationLinkedDataHasChanged recognizes that suffix and
                                // reloads the value.
                                businessPresenter.RegisterLink(pair.Value.Id + AttributeSuffix.DecimalNumber, decimalNumber.PMId + "|" + decimalNumber.Path);
                            }
                        }
                        else if (pair.Value.ValueControlType == ValueControlType.Combobox)
                        {
                            // Combobox items are filled here from the value attribute's ranges,
                            // before the value link is registered.
                            pair.Value.EnumItems = GetPossibleValuesOfEditionAttribute(valueAttribute);
                            IAttribute rangeAttribute = GetAttributeOfParameterFromRAM(pair.Value.ParameterCode, AttributeNames.RangeChanged);
                            if (rangeAttribute != null)
                            {
                                businessPresenter.RegisterLink(pair.Value.Id + AttributeSuffix.RangeChanged, rangeAttribute.PMId + "|" + rangeAttribute.Path);
                            }
                        }

                        // A control whose parameter has no RAM value attribute throws here; the
                        // catch below absorbs it and linking stops for the remaining controls.
                        businessPresenter.RegisterLink(pair.Value.Id, valueAttribute.PMId + "|" + valueAttribute.Path);

                        var readOnlyAttribute = GetAttributeOfParameterFromRAM(pair.Value.ParameterCode, AttributeNames.ReadOnly);
                        if (readOnlyAttribute != null)
                        {
                            // The read-only link lets UpdateOnReadOnlyChange enable or disable the
                            // control when the flag changes.
                            businessPresenter.RegisterLink(pair.Value.Id + AttributeSuffix.ReadOnly, readOnlyAttribute.PMId + "|" + readOnlyAttribute.Path);
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Commands from hmi active.
        /// </summary>
        /// <returns>True if command from HMI is active else false</returns>
        private bool CommandFromHMIActive()
        {
            // FR1's displayed value is mapped back to its code and compared ordinally with "LCC";
            // a missing FR1 attribute gives false.
            bool commandFromHmiActive = false;
            string fr1Code = fr1Attribute != null ? fr1Attribute.GetCodeValueFromDisplayedValue(
                fr1Attribute.AsString()) : null;

            if (string.Equals(fr1Code, "LCC"))
            {
                commandFromHmiActive = true;
            }

            return commandFromHmiActive;
        }

        /// <summary>
        /// Gets the attribute of parameter from active conf.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="attributeId">The attribute id.</param>
        /// <returns>Retrieved attribute</returns>
        private IAttribute GetAttributeOfParameterFromActiveConf(string parameterId, string attributeId)
        {
            // Online, the attribute comes from the configuration named by activeConfigurationName,
            // for example CNFS "CNF1" selects "Conf1"; offline, it comes from RAM. Null is
            // returned when the model, configuration, parameter or attribute is missing.
            IAttribute attribute = null;

            if (Online)
            {
                if (deviceModel != null)
                {
                    IParameter parameter;
                    IConfiguration deviceConfiguration;
                    if ((deviceConfiguration = deviceModel.GetConfiguration(activeConfigurationName)) != null
                        && !string.IsNullOrEmpty(parameterId) && !string.IsNullOrEmpty(attributeId))
                    {
                        if ((parameter = deviceConfiguration.GetParameter(parameterId)) != null)
                        {
                            attribute = parameter.GetAttribute(attributeId);
                        }
                    }
                }
            }
            else
            {
                attribute = GetAttributeOfParameterFromRAM(parameterId, attributeId);
            }

            return attribute;
        }

        /// <summary>
        /// Gets the attribute of parameter from RAM configuration.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="attributeId">The attribute id.</param>
        /// <returns>Retrieved attribute in RAM configuration</returns>
        private IAttribute GetAttributeOfParameterFromRAM(string parameterId, string attributeId)
        {
            // Empty ids or a missing RAM configuration give null without any lookup.
            if (!string.IsNullOrEmpty(parameterId)
               && !string.IsNullOrEmpty(attributeId)
               && ramConfiguration != null)
            {
                IParameter parameter;

                if ((parameter = ramConfiguration.GetParameter(parameterId)) != null)
                {
                    return parameter.GetAttribute(attributeId);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the parameter itself rather than an attribute, using the same online/offline
        /// choice as GetAttributeOfParameterFromActiveConf; empty ids give null.
        /// </summary>
        private IParameter GetParameterFromActiveConf(string parameterId)
        {
            IParameter parameter = null;

            if (!string.IsNullOrEmpty(parameterId))
            {
                if (Online)
                {
                    IConfiguration deviceConfiguration;
                    if ((deviceConfiguration = deviceModel.GetConfiguration(activeConfigurationName)) != null)
                    {
                        parameter = deviceConfiguration.GetParameter(parameterId);
                    }
                }
                else
                {
                    parameter = ramConfiguration.GetParameter(parameterId);
                }
            }

            return parameter;
        }

        #endregion

        #region Device Link Methods

        /// <summary>
        /// When a parameter value is updated, the event is checked and the parameter's value is finally updated.
        /// </summary>
        /// <param name="objectId">The parameter Id for which the value is updated.</param>
        /// <param name="newValue">Object having the new value.</param>
        public void OnNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Notifications with a null id or a null value are ignored.
            if (newValue == null || objectId == null)
            {
                return;
            }

            var id = objectId.ToString();
            SketchviewControlInfo controlInfo;
            // Exact control keys are tried first, then the suffixes; "Speed_ReadOnly" is not a key
            // and does not end with "_Range", so it goes to UpdateOnReadOnlyChange. The lookup
            // uses dictionary keys, so a control is reached only when its key equals the Id passed
            // to RegisterLink.
            if (sketchviewControlsInfo.TryGetValue(id, out controlInfo))
            {
                UpdateOnValueChange(controlInfo);
            }
            else if (id.EndsWith(AttributeSuffix.RangeChanged))
            {
                UpdateOnRangeChanged(id);
            }
            else if (id.EndsWith(AttributeSuffix.ReadOnly))
            {
                UpdateOnReadOnlyChange(newValue, id);
            }
            else if (id.EndsWith(AttributeSuffix.DecimalNumber))
            {
                UpdateOnDecimalNumberChange(id);
            }
        }

        /// <summary>
        /// Only Online decides the button here, not the motor, injection and FR1 conditions that
        /// GetLaunchButtonStatus checks.
        /// </summary>
        private void OnSynchronizedValueChanged(object sender, IAttribute attribute)
        {
            this.SendInfoToHMI("EnableLaunchButton", Online);
        }

        /// <summary>
        /// Gets the diagnostic test status.
        /// </summary>
        /// <param name="diagnosticInfo">The diagnostic information.</param>
        /// <returns>Updated test status</returns>
        public DiagnosticsInfo GetDiagnosticTestStatus(DiagnosticsInfo diagnosticInfo)
        {
            // A new info carrying only the test type is returned; State keeps its default unless
            // the launched flag is set, and the caller's Parameters are not copied.
            DiagnosticsInfo diagInfo = new DiagnosticsInfo { TestType = diagnosticInfo.TestType };

            switch (diagnosticInfo.TestType)
            {
                case DiagnosticsTestType.IoTest:
                    var isIOTestLaunched = ioTestAttribute != null && ioTestAttribute.AsBoolean();
                    if (isIOTestLaunched)
                    {
                        // The stored uint is cast back to DiagnosticTestState, the reverse of
                        // UpdateTestStatus.
                        diagInfo.State = (DiagnosticTestState)(uint)ioTestResultAttribute.AsObject();
                        // The three DIAG-based tests return one ParameterInfo whose id is always
                        // "DIAG", with the raw value kept in the environment.
                        var parameterInfo = new ParameterInfo
                        {
                            LinkedParameterId = "DIAG",
                            Value = ioTestDIAGValueAttribute.AsString()
                        };

                        diagInfo.Parameters = new List<ParameterInfo> { parameterInfo };
                    }

                    break;
                case DiagnosticsTestType.ThyristorsTest:
                    var isThyristorTestLaunched = thyristorTestAttribute != null && thyristorTestAttribute.AsBoolean();
                    // The thyristor precondition wins over a stored result: an NCV value of 20 or
                    // less reports ConditionsNotMet even after a launch.
                    if (!this.CanThyristorTestCanBeLaunched())
                    {
                        diagInfo.State = DiagnosticTestState.ConditionsNotMet;
                    }
                    else if (isThyristorTestLaunched)
                    {
                        diagInfo.State = (DiagnosticTestState)(uint)thyristorTestResultAttribute.AsObject();
                        var parameterInfo = new ParameterInfo
                        {
                            LinkedParameterId = "DIAG",
                            Value = thyristorTestDIAGValueAttribute.AsString()
                        };

                        diagInfo.Parameters = new List<ParameterInfo> { parameterInfo };
                    }

                    break;
                case DiagnosticsTestType.TransistorTest:
                    var isTransitorTestLaunched = transisitorTestAttribute != null && transisitorTestAttribute.AsBoolean();
                    if (isTransitorTestLaunched)
                    {
                        diagInfo.State = (DiagnosticTestState)(uint)transisitorTestResultAttribute.AsObject();
                        var parameterInfo = new ParameterInfo
                        {
                            LinkedParameterId = "DIAG",
                            Value = transistorTestDIAGValueAttribute.AsString()
                        };

                        diagInfo.Parameters = new List<ParameterInfo> { parameterInfo };
                    }

                    break;
                case DiagnosticsTestType.CurrentRatingTest:
                    var isCurrentRatingTestLaunched = currentRatingTestAttribute != null && currentRatingTestAttribute.AsBoolean();
                    if (isCurrentRatingTestLaunched)
                    {
                        // The current, LIC, bus-voltage and braking tests return a state only;
                        // their uploaded values reach the panel through control updates during the
                        // test.
                        diagInfo.State = (DiagnosticTestState)(uint)currentRatingTestResultAttribute.AsObject();
                    }

                    break;
                case DiagnosticsTestType.LicTest:
                    var isLicTestLaunched = licTestAttribute != null && licTestAttribute.AsBoolean();
                    if (isLicTestLaunched)
                    {
                        diagInfo.State = (DiagnosticTestState)(uint)licTestResultAttribute.AsObject();
                    }

                    break;
                case DiagnosticsTestType.BusVoltageRegulationTest:
                    var isBusVoltageRegulationTestLaunched = busVoltageTestAttribute != null && busVoltageTestAttribute.AsBoolean();
                    if (isBusVoltageRegulationTestLaunched)
                    {
                        diagInfo.State = (DiagnosticTestState)(uint)busVoltageTestResultAttribute.AsObject();
                    }

                    break;
                case DiagnosticsTestType.BrakingResistanceTest:
                    var isBrakeResistanceTestLaunched = breakresistanceTestAttribute != null && breakresistanceTestAttribute.AsBoolean();
                    if (isBrakeResistanceTestLaunched)
                    {
                        diagInfo.State = (DiagnosticTestState)(uint)breakresistanceTestResultAttribute.AsObject();
                    }

                    break;
                default:
                    break;
            }

            return diagInfo;
        }

        /// <summary>
        /// Called when [active configuration value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnActiveConfigurationValueChanged(object sender, IAttribute attribute)
        {
            // Recomputes the configuration name from CNFS so later online lookups use the new
            // configuration.
            this.UpdateActiveConfigurationName();
        }

        /// <summary>
        /// Called when [forced local value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnForcedLocalValueChanged(object sender, IAttribute attribute)
        {
            // Every control is enabled only when online and not forced local, whatever its
            // read-only flag, and each one is sent to the panel.
            bool forcedLocalStateActive = attribute.AsBoolean();
            foreach (KeyValuePair<string, SketchviewControlInfo> pair in sketchviewControlsInfo)
            {
                pair.Value.ValueControlEnabled = Online && !forcedLocalStateActive;
                SendInfoToHMI("SetControlValue", pair.Value);
            }

            // The launch button uses the same rule as the controls here, not
            // GetLaunchButtonStatus.
            SendInfoToHMI("EnableLaunchButton", Online && !forcedLocalStateActive);
        }

        /// <summary>
        /// Called when [FR1 value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnFR1ValueChanged(object sender, IAttribute attribute)
        {
            // FR1, current injection, motor running and motor flux changes all re-run the full
            // launch-button rule.
            this.SendInfoToHMI("EnableLaunchButton", GetLaunchButtonStatus());
        }

        /// <summary>
        /// Called when [current injection value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnCurrentInjectionValueChanged(object sender, IAttribute attribute)
        {
            this.SendInfoToHMI("EnableLaunchButton", GetLaunchButtonStatus());
        }

        /// <summary>
        /// Called when [motor running value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnMotorRunningValueChanged(object sender, IAttribute attribute)
        {
            this.SendInfoToHMI("EnableLaunchButton", GetLaunchButtonStatus());
        }

        /// <summary>
        /// Called when [motor flux value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnMotorFluxValueChanged(object sender, IAttribute attribute)
        {
            this.SendInfoToHMI("EnableLaunchButton", GetLaunchButtonStatus());
        }

        /// <summary>
        /// Gets the launch button status.
        /// </summary>
        /// <returns>True if the Launch button is to be enabled else false</returns>
        public bool GetLaunchButtonStatus()
        {
            // Enabled only when online and all four blocking conditions are false. Example:
            // online, HMIS "FLU" gives false; online, HMIS other than "FLU", motor stopped, no
            // injection and FR1 code not "LCC" gives true.
            bool isMotorModelFlux = this.motorinFluxAttribute != null && string.Equals(motorinFluxAttribute.AsString(), "FLU");
            bool isMotorRunning = this.motorRunningAttribute != null && this.motorRunningAttribute.AsBoolean();
            bool isInCurrentInjection = this.currentInjectionAttribute != null && this.currentInjectionAttribute.AsBoolean();
            bool commandFromHMI = this.CommandFromHMIActive();

            bool canEnableLaunchButton = (this.Online == true) && (isMotorModelFlux == false && isMotorRunning == false
                                            && isInCurrentInjection == false && commandFromHMI == false);
            return canEnableLaunchButton;
        }

        /// <summary>
        /// Unregisters the value changed handlers registered on Synchronized, Forced Local, Active Configuration and FR1
        /// </summary>
        public void UnregisterValueChangedHandlers()
        {
            // Removes the same seven handlers that Initialize added; call it before dropping this
            // model so attribute events stop reaching it.
            if (forcedLocalAttribute != null)
            {
                forcedLocalAttribute.ValueChanged -= OnForcedLocalValueChanged;
            }

            if (synchronizedAttribute != null)
            {
                synchronizedAttribute.ValueChanged -= this.OnSynchronizedValueChanged;
            }

            if (activeConfigAttribute != null)
            {
                this.activeConfigAttribute.ValueChanged -= this.OnActiveConfigurationValueChanged;
            }

            if (fr1Attribute != null)
            {
                fr1Attribute.ValueChanged -= this.OnFR1ValueChanged;
            }

            if (currentInjectionAttribute != null)
            {
                this.currentInjectionAttribute.ValueChanged -= this.OnCurrentInjectionValueChanged;
            }

            if (motorRunningAttribute != null)
            {
                this.motorRunningAttribute.ValueChanged -= this.OnMotorRunningValueChanged;
            }

            if (motorinFluxAttribute != null)
            {
                motorinFluxAttribute.ValueChanged -= OnMotorFluxValueChanged;
            }
        }

        /// <summary>
        /// Updates the Test Parameters Attributes
        /// </summary>
        /// <param name="controlInfo">The control Info</param>
        private void UpdateOnValueChange(SketchviewControlInfo controlInfo)
        {
            // Refreshes one control from the model: its combobox items when they differ, its
            // value, and its enabled state when a read-only attribute exists; the control is sent
            // to the panel even when nothing changed.
            if (!string.IsNullOrEmpty(controlInfo.ParameterCode))
            {
                IAttribute valueAttribute = this.GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Value);
                if (valueAttribute != null)
                {
                    var enumItems = GetPossibleValuesOfEditionAttribute(valueAttribute);
                    if (!Utilities.AreEnumItemsEqual(enumItems, controlInfo.EnumItems))
                    {
                        controlInfo.EnumItems = enumItems;
                    }

                    object[] result = businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                        ServiceIds.ParametersManager,
                        PMServicesType.GetValue,
                        valueAttribute);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        controlInfo.Value = result[0];
                    }

                    var readOnlyAttribute = GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.ReadOnly) as BooleanAttribute;
                    if (readOnlyAttribute != null)
                    {
                        // Enabled means not read-only; online, forced local also disables the
                        // control, and this reads forcedLocalAttribute without a null check.
                        controlInfo.ValueControlEnabled = readOnlyAttribute.AsBoolean() == false;
                        if (this.Online)
                        {
                            controlInfo.ValueControlEnabled &= this.forcedLocalAttribute.AsBoolean() == false;
                        }
                    }

                    SendInfoToHMI("SetControlValue", controlInfo);
                }
            }
        }

        /// <summary>
        /// Updates on decimal number change.
        /// </summary>
        /// <param name="id">The identifier.</param>
        private void UpdateOnDecimalNumberChange(string id)
        {
            // The control key is the text before the first "_DecimalNumber", so
            // "Speed_DecimalNumber" becomes "Speed".
            var parameterId = id.Substring(0, id.IndexOf(AttributeSuffix.DecimalNumber, System.StringComparison.InvariantCulture));
            SketchviewControlInfo controlInfo;
            if (sketchviewControlsInfo.TryGetValue(parameterId, out controlInfo)
                && !string.IsNullOrEmpty(controlInfo.ParameterCode))
            {
                IAttribute valueAttribute = this.GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Value);
                if (valueAttribute != null)
                {
                    // Re-reads the current value and sends the control to the panel; nothing is
                    // sent when the key or value is missing.
                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                        ServiceIds.ParametersManager,
                        PMServicesType.GetValue,
                        valueAttribute);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        controlInfo.Value = result[0];
                        this.SendInfoToHMI("SetControlValue", controlInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Updates on read only change.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="id">The identifier.</param>
        private void UpdateOnReadOnlyChange(object newValue, string id)
        {
            // Unlike the other suffix handlers, the suffix search here ignores case.
            var parameterId = id.Substring(0, id.IndexOf(AttributeSuffix.ReadOnly, System.StringComparison.InvariantCultureIgnoreCase));
            SketchviewControlInfo controlInfo;
            if (sketchviewControlsInfo.TryGetValue(parameterId, out controlInfo)
                && !string.IsNullOrEmpty(controlInfo.ParameterCode)
                && newValue is bool)
            {
                // The new read-only value must be a boxed bool; any other type leaves the control
                // untouched.
                controlInfo.ValueControlEnabled = (bool)newValue == false;
                if (this.Online)
                {
                    controlInfo.ValueControlEnabled &= this.forcedLocalAttribute.AsBoolean() == false;
                }

                SendInfoToHMI("SetControlValue", controlInfo);
            }
        }

        /// <summary>
        /// Updates on range change.
        /// </summary>
        /// <param name="id">The identifier.</param>
        private void UpdateOnRangeChanged(string id)
        {
            // Only combobox controls react to a range change; other control types ignore it.
            var parameterId = id.Substring(0, id.IndexOf(AttributeSuffix.RangeChanged, StringComparison.InvariantCulture));
            SketchviewControlInfo controlInfo;
            if (sketchviewControlsInfo.TryGetValue(parameterId, out controlInfo)
                && controlInfo.ValueControlType == ValueControlType.Combobox
                && !string.IsNullOrEmpty(controlInfo.ParameterCode))
            {
                IAttribute valueAttribute = GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Value);
                if (valueAttribute != null)
                {
                    var enumItems = GetPossibleValuesOfEditionAttribute(valueAttribute);
                    // The panel is updated only when the recomputed items differ from the current
                    // ones, and the enabled state is refreshed only then.
                    if (!Utilities.AreEnumItemsEqual(enumItems, controlInfo.EnumItems))
                    {
                        controlInfo.EnumItems = enumItems;
                        var readOnlyAttribute = GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.ReadOnly) as BooleanAttribute;
                        if (readOnlyAttribute != null)
                        {
                            controlInfo.ValueControlEnabled = readOnlyAttribute.AsBoolean() == false;
                            if (this.Online)
                            {
                                controlInfo.ValueControlEnabled &= this.forcedLocalAttribute.AsBoolean() == false;
                            }
                        }

                        SendInfoToHMI("SetControlValue", controlInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the state as a uint in the result attribute of its test type; an unknown type
        /// stores nothing.
        /// </summary>
        private void UpdateTestStatus(DiagnosticsInfo diagInfo)
        {
            uint value = (uint)diagInfo.State;
            switch (diagInfo.TestType)
            {
                case DiagnosticsTestType.IoTest:
                    this.ioTestResultAttribute.ChangeFrom(this, value);
                    break;
                case DiagnosticsTestType.ThyristorsTest:
                    this.thyristorTestResultAttribute.ChangeFrom(this, value);
                    break;
                case DiagnosticsTestType.TransistorTest:
                    this.transisitorTestResultAttribute.ChangeFrom(this, value);
                    break;
                case DiagnosticsTestType.CurrentRatingTest:
                    this.currentRatingTestResultAttribute.ChangeFrom(this, value);
                    break;
                case DiagnosticsTestType.LicTest:
                    this.licTestResultAttribute.ChangeFrom(this, value);
                    break;
                case DiagnosticsTestType.BusVoltageRegulationTest:
                    this.busVoltageTestResultAttribute.ChangeFrom(this, value);
                    break;
                case DiagnosticsTestType.BrakingResistanceTest:
                    this.breakresistanceTestResultAttribute.ChangeFrom(this, value);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region HMI Interactions

        /// <summary>
        /// Sends the information to the UI
        /// </summary>
        /// <param name="infoId">The information identifier.</param>
        /// <param name="newValue">The new value.</param>
        private void SendInfoToHMI(string infoId, object newValue)
        {
            // Every update is wrapped as a single event tagged with the presenter's panel id, and
            // InfoId tells the panel what to apply.
            EventInfo eventInfo = new EventInfo(businessPresenter.PanelId)
            {
                InfoId = infoId,
                Value = newValue
            };

            this.businessPresenter.NotifyHMIEventOccured(new UiEventMessage[1] { eventInfo });
        }

        /// <summary>
        /// Updates the name of the active configuration.
        /// </summary>
        private void UpdateActiveConfigurationName()
        {
            if (this.activeConfigAttribute != null)
            {
                // CNFS codes "CNF0" to "CNF2" are renamed to the configuration names "Conf0" to
                // "Conf2"; any other text is used unchanged as the configuration name.
                this.activeConfigurationName = this.activeConfigAttribute.AsString();

                switch (this.activeConfigurationName)
                {
                    case "CNF0":
                        {
                            this.activeConfigurationName = "Conf0";
                        }

                        break;
                    case "CNF1":
                        {
                            this.activeConfigurationName = "Conf1";
                        }

                        break;
                    case "CNF2":
                        {
                            this.activeConfigurationName = "Conf2";
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Gets the sketchview control informations ( Object of their parameter code)
        /// </summary>
        /// <param name="parameterId">The parameter Id</param>
        /// <returns>Collection of Controlinfo on which Paramter Id is set</returns>
        private IList<SketchviewControlInfo> GetSketchviewControlInfosOfParameter(string parameterId)
        {
            // A linear scan with ordinal, case-sensitive matching on parameter code; several
            // controls may share a code, and an empty list means none shows it.
            var controlInfoForParameter = new List<SketchviewControlInfo>(this.sketchviewControlsInfo.Count);
            foreach (KeyValuePair<string, SketchviewControlInfo> pair in this.sketchviewControlsInfo)
            {
                if (string.Equals(pair.Value.ParameterCode, parameterId))
                {
                    controlInfoForParameter.Add(pair.Value);
                }
            }

            return controlInfoForParameter;
        }
        #endregion
    }
}
