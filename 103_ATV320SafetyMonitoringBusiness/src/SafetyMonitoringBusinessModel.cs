/*
 * Resolves, through the kernel, the drive's device brick, its "DeviceParameters" model and the
 * current user level, and exposes whether that user is an observer. The constructor only stores
 * the kernel, so InitializeModel must run before IsObserver means anything.
 * ExtSafetyMonitoringBusinessPresenter creates one model per presenter, initializes it at once and
 * reads IsObserver when asked for "UserIsObserver". Every element path is built by prefixing the
 * kernel's domain id and "#".
 */
using System;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ArchitectureLayer.Architecture;
using ParametersManager.Valorizations.Model;
using ArchitectureLayer.Messages;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;

namespace ATV320SafetyMonitoringBusiness
{
    public class SafetyMonitoringBusinessModel
    {

        readonly IKernel _kernel;
        IDeviceBrick _deviceBrick;
        string _deviceId;
        bool _modelInitialized;

        // Parameter manager bricks
        private const string _EXTRADATA_PATH = "SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        // Models
        private const string _SYNCHRONIZEDPARAMETER_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string _USER_LEVEL_ATTRIBUTE_PATH = "MDL#Environment|CFG#ProjectInformation|PRM#UserInformation|ATB#UserLevel";
        private IAttribute _synchronizedAttribute;
        private BooleanAttribute _operateTabVisitedAttribute;
        private IModel _deviceModel;
        private string _userLevelInfoValuePath;

        private const string _DEVICE_BRICK_PATH = "DEV#Drive#DeviceModule.DD.Device";
        private const string _PARAMETER_MANAGER_BRICK_PATH = "DEV#Drive#DeviceModule.CD.ParameterModel";

        private const string _ACTIVE_TAB_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";
        private IConfiguration _ramConfiguration;
        private ParametersManagerBrick _environmentPM;
        private const string _DEVICE_PARAMETERS = "DeviceParameters";
        private const string _OBSERVER_USER_LEVEL = "observer";

        /// <summary>
        /// Only stores the kernel, which may be null; no lookup happens until InitializeModel.
        /// </summary>
        public SafetyMonitoringBusinessModel(IKernel kernel)
        {
            this._kernel = kernel;
        }

        public bool InitializeModel()
        {
            // The domain id prefixes each path below, e.g. domain "D1" gives
            // "D1#DEV#Drive#DeviceModule.DD.Device".
            _deviceId = _kernel != null ? _kernel.DomainId : null;
            
            if (_kernel != null)
            {
                // Get the device brick to get the device model
                _deviceBrick = _kernel.ElementsProvider.GetElement<DeviceBrick>(_deviceId + "#" + _DEVICE_BRICK_PATH);

                // Get the parameter manager brick to get the device model
                ParametersManagerBrick pmb = _kernel.ElementsProvider.GetElement<ParametersManagerBrick>(_deviceId + "#" + _PARAMETER_MANAGER_BRICK_PATH);
                _deviceModel = pmb.GetModel(_DEVICE_PARAMETERS);

                // Check the user level == observer
                _userLevelInfoValuePath = _deviceId + "#" + _EXTRADATA_PATH + "|" + _USER_LEVEL_ATTRIBUTE_PATH;
                // The full path joins the extra-data brick path and the model path with "|",
                // giving
                // "<domain>#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|...|ATB#UserLevel".
                IAttribute pivValUserLevel = ElementPath.GetAttribute(_userLevelInfoValuePath, _kernel);
                // String.Equals here is ordinal and case-sensitive, so "Observer" does not match;
                // a missing attribute leaves IsObserver false.
                if (pivValUserLevel != null && String.Equals(pivValUserLevel.AsString(), _OBSERVER_USER_LEVEL))
                {
                   // This is the only place IsObserver is set, and a later call never resets it to
                   // false.
                   IsObserver = true;
                }

                _modelInitialized = true;
            }
            else
            {
                _modelInitialized = false;
            }
            // _modelInitialized is true only when a kernel was available to resolve the model.
            return _modelInitialized;
        }

        /// <summary>
        /// Defaults to false until InitializeModel finds the observer user level.
        /// </summary>
        public bool IsObserver { get; private set; }

    }

}
