/*
 * Resolves, through the kernel, the drive's device brick and its "DeviceParameters" model, and
 * reads the current user's level from the extra-data parameter model to decide whether the user is
 * an observer. The constructor only stores the kernel, so InitializeModel must run before
 * IsObserver means anything. The Ext and HVAC presenters in this document call it right after
 * construction and then answer UserIsObserver requests from IsObserver.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;

namespace ATH2xxSafetyMonitoringBusiness
{
    /// <summary>
    /// Business model of the Safety monitoring page.
    /// </summary>
    public class SafetyMonitoringBusinessModel
    {
        //Configuration parameters paths
        private const string _EXTRADATA_PATH = "SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string _SYNCHRONIZEDPARAMETER_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates" +
                                            "|PRM#Synchronized|ATB#value";

        private const string _USER_LEVEL_ATTRIBUTE_PATH = "MDL#Environment|CFG#ProjectInformation" +
                                                          "|PRM#UserInformation|ATB#UserLevel";
        private const string _DEVICE_BRICK_PATH = "DEV#Drive#DeviceModule.DD.Device";
        private const string _PARAMETER_MANAGER_BRICK_PATH = "DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string _ACTIVE_TAB_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates" +
                                     "|ATB#ActiveTab";

        private const string _DEVICE_PARAMETERS = "DeviceParameters";

        private const string _OBSERVER_USER_LEVEL = "observer";


        //kernel
        private readonly IKernel _kernel;

        //device Brick
        private IDeviceBrick _deviceBrick;

        private string _deviceId;

        //Flag to check model creation success
        private bool _modelInitialized;

        IModel _deviceModel;

        string _userLevelInfoValuePath;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="kernel"></param>
        public SafetyMonitoringBusinessModel(IKernel kernel)
        {
            _kernel = kernel;
        }

        /// <summary>
        /// Initializes the model.
        /// </summary>
        public bool InitializeModel()
        {
            // _deviceId is read before the null check; with no kernel the method returns false and
            // leaves IsObserver false.
            _deviceId = _kernel?.DomainId;
            if(_kernel == null)
            {
                _modelInitialized = false;
                return _modelInitialized;
            }

            // Element paths are built as "<domain id>#<brick path>", e.g. domain "D1" gives
            // "D1#DEV#Drive#DeviceModule.DD.Device".
            _deviceBrick = _kernel.ElementsProvider.GetElement<DeviceBrick>(_deviceId + "#" + _DEVICE_BRICK_PATH);
            ParametersManagerBrick paramManagerBrick = _kernel.ElementsProvider.GetElement<ParametersManagerBrick>(_deviceId + "#" + "DEV#Drive#DeviceModule.CD.ParameterModel");
            _deviceModel = paramManagerBrick.GetModel(_DEVICE_PARAMETERS);
            // The user-level path joins the extra-data model path to the attribute path with '|',
            // giving
            // "<domain>#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#ProjectInformation|PRM#UserInformation|ATB#UserLevel".
            _userLevelInfoValuePath = _deviceId + "#" + "SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel" + "|" + "MDL#Environment|" + "CFG#ProjectInformation" + "|" +
                                    "PRM" + @"#" + "UserInformation" + '|' + "ATB#UserLevel";

            IAttribute userLevelInfoValueLocal = ElementPath.GetAttribute(_userLevelInfoValuePath, _kernel);
            if (userLevelInfoValueLocal != null)
            {
                // string.Equals here is ordinal and case-sensitive, so only the exact text
                // "observer" marks an observer; "Observer" or a missing attribute leaves
                // IsObserver unchanged, and nothing in this method sets it back to false.
                if (string.Equals(userLevelInfoValueLocal.AsString(), _OBSERVER_USER_LEVEL))
                {
                    IsObserver = true;
                }
            }

            // Reached even when the user-level attribute is absent, so true only means the lookups
            // ran, not that a user level was found.
            _modelInitialized = true;
            return _modelInitialized;
        }

        /// <summary>
        /// Gets a flag to specify that the current user is an observer.
        /// </summary>
        public bool IsObserver { get; private set; }


    }
}
