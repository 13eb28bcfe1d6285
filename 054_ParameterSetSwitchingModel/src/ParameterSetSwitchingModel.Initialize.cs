namespace ParameterSetSwitchingModel
{
    using System.Collections.Generic;
    using GUIDeviceLibrary.SafetyPopup;
    using ParameterSetSwitchingCommon;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// ParameterSetSwitchingModel class: what the model reads from the drive before the page shows.
    /// </summary>
    internal partial class ParameterSetSwitchingModel
    {
        /// <summary>
        /// The drive device brick, under the domain id.
        /// </summary>
        private const string DeviceBrickPath = "{0}#DEV#Drive#DeviceModule.DD.Device";

        /// <summary>
        /// The attribute that tells the active configuration of the drive (CNF0, CNF1 or CNF2).
        /// </summary>
        private const string ActiveConfigurationPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS|ATB#Value";

        /// <summary>
        /// The device states of the drive, in its extra data.
        /// </summary>
        private const string DeviceStatesPath = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#{0}|ATB#value";

        /// <summary>
        /// The synchronized state of the drive, in its extra data.
        /// </summary>
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// Initializes the model on the drive of the domain: its parameters, states and the links of the
        /// page's controls.
        /// </summary>
        /// <param name="controlsInfo">The controls of the parameter sets, by control name.</param>
        /// <returns>False when the drive or its RAM configuration is not found.</returns>
        private bool Initialize(Dictionary<string, ParamSetControlInfo> controlsInfo)
        {
            this.paramSetUserControlInfo = controlsInfo ?? new Dictionary<string, ParamSetControlInfo>();
            this.switchingParameters = new Dictionary<string, ParamSetControlInfo>();
            this.switchingParmetersADxxMapping = new Dictionary<string, string>();

            this.deviceBrick = this.businessPresenter.Kernel.ElementsProvider.GetElement<IDeviceBrick>(string.Format(DeviceBrickPath, this.businessPresenter.Kernel.DomainId));
            if (this.deviceBrick == null || this.deviceBrick.ParametersManager == null)
            {
                return false;
            }

            this.deviceModel = this.deviceBrick.ParametersManager.GetModel("DeviceParameters");
            this.ramConfiguration = this.deviceModel != null ? this.deviceModel.GetConfiguration("RAM") : null;
            if (this.ramConfiguration == null)
            {
                return false;
            }

            this.valueAttributePathFormat = this.deviceBrick.ParametersManager.PMId + "|MDL#DeviceParameters|CFG#RAM|PRM#{0}|ATB#Value";
            this.activeConfigAttribute = this.deviceBrick.ParametersManager.GetAttribute(ActiveConfigurationPath);
            if (this.activeConfigAttribute != null)
            {
                this.activeConfigAttribute.ValueChanged += this.OnActiveConfigurationValueChanged;
                this.UpdateActiveConfigurationName();
            }

            if (this.deviceBrick.ExtraDataParametersManager != null)
            {
                this.forcedLocalAttribute = this.deviceBrick.ExtraDataParametersManager.GetAttribute(string.Format(DeviceStatesPath, "ForcedLocal"));
                this.motorRunningAttribute = this.deviceBrick.ExtraDataParametersManager.GetAttribute(string.Format(DeviceStatesPath, "MotorRunning"));
                this.synchronizedAttribute = this.deviceBrick.ExtraDataParametersManager.GetAttribute(SynchronizedPath) as ParametersManager.Valorizations.Attributes.Enum.UInt32EnumAttribute;
                if (this.motorRunningAttribute != null)
                {
                    this.motorRunningAttribute.ValueChanged += this.OnMotorRunningAttributeValueChanged;
                }
            }

            this.safetyMessages = new SafetyMessages();
            this.safetyMessages.FillSafetyDictionaries(this.deviceModel);

            this.SetLongLabels();
            this.LinkDeviceParameters();
            this.RetreiveParametersAssignableToLIs();
            this.LinkLIAssignableParameters();
            return true;
        }
    }
}
