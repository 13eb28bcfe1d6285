/*
 * Checks the drive's IP address mode from two sides. One test writes Ethernet control parameters
 * through a device service, then reads the RAM parameters and the returned XML back. The other
 * builds the BACnet option board panel and picks a mode in its combo box. Both read values through
 * the Ram prefix joined with a parameter code.
 */
using System.Windows.Forms;
using ParametersManager.Valorizations;
using RENLAVO.SysDev.Architecture;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Ath2xx
{
    /// <summary>
    /// The ATH2xx IP address mode (IPM), an option list of the drive's parameter table (MANU, BOOTP, DHCP).
    /// </summary>
    [Collection("Protocols")]
    public class Ath2xxIpAddressModeTests
    {
        /// <summary>
        /// Element path prefix of the drive's RAM configuration; appending a code and |ATB#Value
        /// addresses that parameter's value.
        /// </summary>
        private const string Ram = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#";

        [Fact]
        public void ControlParametersOfADhcpAddressUseTheDhcpAddresses()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx"))
            {
                DeviceBrick device = archi.Device();
                // O1CT is put to ETHIP first, before the Ethernet control parameters are applied.
                ElementPath.GetAttribute(Ram + "O1CT|ATB#Value", archi.Kernel).ChangeFromString(this, "ETHIP");
                string controlParameters = "<CetControlParameters><ParameterGroup id='EthernetParameters' lockedForChanges='true'>" +
                    "<Parameter id='IPAddress' lockedForChanges='true' value='10.0.0.7'/><Parameter id='GatewayAddress' lockedForChanges='true' value='10.0.0.1'/>" +
                    "<Parameter id='Subnet' lockedForChanges='true' value='255.0.0.0'/><Parameter id='DHCPEnabled' lockedForChanges='true' value='true'/>" +
                    "<Parameter id='DeviceName' lockedForChanges='true' value='Pump3'/><Parameter id='AddressMode' lockedForChanges='true' value='DHCP'/>" +
                    "<Parameter id='EtherNetMode' lockedForChanges='true' value='EtherNetIP'/></ParameterGroup></CetControlParameters>";

                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("SetCurrentControlParameters", controlParameters));

                Assert.Equal("DHCP", ElementPath.GetAttribute(Ram + "IPM|ATB#Value", archi.Kernel).AsString());
                Assert.Equal("7", ElementPath.GetAttribute(Ram + "IPA4|ATB#Value", archi.Kernel).AsString());
                string got = (string)device.ExecuteSynchronousDeviceService("GetCurrentControlParameters")[0];
                Assert.Contains("<Parameter id='IPAddress' lockedForChanges='true' value='10.0.0.7'/>", got);
                Assert.Contains("<Parameter id='DHCPEnabled' lockedForChanges='true' value='true'/>", got);
            }
        }

        [Fact]
        public void BacnetPanelChoosesAmongTheIpAddressModesOfTheParameterTable()
        {
            using (ShippedDomain archi = new ShippedDomain("ATH2xx"))
            {
                ATH2xxDtmOBBacnetPanel.ATH2xxDtmOBBacnetSettingPanel panel = new ATH2xxDtmOBBacnetPanel.ATH2xxDtmOBBacnetSettingPanel();
                panel.SetKernel(archi.Kernel);
                // The owner id joins the drive and its option board with $, and is set before
                // BuildLayout builds the controls found below.
                panel.SetPropertyValue("UI_OWNER_ID_NAME_PROPERTY", "DEV#Drive$DEV#ATH2xxOB");

                panel.BuildLayout(string.Empty);

                ComboBox mode = (ComboBox)panel.Controls.Find("cmbIPMode", true)[0];
                // The combo box lists the modes in table order, so index 2 is DHCP, and selecting
                // it writes DHCP into IPM.
                Assert.Equal(new object[] { "MANU", "BOOTP", "DHCP" }, new object[] { mode.Items[0], mode.Items[1], mode.Items[2] });
                mode.SelectedIndex = 2;
                Assert.Equal("DHCP", ElementPath.GetAttribute(Ram + "IPM|ATB#Value", archi.Kernel).AsString());
            }
        }
    }
}
