/*
 * Builds a small ATV320 architecture from inline XML and shows the parameter set switching page
 * through its registered view. It then checks that the page's F2D control reaches the model's RAM
 * default. The module, parameter model and view XML are handed to Architecture as named data
 * files, together with two files copied from the shipped ATV320 data. Because the page fills
 * asynchronously, the test pumps the message loop until the value appears.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ArchitectureLayer.HMI;
using ArchitectureLayer.Services;
using ParameterSetSwitchingControls;
using Tests.Devices;
using Xunit;

namespace Tests.Atv320
{
    [Collection("Architecture")]
    public class ParameterSetSwitchingTests
    {
        /// <summary>
        /// CallerFilePath gives this source file's path at compile time. Going up two directories
        /// from tests/Atv320 reaches the folder that holds the architectures tree.
        /// </summary>
        private static string Data(string file, [CallerFilePath] string path = "")
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(path), "..", "..", "architectures", "ATV320", "data", file));
        }

        [Fact]
        public void PageShowsTheRamValueOfItsParameterThroughItsModel()
        {
            // This defines three modules. The drive module has a parameter model plus a device
            // brick, which is wired both to the system device and to that parameter model. The
            // function module holds the user functions manager. The GUI module's GUIManager loads
            // Views.xml.
            string modules = "<Module id='DEV#Drive' dataFolder='data'>" +
                "<Brick id='DeviceModule.CD.ParameterModel' type='ATV320ParametersManager.ATV320ParametersManagerBrick'><Configuration><ParametersManager><Model file='DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
                "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'/></Configuration>" +
                "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
                "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick></Module>" +
                "<Module id='FunctionModule'><Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'/></Module>" +
                "<Module id='GUIModule' dataFolder='data'><Brick id='GUIModule.CD.GUIManager' type='GUIManager.Architecture.GUIManagerBrick'>" +
                "<Configuration><GUIManager><Views file='Views.xml'/></GUIManager></Configuration>" +
                "<Connect consumedPort='ParametersManager' element='SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel' providedPort='ParametersManagerPort'/></Brick></Module>";
            // F2D is the model's only parameter, with a default of 35 in RAM. The
            // SwitchingEnumParameters configuration and the ParameterSwitchingGroup group are both
            // empty.
            string parameters = "<Model id='DeviceParameters' isPersistent='false'><Attributes><Attribute id='ReadOnly' dataTypeId='Boolean'/><Attribute id='Value' dataTypeId='UInt16'><PropertyReference id='ReadOnly' defaultValue='false'/></Attribute></Attributes>" +
                "<Parameters><Parameter id='F2D'><AttributeReference id='Value' defaultValue='35'/></Parameter></Parameters>" +
                "<Configurations><Configuration id='RAM'><ParameterReference id='F2D'/></Configuration><Configuration id='SwitchingEnumParameters'/></Configurations>" +
                "<Groups><Group id='ParameterSwitchingGroup'></Group></Groups></Model>";
            // This declares one non-dialog panel, together with its presenter, and one view that
            // points to it. The view id is the one looked up below.
            string views = "<GUIViews><Panels><Panel id='ParameterSetSwitchingPanel' assembly='ArchitectureLayer.dll' className='ParameterSetSwitching.ParameterSetSwitching' " +
                "presenterAssemblyName='ArchitectureLayer.dll' presenterClassName='ParameterSetSwitchingModel.ParameterSetSwitchingBusinessPresenter' isDialogBox='false' size='1004:588'/></Panels>" +
                "<Views><View id='ParameterSetSwitchingView' panelId='ParameterSetSwitchingPanel'/></Views></GUIViews>";
            // Keys are file names relative to the data folder and values are their contents. The
            // schema is read from the shipped data so that Views.xml is validated against the real
            // XSD.
            Dictionary<string, string> data = new Dictionary<string, string>
            {
                { "DeviceParameters.xml", parameters },
                { "Views.xml", views },
                { "Environment.xml", Data(Path.Combine("SystemDevice", "Environment.xml")) },
                { Path.Combine("Schemas", "CommonFmk", "CommonDomain", "GUIManager", "CD.GUI.ViewsSchema.xsd"), Data(Path.Combine("Schemas", "CommonFmk", "CommonDomain", "GUIManager", "CD.GUI.ViewsSchema.xsd")) },
            };
            // Disposing the architecture at the end of the using block tears down its kernel and
            // its screens.
            using (Architecture architecture = new Architecture("ATV320", modules, "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'",
                "<Services namespace='RENLAVO.SysDev.System'/>", data))
            {
                GraphicalService view = architecture.Kernel.ServicesManager.GetRegisterGraphicalService("ParameterSetSwitchingView");
                Assert.True(view.CreateScreen());
                ((UserScreen)view.LastScreen).Display(null, string.Empty);
                // Controls.Find searches nested controls. Indexing with [0] throws if the control
                // is missing.
                ParamSetSwitchControl f2d = (ParamSetSwitchControl)((Control)view.LastScreen).Controls.Find("f2dSwitchControl1", true)[0];
                // Waits at most 100 × 20 ms, about 2 s. DoEvents lets the presenter's updates
                // reach the control on this thread.
                for (int wait = 0; wait < 100 && !string.Equals("35", f2d.Value); wait++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                // The loop stops silently on timeout, so this assert is what fails the test if 35
                // never arrived.
                Assert.Equal("35", f2d.Value);
            }
        }
    }
}
