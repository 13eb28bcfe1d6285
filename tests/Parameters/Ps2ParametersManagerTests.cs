/*
 * Checks, on the ATV71 architecture the kernel loads, that the parameters manager brick classifies
 * parameters by safety group and chooses its active configuration from the CNF2 and CHM values
 * written to the RAM model.
 */
using ATV71Dtm.Drive.DeviceServices.Common.ParametersManagerTools;
using Ps2ParametersManager;
using Xunit;

namespace Tests.Parameters
{
    /// <summary>
    /// The ATV71 drive's parameters manager (154), as the kernel loads it on the ATV71 test
    /// architecture.
    /// </summary>
    public class Ps2ParametersManagerTests
    {
        [Fact]
        public void SafetyTypeComesFromTheSafetyGroupAndTheActiveConfigurationFromCnf1Cnf2Chm()
        {
            using (ParametersKernel pm = new ParametersKernel(null, "ATV71"))
            {
                Ps2ParametersManagerBrick ps2 = (Ps2ParametersManagerBrick)pm.Brick;
                Assert.Equal(ParameterSafetyType.SafetyParameter, ps2.GetSafetyType("STOA"));
                Assert.Equal(ParameterSafetyType.NotSafetyParameter, ps2.GetSafetyType("ACC"));

                Assert.Equal(Ps2ParametersManagerBrick.eConfId.RAMCONF, ps2.ActiveGP.ConfId);
                // With CNF2 still at its loaded value, asking for CONF2 leaves the active
                // configuration at CONF0, not at the requested one.
                ps2.UpdateMultiConfStateAndSwitchActiveConf(Ps2ParametersManagerBrick.eConfId.CONF2);
                Assert.Equal(Ps2ParametersManagerBrick.eConfId.CONF0, ps2.ActiveGP.ConfId);

                // Writing 2 to CNF2 through the RAM value attribute lets the same request switch
                // to CONF2 and turns multi-configuration on.
                Assert.True(pm.Attribute("MDL#DeviceParameters|CFG#RAM|PRM#CNF2|ATB#Value").ChangeFromString(this, "2"));
                ps2.UpdateMultiConfStateAndSwitchActiveConf(Ps2ParametersManagerBrick.eConfId.CONF2);
                Assert.Equal(Ps2ParametersManagerBrick.eConfId.CONF2, ps2.ActiveGP.ConfId);
                Assert.True(ps2.IsMultiConf);

                // Setting CHM to 1 moves the drive from multi-configuration to multi-motor.
                Assert.True(pm.Attribute("MDL#DeviceParameters|CFG#RAM|PRM#CHM|ATB#Value").ChangeFromString(this, "1"));
                Assert.False(ps2.IsMultiConf);
                Assert.True(ps2.IsMultiMotor);
            }
        }
    }
}
