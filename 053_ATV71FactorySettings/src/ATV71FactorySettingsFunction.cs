using ArchitectureLayer.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

namespace ATV71FactorySettings
{
    /// <summary>
    /// The drive function that restores the factory settings or saves the configuration: it shows the factory
    /// settings dialog (AskForFactorySettingsId) with the configuration mode and the active configuration of the
    /// drive model, and applies the choice to the drive, each parameter at the register its model gives: factory
    /// settings write the groups concerned (FRY) and then the settings' source (FCS), a save writes the
    /// configuration it goes to (SCS). Cancel writes nothing. It fails when the dialog could not be shown or the
    /// drive did not take the writes.
    /// </summary>
    public class ATV71FactorySettingsFunction : FunctionService
    {
        private const string _DriveFunctionsModelId = "DEV#DriveFunctions";
        private const string _FunctionId = "ATV71FactorySettingsFunction";
        private const string _RamParameterPath = "MDL#DeviceParameters|CFG#RAM|PRM#";

        /// <summary>
        /// Path of the function in the drive-functions model.
        /// </summary>
        public static readonly string _FactorySettingsFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId), ElementPath._CreateNode("CFG", _FunctionId) });

        private readonly IDeviceBrick deviceBrick;

        public ATV71FactorySettingsFunction(IArchitectureElement serviceOwner)
            : base(_FunctionId, _FunctionId, serviceOwner)
        {
            deviceBrick = (IDeviceBrick)serviceOwner;
        }

        protected override bool ExecuteFunction()
        {
            ATV71FactorySettingsOptions options = new ATV71FactorySettingsOptions();
            ConfigurationTools.ConfigurationMode mode = ConfigurationTools._GetLocalConfigurationMode(deviceBrick.ParametersManager);
            options.IsInMultiConf = mode != ConfigurationTools.ConfigurationMode.SINGLE;
            options.IsInMultimotor = mode == ConfigurationTools.ConfigurationMode.MULTIMOTOR;
            options.ActiveConf = ConfigurationTools._GetLocalActiveConfiguration(deviceBrick.ParametersManager);

            ModalResult result = ATV71FactorySettingsMainPanel.ShowModal(new object[] { options }, deviceBrick.Kernel);
            if (result != ModalResult.mrOk)
            {
                return result != ModalResult.mrError;
            }

            ServiceToolsModbus serviceTools = new ServiceToolsModbusATV71(_FunctionId, deviceBrick);
            bool applied = serviceTools.Connect();
            if (applied)
            {
                if (options.Action == ATV71FactorySettingsOptions.eChosenAction.caFactorySettingsChoice)
                {
                    applied = Write(serviceTools, "FRY", (int)options.CpConcernedParameters)
                        && Write(serviceTools, "FCS", (int)options.FstFactorySettingsType);
                }
                else
                {
                    applied = Write(serviceTools, "SCS", (int)options.BcBackupChoice);
                }
                serviceTools.Disconnect();
            }
            return applied;
        }

        private bool Write(ServiceToolsModbus serviceTools, string parameterId, int value)
        {
            IParameter parameter = deviceBrick.ParametersManager.GetElement(_RamParameterPath + parameterId) as IParameter;
            return parameter != null && serviceTools.WriteFunction(parameter, value);
        }
    }
}
