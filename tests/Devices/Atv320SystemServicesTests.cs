/*
 * Exercises ATV320 system device services on Architecture instances assembled from inline module
 * XML plus data files read from the ATV320 architecture folder. Each test builds its architecture,
 * gets the SystemDeviceBrick by id, calls one service through ExecuteSynchronousDeviceService, and
 * checks the returned values or the parameter models the service changed. ConversionUserDialog
 * answers the dialogs the conversion service opens: it clicks OK as soon as its handle exists and,
 * while validating, stores the conversion log in a static field that the conversion test reads
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ATV320SystemServices.Common;
using DD.FM;
using DD.SystemService.Architecture.Common.CommonID;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// Stands in for the user in the device conversion dialogs: on showing, it presses OK. As the
    /// reference selection it picks ATV320U02M2B with firmware V2.7IEXX; as the conversion
    /// limitations it keeps the log shown and continues.
    /// </summary>
    public class ConversionUserDialog : PSDialogBoxStandard
    {
        /// <summary>
        /// Static because the test never holds the dialog instance it is checking. It is
        /// overwritten on every validation and becomes null when the reference-selection dialog
        /// validates.
        /// </summary>
        public static List<MessageInfo> Log;

        /// <summary>
        /// The first user data item tells the two dialogs apart. A List&lt;MessageInfo&gt; marks
        /// the limitations dialog, answered with the string "True" to continue; anything else marks
        /// the reference selection, answered with true, the reference and the firmware version.
        /// </summary>
        protected override bool ValidateDialog()
        {
            Log = GetUserData()[0] as List<MessageInfo>;
            Result = Log != null ? new object[] { bool.TrueString } : new object[] { true, "ATV320U02M2B", "V2.7IEXX" };
            return true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The click is posted with BeginInvoke, so it runs from the message loop after handle
            // creation has finished rather than inside OnHandleCreated.
            BeginInvoke((MethodInvoker)(() => CommandBar.buttonOK.PerformClick()));
        }
    }

    [Collection("Architecture")]
    public class Atv320SystemServicesTests
    {
        private const string SystemDeviceId = "ATV320#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        /// <summary>
        /// CallerFilePath supplies this source file's path at compile time, so files are found
        /// relative to the source tree, not the build output. For example, Data("Drive",
        /// "ATVLogic.xml") reads architectures/ATV320/data/Drive/ATVLogic.xml, two folders above
        /// tests/Devices.
        /// </summary>
        private static string Data(string folder, string file, [CallerFilePath] string path = "")
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(path), "..", "..", "architectures", "ATV320", "data", folder, file));
        }

        [Fact]
        public void CompareFindsTheRamValueThatDiffersFromTheExportedInstanceData()
        {
            // Only the drive module, whose device brick is connected to the system device, and the
            // functions manager are declared. The instance data is exported first, so comparing
            // against it right away matches; after LSP in RAM is set to 5, the compare returns
            // false, flags LSP as different, and keeps the exported 0 as its CompareValue.
            string drive = "<Module id='DEV#Drive' dataFolder='data'>" +
                "<Brick id='DeviceModule.CD.ParameterModel' type='ATV320ParametersManager.ATV320ParametersManagerBrick'>" +
                "<Configuration><ParametersManager><Model file='ATVLogic.xml'/><Model file='DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
                "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'/></Configuration>" +
                "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
                "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick></Module>" +
                "<Module id='FunctionModule'><Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'/></Module>";
            using (Architecture architecture = new Architecture("ATV320", drive, "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'",
                "<Services namespace='ATV320SystemServices'/>",
                new Dictionary<string, string> { { "ATVLogic.xml", Data("Drive", "ATVLogic.xml") }, { "DeviceParameters.xml", Data("Drive", "DeviceParameters.xml") } }))
            {
                SystemDeviceBrick system = architecture.Get<SystemDeviceBrick>(SystemDeviceId);
                IDeviceBrick device = system.SubDevices["Drive"];
                string instanceData = (string)system.ExecuteSynchronousDeviceService("GetCurrentInstanceData")[0];

                // The compare mode and scope strings are passed through as given, and the result
                // is a one-element array holding whether everything matched.
                Assert.Equal(new object[] { true }, system.ExecuteSynchronousDeviceService("CompareCurrentInstanceData", instanceData, "DOWNLOAD_COMPARE", "Project"));
                device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#Value").ChangeFromString(this, "5");
                Assert.Equal(new object[] { false }, system.ExecuteSynchronousDeviceService("CompareCurrentInstanceData", instanceData, "DOWNLOAD_COMPARE", "Project"));
                Assert.True(device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#IsDifferentFromValue").AsBoolean());
                Assert.Equal("0", device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#CompareValue").AsString());
            }
        }

        [Fact]
        public void TopologyTableToPrintShowsTheDriveOfTheTopologyWithItsImage()
        {
            // Only the topology module is added, so the drive reference set in its Topology model
            // is the drive the print table must report.
            string topology = "<Module id='TopologyModule' dataFolder='data'><Brick id='TopologyModule.CD.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'>" +
                "<Configuration><ParametersManager><Model file='Topology.xml'/></ParametersManager></Configuration></Brick></Module>";
            using (Architecture architecture = new Architecture("ATV320", topology,
                "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'><Connect consumedPort='ParametersManager' element='TopologyModule#TopologyModule.CD.ParameterModel' providedPort='ParametersManagerPort'/",
                "<Services namespace='ATV320SystemServices'/>",
                new Dictionary<string, string> { { "Topology.xml", Data("SystemDevice", "Topology.xml") } }))
            {
                SystemDeviceBrick system = architecture.Get<SystemDeviceBrick>(SystemDeviceId);
                system.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference").ChangeFromString(this, "ATV320U07N4412");

                string table = (string)system.ExecuteSynchronousDeviceService("GetTopologyTableToPrint")[0];

                // The expected image path is built with the kernel's GetFullAbsoluteDataPath for
                // ATV320\ATV320Solar.png, so the check does not depend on where the data folder
                // sits.
                Assert.Contains("driveImage=\"" + architecture.Kernel.GetFullAbsoluteDataPath(null, "ATV320\\ATV320Solar.png") + "\"", table);
                Assert.Contains("<Parameter id=\"Drive_Reference\" label=\"Drive_Reference\" value=\"ATV320U07N4412\" />", table);
            }
        }
        [Fact]
        public void ControlParametersTemplateGivesTheDeviceNameAndTheModesEachTheirOwnValue()
        {
            // No extra modules are given; only Environment.xml is supplied. Its ProjectInformation
            // DtmTag, set to Pump3, must come back as DeviceName, while AddressMode DHCP and the
            // empty EtherNetMode come from the template with no further setup, each locked for
            // changes.
            using (Architecture architecture = new Architecture("ATV320", string.Empty, "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'",
                "<Services namespace='ATV320SystemServices'/>",
                new Dictionary<string, string> { { "Environment.xml", Data("SystemDevice", "Environment.xml") } }))
            {
                SystemDeviceBrick system = architecture.Get<SystemDeviceBrick>(SystemDeviceId);
                system.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ProjectInformation|ATB#DtmTag").ChangeFromString(this, "Pump3");

                string parameters = (string)system.ExecuteSynchronousDeviceService("GetControlParameters")[0];

                Assert.Contains("<Parameter id='DeviceName' lockedForChanges='true' value='Pump3'/>", parameters);
                Assert.Contains("<Parameter id='AddressMode' lockedForChanges='true' value='DHCP'/>", parameters);
                Assert.Contains("<Parameter id='EtherNetMode' lockedForChanges='true' value=''/>", parameters);
            }
        }

        [Fact]
        public void DisconnectSafetyDialogOfTheOkOnlyStyleOffersOkAlone()
        {
            // Built directly without any architecture. The OkOnly style passed as the second user
            // data item must leave OK enabled and Cancel disabled.
            using (CommandDisconnectSafetyDialogBox dialog = new CommandDisconnectSafetyDialogBox())
            {
                dialog.SetUserData(false, MsgStyle.OkOnly);

                Assert.True(dialog.Controls.Find("buttonOk", true)[0].Enabled);
                Assert.False(dialog.Controls.Find("buttonCancel", true)[0].Enabled);
            }
        }

        [Fact]
        public void SavedAtv312IsConvertedIntoTheAtv320TopologyAndRam()
        {
            // A minimal saved ATV312 model with LSP, defaulting to 7, in RAM and a drive reference
            // in DriveAtv312_Current, declared so the conversion has one value to carry over.
            string atv312 = "<Model id='DeviceParameters' isPersistent='false'><Attributes><Attribute id='Value' dataTypeId='UInt16'/><Attribute id='DriveAtv312_Reference' dataTypeId='String'/></Attributes>" +
                "<Parameters><Parameter id='LSP'><AttributeReference id='Value' defaultValue='7'/></Parameter>" +
                "<Parameter id='DriveAtv312_Identification'><AttributeReference id='DriveAtv312_Reference' defaultValue='ATV312H018M2'/></Parameter></Parameters>" +
                "<Configurations><Configuration id='RAM'><ParameterReference id='LSP'/></Configuration>" +
                "<Configuration id='DriveAtv312_Current'><ParameterReference id='DriveAtv312_Identification'/></Configuration></Configurations></Model>";
            // Both dialog ids the conversion opens map to ConversionUserDialog from this test
            // assembly, so the service runs without user input.
            string views = "<GUIViews><Panels>" +
                "<Panel id='Atv320TopoPanelId' assembly='Tests.dll' className='Tests.Devices.ConversionUserDialog' isDialogBox='true' size='300:120'/>" +
                "<Panel id='ConversionLimitationsId' assembly='Tests.dll' className='Tests.Devices.ConversionUserDialog' isDialogBox='true' size='300:120'/>" +
                "</Panels><Views/></GUIViews>";
            // Declares the topology, the ATV312 source model, the ATV320 drive, a GUI manager
            // reading Views.xml, and the functions manager connected to that GUI manager.
            string modules = "<Module id='TopologyModule' dataFolder='data'><Brick id='TopologyModule.CD.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'>" +
                "<Configuration><ParametersManager><Model file='Topology.xml'/></ParametersManager></Configuration></Brick></Module>" +
                "<Module id='ATV312' dataFolder='data'><Brick id='ATV312.CD.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'>" +
                "<Configuration><ParametersManager><Model file='ATV312.xml'/></ParametersManager></Configuration></Brick></Module>" +
                "<Module id='DEV#Drive' dataFolder='data'>" +
                "<Brick id='DeviceModule.CD.ParameterModel' type='ATV320ParametersManager.ATV320ParametersManagerBrick'>" +
                "<Configuration><ParametersManager><Model file='ATVLogic.xml'/><Model file='DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
                "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'/></Configuration>" +
                "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
                "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick></Module>" +
                "<Module id='GUIModule' dataFolder='data'><Brick id='GUIModule.CD.GUIManager' type='GUIManager.Architecture.GUIManagerBrick'>" +
                "<Configuration><GUIManager><Views file='Views.xml'/></GUIManager></Configuration>" +
                "<Connect consumedPort='ParametersManager' element='TopologyModule#TopologyModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick></Module>" +
                "<Module id='FunctionModule'><Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'>" +
                "<Connect consumedPort='GuiManager' element='GUIModule#GUIModule.CD.GUIManager' providedPort='GUIManagerPort'/></Brick></Module>";
            // The views schema is supplied under its relative path next to Views.xml, read from
            // the same ATV320 data folder.
            using (Architecture architecture = new Architecture("ATV320", modules,
                "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'><Connect consumedPort='ParametersManager' element='TopologyModule#TopologyModule.CD.ParameterModel' providedPort='ParametersManagerPort'/",
                "<Services namespace='ATV320SystemServices'/>",
                new Dictionary<string, string> { { "Topology.xml", Data("SystemDevice", "Topology.xml") }, { "ATV312.xml", atv312 }, { "Views.xml", views }, { "Schemas/CommonFmk/CommonDomain/GUIManager/CD.GUI.ViewsSchema.xsd", Data("Schemas/CommonFmk/CommonDomain/GUIManager", "CD.GUI.ViewsSchema.xsd") },
                    { "ATVLogic.xml", Data("Drive", "ATVLogic.xml") }, { "DeviceParameters.xml", Data("Drive", "DeviceParameters.xml") } }))
            {
                SystemDeviceBrick system = architecture.Get<SystemDeviceBrick>(SystemDeviceId);
                // The saved structure carries the loaded ATV312 DeviceParameters model, and the
                // service receives it inside a one-item list.
                DeviceSavedPMStructure saved = new DeviceSavedPMStructure();
                saved.ModelId = "DeviceParameters";
                saved.Model = architecture.Get<ParametersManagerBrick>("ATV320#ATV312#ATV312.CD.ParameterModel").GetModel("DeviceParameters");

                object[] result = system.ExecuteSynchronousDeviceService("ATV312To320Conversion", new List<DeviceSavedPMStructure> { saved });

                // The service result must be true. The topology must then hold the ATV320U02M2B
                // reference answered in the reference dialog, the ATV320 RAM must hold the LSP
                // value 7, and the log captured by the limitations dialog must list LSP with 7.
                Assert.Equal(new object[] { true }, result);
                Assert.Equal("ATV320U02M2B", system.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference").AsString());
                Assert.Equal("7", system.SubDevices["Drive"].ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#Value").AsString());
                Assert.Contains(ConversionUserDialog.Log, m => m.TargetParamId == "LSP" && m.TargetParamValue == "7");
            }
        }
    }
}
