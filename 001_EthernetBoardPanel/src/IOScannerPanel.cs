/*
 * Builds the I/O scanning page of an Ethernet board panel: six input channels (OMA1 to OMA6) and
 * six output channels (OCA1 to OCA6). Each channel has a read-only code box, a description label,
 * an address box and an add/delete channel control. LinkInterface binds these boxes, the Ethernet
 * mode combo and the I/O checkbox to drive parameters, and CreateParametersList turns the
 * allowed-parameter enums into lookup tables keyed by address. Picking a parameter on a channel
 * control opens a selection dialog, writes the chosen address to the channel parameter and fills
 * the boxes. Removing a channel writes "0" and clears them. Change notifications from the
 * parameter model come back through the channel-update event and are mapped onto the same boxes.
 * Per-direction dictionaries of assigned channels keep the dialog from offering a parameter twice,
 * and the Ethernet mode, the I/O checkbox and the locked state decide which sections are enabled.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using DD.FM.Architecture;

using RsxOBFunctionalPanel;

using ATV320DtmIOScannerControl = RsxOBFunctionalPanel.AddDeleteChannelParameter;

using EthernetGenericPanel;

using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;

using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
#endregion

namespace EthernetBoardPanel
{
	/// <summary>
	/// Class which defines Modbus Ethernet Board Panel Component.
	/// </summary>
	public partial class IOScannerPanel : EthernetGenericPanel.EthernetGenericPanel
	{
		#region Private Members

		/// <summary>
		/// Set in BuildLayout and needed by ShowParameterSelectionDialog, so the selection dialog
		/// can only open after the layout has been built.
		/// </summary>
		private FunctionsManagerBrick functionManager;

		/// <summary>
		/// Input code boxes in channel order; index 0 is channel 1, which LinkInterface turns into
		/// PRM#OMA1 through nCount + 1.
		/// </summary>
		private readonly TextBox[] tbCode;
		/// <summary>
		/// Output code boxes in channel order; index 0 maps to PRM#OCA1.
		/// </summary>
		private readonly TextBox[] tbOutCode;
		/// <summary>
		/// Input address boxes, indexed like tbCode and bound to the same OMA parameter.
		/// </summary>
		private readonly TextBox[] tbAddress;
		/// <summary>
		/// Input description labels, indexed like tbCode and bound to the same OMA parameter.
		/// </summary>
		private readonly Label[] tbDescription;
		/// <summary>
		/// Output address boxes, indexed like tbOutCode and bound to the same OCA parameter.
		/// </summary>
		private readonly TextBox[] tbOutAddress;
		/// <summary>
		/// Output description labels, indexed like tbOutCode and bound to the same OCA parameter.
		/// </summary>
		private readonly Label[] tbOutDescription;

		/// <summary>
		/// Guards RegisterIOScannerControlEvents so the constructor and BuildLayout can both
		/// request registration without subscribing the handlers twice.
		/// </summary>
		private bool eventsRegistered;

		/// <summary>
		/// Last value passed to EnabledDisabledContols; true means the panel is locked.
		/// UpdateEnableIoScanState and CheckETHMValueAndUpdateUI read it so they never re-enable a
		/// section while the panel is locked.
		/// </summary>
		private bool controlsState;

		/// <summary>
		/// Channel id such as "OMA3" mapped to "mnemo:description:address" for each assigned input
		/// channel. The values are handed to the dialog as the parameters already in use.
		/// </summary>
		private IDictionary<string, string> addedParametersInControl;
		/// <summary>
		/// Same as addedParametersInControl for the output (OCA) channels.
		/// </summary>
		private IDictionary<string, string> addedParametersOutControl;

		/// <summary>
		/// Control parameters attribute which may lock the Ethernet mode selection.
		/// </summary>
		private IAttribute _controlParametersAttribute;

		/// <summary>
		/// Appended to kernel.DomainId to look up the parameter model that holds the
		/// control-parameters lock state.
		/// </summary>
		private string environmentPM = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
		#endregion

		#region Private Fields

		/// <summary>
		/// Number of channels per direction; it must match the six-element control arrays built in
		/// the constructor.
		/// </summary>
		private const int NbParameter = 6;

		#endregion

		#region Public Constructors

		/// <summary>
		/// Public constructor for <see cref="IOScannerPanel"/>.
		/// </summary>
		public IOScannerPanel()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();
			// Subscribes to the channel controls right after they are created; BuildLayout repeats
			// the call, and the eventsRegistered flag turns that repeat into a no-op.
			RegisterIOScannerControlEvents(true);

			// The six arrays below are filled in channel order so that a single index addresses
			// the code, address and description of the same channel.
			tbCode = new[]
							 {
								 tbOMA1Code, tbOMA2Code, tbOMA3Code, tbOMA4Code, tbOMA5Code, tbOMA6Code
							 };

			tbOutCode = new[]
							 {
								 tbOCA1Code, tbOCA2Code, tbOCA3Code, tbOCA4Code, tbOCA5Code, tbOCA6Code
							 };

			tbAddress = new[]
							 {
								 tbOMA1Address, tbOMA2Address, tbOMA3Address, tbOMA4Address, tbOMA5Address, tbOMA6Address
							 };

			tbOutAddress = new[]
							{
								 tbOCA1Address, tbOCA2Address, tbOCA3Address, tbOCA4Address, tbOCA5Address, tbOCA6Address
							 };

			tbDescription = new[]
								{
									tbOMA1Param, tbOMA2Param, tbOMA3Param, tbOMA4Param, tbOMA5Param, tbOMA6Param
								};

			tbOutDescription = new[]
								{
									tbOCA1Param, tbOCA2Param, tbOCA3Param, tbOCA4Param, tbOCA5Param, tbOCA6Param
								};
		}

		/// <summary>
		/// Unsubscribes the channel controls before the base tears down the layout, so assign or
		/// remove clicks are no longer handled afterwards.
		/// </summary>
		public override void DestroyLayout()
		{
			RegisterIOScannerControlEvents(false);
			base.DestroyLayout();
		}

		/// <summary>
		/// Adds or removes OnParameterAssigned and OnControlsRemoved on all twelve channel controls
		/// as one unit; the flag makes each direction idempotent, so repeated register or
		/// unregister calls do nothing.
		/// </summary>
		private void RegisterIOScannerControlEvents(bool register)
		{
			if (register)
			{
				if (eventsRegistered == false)
				{
					OMA1.ParameterAssigned += OnParameterAssigned;
					OMA2.ParameterAssigned += OnParameterAssigned;
					OMA3.ParameterAssigned += OnParameterAssigned;
					OMA4.ParameterAssigned += OnParameterAssigned;
					OMA5.ParameterAssigned += OnParameterAssigned;
					OMA6.ParameterAssigned += OnParameterAssigned;

					OCA1.ParameterAssigned += OnParameterAssigned;
					OCA2.ParameterAssigned += OnParameterAssigned;
					OCA3.ParameterAssigned += OnParameterAssigned;
					OCA4.ParameterAssigned += OnParameterAssigned;
					OCA5.ParameterAssigned += OnParameterAssigned;
					OCA6.ParameterAssigned += OnParameterAssigned;

					OMA1.ControlsRemoved+= OnControlsRemoved;
					OMA2.ControlsRemoved+= OnControlsRemoved;
					OMA3.ControlsRemoved+= OnControlsRemoved;
					OMA4.ControlsRemoved+= OnControlsRemoved;
					OMA5.ControlsRemoved+= OnControlsRemoved;
					OMA6.ControlsRemoved+= OnControlsRemoved;

					OCA1.ControlsRemoved+= OnControlsRemoved;
					OCA2.ControlsRemoved+= OnControlsRemoved;
					OCA3.ControlsRemoved+= OnControlsRemoved;
					OCA4.ControlsRemoved+= OnControlsRemoved;
					OCA5.ControlsRemoved+= OnControlsRemoved;
					OCA6.ControlsRemoved+= OnControlsRemoved;

					eventsRegistered = true;
				}
			}
			else
			{
				if (eventsRegistered)
				{
					OMA1.ParameterAssigned -= OnParameterAssigned;
					OMA2.ParameterAssigned -= OnParameterAssigned;
					OMA3.ParameterAssigned -= OnParameterAssigned;
					OMA4.ParameterAssigned -= OnParameterAssigned;
					OMA5.ParameterAssigned -= OnParameterAssigned;
					OMA6.ParameterAssigned -= OnParameterAssigned;

					OCA1.ParameterAssigned -= OnParameterAssigned;
					OCA2.ParameterAssigned -= OnParameterAssigned;
					OCA3.ParameterAssigned -= OnParameterAssigned;
					OCA4.ParameterAssigned -= OnParameterAssigned;
					OCA5.ParameterAssigned -= OnParameterAssigned;
					OCA6.ParameterAssigned -= OnParameterAssigned;

					OMA1.ControlsRemoved -= OnControlsRemoved;
					OMA2.ControlsRemoved -= OnControlsRemoved;
					OMA3.ControlsRemoved -= OnControlsRemoved;
					OMA4.ControlsRemoved -= OnControlsRemoved;
					OMA5.ControlsRemoved -= OnControlsRemoved;
					OMA6.ControlsRemoved -= OnControlsRemoved;

					OCA1.ControlsRemoved -= OnControlsRemoved;
					OCA2.ControlsRemoved -= OnControlsRemoved;
					OCA3.ControlsRemoved -= OnControlsRemoved;
					OCA4.ControlsRemoved -= OnControlsRemoved;
					OCA5.ControlsRemoved -= OnControlsRemoved;
					OCA6.ControlsRemoved -= OnControlsRemoved;
					

					eventsRegistered = false;
				}
			}
		}


        #endregion

        #region Public Methods

        /// <summary>
        /// Binds or unbinds every control of the page to its drive parameter; linkState is passed
        /// straight to each Link call.
        /// </summary>
        public override void LinkInterface(bool linkState)
		{
			base.LinkInterface(linkState);

			// Ethernet mode combo; its text changes drive CheckETHMValueAndUpdateUI.
			LinkComboBox(linkState, cmb_Ethm, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ETHM|ATB#Value");
			LinkCheckBox(linkState, cb_IO, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IOSA|ATB#Value");
			// Also binds the checkbox's enabled state to the ReadOnly property of the same IOSA
			// parameter.
			LinkCheckBoxEnableState(cb_IO,"ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IOSA|ATB#Value|PPT#ReadOnly");

			// The enum attributes listing which parameters may be scanned in each direction become
			// the address-keyed tables used for display lookups and for the selection dialog.
			var enumInputAttribute = GetParameterListForPanel("ATV320#DEV#Drive$DEV#ATV320OB#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#IOScanning|PRM#IOSCAN_INPARAM|ATB#Value");
			var enumOutputAttribute = GetParameterListForPanel("ATV320#DEV#Drive$DEV#ATV320OB#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#IOScanning|PRM#IOSCAN_OUTPARAM|ATB#Value");

			ParameterInputAddressLabels = CreateParametersList(enumInputAttribute);
			ParameterOutputAddressLabels = CreateParametersList(enumOutputAttribute);
			// For channel n, the code, address and description controls all bind to the same
			// PRM#OMAn or PRM#OCAn value. The label table lets the base render that one value in
			// each control's own form.
			for (var nCount = 0; nCount < NbParameter; nCount++)
			{
				LinkControlGeneric(linkState, tbCode[nCount], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#Value", nCount + 1), ParameterInputAddressLabels);
				LinkControlGeneric(linkState, tbAddress[nCount], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#Value", nCount + 1),ParameterInputAddressLabels);
                LinkControlGeneric(linkState, tbDescription[nCount], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#Value", nCount + 1),ParameterInputAddressLabels);


				LinkControlGeneric(linkState, tbOutCode[nCount], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#Value", nCount + 1),ParameterOutputAddressLabels);
				LinkControlGeneric(linkState, tbOutAddress[nCount], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#Value", nCount + 1),ParameterOutputAddressLabels);
				LinkControlGeneric(linkState, tbOutDescription[nCount], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#Value", nCount + 1),ParameterOutputAddressLabels);
			}
		}

		/// <summary>
		/// Holds parameters which iscanning input allowed.
		/// </summary>
		public IDictionary<string, ParamInfo> ParameterInputAddressLabels { get; private set; }
		/// <summary>
		/// Output counterpart of ParameterInputAddressLabels, built from the IOSCAN_OUTPARAM enum.
		/// </summary>
		public IDictionary<string, ParamInfo> ParameterOutputAddressLabels { get; private set; }

		/// <summary>
		/// Create a parameter list to compare with input and output scanning.
		/// </summary>
		private IDictionary<string, ParamInfo> CreateParametersList(IEnumerableAttribute parameterList)
		{
			// Takes the Modbus address of the current entry; an entry is added only when this is
			// non-zero.
			ushort modbusAddressInputParameter = 0;
			var parametersList = new Dictionary<string, ParamInfo>();
			// A null list yields an empty dictionary, never null, so the lookups in the
			// channel-update handler do not need a null check.
			if (parameterList != null)
			{
				Attribute attribute;
				var uInt16EnumAttribute = parameterList as UInt16EnumAttribute;
				foreach (var displayValue in parameterList.GetPossibleDisplayedValues())
				{
					if (displayValue != null)
					{
						var description = displayValue;
						var code = parameterList.GetCodeValueFromDisplayedValue(displayValue);
						// An address is read only when the list is a UInt16EnumAttribute, by
						// resolving the code through its EnumType<ushort> data type.
						if (uInt16EnumAttribute != null)
						{
							attribute = uInt16EnumAttribute;
							var dataType = attribute.DataType as EnumType<ushort>;
							if (dataType != null && code != null)
							{
								modbusAddressInputParameter = (ushort)dataType.GetValueByCode(code).AsObject();
							}
						}
						// Entries with address 0 or with no code are skipped.
						if (modbusAddressInputParameter != 0 && code != null)
						{
							var paramInfo = new ParamInfo(code, modbusAddressInputParameter, description);
							// The key is the address as trimmed text, for example address 8501
							// gives key "8501". If two entries share an address, the first one
							// stays and the later one is dropped.
							if (parametersList.ContainsKey(modbusAddressInputParameter.ToString().Trim()) == false)
							{
								parametersList.Add(modbusAddressInputParameter.ToString().Trim(), paramInfo);
							}
						}
					}
				}
			}
			return parametersList;
		}

		public Collection<ATV320DtmIOScannerControl> InputScannerAddDeleteControls { get; private set; }
		public Collection<ATV320DtmIOScannerControl> OutputScannerAddDeleteControls { get; private set; }

		/// <summary>
		/// Order matters: events and functionManager must be ready before any channel is assigned,
		/// the lock state is applied before the Ethernet mode logic, and the channel collections
		/// must exist before visibility can be set.
		/// </summary>
		protected override void BuildLayout()
		{
			base.BuildLayout();
			RegisterIOScannerControlEvents(true);
			functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions") as FunctionsManagerBrick;
			ChannelToBeUpdatedInDerivedClassControlEvent += IOScannerPanel_ChannelToBeUpdatedInDerivedClassControlEvent;
			CheckForControlParametersAndUpdateUi();
			// The add/delete collections are filled only once; a later BuildLayout keeps the
			// existing ones.
			if (InputScannerAddDeleteControls == null && OutputScannerAddDeleteControls == null)
			{
				PopulateControlsAndUpdateValuesToPanel();
			}

			// Applies the current Ethernet mode to the I/O checkbox and the section enable state.
			CheckETHMValueAndUpdateUI();
			// Populates the params available for IoScanningControl
			var addedParameters = PopulateIoCollectionDictionary();

			// Re-populated the fetched parameters to IO scanning control.
			if (addedParameters != null)
			{
				// Slot 0 of the returned array holds the input dictionary and slot 1 the output
				// dictionary.
				addedParametersInControl = (IDictionary<string,string>)addedParameters[0];
				addedParametersOutControl = (IDictionary<string,string>)addedParameters[1];
			}
		}

		/// <summary>
		/// The flag has inverted sense: true disables the four areas and false enables them. The
		/// value is kept in controlsState so later mode or checkbox changes respect it.
		/// </summary>
		public override void EnabledDisabledContols(bool state)
		{
			controlsState = state;
			if (state)
			{
				groupBox1.Enabled = false;
				grpInputScannerSection.Enabled = false;
				grpOutputScannerSection.Enabled = false;
				panel1.Enabled = false;
			}
			else
			{
				groupBox1.Enabled = true;
				grpInputScannerSection.Enabled = true;
				grpOutputScannerSection.Enabled = true;
				panel1.Enabled = true;
			}
		}

		/// <summary>
		/// To updated the changes in HMI on notification of changes in attributes.
		/// </summary>
		/// <param name="attributeId"></param>
		/// <param name="attributeValue"></param>
		private void IOScannerPanel_ChannelToBeUpdatedInDerivedClassControlEvent(string attributeId, string attributeValue)
		{
			// Notifications can arrive off the UI thread; the call is re-posted to the UI thread
			// with the same arguments before any control is touched.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => { IOScannerPanel_ChannelToBeUpdatedInDerivedClassControlEvent(attributeId, attributeValue); }));
				return;
			}
			ParamInfo paramInfo = null;
			// attributeId names the channel, such as "OCA2", and selects the output side; any
			// other id is treated as an input channel.
			if (attributeId.StartsWith("OCA"))
			{
				// attributeValue is first matched against the address keys built by
				// CreateParametersList and then resolved through SearchByMbAddress as a fallback.
				ParameterOutputAddressLabels.TryGetValue(attributeValue, out paramInfo);
				if (paramInfo == null)
				{
					paramInfo = SearchByMbAddress(attributeValue);
				}
				
				// To Set the textbox values in HMI, then the add,delete control visibility from them
				if (paramInfo != null)
				{
					if (grpOutputScannerSection.Controls.Count > 0)
					{
						// Controls are looked up by name, so "OCA2" reaches tbOCA2Code,
						// tbOCA2Param and tbOCA2Address from the designer.
						grpOutputScannerSection.Controls["tb" + @attributeId + "Code"].Text = paramInfo.mnemo;
						grpOutputScannerSection.Controls["tb" + @attributeId + "Param"].Text = paramInfo.description;
						grpOutputScannerSection.Controls["tb" + @attributeId + "Address"].Text = paramInfo.mbAddress.ToString();
					}

					// To insert values in dictionary to make sure no duplicate values are shown on other param dialog
					if (addedParametersOutControl != null)
					{
						if (!addedParametersOutControl.ContainsKey(@attributeId))
						{
							// Stored as "mnemo:description:address", the same form that
							// UpdateTextBoxValueInGroup splits on ':'.
							addedParametersOutControl.Add(@attributeId, paramInfo.mnemo + ":" + paramInfo.description + ":" + paramInfo.mbAddress);
						}
						else
						{
							addedParametersOutControl[@attributeId] = paramInfo.mnemo + ":" + paramInfo.description + ":" + paramInfo.mbAddress;
						}
					}
				}
				else
				{
					// Reset the values for delete operation.
					if (grpOutputScannerSection.Controls.Count > 0)
					{
						// With no match, the channel is shown as empty with address "0", the same
						// display OnControlsRemoved produces.
						grpOutputScannerSection.Controls["tb" + @attributeId + "Code"].Text = string.Empty;
						grpOutputScannerSection.Controls["tb" + @attributeId + "Param"].Text = string.Empty;
						grpOutputScannerSection.Controls["tb" + @attributeId + "Address"].Text = "0";
					}
					if (addedParametersOutControl != null && addedParametersOutControl.ContainsKey(@attributeId))
					{
						addedParametersOutControl.Remove(@attributeId);
					}
				}
				// An empty code box hides that channel's add/delete control and a filled one shows
				// it, so visibility is recomputed after every change.
				SetControlVisibility(OutputScannerAddDeleteControls);
			}
			else
			{
				// Input side, mirroring the output branch with the OMA boxes and
				// addedParametersInControl.
				ParameterInputAddressLabels.TryGetValue(attributeValue, out paramInfo);
				if (paramInfo == null)
				{
					paramInfo = SearchByMbAddress(attributeValue);
				}

				if (paramInfo != null)
				{
					if (grpInputScannerSection.Controls.Count > 0)
					{
						grpInputScannerSection.Controls["tb" + @attributeId + "Code"].Text = paramInfo.mnemo;
						grpInputScannerSection.Controls["tb" + @attributeId + "Param"].Text = paramInfo.description;
						grpInputScannerSection.Controls["tb" + @attributeId + "Address"].Text = paramInfo.mbAddress.ToString();
					}

					// To insert values in dictionary to make sure no duplicate values are shown on other param dialog
					if (addedParametersInControl != null)
					{
						if (!addedParametersInControl.ContainsKey(@attributeId))
						{
							addedParametersInControl.Add(@attributeId, paramInfo.mnemo + ":" + paramInfo.description + ":" + paramInfo.mbAddress);
						}
						else
						{
							addedParametersInControl[@attributeId] = paramInfo.mnemo + ":" + paramInfo.description + ":" + paramInfo.mbAddress;
						}
					}
				}
				else
				{
					// Reset the values for delete operation.
					if (grpInputScannerSection.Controls.Count > 0)
					{
						grpInputScannerSection.Controls["tb" + @attributeId + "Code"].Text = string.Empty;
						grpInputScannerSection.Controls["tb" + @attributeId + "Param"].Text = string.Empty;
						grpInputScannerSection.Controls["tb" + @attributeId + "Address"].Text = "0";
					}
					if (addedParametersInControl != null && addedParametersInControl.ContainsKey(@attributeId))
					{
						addedParametersInControl.Remove(@attributeId);
					}
				}
				SetControlVisibility(InputScannerAddDeleteControls);
			}
		}

		/// <summary>
		/// Runs when a channel control asks for a parameter. It opens the dialog for the matching
		/// direction, writes the chosen address to the channel parameter and then updates the boxes
		/// locally.
		/// </summary>
		private void OnParameterAssigned(object sender, EventArgs<string> e)
		{
			string addedParameter = null;
			// The first element of the event value decides the direction; OMA channels use the
			// input tables and everything else uses the output ones.
			if (e.Value[0].ToString().Contains("OMA"))
			{
				// Nothing is shown until LinkInterface and BuildLayout have built both tables;
				// addedParameter then stays null and the method does nothing.
				if (ParameterInputAddressLabels != null && addedParametersInControl != null)
				{
					addedParameter = ShowParameterSelectionDialog(ParameterInputAddressLabels, addedParametersInControl.Values,e.Value[1].ToString());
				}
			}
			else
			{
				if (ParameterOutputAddressLabels != null && addedParametersOutControl != null)
				{
					addedParameter = ShowParameterSelectionDialog(ParameterOutputAddressLabels, addedParametersOutControl.Values,e.Value[1].ToString());
				}
			}
			if (!string.IsNullOrEmpty(addedParameter))
			{
				// The dialog returns "mnemo:description:address", so part 2 is the address, for
				// example "X:Speed:1000" writes "1000".
				SetParameterEditingAttribute(e.Value[0].ToString().Trim(), addedParameter.Split(':')[2].Trim());
				UpdateToTextBoxControl(addedParameter, sender);
			}
		}

		private void UpdateToTextBoxControl(string addedParameter, object sender)
		{
			var sendingControl = sender as ATV320DtmIOScannerControl;
			if (sendingControl != null)
			{
				// For a sender named "OMA4" this gives "tbOMA4", which UpdateTextBoxValueInGroup
				// extends with Code, Param or Address.
				var textboxToUpdate = "tb" + sendingControl?.IOChannelName;
				// The designer tag ("tbOMAnCode" or "tbOCAnCode") picks the group box that holds
				// the channel's boxes.
				if (sendingControl.Tag != null && sendingControl.Tag.ToString().Contains("OMA"))
				{
					UpdateTextBoxValueInGroup(grpInputScannerSection, textboxToUpdate, addedParameter);
				}
				else
				{
					UpdateTextBoxValueInGroup(grpOutputScannerSection, textboxToUpdate, addedParameter);
				}
				
				SetVisibililtyForDeleteControl(sendingControl);
			}
		}

		/// <summary>
		/// A non-empty value is split on ':' into code, description and address. An empty or null
		/// value writes that value to code and description and "0" to the address. The method does
		/// nothing while the group has no controls.
		/// </summary>
		private void UpdateTextBoxValueInGroup(GroupBox groupBox, string textboxToUpdate, string addedParameter)
		{
			if (!string.IsNullOrEmpty(addedParameter) && groupBox.Controls.Count > 0)
			{
				groupBox.Controls[textboxToUpdate + "Code"].Text = addedParameter?.Split(':')[0];
				groupBox.Controls[textboxToUpdate + "Param"].Text = addedParameter?.Split(':')[1];
				groupBox.Controls[textboxToUpdate + "Address"].Text = addedParameter?.Split(':')[2];
			}
			else
			{
				if (groupBox.Controls.Count > 0)
				{
					groupBox.Controls[textboxToUpdate + "Code"].Text = addedParameter;
					groupBox.Controls[textboxToUpdate + "Param"].Text = addedParameter;
					groupBox.Controls[textboxToUpdate + "Address"].Text = "0";
				}
			}
		}

		/// <summary>
		/// *Deletes the inputscanning value.
		/// Triggers when remove button is clicked riggers when remove button of Controls is clicked.
		/// If dialog text displays "" empty value.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnControlsRemoved(object sender, EventArgs<string> e)
		{
			// Removing a channel writes "0" to its parameter and clears its boxes. Because the
			// code box becomes empty, the following visibility step hides the channel's control.
			var removedControl = sender as ATV320DtmIOScannerControl;
			if (removedControl != null)
			{
				var textboxToUpdate = "tb" + removedControl.IOChannelName;

				SetParameterEditingAttribute(removedControl?.IOChannelName, "0");

				if (removedControl.Tag != null && removedControl.Tag.ToString().Contains("OMA"))
				{
					UpdateTextBoxValueInGroup(grpInputScannerSection, textboxToUpdate, string.Empty);
				}
				else
				{
					UpdateTextBoxValueInGroup(grpOutputScannerSection, textboxToUpdate, string.Empty);
				}
				
				SetVisibililtyForDeleteControl(removedControl);
			}
		}

		/// <summary>
		/// Splits the channel controls into input and output collections by their parent panel,
		/// then sets each control's initial visibility from its code box.
		/// </summary>
		private void PopulateControlsAndUpdateValuesToPanel()
		{
			InputScannerAddDeleteControls = new Collection<ATV320DtmIOScannerControl>();
			OutputScannerAddDeleteControls = new Collection<ATV320DtmIOScannerControl>();
			PopulateIoParamSetControlsList(inputPanel);
			PopulateIoParamSetControlsList(outputPanel);
			
			SetControlVisibility(OutputScannerAddDeleteControls);
			SetControlVisibility(InputScannerAddDeleteControls);
		}

		protected void PopulateIoParamSetControlsList(Panel controlPanel)
		{
			// Every child of the panel is added to a collection; in the designer layout each panel
			// holds only the six channel controls.
			foreach (var control in controlPanel?.Controls)
			{
				var ioParamControlToSet = (Control)control as ATV320DtmIOScannerControl;
				// Only a panel named "inputPanel" feeds the input collection; any other panel
				// feeds the output collection.
				if (controlPanel?.Name != null && controlPanel.Name.Equals("inputPanel"))
				{
					InputScannerAddDeleteControls.Add(ioParamControlToSet);
				}
				else
				{
					OutputScannerAddDeleteControls.Add(ioParamControlToSet);
				}
			}
		}

		private void SetControlVisibility(Collection<ATV320DtmIOScannerControl> ioScannerAddDeleteControls)
		{
			foreach (var control in ioScannerAddDeleteControls)
			{
				SetVisibililtyForDeleteControl(control);
			}
		}

		private void SetVisibililtyForDeleteControl(ATV320DtmIOScannerControl control)
		{
			// The tag contains "OMA" only for input channels, so this routes each control to its
			// own group box.
			if (control.Tag != null && control.Tag.ToString().Contains("OMA"))
			{
				SetControlVisibilityToBox(grpInputScannerSection, control);
			}
			else
			{
				SetControlVisibilityToBox(grpOutputScannerSection, control);
			}
		}

		private void SetControlVisibilityToBox(GroupBox groupBox, ATV320DtmIOScannerControl control)
		{
			// The tag is the name of the channel's code box, for example "tbOCA3Code". The control
			// is hidden when that box is empty and shown otherwise, including when the tag is null
			// or the group has no controls.
			if (control.Tag != null && (groupBox.Controls.Count > 0 && groupBox.Controls[control.Tag.ToString()].Text.Equals(string.Empty)))
			{
				control.ControlVisible = false;
			}
			else
			{
				control.ControlVisible = true;
			}
		}

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks for control parameters attribute and updates the HMI based on the change-of-state.
        /// </summary>
        private void CheckForControlParametersAndUpdateUi()
		{
			const string ControlParamsAttribute = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
            const string CommunicationProtocolAttribute= "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol";

            // Needs the kernel and its domain id to find the parameter model; without them the
            // lock state is left unapplied.
            if (null != kernel && null != kernel.DomainId)
			{
				var parameterModel =
					kernel.ElementsProvider.GetElement(kernel.DomainId + environmentPM) as ParametersManagerBrick;
				if (null != parameterModel)
				{
					// The reference is kept in a field because UpdateBasedOnControlParameters
					// reads its text.
					_controlParametersAttribute = parameterModel.GetElement(ControlParamsAttribute) as IAttribute;
					var communicationProtocolAttribute = parameterModel.GetElement(CommunicationProtocolAttribute) as IAttribute;
					if (null != _controlParametersAttribute)
					{
						UpdateBasedOnControlParameters(_controlParametersAttribute);
					}
				}
			}
		}

		/// <summary>
		/// Disables the panel based on the control-parameters.
		/// </summary>
		/// <param name="controlParamAttribute">attribute control parameters ram</param>
		private void UpdateBasedOnControlParameters(IAttribute controlParamAttribute)
		{

            var dVariablesLocked = new Dictionary<string, string>();

			// An empty or null control-parameters value leaves the combo's enabled state
			// unchanged.
			if (controlParamAttribute != null && !string.IsNullOrEmpty(controlParamAttribute.AsString()))
			{

				ReadLockedForChanges(_controlParametersAttribute.AsString(), out dVariablesLocked);
				// Only the EtherNetMode entry is used; its text is parsed as a boolean where true
				// means locked, so the combo is disabled.
				if (dVariablesLocked.ContainsKey("EtherNetMode"))
				{
					UpdateEthernetMode(!Convert.ToBoolean(dVariablesLocked["EtherNetMode"]));
                }
            }
        }
        private void UpdateEthernetMode(bool enableStatus)
        {
            cmb_Ethm.Enabled = enableStatus;
        }

        /// <summary>
        /// After the base handles a linked-data change, a change on the I/O checkbox also updates
        /// the section enable state.
        /// </summary>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
			if (objectId == cb_IO)
			{
				UpdateEnableIoScanState();
			}
		}

		private void UpdateEnableIoScanState()
		{
			// A checked box or a locked panel disables both scanner sections; otherwise both are
			// enabled.
			if (cb_IO.Checked || controlsState)
			{
				grpInputScannerSection.Enabled = false;
				grpOutputScannerSection.Enabled = false;
			}
			else
			{
				grpInputScannerSection.Enabled = true;
				grpOutputScannerSection.Enabled = true;
			}
		}


		/// <summary>
		/// Arguments by position: 0 is the allowed-parameter table, 1 is the values already
		/// assigned, and 2 is the text passed with the channel request. Wrong types reach the
		/// dialog as null because of the as casts.
		/// </summary>
		private string ShowParameterSelectionDialog(params object[] args)
		{
			var result = functionManager.DisplayComplexDialogBox("IOProfileParamSelectionDialog", args[0] as IDictionary<string, ParamInfo>, args[1] as ICollection<string>, args[2] as string);
			// The dialog result is read as an array whose first element is an object array; its
			// first item, as text, is the selection. Any empty level, or empty text, returns null.
			if (result.Length != 0)
			{
				var modalResult = result[0] as object[];
				object[] paramList;
				if (null != modalResult && (paramList = modalResult).Length != 0)
				{
					string selectedParam;
                    if ((selectedParam = paramList[0].ToString()) != string.Empty)
					{
						return selectedParam;
                    }
				}
			}
			return null;
		}
		#endregion

		/// <summary>
		/// Bound in the designer, so it also fires when the combo's text changes through the
		/// parameter link.
		/// </summary>
		private void cmb_Ethm_TextChanged(object sender, EventArgs e)
		{
			CheckETHMValueAndUpdateUI();
		}

		private void CheckETHMValueAndUpdateUI()
		{
			// With nothing selected, the checkbox and sections keep their current state.
			if (cmb_Ethm != null && cmb_Ethm.SelectedItem != null)
			{
				// A mode whose lower-case text contains "et" hides the I/O checkbox and enables
				// the sections unless the panel is locked. For other modes the checkbox is shown
				// and enables the sections only while it is unchecked and the panel is unlocked.
				if (cmb_Ethm.SelectedItem.ToString().ToLowerInvariant().Contains("et"))
				{
					cb_IO.Visible = false;
					if (!controlsState)
					{
						grpInputScannerSection.Enabled = true;
						grpOutputScannerSection.Enabled = true;
					 }
				}
				else if (cb_IO != null)
				{
					cb_IO.Visible = true;
					if (cb_IO.Checked || controlsState)
					{
						grpInputScannerSection.Enabled = false;
						grpOutputScannerSection.Enabled = false;
					}
					else
					{
						grpInputScannerSection.Enabled = true;
						grpOutputScannerSection.Enabled = true;
					}
				}
			}
		}
	}
}
