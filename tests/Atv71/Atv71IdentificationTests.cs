/*
 * Checks the ATV71 physical reference and topology services against the simulated drive. It
 * changes one side at a time: first the topology's option card and the drive's register, then the
 * drive's product reference with the fix refused.
 */
using ArchitectureLayer.Services;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Atv71
{
    [Collection("Protocols")]
    public class Atv71IdentificationTests
    {
        /// <summary>
        /// This is the logical topology's option card type for the current drive.
        /// </summary>
        private const string OptionCardPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O1CT";

        [Fact]
        public void TheDriveAnsweringIsCheckedAgainstTheLogicalTopology()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATV71",
                "WarningForIdentificationParameters", "ATV71SystemCommonServices.src.CommonIdentification.WarningForIdentificationParametersDialog"))
            {
                IServicesManager services = archi.Kernel.ServicesManager;

                // At start, the simulated drive matches the shipped topology for both reference
                // and topology.
                Assert.Equal(new object[] { true }, services.ExecuteInternalService("CheckPhysicalReference"));
                Assert.Equal(new object[] { true }, services.ExecuteInternalService("CheckPhysicalTopology"));

                // The topology names an option card (type 1) the drive has not, then has.
                Assert.True(archi.SystemDevice().ParametersManager.GetAttribute(OptionCardPath).ChangeFromString(this, "1"));
                Assert.Equal(new object[] { false }, services.ExecuteInternalService("CheckPhysicalTopology"));
                // Register 6002 now reports card type 1, which matches the topology again.
                archi.Drive.Registers[6002] = 1;
                Assert.Equal(new object[] { true }, services.ExecuteInternalService("CheckPhysicalTopology"));

                // A drive of another reference is not the topology's, unless the user has its identification fixed.
                archi.Drive.ProductReference = "ATV32HU15M2";
                // With this set to false, the warning answers Cancel, so no fix is applied.
                PressingWarningForIdentificationParametersDialog.Yes = false;
                Assert.Equal(new object[] { false }, services.ExecuteInternalService("CheckPhysicalReference"));
                // Register 1500 stays 0, whereas the agreed fix in the factory settings tests
                // leaves 0x5250 there.
                Assert.Equal(0, archi.Drive.Registers[1500]);
            }
        }
    }
}
