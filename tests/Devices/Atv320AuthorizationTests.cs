/*
 * Checks that a function gated by the ATV320 authorization rules is refused while the synchronized
 * system's motor runs. ChangePasswordFunction counts its runs and always succeeds. The test starts
 * an architecture named ATV320 with a functions module that owns this function, plus an
 * Environment model holding the Synchronized and MotorRunning states. It sets the states and
 * compares the function's result and run count before and after.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// A function gated by the ATV320 authorization rules (service id "ChangePasswordService").
    /// </summary>
    public class ChangePasswordFunction : FunctionService
    {
        /// <summary>
        /// Static and shared by all instances, so the test compares it with a snapshot instead of
        /// expecting zero.
        /// </summary>
        public static int Runs;

        /// <summary>
        /// The base is given the group "Functions" and the service id "ChangePasswordService",
        /// together with the owner from the configuration.
        /// </summary>
        public ChangePasswordFunction(IArchitectureElement owner)
            : base("Functions", "ChangePasswordService", owner)
        {
        }

        protected override bool ExecuteFunction()
        {
            // Interlocked keeps the count exact if the function runs on another thread than the
            // one reading it.
            System.Threading.Interlocked.Increment(ref Runs);
            // Returning true reports the function as successful.
            return true;
        }
    }

    [Collection("Architecture")]
    public class Atv320AuthorizationTests
    {
        [Fact]
        public void GatedServiceIsRefusedWhileTheSynchronizedMotorRuns()
        {
            // The owner id starts with the domain ATV320 given to the Architecture below. The
            // assembly-qualified class name is resolved from Tests.dll, which Architecture copies
            // into the folder.
            string functions = "<Module id='FunctionModule'><Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'>" +
                "<Configuration><Functions><Function id='ChangePassword' class='Tests.Devices.ChangePasswordFunction, Tests' owner='ATV320#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice'/></Functions></Configuration>" +
                "</Brick></Module>";
            // The Environment model nests Synchronized under ApplicativeStates, MotorRunning under
            // DeviceStates and the warning state under AdditionnalStates, all inside States. This
            // nesting is the path the attribute lookups below follow. Synchronized is a string
            // defaulting to NO, and MotorRunning defaults to false.
            string environment = "<Model id='Environment' isPersistent='false'><Attributes><Attribute id='value' dataTypeId='Boolean'/></Attributes><Parameters>" +
                "<Parameter id='Synchronized'><AttributeReference id='value' dataTypeId='String' defaultValue='NO'/></Parameter>" +
                "<Parameter id='MotorRunning'><AttributeReference id='value' defaultValue='false'/></Parameter>" +
                "<Parameter id='IsCommandInactivateSafetyDialogShown'><AttributeReference id='value' defaultValue='false'/></Parameter>" +
                "</Parameters><Configurations>" +
                "<Configuration id='ApplicativeStates'><ParameterReference id='Synchronized'/></Configuration>" +
                "<Configuration id='DeviceStates'><ParameterReference id='MotorRunning'/></Configuration>" +
                "<Configuration id='WarningStates'><ParameterReference id='IsCommandInactivateSafetyDialogShown'/></Configuration>" +
                "<Configuration id='AdditionnalStates'><SubConfiguration id='WarningStates'/></Configuration>" +
                "<Configuration id='States'><SubConfiguration id='ApplicativeStates'/><SubConfiguration id='DeviceStates'/><SubConfiguration id='AdditionnalStates'/></Configuration>" +
                "</Configurations></Model>";
            // The Environment.xml key makes Architecture add a Model element to the extra data
            // parameter model, so the states above exist.
            using (Architecture architecture = new Architecture("ATV320", functions, "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'",
                "<Services namespace='RENLAVO.SysDev.System'/><Services namespace='ATV320SystemServices'/>",
                new Dictionary<string, string> { { "Environment.xml", environment } }))
            {
                SystemDeviceBrick system = architecture.Get<SystemDeviceBrick>("ATV320#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
                FunctionsManagerBrick functionsManager = architecture.Get<FunctionsManagerBrick>("ATV320#FunctionModule#FunctionModule.DD.UserFunctions");
                // Synchronized is a string parameter, so it is set from text; MotorRunning is set
                // from a bool on the next line.
                system.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value").ChangeFromString(this, "YES");
                system.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value").ChangeFrom(this, true);
                // Snapshot of the shared counter before any attempt.
                int runs = ChangePasswordFunction.Runs;

                // Setting Synchronized to YES is enough to put the system in synchro mode.
                Assert.True(system.IsInSynchroMode);
                // The refusal shows up as ExecuteFunctionId returning false.
                Assert.False(functionsManager.ExecuteFunctionId("ChangePassword", new Launcher()));
                // A refused function must not run, so the count is unchanged.
                Assert.Equal(runs, ChangePasswordFunction.Runs);

                // Only Synchronized goes back to NO, and MotorRunning stays true, so this run is
                // allowed while the motor still reports running.
                system.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value").ChangeFromString(this, "NO");
                Launcher launcher = new Launcher();
                Assert.True(functionsManager.ExecuteFunctionId("ChangePassword", launcher));
                // Waits up to 10 s for the asynchronous run to notify the launcher.
                Assert.True(launcher.Finished.WaitOne(10000));
                Assert.Equal(runs + 1, ChangePasswordFunction.Runs);
            }
        }
    }
}
