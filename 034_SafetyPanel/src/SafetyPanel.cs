/*
 * Hosts the drive's safety screen. It refuses to go further when the drive's firmware or
 * communication mode does not match, and otherwise keeps the safety buttons, device information
 * and input summary in step with the drive state. SetKernel must run before BuildLayout, because
 * BuildLayout and every handler dereference the StatesManager that SetKernel creates. BuildLayout
 * runs the compatibility check, subscribes to state-change events, registers parameter links and
 * then derives button enablement from the manager's status flags. A button click disables the
 * action buttons and runs the safety service on a worker thread. The result is marshalled back
 * through Invoke to restore buttons and refresh the input summary.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;
using ParametersManager;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.Architecture;
using System.Threading;
using SafetyUtils;
using System.Collections.Generic;

namespace SafetyPanel
{
	/// <summary>
	/// Safety Panel of the drive
	/// </summary>
	public class SafetyPanel : FunctionalPanel
	{
		#region Class-Fields
		// SafetyUtils object  references
		protected StatesManager statesManager;
		/// <summary>
		/// Built in SetKernel on top of statesManager, so it is null until SetKernel has run.
		/// </summary>
		protected SafetyParametersManager safetyParamManager;

		//motor running attributes reference for locking and unlocking safety button on and off Edit

		protected IAttribute motorRunningAttr;

		//firmware version attribute reference for version compatibility

		protected IAttribute firmwareVersionAttr;
		/// <summary>
		/// Filled by CheckToContinueWithSafetyConfiguration; its text before the first 'I' must
		/// equal that of firmwareVersionAttr for the panel to continue.
		/// </summary>
		protected IAttribute firmwareDispVersionAttr;
		/// <summary>
		/// Its hex value must be "0" for the compatibility check to pass.
		/// </summary>
		protected IAttribute incompatModeAttribute;
		protected IAttribute hmisAttr;
		/// <summary>
		/// Any change of this attribute recomputes button enablement, exactly like
		/// motorRunningAttr.
		/// </summary>
		protected IAttribute currentInjectionAttr;

		//components
		private System.Windows.Forms.Button button;
		/// <summary>
		/// Disposed in Dispose when non-null.
		/// </summary>
		protected System.ComponentModel.IContainer c;
		protected System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		protected System.Windows.Forms.Panel MainSafetyPanel;
		protected System.Windows.Forms.SplitContainer safetySplitContainer;
		protected System.Windows.Forms.GroupBox InformationGroupBox;
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		protected System.Windows.Forms.Label lblComments;
		protected System.Windows.Forms.Label lblEndUserName;
		protected System.Windows.Forms.Label lblCompanyName;
		protected System.Windows.Forms.Label lblMachineName;
		protected System.Windows.Forms.Label lblDeviceSerialNum;
		protected System.Windows.Forms.Label lblDeviceReference;
		protected System.Windows.Forms.Label lblDeviceType;
		protected System.Windows.Forms.Label lblDate;

		/// <summary>
		/// Read-only boxes filled only through the Linker registrations and
		/// NotificationLinkedDataHasChanged.
		/// </summary>
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtDate;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtDeviceType;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtDeviceReference;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtDeviceSerialNumber;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtMachineName;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtCompanyName;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtEndUserName;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtComments;

		protected System.Windows.Forms.GroupBox LISummaryGroupBox;
		/// <summary>
		/// Input summary boxes; ResetBackClor restores their base text and color, and UpdateLI
		/// appends function names and colors them green.
		/// </summary>
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtLI1;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtLI2;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtLI3;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtLI4;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtLI5;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtLI6;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtPWR;

		protected PictureBox pictureBox1;

		protected System.Windows.Forms.GroupBox safetyFunctionsGroupBox;
		protected System.Windows.Forms.Label lblMessage;
		/// <summary>
		/// All safety action buttons share OnButtonClick and are told apart afterwards by their
		/// Name.
		/// </summary>
		protected PSSafetyMockUp.Controls.ThumbNail btnConfigure;
		protected PSSafetyMockUp.Controls.ThumbNail btnModifyPassword;
		protected PSSafetyMockUp.Controls.ThumbNail btnResetPassword;
		protected PSSafetyMockUp.Controls.ThumbNail btnResetSafety;
		protected System.Windows.Forms.Label lblSTO;
		/// <summary>
		/// Linked labels whose text is read from the matching statesManager attribute rather than
		/// from the notified value.
		/// </summary>
		protected GUILibrary.Controls.WindowsForms.PSLabel lblSS1Val;
		protected GUILibrary.Controls.WindowsForms.PSLabel lblSLSVal;
		protected GUILibrary.Controls.WindowsForms.PSLabel lblSTOVal;
		protected System.Windows.Forms.PictureBox SSTPictureBox;
		protected System.Windows.Forms.Label lblSSTDescription;
		protected System.Windows.Forms.Label lblSS1;
		protected System.Windows.Forms.PictureBox SLSPictureBox;
		protected System.Windows.Forms.Label lblSLSDescription;
		protected System.Windows.Forms.Label lblSLS;
		protected System.Windows.Forms.PictureBox STOPictureBox;
		protected System.Windows.Forms.Label lblSTODescription;
		protected PSSafetyMockUp.Controls.ThumbNail btnDuplicate;
		protected PSSafetyMockUp.Controls.ThumbNail btnCreateConf;
		protected System.Windows.Forms.GroupBox grpSafetyConf;
		protected System.Windows.Forms.GroupBox grpSafetyPassword;
		protected System.Windows.Forms.Label lblFreqSS1InBase;
		protected System.Windows.Forms.Label lblTimeSS1InBase;
		protected System.Windows.Forms.Label label3;
		protected System.Windows.Forms.Label label4;
		protected System.Windows.Forms.Label lblTimeSLS;
		protected System.Windows.Forms.Label lblFrequencySLS;
		protected System.Windows.Forms.Label lblErrandStop1SLS;
		protected System.Windows.Forms.Label lblActualFreqSLS;
		public System.Windows.Forms.Label label5;
		protected System.Windows.Forms.Label label6;
		protected System.Windows.Forms.Label label7;
		protected System.Windows.Forms.Label label8;
		protected GUILibrary.Controls.WindowsForms.PSTextBox txtLO1;
		protected PSSafetyMockUp.Controls.ThumbNail btnImport;
		protected System.Windows.Forms.Panel safetyFunctionsPanel;

		/// <summary>
		/// Baseline DPI; only when the screen differs from it does any scaling happen.
		/// </summary>
		protected const int WIN_NORMAL_DPI = 96;
		/// <summary>
		/// Set only in ScaleControl on a non-baseline screen; the manual passes in BuildLayout
		/// multiply by it.
		/// </summary>
		protected SizeF scaleFactor;
		/// <summary>
		/// Keeps the manual shift and resize from being applied again when BuildLayout runs more
		/// than once.
		/// </summary>
		protected Boolean bIsScaled = false;
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public SafetyPanel()
		{
			// Builds only the controls; statesManager is still null here, so no status-dependent
			// code can run yet.
			InitializeComponent();
		}

		#endregion

		#region Methods

		#region Inherited Methods

		/// <summary>
		/// Set the dependency of the kernel
		/// </summary>
		/// <param name="kernel_m">the kernel</param>
		public override void SetKernel(IKernel kernel_m)
		{
			// The state managers are created after the base call, so BuildLayout must come after
			// this method.
			base.SetKernel(kernel_m);

			// Instanciate the StatesManager
			statesManager = new StatesManager(kernel_m);
			// Instanciate the SafetyParamtersManager
			safetyParamManager = new SafetyParametersManager(statesManager);

		}

		/// <summary>
		/// This method is called just before that the control has been scaled. Place here the code to be executed before
		/// the scaling.
		/// </summary>
		/// <param name="factor">The factor by which the height and width of the control will be scaled.</param>
		/// <param name="specified">A value representing the bounds that were specified in the setBoundsCore call.</param>
		protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
		{
			//code place here should manage the scaling mode activated instead of always to be scaled
			if (CreateGraphics().DpiX != WIN_NORMAL_DPI || CreateGraphics().DpiY != WIN_NORMAL_DPI)
			{
				// Base scaling and the recorded factor are skipped entirely at the baseline DPI,
				// which leaves scaleFactor at its default.
				base.ScaleControl(factor, specified);
				scaleFactor = factor;
			}
		}

		/// <summary>
		/// Load the Ihm of the panel
		/// </summary>
		/// <param name="context">the context (normal/compact/ultracompact)</param>
		public override void BuildLayout(string context)
		{
			// Function captions and descriptions come from resources every time the layout is
			// built, even when the compatibility check below fails.
			base.BuildLayout(context);
			lblSTO.Text = global::SafetyPanel.Properties.Resources.STO_Description + " :";
			lblSLS.Text = global::SafetyPanel.Properties.Resources.SLS_Description + " :";
			lblSS1.Text = global::SafetyPanel.Properties.Resources.SS1_Description + " :";
			lblMessage.Text = global::SafetyPanel.Properties.Resources.SAFETY_CONFIGURE_INFO;

			//Initialize the Safety status definition
			lblSTODescription.Text = global::SafetyPanel.Properties.Resources.STO_Definition;
			lblSLSDescription.Text = global::SafetyPanel.Properties.Resources.SLS_Definition;
			lblSSTDescription.Text = global::SafetyPanel.Properties.Resources.SS1_Definition;

			// On an incompatible drive nothing below runs: no subscriptions, no links and no LI
			// summary, and DisplayIncompatibleMessage has already disabled the configuration
			// controls.
			if (CheckToContinueWithSafetyConfiguration())
			{

				//Get the attribute  of motorrunning for enabilting the safety buttons
				motorRunningAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");
				// The handler ignores the new value and simply recomputes all button states from
				// statesManager.
				motorRunningAttr.ValueChanged += new IAttributeValueChangedHandler(motorRunningAttr_ValueChanged);

				//Get the attribute  of current injection for enabilting the safety buttons
				currentInjectionAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");
				currentInjectionAttr.ValueChanged += new IAttributeValueChangedHandler(currentInjectionAttr_ValueChanged);

				//Register for the different attribute changes event
				statesManager.ConnectinSateChange += new ConnectAttributeValueChangedHandler(statesManager_ConnectinSateChange);
				statesManager.SafetyPasswordSateChange += new SafetyPasswordStatusAttributeValueChangedHandler(statesManager_SafetyPasswordSateChange);
				statesManager.SafetySateChange += new SafetyStatusAttributeValueChangedHandler(statesManager_SafetySateChange);
				statesManager.SynchronizationSateChange += new SynchronizationAttributeValueChangedHandler(statesManager_SynchronizationSateChange);

				//Initialize the safety panel state
				statesManager.InitializeSafeyStatus();

				//Initialize safety password state
				statesManager.InitializeSafetyPassworsStatus();

				//Initialize connection state
				statesManager.InitializeConnectionStatus();

				//Initialize the values of Safety parameters
				LinkInformationFromDeviceParameters(true);

				//Initialize safety functions state
				InitializeButtonStates();

				//Load the value of the LI Buttons
				LoadLISummary();

				// The DPI test mirrors ScaleControl, so scaleFactor has been set whenever this
				// branch runs.
				if (!bIsScaled)
				{
					if (CreateGraphics().DpiX != WIN_NORMAL_DPI || CreateGraphics().DpiY != WIN_NORMAL_DPI)
					{
						// Moves the functions area horizontally, then resizes the four buttons;
						// bIsScaled then stops repeats.
						ShiftControlsByScaleFactor();
						ScaleSaftyButtons();
						bIsScaled = true;
					}
				}
			}
		}

		/// <summary>
		/// Returns false after showing a warning when the drive is incompatible. When any of the
		/// three attributes is missing, nothing is checked and the result is true. It is called
		/// again on every synchronization change, so the dialog can reappear.
		/// </summary>
		private Boolean CheckToContinueWithSafetyConfiguration()
		{
			Boolean canContinue = true;
			firmwareVersionAttr = (IAttribute)statesManager.SystemDeviceBrick.ParametersManager.GetElement("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version");
			firmwareDispVersionAttr = (IAttribute)statesManager.SystemDeviceBrick.ParametersManager.GetElement("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Displayed Version");
			incompatModeAttribute = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#CompatibilityMode|ATB#value");
			if (firmwareDispVersionAttr != null && firmwareVersionAttr != null && incompatModeAttribute != null)
			{
				// Only the text before the first 'I' is compared; for example "1.5IE10" and
				// "1.5IE12" both reduce to "1.5" and match. A version without 'I' is compared
				// whole.
				if (!firmwareDispVersionAttr.AsString().Split('I')[0].Equals(firmwareVersionAttr.AsString().Split('I')[0]))
				{
					// Both version texts are passed for the two placeholders of the resource
					// message.
					DisplayIncompatibleMessage(Properties.Resources.ImcompatibleDriveMessage1, firmwareDispVersionAttr.AsString(), firmwareVersionAttr.AsString());
					canContinue = false;
				}
				else if (!incompatModeAttribute.AsHexString().Equals("0"))
				{
					// A mode mismatch reuses the same message with both placeholders filled by
					// empty strings.
					DisplayIncompatibleMessage(Properties.Resources.ImcompatibleDriveMessage1, string.Empty, string.Empty);
					canContinue = false;
				}
			}
			return canContinue;
		}

		/// <summary>
		/// Shows a modal OK warning through the device's function manager. It then disables the
		/// configuration group, the password group and the import button.
		/// </summary>
		private void DisplayIncompatibleMessage(String imcompatibleDriveMessage1, String firmwareDisplayed, String firmwareVersion)
		{
			DD.FM.MsgConf msgConfig = new DD.FM.MsgConf();
			msgConfig.title = Properties.Resources.IncompatibilityWarning;
			msgConfig.iconType = DD.FM.MsgIco.msgIcoWarning;
			msgConfig.buttonsList = DD.FM.MsgStyle.msgButtonsOk;
			List<String> message = new List<string>();
			// The message list carries a single formatted line.
			message.Add(string.Format(imcompatibleDriveMessage1, firmwareDisplayed, firmwareVersion));
			statesManager.SystemDeviceBrick.functionManager.DisplayMessageDialogBox(msgConfig, message);
			// Disabling the group boxes also disables every button inside them, whatever
			// InitializeButtonStates later sets on the buttons themselves.
			grpSafetyConf.Enabled = false;
			grpSafetyPassword.Enabled = false;
			btnImport.Enabled = false;
		}

		/// <summary>
		/// Scales Top, Width and Height of the four buttons but not Left. Math.Round uses banker's
		/// rounding; for example Top 42 with a height factor of 1.25 gives 52.5, which becomes 52.
		/// </summary>
		private void ScaleSaftyButtons()
		{
			btnConfigure.Top = (int)Math.Round(btnConfigure.Top * scaleFactor.Height);
			btnConfigure.Width = (int)Math.Round(btnConfigure.Width * scaleFactor.Width);
			btnConfigure.Height = (int)Math.Round(btnConfigure.Height * scaleFactor.Height);
			btnModifyPassword.Top = (int)Math.Round(btnModifyPassword.Top * scaleFactor.Height);
			btnModifyPassword.Width = (int)Math.Round(btnModifyPassword.Width * scaleFactor.Width);
			btnModifyPassword.Height = (int)Math.Round(btnModifyPassword.Height * scaleFactor.Height);
			btnResetPassword.Top = (int)Math.Round(btnResetPassword.Top * scaleFactor.Height);
			btnResetPassword.Width = (int)Math.Round(btnResetPassword.Width * scaleFactor.Width);
			btnResetPassword.Height = (int)Math.Round(btnResetPassword.Height * scaleFactor.Height);
			btnResetSafety.Top = (int)Math.Round(btnResetSafety.Top * scaleFactor.Height);
			btnResetSafety.Width = (int)Math.Round(btnResetSafety.Width * scaleFactor.Width);
			btnResetSafety.Height = (int)Math.Round(btnResetSafety.Height * scaleFactor.Height);

		}

		/// <summary>
		/// Multiplies Left of each direct child of safetyFunctionsGroupBox. The designer adds only
		/// safetyFunctionsPanel to it, so the whole panel moves; Left 10 at factor 1.25 gives 12.5,
		/// which becomes 12.
		/// </summary>
		private void ShiftControlsByScaleFactor()
		{
			foreach (Control control in safetyFunctionsGroupBox.Controls)
			{
				control.Left = (int)Math.Round(control.Left * scaleFactor.Width);
			}
		}

		/// <summary>
		/// Initalise the state of the safety bouttons
		/// </summary>
		protected void InitializeButtonStates()
		{
			// Everything is first reset to a baseline so that a status turning false disables its
			// buttons again; btnConfigure is the only one always enabled, and btnImport is left
			// untouched.
			btnConfigure.Enabled = true;
			btnModifyPassword.Enabled = false;
			btnResetPassword.Enabled = false;
			btnResetSafety.Enabled = false;
			btnCreateConf.Enabled = false;
			btnDuplicate.Enabled = false;

			// Without a connection only btnConfigure stays enabled.
			if (statesManager.ConnectionStatus)
			{
				btnCreateConf.Enabled = true;
				btnDuplicate.Enabled = true;

				// Password buttons need both a connection and a true password status.
				if (statesManager.SafetyPasswordStatus)
				{
					btnResetPassword.Enabled = true;
					btnModifyPassword.Enabled = true;
				}

				// Reset safety needs both a connection and a true safety status.
				if (statesManager.SafetyStatus)
				{
					btnResetSafety.Enabled = true;
				}

			}

		}

		/// <summary>
		/// Only the synchronization handler calls this, so import availability changes on
		/// synchronization and not on a bare connection change.
		/// </summary>
		protected void InitializeImportButtonState()
		{
			if (statesManager.ConnectionStatus)
			{
				btnImport.Enabled = true;
			}
			else
			{
				btnImport.Enabled = false;
			}
		}
		/// <summary>
		/// Event handler for attribute value changed event.
		/// To be called when communication with the drive is established
		/// So, if the drive is connected before opening safety panel, events won't be raised so explicit call
		/// should be allowed
		/// </summary>
		/// <param name="attribute">Attribute</param>
		private void currentInjectionAttr_ValueChanged(object sender, IAttribute attribute)
		{
			// The event's attribute is ignored; only a full recomputation is done.
			InitializeButtonStates();
		}

		/// <summary>
		/// Event handler for attribute value changed event
		/// To be called when communication with the drive is established
		/// So, if the drive is connected before opening safety panel, events won't be raised so explicit call
		/// should be allowed
		/// </summary>
		/// <param name="attribute">Attribute</param>
		private void motorRunningAttr_ValueChanged(object sender, IAttribute attribute)
		{
			InitializeButtonStates();
		}


		/// <summary>
		/// A connection change also rebuilds the input summary from the current function
		/// assignments.
		/// </summary>
		private void statesManager_ConnectinSateChange(object sender, ConnectionStateArg e)
		{
			InitializeButtonStates();
			UpdateLIOnConfigureSetSafety();
		}

		private void statesManager_SafetySateChange(object sender, SafetyStateArg e)
		{
			InitializeButtonStates();
		}

		private void statesManager_SafetyPasswordSateChange(object sender, SafetyPasswordStateArg e)
		{
			InitializeButtonStates();
		}


		/// <summary>
		/// Re-runs the compatibility check on each synchronization; when it fails, button and
		/// import states are left as they were.
		/// </summary>
		private void statesManager_SynchronizationSateChange(object sender, SynchronizationStateArg e)
		{
			// If the drive version is not compatible, do not deserialize
			if (CheckToContinueWithSafetyConfiguration())
			{
				InitializeButtonStates();
				InitializeImportButtonState();
			}
		}


		/// <summary>
		/// Unload the panel
		/// </summary>
		public override void Unload()
		{
			// Links are removed before the base unload so no notification targets the controls
			// after the panel goes away.
			LinkInformationFromDeviceParameters(false);

			base.Unload();
		}

		/// <summary>
		/// Link the variables of the model.
		/// </summary>
		protected virtual void LinkInformationFromDeviceParameters(Boolean linkSate)
		{
			// Each control is its own link key; NotificationLinkedDataHasChanged later receives
			// that same control as objectId.
			if (linkSate)
			{
				// The first eight paths feed the read-only information boxes from the device's
				// safety information parameter.
				base.Linker.RegisterLink(txtDate, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DateTime");
				base.Linker.RegisterLink(txtDeviceType, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceType");
				base.Linker.RegisterLink(txtDeviceReference, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceReference");
				base.Linker.RegisterLink(txtDeviceSerialNumber, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceSerialNumber");
				base.Linker.RegisterLink(txtMachineName, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#MachineName");
				base.Linker.RegisterLink(txtCompanyName, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#CompanyName");
				base.Linker.RegisterLink(txtEndUserName, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#EndUserName");
				base.Linker.RegisterLink(txtComments, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#FreeComments");
				//Registering for the fields under the safety functions group box.
				base.Linker.RegisterLink(lblSTOVal, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#Value");
				base.Linker.RegisterLink(lblSLSVal, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#Value");
				base.Linker.RegisterLink(lblSS1Val, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#Value");
			}
			else
			{
				base.Linker.UnRegisterLink(txtDate);
				base.Linker.UnRegisterLink(txtDeviceType);
				base.Linker.UnRegisterLink(txtDeviceReference);
				base.Linker.UnRegisterLink(txtDeviceSerialNumber);
				base.Linker.UnRegisterLink(txtMachineName);
				base.Linker.UnRegisterLink(txtCompanyName);
				base.Linker.UnRegisterLink(txtEndUserName);
				base.Linker.UnRegisterLink(txtComments);
				base.Linker.UnRegisterLink(lblSTOVal);
				base.Linker.UnRegisterLink(lblSLSVal);
				base.Linker.UnRegisterLink(lblSS1Val);
			}
		}

		/// <summary>
		/// Notifies that a linked data has changed. This method must be implemented for linked parameters.
		/// </summary>
		/// <param name="objectId"> Label identifier </param>
		/// <param name="newValue">the new value</param>
		public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			// Safety functions values updated in the safety functions group box
			if (objectId.GetType() == typeof(GUILibrary.Controls.WindowsForms.PSLabel))
			{
				// The exact-type test means a subclass of PSLabel reaches neither branch; only the
				// three value labels are handled, and any other label is ignored.
				GUILibrary.Controls.WindowsForms.PSLabel label = objectId as GUILibrary.Controls.WindowsForms.PSLabel;
				if (label == lblSTOVal)
				{
					// The displayed value is re-read from the attribute, so newValue is not used
					// for labels.
					lblSTOVal.Text = statesManager.STOAValAttr.AsDisplayedValue();
					return;
				}
				if (label == lblSLSVal)
				{
					lblSLSVal.Text = statesManager.SLSAValAttr.AsDisplayedValue();
					return;
				}
				if (label == lblSS1Val)
				{
					lblSS1Val.Text = statesManager.SS1AValAttr.AsDisplayedValue();
					return;
				}
				return;
			}
			else if (objectId.GetType() == typeof(GUILibrary.Controls.WindowsForms.PSTextBox))
			{
				// For the eight information boxes newValue.ToString() is shown directly; a null
				// newValue throws at that call.
				GUILibrary.Controls.WindowsForms.PSTextBox txtbox = objectId as GUILibrary.Controls.WindowsForms.PSTextBox;
				if (txtbox == txtDate)
				{
					txtDate.Text = newValue.ToString();
					return;
				}
				if (txtbox == txtDeviceType)
				{
					txtDeviceType.Text = newValue.ToString();
					return;
				}
				if (txtbox == txtDeviceReference)
				{
					txtDeviceReference.Text = newValue.ToString();
					return;
				}
				if (txtbox == txtDeviceSerialNumber)
				{
					txtDeviceSerialNumber.Text = newValue.ToString();
					return;
				}
				if (txtbox == txtMachineName)
				{
					txtMachineName.Text = newValue.ToString();
					return;
				}
				if (txtbox == txtCompanyName)
				{
					txtCompanyName.Text = newValue.ToString();
					return;
				}
				if (txtbox == txtEndUserName)
				{
					txtEndUserName.Text = newValue.ToString();
					return;
				}
				if (txtbox == txtComments)
				{
					txtComments.Text = newValue.ToString();
					return;
				}
			}
		}

		/// <summary>
		/// Event handler for the safty button click
		/// </summary>
		/// <param name="sender">Button</param>
		/// <param name="e">Event argument</param>
		private void OnButtonClick(object sender, System.EventArgs e)
		{
			// The panel itself is also wired to this handler in InitializeComponent; clicks that
			// do not come from a Button return here.
			if (!(sender is Button))
			{
				return;
			}
			// Stored in a field so that the worker thread and its UI callback know which button
			// started the service.
			button = (Button)sender;
			// Only the clicked button and the four configure, password and reset buttons are
			// disabled; create, duplicate and import stay as they were unless one of them was
			// clicked.
			button.Enabled = false;
			btnConfigure.Enabled = false;
			btnModifyPassword.Enabled = false;
			btnResetPassword.Enabled = false;
			btnResetSafety.Enabled = false;
			//Launch the safety services on an independent thread
			Thread safetyServicesThread = new Thread(LaunhSafetyServices);
			safetyServicesThread.Start();
		}

		/// <summary>
		/// Intialize the safety services
		/// </summary>
		private void LaunhSafetyServices()
		{
			// When the service is not registered, the method returns without re-enabling the
			// buttons disabled in OnButtonClick.
			if (kernel.ServicesManager.SynchronousServiceRegistered("SafetyServicesManager"))
			{
				// The service receives the states manager and the clicked button; element 0 of its
				// result is read as the outcome.
				object[] outparams = kernel.ServicesManager.ExecuteInternalService("SafetyServicesManager", new object[] { statesManager, button });
				Boolean status;
				try
				{
					// An int result maps 0 to false and any other value to true; anything else is
					// cast to Boolean.
					if (outparams[0].GetType() == typeof(int))
					{
						if ((int)outparams[0] == 0)
						{
							status = false;
						}
						else
						{
							status = true;
						}
					}
					else
					{
						status = (Boolean)outparams[0];
					}
				}
				catch (System.InvalidCastException)
				{
					// On a result that cannot be cast, buttons are restored on the UI thread and
					// the per-button steps are skipped.
					this.Invoke((MethodInvoker)InitializeButtonStates);
					return;
				}
				// Invoke blocks the worker until the UI thread has run this block.
				this.Invoke((MethodInvoker)delegate
				{
				// Button states are recomputed first, and the per-button steps then override that
				// result.
				InitializeButtonStates();
				// After a reset-password attempt the button stays disabled on success and is
				// re-enabled on failure, whatever the password status says.
				if (button.Name.Equals("btnResetPassword") & status)
				{
					button.Enabled = false;
				}
				else if (button.Name.Equals("btnResetPassword") && !status)
				{
					button.Enabled = true;
				}

				if (button.Name.Equals("btnResetSafety") & status)
				{
					// A successful safety reset clears the input summary without reading the
					// function assignments again.
					UpdateLIOnReSetSafety();
				}
				// Configure and duplicate rebuild the summary whatever the result, since the
				// assignments may have changed.
				if (button.Name.Equals("btnConfigure") || button.Name.Equals("btnDuplicate"))
				{
					UpdateLIOnConfigureSetSafety();
				}
				if (button.Name.Equals("btnImport"))
				{
					// Import has to be re-enabled here, because InitializeButtonStates never
					// touches it.
					button.Enabled = true;
				}
				});
			}
		}

		//Update the LI summary box on the reset
		protected void UpdateLIOnReSetSafety()
		{
			// Equivalent to ResetBackClor alone, with no function suffixes applied.
			ResetBackClor();
		}

		//Reset the back clor of control to input circuit physical input default colour
		private void ResetBackClor()
		{
			// Restores the base captions so the ": STO" style suffixes added by UpdateLI do not
			// pile up across refreshes.
			txtLI1.Text = "LI1";
			txtLI2.Text = "LI2";
			txtLI3.Text = "LI3";
			txtLI4.Text = "LI4";
			txtLI5.Text = "LI5";
			txtLI6.Text = "LI6";
			txtPWR.Text = "STO";
			txtLO1.Text = "LO1";
			Color color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))),
									((int)(((byte)(210)))),
									((int)(((byte)(0)))));

			// The same RGB color the designer assigns to every input box.
			txtPWR.BackColor = color;
			txtLO1.BackColor = color;
			txtLI6.BackColor = color;
			txtLI5.BackColor = color;
			txtLI4.BackColor = color;
			txtLI3.BackColor = color;
			txtLI2.BackColor = color;
			txtLI1.BackColor = color;
		}

		/// <summary>
		/// Resets first, then applies STO, SLS and SS1 in that order. If two functions use the same
		/// value, for example both STO and SLS at "L34", LI3 ends up reading "LI3: STO: SLS".
		/// </summary>
		protected virtual void UpdateLIOnConfigureSetSafety()
		{

			ResetBackClor();
			string strSTO = statesManager.STOAValAttr.AsDisplayedValue();
			string strSLS = statesManager.SLSAValAttr.AsDisplayedValue();
			string strSS1 = statesManager.SS1AValAttr.AsDisplayedValue();

			UpdateLI(strSTO, "STO");
			UpdateLI(strSLS, "SLS");
			UpdateLI(strSS1, "SS1");
			
		}

		private void LoadLISummary()
		{
			UpdateLIOnConfigureSetSafety();
		}

		/// <summary>
		/// Maps one assignment value to the boxes it occupies, turning them green and appending ":
		/// " plus type. "NO" and any value not listed change nothing.
		/// </summary>
		protected void UpdateLI(string value, string type)
		{
			{
				if (!value.Equals("NO"))
				{
					// Each listed value marks a fixed pair or single box; "L3PW" pairs LI3 with
					// the STO box, and "PWRM" marks the STO box alone.
					if (value.Equals("L34"))
					{
						txtLI3.BackColor = Color.Green;
						txtLI4.BackColor = Color.Green;
						txtLI3.Text += ": " + type;
						txtLI4.Text += ": " + type;
					}
					else if (value.Equals("L56"))
					{
						txtLI5.BackColor = Color.Green;
						txtLI6.BackColor = Color.Green;
						txtLI5.Text += ": " + type;
						txtLI6.Text += ": " + type;
					}
					else if (value.Equals("L3PW"))
					{
						txtLI3.BackColor = Color.Green;
						txtPWR.BackColor = Color.Green;
						txtLI3.Text += ": " + type;
						txtPWR.Text += ": " + type;
					}
					else if (value.Equals("PWRM"))
					{
						txtPWR.BackColor = Color.Green;
						txtPWR.Text += ": " + type;
					}
					else if (value.Equals("1") && type == "GDL")
					{
						txtLO1.BackColor = Color.Green;
						txtLO1.Text += ": " + type;
					}
				}
			}
		}
		#endregion

		private void txtLI4_TextChanged(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit dispose, not from a finalizer.
			if (disposing && (c != null))
			{
				c.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyPanel));
			this.safetySplitContainer = new System.Windows.Forms.SplitContainer();
			this.InformationGroupBox = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.lblComments = new System.Windows.Forms.Label();
			this.lblEndUserName = new System.Windows.Forms.Label();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.lblMachineName = new System.Windows.Forms.Label();
			this.lblDeviceSerialNum = new System.Windows.Forms.Label();
			this.lblDeviceReference = new System.Windows.Forms.Label();
			this.lblDeviceType = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.txtDate = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtDeviceType = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtDeviceReference = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtDeviceSerialNumber = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtMachineName = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtCompanyName = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtEndUserName = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtComments = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.LISummaryGroupBox = new System.Windows.Forms.GroupBox();
			this.txtLO1 = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtLI1 = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtLI2 = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtLI3 = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtLI4 = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtLI5 = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtLI6 = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.txtPWR = new GUILibrary.Controls.WindowsForms.PSTextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.safetyFunctionsGroupBox = new System.Windows.Forms.GroupBox();
			this.safetyFunctionsPanel = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblFreqSS1InBase = new System.Windows.Forms.Label();
			this.lblTimeSS1InBase = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblTimeSLS = new System.Windows.Forms.Label();
			this.lblFrequencySLS = new System.Windows.Forms.Label();
			this.lblErrandStop1SLS = new System.Windows.Forms.Label();
			this.grpSafetyPassword = new System.Windows.Forms.GroupBox();
			this.btnModifyPassword = new PSSafetyMockUp.Controls.ThumbNail();
			this.btnResetPassword = new PSSafetyMockUp.Controls.ThumbNail();
			this.lblSS1Val = new GUILibrary.Controls.WindowsForms.PSLabel();
			this.lblSLSVal = new GUILibrary.Controls.WindowsForms.PSLabel();
			this.lblSTOVal = new GUILibrary.Controls.WindowsForms.PSLabel();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SSTPictureBox = new System.Windows.Forms.PictureBox();
			this.lblSSTDescription = new System.Windows.Forms.Label();
			this.SLSPictureBox = new System.Windows.Forms.PictureBox();
			this.lblSLSDescription = new System.Windows.Forms.Label();
			this.STOPictureBox = new System.Windows.Forms.PictureBox();
			this.lblSTODescription = new System.Windows.Forms.Label();
			this.lblSTO = new System.Windows.Forms.Label();
			this.lblSLS = new System.Windows.Forms.Label();
			this.lblSS1 = new System.Windows.Forms.Label();
			this.grpSafetyConf = new System.Windows.Forms.GroupBox();
			this.btnImport = new PSSafetyMockUp.Controls.ThumbNail();
			this.btnDuplicate = new PSSafetyMockUp.Controls.ThumbNail();
			this.btnCreateConf = new PSSafetyMockUp.Controls.ThumbNail();
			this.btnConfigure = new PSSafetyMockUp.Controls.ThumbNail();
			this.btnResetSafety = new PSSafetyMockUp.Controls.ThumbNail();
			this.lblActualFreqSLS = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.MainSafetyPanel = new System.Windows.Forms.Panel();
			this.safetySplitContainer.Panel1.SuspendLayout();
			this.safetySplitContainer.Panel2.SuspendLayout();
			this.safetySplitContainer.SuspendLayout();
			this.InformationGroupBox.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.LISummaryGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.safetyFunctionsGroupBox.SuspendLayout();
			this.safetyFunctionsPanel.SuspendLayout();
			this.grpSafetyPassword.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SSTPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SLSPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.STOPictureBox)).BeginInit();
			this.grpSafetyConf.SuspendLayout();
			this.MainSafetyPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// safetySplitContainer
			// 
			resources.ApplyResources(this.safetySplitContainer, "safetySplitContainer");
			this.safetySplitContainer.Name = "safetySplitContainer";
			// 
			// safetySplitContainer.Panel1
			// 
			resources.ApplyResources(this.safetySplitContainer.Panel1, "safetySplitContainer.Panel1");
			this.safetySplitContainer.Panel1.Controls.Add(this.InformationGroupBox);
			this.safetySplitContainer.Panel1.Controls.Add(this.LISummaryGroupBox);
			// 
			// safetySplitContainer.Panel2
			// 
			resources.ApplyResources(this.safetySplitContainer.Panel2, "safetySplitContainer.Panel2");
			this.safetySplitContainer.Panel2.Controls.Add(this.safetyFunctionsGroupBox);
			// 
			// InformationGroupBox
			// 
			resources.ApplyResources(this.InformationGroupBox, "InformationGroupBox");
			this.InformationGroupBox.Controls.Add(this.tableLayoutPanel3);
			this.InformationGroupBox.Name = "InformationGroupBox";
			this.InformationGroupBox.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.lblComments, 0, 7);
			this.tableLayoutPanel3.Controls.Add(this.lblEndUserName, 0, 6);
			this.tableLayoutPanel3.Controls.Add(this.lblCompanyName, 0, 5);
			this.tableLayoutPanel3.Controls.Add(this.lblMachineName, 0, 4);
			this.tableLayoutPanel3.Controls.Add(this.lblDeviceSerialNum, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.lblDeviceReference, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.lblDeviceType, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.lblDate, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.txtDate, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.txtDeviceType, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.txtDeviceReference, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.txtDeviceSerialNumber, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this.txtMachineName, 1, 4);
			this.tableLayoutPanel3.Controls.Add(this.txtCompanyName, 1, 5);
			this.tableLayoutPanel3.Controls.Add(this.txtEndUserName, 1, 6);
			this.tableLayoutPanel3.Controls.Add(this.txtComments, 1, 7);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// lblComments
			// 
			resources.ApplyResources(this.lblComments, "lblComments");
			this.lblComments.Name = "lblComments";
			// 
			// lblEndUserName
			// 
			resources.ApplyResources(this.lblEndUserName, "lblEndUserName");
			this.lblEndUserName.Name = "lblEndUserName";
			// 
			// lblCompanyName
			// 
			resources.ApplyResources(this.lblCompanyName, "lblCompanyName");
			this.lblCompanyName.Name = "lblCompanyName";
			// 
			// lblMachineName
			// 
			resources.ApplyResources(this.lblMachineName, "lblMachineName");
			this.lblMachineName.Name = "lblMachineName";
			// 
			// lblDeviceSerialNum
			// 
			resources.ApplyResources(this.lblDeviceSerialNum, "lblDeviceSerialNum");
			this.lblDeviceSerialNum.Name = "lblDeviceSerialNum";
			// 
			// lblDeviceReference
			// 
			resources.ApplyResources(this.lblDeviceReference, "lblDeviceReference");
			this.lblDeviceReference.Name = "lblDeviceReference";
			// 
			// lblDeviceType
			// 
			resources.ApplyResources(this.lblDeviceType, "lblDeviceType");
			this.lblDeviceType.Name = "lblDeviceType";
			// 
			// lblDate
			// 
			resources.ApplyResources(this.lblDate, "lblDate");
			this.lblDate.Name = "lblDate";
			// 
			// txtDate
			// 
			resources.ApplyResources(this.txtDate, "txtDate");
			this.txtDate.Name = "txtDate";
			this.txtDate.PropertyObjectType = null;
			this.txtDate.PSText.AttributeName = "";
			this.txtDate.PSText.AttributeType = "";
			this.txtDate.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtDate.ReadOnly = true;
			// 
			// txtDeviceType
			// 
			resources.ApplyResources(this.txtDeviceType, "txtDeviceType");
			this.txtDeviceType.Name = "txtDeviceType";
			this.txtDeviceType.PropertyObjectType = null;
			this.txtDeviceType.PSText.AttributeName = "";
			this.txtDeviceType.PSText.AttributeType = "";
			this.txtDeviceType.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtDeviceType.ReadOnly = true;
			// 
			// txtDeviceReference
			// 
			resources.ApplyResources(this.txtDeviceReference, "txtDeviceReference");
			this.txtDeviceReference.Name = "txtDeviceReference";
			this.txtDeviceReference.PropertyObjectType = null;
			this.txtDeviceReference.PSText.AttributeName = "";
			this.txtDeviceReference.PSText.AttributeType = "";
			this.txtDeviceReference.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtDeviceReference.ReadOnly = true;
			// 
			// txtDeviceSerialNumber
			// 
			resources.ApplyResources(this.txtDeviceSerialNumber, "txtDeviceSerialNumber");
			this.txtDeviceSerialNumber.Name = "txtDeviceSerialNumber";
			this.txtDeviceSerialNumber.PropertyObjectType = null;
			this.txtDeviceSerialNumber.PSText.AttributeName = "";
			this.txtDeviceSerialNumber.PSText.AttributeType = "";
			this.txtDeviceSerialNumber.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtDeviceSerialNumber.ReadOnly = true;
			// 
			// txtMachineName
			// 
			resources.ApplyResources(this.txtMachineName, "txtMachineName");
			this.txtMachineName.Name = "txtMachineName";
			this.txtMachineName.PropertyObjectType = null;
			this.txtMachineName.PSText.AttributeName = "";
			this.txtMachineName.PSText.AttributeType = "";
			this.txtMachineName.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtMachineName.ReadOnly = true;
			// 
			// txtCompanyName
			// 
			resources.ApplyResources(this.txtCompanyName, "txtCompanyName");
			this.txtCompanyName.Name = "txtCompanyName";
			this.txtCompanyName.PropertyObjectType = null;
			this.txtCompanyName.PSText.AttributeName = "";
			this.txtCompanyName.PSText.AttributeType = "";
			this.txtCompanyName.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtCompanyName.ReadOnly = true;
			// 
			// txtEndUserName
			// 
			resources.ApplyResources(this.txtEndUserName, "txtEndUserName");
			this.txtEndUserName.Name = "txtEndUserName";
			this.txtEndUserName.PropertyObjectType = null;
			this.txtEndUserName.PSText.AttributeName = "";
			this.txtEndUserName.PSText.AttributeType = "";
			this.txtEndUserName.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtEndUserName.ReadOnly = true;
			// 
			// txtComments
			// 
			resources.ApplyResources(this.txtComments, "txtComments");
			this.txtComments.Name = "txtComments";
			this.txtComments.PropertyObjectType = null;
			this.txtComments.PSText.AttributeName = "";
			this.txtComments.PSText.AttributeType = "";
			this.txtComments.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtComments.ReadOnly = true;
			// 
			// LISummaryGroupBox
			// 
			resources.ApplyResources(this.LISummaryGroupBox, "LISummaryGroupBox");
			this.LISummaryGroupBox.Controls.Add(this.txtLO1);
			this.LISummaryGroupBox.Controls.Add(this.txtLI1);
			this.LISummaryGroupBox.Controls.Add(this.txtLI2);
			this.LISummaryGroupBox.Controls.Add(this.txtLI3);
			this.LISummaryGroupBox.Controls.Add(this.txtLI4);
			this.LISummaryGroupBox.Controls.Add(this.txtLI5);
			this.LISummaryGroupBox.Controls.Add(this.txtLI6);
			this.LISummaryGroupBox.Controls.Add(this.txtPWR);
			this.LISummaryGroupBox.Controls.Add(this.pictureBox1);
			this.LISummaryGroupBox.Name = "LISummaryGroupBox";
			this.LISummaryGroupBox.TabStop = false;
			// 
			// txtLO1
			// 
			resources.ApplyResources(this.txtLO1, "txtLO1");
			this.txtLO1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
			this.txtLO1.Name = "txtLO1";
			this.txtLO1.PropertyObjectType = null;
			this.txtLO1.PSText.AttributeName = "";
			this.txtLO1.PSText.AttributeType = "";
			this.txtLO1.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtLO1.ReadOnly = true;
			this.txtLO1.TabStop = false;
			// 
			// txtLI1
			// 
			resources.ApplyResources(this.txtLI1, "txtLI1");
			this.txtLI1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
			this.txtLI1.Name = "txtLI1";
			this.txtLI1.PropertyObjectType = null;
			this.txtLI1.PSText.AttributeName = "";
			this.txtLI1.PSText.AttributeType = "";
			this.txtLI1.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtLI1.ReadOnly = true;
			this.txtLI1.TabStop = false;
			// 
			// txtLI2
			// 
			resources.ApplyResources(this.txtLI2, "txtLI2");
			this.txtLI2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
			this.txtLI2.Name = "txtLI2";
			this.txtLI2.PropertyObjectType = null;
			this.txtLI2.PSText.AttributeName = "";
			this.txtLI2.PSText.AttributeType = "";
			this.txtLI2.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtLI2.ReadOnly = true;
			this.txtLI2.TabStop = false;
			// 
			// txtLI3
			// 
			resources.ApplyResources(this.txtLI3, "txtLI3");
			this.txtLI3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
			this.txtLI3.Name = "txtLI3";
			this.txtLI3.PropertyObjectType = null;
			this.txtLI3.PSText.AttributeName = "";
			this.txtLI3.PSText.AttributeType = "";
			this.txtLI3.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtLI3.ReadOnly = true;
			this.txtLI3.TabStop = false;
			// 
			// txtLI4
			// 
			resources.ApplyResources(this.txtLI4, "txtLI4");
			this.txtLI4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
			this.txtLI4.Name = "txtLI4";
			this.txtLI4.PropertyObjectType = null;
			this.txtLI4.PSText.AttributeName = "";
			this.txtLI4.PSText.AttributeType = "";
			this.txtLI4.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtLI4.ReadOnly = true;
			this.txtLI4.TabStop = false;
			this.txtLI4.TextChanged += new System.EventHandler(this.txtLI4_TextChanged);
			// 
			// txtLI5
			// 
			resources.ApplyResources(this.txtLI5, "txtLI5");
			this.txtLI5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
			this.txtLI5.Name = "txtLI5";
			this.txtLI5.PropertyObjectType = null;
			this.txtLI5.PSText.AttributeName = "";
			this.txtLI5.PSText.AttributeType = "";
			this.txtLI5.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtLI5.ReadOnly = true;
			this.txtLI5.TabStop = false;
			// 
			// txtLI6
			// 
			resources.ApplyResources(this.txtLI6, "txtLI6");
			this.txtLI6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
			this.txtLI6.Name = "txtLI6";
			this.txtLI6.PropertyObjectType = null;
			this.txtLI6.PSText.AttributeName = "";
			this.txtLI6.PSText.AttributeType = "";
			this.txtLI6.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtLI6.ReadOnly = true;
			this.txtLI6.TabStop = false;
			// 
			// txtPWR
			// 
			resources.ApplyResources(this.txtPWR, "txtPWR");
			this.txtPWR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
			this.txtPWR.Name = "txtPWR";
			this.txtPWR.PropertyObjectType = null;
			this.txtPWR.PSText.AttributeName = "";
			this.txtPWR.PSText.AttributeType = "";
			this.txtPWR.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.txtPWR.ReadOnly = true;
			this.txtPWR.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::SafetyPanel.Properties.Resources.Book_open;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// safetyFunctionsGroupBox
			// 
			resources.ApplyResources(this.safetyFunctionsGroupBox, "safetyFunctionsGroupBox");
			this.safetyFunctionsGroupBox.Controls.Add(this.safetyFunctionsPanel);
			this.safetyFunctionsGroupBox.Name = "safetyFunctionsGroupBox";
			this.safetyFunctionsGroupBox.TabStop = false;
			// 
			// safetyFunctionsPanel
			// 
			resources.ApplyResources(this.safetyFunctionsPanel, "safetyFunctionsPanel");
			this.safetyFunctionsPanel.Controls.Add(this.label5);
			this.safetyFunctionsPanel.Controls.Add(this.label6);
			this.safetyFunctionsPanel.Controls.Add(this.label7);
			this.safetyFunctionsPanel.Controls.Add(this.label8);
			this.safetyFunctionsPanel.Controls.Add(this.lblFreqSS1InBase);
			this.safetyFunctionsPanel.Controls.Add(this.lblTimeSS1InBase);
			this.safetyFunctionsPanel.Controls.Add(this.label3);
			this.safetyFunctionsPanel.Controls.Add(this.label4);
			this.safetyFunctionsPanel.Controls.Add(this.lblTimeSLS);
			this.safetyFunctionsPanel.Controls.Add(this.lblFrequencySLS);
			this.safetyFunctionsPanel.Controls.Add(this.lblErrandStop1SLS);
			this.safetyFunctionsPanel.Controls.Add(this.grpSafetyPassword);
			this.safetyFunctionsPanel.Controls.Add(this.lblSS1Val);
			this.safetyFunctionsPanel.Controls.Add(this.lblSLSVal);
			this.safetyFunctionsPanel.Controls.Add(this.lblSTOVal);
			this.safetyFunctionsPanel.Controls.Add(this.lblMessage);
			this.safetyFunctionsPanel.Controls.Add(this.SSTPictureBox);
			this.safetyFunctionsPanel.Controls.Add(this.lblSSTDescription);
			this.safetyFunctionsPanel.Controls.Add(this.SLSPictureBox);
			this.safetyFunctionsPanel.Controls.Add(this.lblSLSDescription);
			this.safetyFunctionsPanel.Controls.Add(this.STOPictureBox);
			this.safetyFunctionsPanel.Controls.Add(this.lblSTODescription);
			this.safetyFunctionsPanel.Controls.Add(this.lblSTO);
			this.safetyFunctionsPanel.Controls.Add(this.lblSLS);
			this.safetyFunctionsPanel.Controls.Add(this.lblSS1);
			this.safetyFunctionsPanel.Controls.Add(this.grpSafetyConf);
			this.safetyFunctionsPanel.Controls.Add(this.lblActualFreqSLS);
			this.safetyFunctionsPanel.Name = "safetyFunctionsPanel";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// lblFreqSS1InBase
			// 
			resources.ApplyResources(this.lblFreqSS1InBase, "lblFreqSS1InBase");
			this.lblFreqSS1InBase.Name = "lblFreqSS1InBase";
			// 
			// lblTimeSS1InBase
			// 
			resources.ApplyResources(this.lblTimeSS1InBase, "lblTimeSS1InBase");
			this.lblTimeSS1InBase.Name = "lblTimeSS1InBase";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// lblTimeSLS
			// 
			resources.ApplyResources(this.lblTimeSLS, "lblTimeSLS");
			this.lblTimeSLS.Name = "lblTimeSLS";
			// 
			// lblFrequencySLS
			// 
			resources.ApplyResources(this.lblFrequencySLS, "lblFrequencySLS");
			this.lblFrequencySLS.Name = "lblFrequencySLS";
			// 
			// lblErrandStop1SLS
			// 
			resources.ApplyResources(this.lblErrandStop1SLS, "lblErrandStop1SLS");
			this.lblErrandStop1SLS.Name = "lblErrandStop1SLS";
			// 
			// grpSafetyPassword
			// 
			this.grpSafetyPassword.Controls.Add(this.btnModifyPassword);
			this.grpSafetyPassword.Controls.Add(this.btnResetPassword);
			resources.ApplyResources(this.grpSafetyPassword, "grpSafetyPassword");
			this.grpSafetyPassword.Name = "grpSafetyPassword";
			this.grpSafetyPassword.TabStop = false;
			// 
			// btnModifyPassword
			// 
			this.btnModifyPassword.AutoEllipsis = true;
			this.btnModifyPassword.BackColor = System.Drawing.Color.Silver;
			this.btnModifyPassword.ExtendedTag = null;
			resources.ApplyResources(this.btnModifyPassword, "btnModifyPassword");
			this.btnModifyPassword.ForeColor = System.Drawing.Color.Black;
			this.btnModifyPassword.InnerBorderColor = System.Drawing.Color.DarkGray;
			this.btnModifyPassword.Name = "btnModifyPassword";
			this.btnModifyPassword.Selected = false;
			this.btnModifyPassword.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// btnResetPassword
			// 
			this.btnResetPassword.AutoEllipsis = true;
			this.btnResetPassword.BackColor = System.Drawing.Color.Silver;
			this.btnResetPassword.ExtendedTag = null;
			resources.ApplyResources(this.btnResetPassword, "btnResetPassword");
			this.btnResetPassword.ForeColor = System.Drawing.Color.Black;
			this.btnResetPassword.InnerBorderColor = System.Drawing.Color.DarkGray;
			this.btnResetPassword.Name = "btnResetPassword";
			this.btnResetPassword.Selected = false;
			this.btnResetPassword.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// lblSS1Val
			// 
			resources.ApplyResources(this.lblSS1Val, "lblSS1Val");
			this.lblSS1Val.Name = "lblSS1Val";
			this.lblSS1Val.PropertyObjectType = null;
			this.lblSS1Val.PSText.AttributeName = "";
			this.lblSS1Val.PSText.AttributeType = "";
			this.lblSS1Val.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			// 
			// lblSLSVal
			// 
			resources.ApplyResources(this.lblSLSVal, "lblSLSVal");
			this.lblSLSVal.Name = "lblSLSVal";
			this.lblSLSVal.PropertyObjectType = null;
			this.lblSLSVal.PSText.AttributeName = "";
			this.lblSLSVal.PSText.AttributeType = "";
			this.lblSLSVal.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			// 
			// lblSTOVal
			// 
			resources.ApplyResources(this.lblSTOVal, "lblSTOVal");
			this.lblSTOVal.Name = "lblSTOVal";
			this.lblSTOVal.PropertyObjectType = null;
			this.lblSTOVal.PSText.AttributeName = "";
			this.lblSTOVal.PSText.AttributeType = "";
			this.lblSTOVal.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Name = "lblMessage";
			// 
			// SSTPictureBox
			// 
			resources.ApplyResources(this.SSTPictureBox, "SSTPictureBox");
			this.SSTPictureBox.Name = "SSTPictureBox";
			this.SSTPictureBox.TabStop = false;
			// 
			// lblSSTDescription
			// 
			resources.ApplyResources(this.lblSSTDescription, "lblSSTDescription");
			this.lblSSTDescription.Name = "lblSSTDescription";
			// 
			// SLSPictureBox
			// 
			resources.ApplyResources(this.SLSPictureBox, "SLSPictureBox");
			this.SLSPictureBox.Name = "SLSPictureBox";
			this.SLSPictureBox.TabStop = false;
			// 
			// lblSLSDescription
			// 
			resources.ApplyResources(this.lblSLSDescription, "lblSLSDescription");
			this.lblSLSDescription.Name = "lblSLSDescription";
			// 
			// STOPictureBox
			// 
			resources.ApplyResources(this.STOPictureBox, "STOPictureBox");
			this.STOPictureBox.Name = "STOPictureBox";
			this.STOPictureBox.TabStop = false;
			// 
			// lblSTODescription
			// 
			resources.ApplyResources(this.lblSTODescription, "lblSTODescription");
			this.lblSTODescription.Name = "lblSTODescription";
			// 
			// lblSTO
			// 
			resources.ApplyResources(this.lblSTO, "lblSTO");
			this.lblSTO.Name = "lblSTO";
			// 
			// lblSLS
			// 
			resources.ApplyResources(this.lblSLS, "lblSLS");
			this.lblSLS.Name = "lblSLS";
			// 
			// lblSS1
			// 
			resources.ApplyResources(this.lblSS1, "lblSS1");
			this.lblSS1.Name = "lblSS1";
			// 
			// grpSafetyConf
			// 
			this.grpSafetyConf.Controls.Add(this.btnImport);
			this.grpSafetyConf.Controls.Add(this.btnDuplicate);
			this.grpSafetyConf.Controls.Add(this.btnCreateConf);
			this.grpSafetyConf.Controls.Add(this.btnConfigure);
			this.grpSafetyConf.Controls.Add(this.btnResetSafety);
			resources.ApplyResources(this.grpSafetyConf, "grpSafetyConf");
			this.grpSafetyConf.Name = "grpSafetyConf";
			this.grpSafetyConf.TabStop = false;
			// 
			// btnImport
			// 
			this.btnImport.AutoEllipsis = true;
			this.btnImport.BackColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.btnImport, "btnImport");
			this.btnImport.ExtendedTag = null;
			this.btnImport.ForeColor = System.Drawing.Color.Black;
			this.btnImport.InnerBorderColor = System.Drawing.Color.DarkGray;
			this.btnImport.Name = "btnImport";
			this.btnImport.Selected = false;
			this.btnImport.Tag = "";
			this.btnImport.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// btnDuplicate
			// 
			this.btnDuplicate.AutoEllipsis = true;
			this.btnDuplicate.BackColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.btnDuplicate, "btnDuplicate");
			this.btnDuplicate.ExtendedTag = null;
			this.btnDuplicate.ForeColor = System.Drawing.Color.Black;
			this.btnDuplicate.InnerBorderColor = System.Drawing.Color.DarkGray;
			this.btnDuplicate.Name = "btnDuplicate";
			this.btnDuplicate.Selected = false;
			this.btnDuplicate.Tag = "";
			this.btnDuplicate.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// btnCreateConf
			// 
			this.btnCreateConf.AutoEllipsis = true;
			this.btnCreateConf.BackColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.btnCreateConf, "btnCreateConf");
			this.btnCreateConf.ExtendedTag = null;
			this.btnCreateConf.ForeColor = System.Drawing.Color.Black;
			this.btnCreateConf.InnerBorderColor = System.Drawing.Color.DarkGray;
			this.btnCreateConf.Name = "btnCreateConf";
			this.btnCreateConf.Selected = false;
			this.btnCreateConf.Tag = "";
			this.btnCreateConf.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// btnConfigure
			// 
			this.btnConfigure.AutoEllipsis = true;
			this.btnConfigure.BackColor = System.Drawing.Color.Silver;
			this.btnConfigure.ExtendedTag = null;
			resources.ApplyResources(this.btnConfigure, "btnConfigure");
			this.btnConfigure.ForeColor = System.Drawing.Color.Black;
			this.btnConfigure.InnerBorderColor = System.Drawing.Color.DarkGray;
			this.btnConfigure.Name = "btnConfigure";
			this.btnConfigure.Selected = false;
			this.btnConfigure.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// btnResetSafety
			// 
			this.btnResetSafety.AutoEllipsis = true;
			this.btnResetSafety.BackColor = System.Drawing.Color.Silver;
			this.btnResetSafety.ExtendedTag = null;
			resources.ApplyResources(this.btnResetSafety, "btnResetSafety");
			this.btnResetSafety.ForeColor = System.Drawing.Color.Black;
			this.btnResetSafety.InnerBorderColor = System.Drawing.Color.DarkGray;
			this.btnResetSafety.Name = "btnResetSafety";
			this.btnResetSafety.Selected = false;
			this.btnResetSafety.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// lblActualFreqSLS
			// 
			resources.ApplyResources(this.lblActualFreqSLS, "lblActualFreqSLS");
			this.lblActualFreqSLS.Name = "lblActualFreqSLS";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// MainSafetyPanel
			// 
			resources.ApplyResources(this.MainSafetyPanel, "MainSafetyPanel");
			this.MainSafetyPanel.Controls.Add(this.safetySplitContainer);
			this.MainSafetyPanel.Name = "MainSafetyPanel";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainSafetyPanel);
			this.Name = "SafetyPanel";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoGetSet;
			this.Click += new System.EventHandler(this.OnButtonClick);
			this.safetySplitContainer.Panel1.ResumeLayout(false);
			this.safetySplitContainer.Panel2.ResumeLayout(false);
			this.safetySplitContainer.Panel2.PerformLayout();
			this.safetySplitContainer.ResumeLayout(false);
			this.InformationGroupBox.ResumeLayout(false);
			this.InformationGroupBox.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.LISummaryGroupBox.ResumeLayout(false);
			this.LISummaryGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.safetyFunctionsGroupBox.ResumeLayout(false);
			this.safetyFunctionsPanel.ResumeLayout(false);
			this.safetyFunctionsPanel.PerformLayout();
			this.grpSafetyPassword.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SSTPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SLSPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.STOPictureBox)).EndInit();
			this.grpSafetyConf.ResumeLayout(false);
			this.MainSafetyPanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
