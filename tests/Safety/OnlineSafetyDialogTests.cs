using System.Linq;
using ParametersManager.Architecture;
using Xunit;

namespace Tests.Safety
{
    public partial class OnlineSafetyTests
    {
        /// <summary>
        /// With the drive in forced local mode (the command state StatesSynchro sets from the drive's status word), the
        /// brake mode at level and neither the DC injection (ADC) nor the fluxing (FLU) continuous, the disconnect
        /// command's check warns with the safety dialog.
        /// </summary>
        [Fact]
        public void InForcedLocalModeTheDisconnectCheckWarnsWithTheSafetyDialogWhenADCAndFLUAreNotContinuous()
        {
            kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel").parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#TCT|ATB#Value").ChangeFromString(this, "LEL");
            states.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state").ChangeFrom(this, true);

            Run("CheckIsServiceAuthorized", "DisconnectCommandService", null);

            Assert.Contains("The drive will be disconnected.", shown.Single());
        }
    }
}
