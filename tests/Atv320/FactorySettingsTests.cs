using System.Collections.Generic;
using ATV320FactorySettings;
using RENLAVO.SysDev.Architecture;
using Tests.Devices;
using Xunit;

namespace Tests.Atv320
{
    [Collection("Architecture")]
    public class FactorySettingsTests
    {
        [Fact]
        public void SaveRamToRamTmpCopiesTheDriveRamIntoItsTemporaryConfiguration()
        {
            // The only group copies DeviceParameters from RAM to RAM_TMP; source and target must
            // name configurations of the model below.
            string modules = "<Module id='DEV#Drive' dataFolder='data'>" +
                "<Brick id='DeviceModule.CD.ParameterModel' type='ATV320ParametersManager.ATV320ParametersManagerBrick'><Configuration><ParametersManager><Model file='DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
                "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'>" +
                "<FactorySettings label='Drive V1 factory settings' version='1.0.0.0'><Group groupId='FactorySettings' label='Drive V1 factory settings'>" +
                "<Group groupId='Save RAM to RAM_TMP' label='Save RAM to RAM_TMP' model='DeviceParameters' source='RAM' target='RAM_TMP'/>" +
                "</Group></FactorySettings></Device></Configuration>" +
                "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
                "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick></Module>";
            // ACC is in both configurations with the default 30, so each starts at 30.
            string parameters = "<Model id='DeviceParameters' isPersistent='false'><Attributes><Attribute id='Value' dataTypeId='UInt16'/></Attributes>" +
                "<Parameters><Parameter id='ACC'><AttributeReference id='Value' defaultValue='30'/></Parameter></Parameters>" +
                "<Configurations><Configuration id='RAM'><ParameterReference id='ACC'/></Configuration><Configuration id='RAM_TMP'><ParameterReference id='ACC'/></Configuration></Configurations></Model>";
            using (Architecture architecture = new Architecture("ATV320", modules, "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'",
                "<Services namespace='RENLAVO.SysDev.System'/>", new Dictionary<string, string> { { "DeviceParameters.xml", parameters } }))
            {
                SystemDeviceBrick system = architecture.Get<SystemDeviceBrick>("ATV320#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
                DeviceBrick drive = architecture.Get<DeviceBrick>("ATV320#DEV#Drive#DeviceModule.DD.Device");
                Assert.True(drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value").ChangeFromString(this, "120"));
                // RAM_TMP is still 30 after RAM was changed, so the two configurations hold
                // separate values before the copy.
                Assert.Equal("30", drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM_TMP|PRM#ACC|ATB#Value").AsString());

                XMLFactorySettings.ApplyFactorySettings(system, XMLFactorySettings.FactorySettingsCopyMode.SaveRamToRamTmp);

                // 120 shows the value came from RAM, not from the default.
                Assert.Equal("120", drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM_TMP|PRM#ACC|ATB#Value").AsString());
            }
        }
    }
}
