/*
 * Opens option-board and communication panels of the shipped ATV320, ATV71 and ATH2xx
 * architectures in a form and checks that they show parameter model values and write user edits
 * back. Each test builds a ShippedDomain, opens a view through Open, finds controls by name
 * anywhere in the panel and reads model values through element paths. User input is simulated by
 * setting control properties or by invoking non-public handlers (OnKeyPress, OnClick, the IP
 * address control's OnFieldLeave) through reflection. Saved data is checked by unzipping a
 * module's DeviceParameters model data.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using KernelInterfaces.Architecture;
using ParametersManager.Valorizations;
using Xunit;

namespace Tests.OptionBoards
{
    /// <summary>
    /// The option-board panels as the frame opens them: the graphical service of a view of the board's module.
    /// </summary>
    [Collection("Protocols")]
    public class OptionBoardPanelsTests
    {
        /// <summary>
        /// These are element path prefixes for the ATV320 drive's RAM parameters and for the ATV71
        /// option board's configurations, which the tests extend with a configuration and a
        /// parameter code.
        /// </summary>
        private const string Atv320Drive = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#";
        private const string Atv71Board = "ATV71#DEV#Drive$DEV#ATV71OB#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#";

        /// <summary>
        /// Opens the view's screen in a form, as the frame's --show does, and answers its panel.
        /// </summary>
        private static Control Open(ShippedDomain domain, string viewId, Form form)
        {
            // A null screen fails the test with the domain's log as the message.
            IScreen screen = domain.Loader.GetGraphicalServiceScreen(viewId);
            Assert.True(screen != null, string.Join(Environment.NewLine, domain.Log));
            // The screen is added to the form before Display, and the form is shown and messages
            // are pumped once before any control is read. The panel is taken as the screen's first
            // child control.
            form.Controls.Add((Control)screen);
            screen.Display(null, string.Empty);
            form.Show();
            Application.DoEvents();
            return ((Control)screen).Controls[0];
        }

        private static T Find<T>(Control panel, string name) where T : Control
        {
            // Searches all descendants and takes the first match. A missing name throws when the
            // empty array is indexed instead of answering null, and a control of another type
            // throws at the cast.
            return (T)panel.Controls.Find(name, true)[0];
        }

        private static string Value(ShippedDomain domain, string path)
        {
            // Appends the Value attribute to a parameter path and answers the attribute's AsString
            // text.
            return ElementPath.GetAttribute(path + "|ATB#Value", domain.Kernel).AsString();
        }

        /// <summary>
        /// The field of an IP address control left with this text.
        /// </summary>
        private static void TypeField(IPAddressControlLib.IPAddressControl address, int field, string text)
        {
            ((TextBox[])typeof(IPAddressControlLib.IPAddressControl).GetField("fields", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(address))[field].Text = text;
            // Fields are indexed from 0, so field 3 is the last of the four. The non-public fields
            // array holds one TextBox per field, and OnFieldLeave is invoked for that field after
            // its text is set.
            typeof(IPAddressControlLib.IPAddressControl).GetMethod("OnFieldLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(address, new object[] { field });
        }

        /// <summary>
        /// Presses the Delete button of a channel.
        /// </summary>
        private static void Delete(Control channel)
        {
            // Only the channel's direct children are searched, and every one whose text is Delete
            // is clicked.
            foreach (Control button in channel.Controls)
            {
                if (button.Text == "Delete")
                {
                    ((Button)button).PerformClick();
                }
            }
        }

        [Fact]
        public void BoardPanelsOpenFromTheirModuleWhichIsTheirOwner()
        {
            // Each row gives the domain, then the owner id expected on every panel of that row,
            // then the view ids from index 2 on.
            string[][] views =
            {
                new[] { "ATV71", "DEV#Drive$DEV#ATV71OB", "RsxOBInletProtection_Antijam_FrostView", "RsxOBPump2PIDView", "RsxOBPump2Resets_FaultsView", "rsxOBPump2SavedTimeConfigView",
                    "RsxOBPump2Sensor_FlowLimitationView", "RsxOBPump2StageDestageView", "RsxOBPump2StartSleepSetView" },
                new[] { "ATH2xx", "DEV#Drive$DEV#ATH2xxOB", "ATH2xxDtmOBBacnetSettingView" }
            };
            foreach (string[] domainViews in views)
            {
                // Each row gets its own shipped domain, disposed before the next row, and each
                // view gets a fresh form, so earlier panels are not in its control tree.
                using (ShippedDomain domain = new ShippedDomain(domainViews[0]))
                {
                    for (int i = 2; i < domainViews.Length; i++)
                    {
                        using (Form form = new Form())
                        {
                            Control panel = Open(domain, domainViews[i], form);
                            // The owner read through UI_OWNER_ID_NAME_PROPERTY must be the board's
                            // module, not the drive.
                            Assert.Equal(domainViews[1], ((GUILibraryInterfaces.FunctionalPanel.FunctionalPanel)panel).GetPropertyValue("UI_OWNER_ID_NAME_PROPERTY"));
                            Assert.NotEmpty(panel.Controls);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The I/O scanning lists of the ATV320 Ethernet board (channels of the drive holding an address) and of the
        /// ATV71 Ethernet board (channels of the board holding a parameter code): a channel shows its parameter, and its
        /// Delete button frees it.
        /// </summary>
        [Theory]
        [InlineData("ATV320", "IOScannerView", "OMA1", "tbOCA2Param", "Frequency reference", Atv320Drive + "OMA1", "0")]
        [InlineData("ATV71", "RsxOBEthernetInOutScanView", "IOAI1", "tbIOAO1Param", "Command word", Atv71Board + "Ethernet|PRM#IOAI1", " ")]
        public void ScanningChannelShowsItsParameterAndDeleteFreesIt(string domainId, string viewId, string channel, string output, string outputParameter, string channelPath, string freed)
        {
            using (ShippedDomain domain = new ShippedDomain(domainId))
            using (Form form = new Form())
            {
                Control panel = Open(domain, viewId, form);
                // Before deletion, the channel shows code ETA, address 3201 and parameter Status
                // word on both boards, while the other output box names the parameter given by the
                // data row.
                Assert.Equal(new[] { "ETA", "3201", "Status word" }, new[] { Find<Control>(panel, "tb" + channel + "Code").Text, Find<Control>(panel, "tb" + channel + "Address").Text, Find<Control>(panel, "tb" + channel + "Param").Text });
                Assert.Equal(outputParameter, Find<Control>(panel, output).Text);

                Delete(Find<Control>(panel, channel));

                // The freed value depends on what the channel holds in the model: the ATV320
                // channel holds an address and is freed to 0, and the ATV71 channel holds a
                // parameter code and is freed to a single space. After deletion, the code box is
                // empty and the address box shows 0 on both boards.
                Assert.Equal(freed, Value(domain, channelPath));
                Assert.Equal(new[] { string.Empty, "0" }, new[] { Find<Control>(panel, "tb" + channel + "Code").Text, Find<Control>(panel, "tb" + channel + "Address").Text });
            }
        }

        /// <summary>
        /// A free channel that is given a parameter in the model shows it and its Delete button.
        /// </summary>
        [Theory]
        [InlineData("ATV320", "IOScannerView", "OMA3", Atv320Drive + "OMA3", "3202")]
        [InlineData("ATV71", "RsxOBEthernetInOutScanView", "IOAI2", Atv71Board + "Ethernet|PRM#IOAI2", "RFR")]
        public void ChannelGivenAParameterInTheModelShowsItsDeleteButton(string domainId, string viewId, string channel, string channelPath, string value)
        {
            using (ShippedDomain domain = new ShippedDomain(domainId))
            using (Form form = new Form())
            {
                Control panel = Open(domain, viewId, form);
                // The model is changed with the test as sender, not through the panel. ATV320's
                // channel is given address 3202 and ATV71's the code RFR, and both panels are
                // expected to show the code RFR.
                Assert.True(ElementPath.GetAttribute(channelPath + "|ATB#Value", domain.Kernel).ChangeFromString(this, value));
                // Waits up to about 2 seconds, in 100 rounds of 20 ms, for the code box to show
                // RFR, pumping messages between tries.
                for (int wait = 0; wait < 100 && Find<Control>(panel, "tb" + channel + "Code").Text != "RFR"; wait++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                Assert.Equal("RFR", Find<Control>(panel, "tb" + channel + "Code").Text);
                // The Delete button must be among the channel's direct children and visible.
                Assert.Contains(Find<Control>(panel, channel).Controls.Cast<Control>(), button => button.Text == "Delete" && button.Visible);
            }
        }

        [Fact]
        public void ModbusSettingsShowTheTimeoutAndTheMasterAddressOfTheDrive()
        {
            using (ShippedDomain atv320 = new ShippedDomain("ATV320"))
            using (Form form = new Form())
            {
                Control panel = Open(atv320, "ModbusSettingView", form);

                // The box shows 2.0, and setting it to 3.5 stores 35 in the model, ten times the
                // shown value.
                Assert.Equal(2.0m, Find<NumericUpDown>(panel, "nup_TOUT").Value);
                Assert.Equal("192.168.1.10", Find<Control>(panel, "ipc_IPP").Text);
                Find<NumericUpDown>(panel, "nup_TOUT").Value = 3.5m;
                Assert.Equal("35", Value(atv320, Atv320Drive + "TOUT"));
            }
        }

        [Fact]
        public void EthernetIPScannerSettingsAreEnabledInEthernetIPMode()
        {
            using (ShippedDomain atv320 = new ShippedDomain("ATV320"))
            using (Form form = new Form())
            {
                Control panel = Open(atv320, "EthernetIPsettingView", form);
                Assert.Equal(3201m, Find<NumericUpDown>(panel, "nup_OMA1").Value);
                // The scanner group starts disabled. It is checked again right after ETHM becomes
                // ETHIP, with no message pumping, so the panel has to react during the model
                // change itself.
                Assert.False(Find<GroupBox>(panel, "groupBox2").Enabled);

                ElementPath.GetAttribute(Atv320Drive + "ETHM|ATB#Value", atv320.Kernel).ChangeFromString(this, "ETHIP");

                Assert.True(Find<GroupBox>(panel, "groupBox2").Enabled);
            }
        }

        [Fact]
        public void FaultyDeviceNameIsWrittenTwoCharactersPerPanWord()
        {
            using (ShippedDomain atv320 = new ShippedDomain("ATV320"))
            using (Form form = new Form())
            {
                Control panel = Open(atv320, "FaultyDeviceView", form);
                Assert.Equal("Idle", Find<TextBox>(panel, "FDRStateTextBox").Text);
                TextBox name = Find<TextBox>(panel, "PANTextBox");

                name.Text = "ABCDE";
                // Enter is delivered by invoking the protected OnKeyPress with a carriage return.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(name, new object[] { new KeyPressEventArgs('\r') });

                // Each PAN word holds two characters, the first in the high byte: "AB" gives
                // 65×256+66 = 16706, "CD" gives 67×256+68 = 17220, and the lone "E" gives 69×256 =
                // 17664 with a zero low byte. PAN3, with no characters left, is 0.
                Assert.Equal(new[] { "16706", "17220", "17664", "0" }, new[] { Value(atv320, Atv320Drive + "PAN0"), Value(atv320, Atv320Drive + "PAN1"), Value(atv320, Atv320Drive + "PAN2"), Value(atv320, Atv320Drive + "PAN3") });
            }
        }

        [Fact]
        public void BacnetGatewayShowsAgainWhenTheAddressModeGoesBackToFixedUnderControlParameters()
        {
            using (ShippedDomain ath2xx = new ShippedDomain("ATH2xx"))
            using (Form form = new Form())
            {
                // The control parameters, with AddressMode MANU, are set before the panel opens,
                // so the panel starts from them.
                ElementPath.GetAttribute("ATH2xx#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters", ath2xx.Kernel).ChangeFromString(this,
                    "<CetControlParameters><ParameterGroup id='EthernetParameters' lockedForChanges='false'>" +
                    "<Parameter id='IPAddress' lockedForChanges='false' value='10.0.0.7'/><Parameter id='GatewayAddress' lockedForChanges='false' value='10.0.0.1'/>" +
                    "<Parameter id='Subnet' lockedForChanges='false' value='255.0.0.0'/><Parameter id='AddressMode' lockedForChanges='false' value='MANU'/></ParameterGroup></CetControlParameters>");
                Control panel = Open(ath2xx, "ATH2xxDtmOBBacnetSettingView", form);
                ComboBox mode = Find<ComboBox>(panel, "cmbIPMode");

                // Index 2 hides the gateway address control, and going back to index 0 must show
                // both the gateway control and its label again.
                mode.SelectedIndex = 2;
                Assert.False(Find<Control>(panel, "IPGipAddressControl").Visible);
                mode.SelectedIndex = 0;

                Assert.True(Find<Control>(panel, "IPGipAddressControl").Visible);
                Assert.True(Find<Control>(panel, "lbIPGate").Visible);
            }
        }

        [Fact]
        public void ProfinetPanelShowsTheDriveSettingsAndAChangedServiceIsSaved()
        {
            using (ShippedDomain atv320 = new ShippedDomain("ATV320"))
            using (Form form = new Form())
            {
                Control panel = Open(atv320, "ValleDorOBProfinetSettingView", form);
                Assert.Equal("ATV320-LINE1", Find<TextBox>(panel, "tbDevicename").Text);
                Assert.Equal("00.00.05.56.12.34", Find<TextBox>(panel, "tbMAC").Text);
                Assert.Equal("PROFIdrive", Find<TextBox>(panel, "tbPRFL").Text);

                Find<CheckBox>(panel, "cbEWE").Checked = true;

                // Checking EWE writes it to the model. Save gives the whole saved data, and
                // SavedModel takes the drive module's changed values from it, where EWE's Value
                // must be 1.
                Assert.Matches("<Par setId=\"EWE\">\\s*<Att valueId=\"Value\" value=\"1\"", SavedModel(atv320.Loader.Save(), "DEV#Drive"));
            }
        }

        /// <summary>
        /// The model data of a module in the saved data (the changed values only).
        /// </summary>
        internal static string SavedModel(string saved, string module)
        {
            // Without RegexOptions.Singleline the dot does not cross line breaks, so the module
            // tag and its DeviceParameters data must be on one line. The lazy .*? takes the first
            // such data after the tag, and group 1 is the Base64 text up to the next '<'.
            Match data = Regex.Match(saved, "<Module id=\"" + Regex.Escape(module) + "\">.*?<ZippedModelData modelId=\"DeviceParameters\">([^<]+)<");
            // The Base64 text decodes to a GZip stream, whose content is read as UTF-8 text.
            using (GZipStream zip = new GZipStream(new MemoryStream(Convert.FromBase64String(data.Groups[1].Value)), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void Atv71BoardAddressRefusesAnEmptyOrOutOfRangeFieldAndTakesAGoodOne()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            using (Form form = new Form())
            {
                Control panel = Open(atv71, "RsxOBEthernetIPConfView", form);
                IPAddressControlLib.IPAddressControl address = Find<IPAddressControlLib.IPAddressControl>(panel, "iacIpAddress");
                Assert.Equal("192.168.1.71", address.Text);
                Assert.Equal("ATV71-PUMP1", Find<TextBox>(panel, "tbDHCPDeviceName").Text);

                TypeField(address, 3, "300");
                TypeField(address, 2, string.Empty);
                Assert.Equal("192.168.1.71", address.Text);
                Assert.Equal(new[] { "1", "71" }, new[] { Value(atv71, Atv71Board + "RAM|PRM#EIP3"), Value(atv71, Atv71Board + "RAM|PRM#EIP4") });

                // A valid value in field 3 is written to EIP4.
                TypeField(address, 3, "72");
                Assert.Equal("72", Value(atv71, Atv71Board + "RAM|PRM#EIP4"));
            }
        }

        [Fact]
        public void EmailActivationShowsTheMaskBitsAndWritesThemBack()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            using (Form form = new Form())
            {
                Control panel = Open(atv71, "RsxOBEthernetEmailView", form);
                Assert.True(Find<CheckBox>(panel, "chkDriveFault").Checked);
                Assert.False(Find<CheckBox>(panel, "chkPlcBoardMsg").Checked);
                Assert.Equal("192.168.1.25", Find<Control>(panel, "iacIpServerAddress").Text);

                // OnClick is invoked by reflection on the PLC board message check box. Afterwards,
                // the activation mask in the model is 9.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<CheckBox>(panel, "chkPlcBoardMsg"), new object[] { EventArgs.Empty });

                Assert.Equal("9", Value(atv71, Atv71Board + "RAM|PRM#ACTMAIL"));
            }
        }

        [Fact]
        public void PasswordIsCheckedAgainstTheBoardFileOfTheDrive()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            using (Form form = new Form())
            {
                Control panel = Open(atv71, "RsxOBEthernetPasswordView", form);
                // Once the system device is marked synchronized, the new-user group is disabled.
                ElementPath.GetAttribute("ATV71#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value", atv71.Kernel).ChangeFromString(this, "YES");
                Assert.False(Find<GroupBox>(panel, "groupBoxNewUser").Enabled);

                Find<TextBox>(panel, "tbCurrentUser").Text = "USER";
                Find<TextBox>(panel, "tbCurrentPassword").Text = "USER";
                // The click checks user USER with password USER. Success enables the new-user
                // group and disables the current-user group.
                Find<Button>(panel, "btnCheckPassword").PerformClick();

                Assert.True(Find<GroupBox>(panel, "groupBoxNewUser").Enabled);
                Assert.False(Find<GroupBox>(panel, "groupBoxCurrentUser").Enabled);
            }
        }
    }
}
