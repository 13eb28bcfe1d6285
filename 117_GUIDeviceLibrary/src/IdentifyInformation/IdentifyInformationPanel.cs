namespace GUIDeviceLibrary.IdentifyInformation
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	using ArchitectureLayer.Architecture;

	using GUIDeviceLibrary.Properties;

	using GUILibraryInterfaces.Common;
	using GUILibraryInterfaces.DialogBox;

	/// <summary>
	/// Dialog panel that shows the device picture frame beside a table holding a referenced panel
	/// and the update-identify button. The panel resizes itself to follow that table.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
	[ToolboxItem(false)]
	public class IdentifyInformationPanel : PSDialogBoxStandard
	{
		#region Fields

		// Attribute path to retrieve the device bitmap
		private const string deviceBitmapAttributePath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.DeviceLogo.bitmapPath";
		// Attribute path to retrieve the state of the Indentify Modify button in the device view (checking if not PS2)
		private const string enabledStateOfModifyButtonAttributePath = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#CommunicationSet|ATB#value";
		// Attribute path to retrieve the visibility of the Indentify Modify button in the device view (checking if include into fdt list)
		private const string visibleStateOfModifyButtonAttributePath = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsPS3Fdt";

		// Service for Update Indentify button in the device view
		private const string DEEP_IDENTIFY_SERVICE_ID = "DeepIdentify";

		// Device Logo
		private string deviceBitmapFilePath;

		#endregion

		#region Components designer variables

		private System.ComponentModel.IContainer components;
		private FrameIdentification frameIdentification;
		private GUILibraryInterfaces.BaseClassContainer.ReferencedPanelContainer referencedPanelContainer;
		private GUILibrary.Controls.Syncfusion.PSButton updateIndentifyButton;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

		#endregion

		#region IDisposable

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the IdentifyInformationPanel class.
		/// </summary>
		public IdentifyInformationPanel()
		{
			this.InitializeComponent();
			this.SizeChanged += new EventHandler(this.IdentifyInformationPanel_SizeChanged);
			this.tableLayoutPanel.Resize += new EventHandler(this.tableLayoutPanel_Resize);

			// The referenced panel exists only once it is added to the container, so its
			// SizeChanged can only be hooked from ControlAdded.
			this.referencedPanelContainer.ControlAdded += new ControlEventHandler(this.OnReferencedPanelContainerControlAdded);
		}

		private void IdentifyInformationPanel_SizeChanged(object sender, EventArgs e)
		{
		}

		private void ReferencedPanel_SizeChanged(object sender, EventArgs e)
		{
			// tableLayoutPanel_Resize uses neither argument, so nulls are passed.
			this.tableLayoutPanel_Resize(null, null);
		}

		/// <summary>
		/// On size changed
		/// called when control size changed
		/// </summary>
		/// <param name="e">argument</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		private void tableLayoutPanel_Resize(object sender, EventArgs e)
		{
			// Fixed margins of 350 pixels to the right of the table and 100 below it. A table
			// ending at Right 300, Bottom 200 gives a 650 by 300 panel.
			this.Size = new Size(this.tableLayoutPanel.Right + 350, this.tableLayoutPanel.Bottom + 100);
		}
		#endregion

		#region Event Callbacks
		/// <summary>
		/// Action on UpdateIndentify button press
		/// </summary>
		/// <param name="sender">control.</param>
		/// <param name="e">argument</param>
		protected void OnUpdateIndentifyButton_MouseDown(object sender, MouseEventArgs e)
		{
			// The caption shows progress while the button is pressed;
			// OnUpdateIndentifyButton_Click puts the normal caption back.
			this.updateIndentifyButton.Text = Resources.UpdateIdentifyButtonInProgress;
		}

		/// <summary>
		/// Action on UpdateIndentify button release
		/// </summary>
		/// <param name="sender">control.</param>
		/// <param name="e">argument</param>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		protected void OnUpdateIndentifyButton_Click(object sender, EventArgs e)
		{
			// Update button caption
			this.updateIndentifyButton.Text = Resources.UpdateIdentifyButton;
		}
		#endregion

		#region DialogBox Callbacks

		/// <summary>
		/// Inherited from base class to perform operations when the panel is asked to build its layout and to draw its layout.
		/// </summary>
		/// <param name="context">Context containing informations about the looked application context type for which the panel must be built.</param>
		/// <remarks>This will be only supported for GUI which are part of the plug'n play graphical embedded applications.</remarks>
		public override void BuildLayout(string context)
		{
			// kernel must be set before this call, because the link path is built from
			// kernel.DomainId. The key "DeviceBitmap" must match the one tested in
			// NotificationLinkedDataHasChanged and unregistered in DestroyLayout.
			base.BuildLayout(context);

			// Build linker
			this.Linker.RegisterLink("DeviceBitmap", kernel.DomainId + IdentifyInformationPanel.deviceBitmapAttributePath);

			// Recurse on regular panel part
			this.referencedPanelContainer.BuildLayout(string.Empty);
			// An empty container is skipped; otherwise only its first child is switched to
			// AutoSize.
			if (this.referencedPanelContainer.HasChildren)
			{
				this.referencedPanelContainer.Controls[0].AutoSize = true;
			}
		}

		/// <summary>
		/// Inherited from base class to perform operations when the panel is asked to destroy its layout
		/// </summary>
		public override void DestroyLayout()
		{
			// Destroy linker
			if (this.Linker != null)
			{
				// The link is dropped before the panel content and the base are torn down.
				this.Linker.UnRegisterLink("DeviceBitmap");
			}
			// Destroy panel content
			this.referencedPanelContainer.DestroyLayout();

			// Destroy base
			base.DestroyLayout();
		}

		private void OnReferencedPanelContainerControlAdded(object sender, ControlEventArgs e)
		{
			this.referencedPanelContainer.ReferencedPanel.SizeChanged += new EventHandler(this.ReferencedPanel_SizeChanged);
			// Resize at once, without waiting for the referenced panel to change size.
			this.tableLayoutPanel_Resize(null, null);
		}

		/// <summary>
		/// Get Panel Properties
		/// </summary>
		private void GetFunctionalPanelProperties()
		{
			// Get Kernel
			this.kernel = (IKernel)this.GetPropertyValue("KERNEL");
		}

		/// <summary>
		/// Called when a linked data has changed.
		/// </summary>
		/// <param name="objectId">The objectId contains the id of the linked data that has changed.</param>
		/// <param name="newValue">The newValue providing the new linked data value.</param>
		public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			// objectId must be a string, or the cast throws, and newValue must not be null. The
			// bin path and the linked value are joined with a backslash. If that file is missing,
			// the previous picture stays.
			if (((string)objectId) == "DeviceBitmap")
			{
				// Create full absolute path for device bitmap
				this.deviceBitmapFilePath = this.kernel.GetFullAbsoluteBinPath(".")
																	+ @"\" 
																	+ newValue.ToString();
				// DeviceBitmap
				this.frameIdentification.SetDeviceBitmap(this.deviceBitmapFilePath);
			}
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyInformationPanel));
			this.referencedPanelContainer = new GUILibraryInterfaces.BaseClassContainer.ReferencedPanelContainer();
			this.updateIndentifyButton = new GUILibrary.Controls.Syncfusion.PSButton();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.frameIdentification = new GUIDeviceLibrary.IdentifyInformation.FrameIdentification();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// referencedPanelContainer
			// 
			resources.ApplyResources(this.referencedPanelContainer, "referencedPanelContainer");
			this.referencedPanelContainer.CanBeClosed = true;
			this.referencedPanelContainer.DisplayWarningBeforeClosing = false;
			this.referencedPanelContainer.Name = "referencedPanelContainer";
			this.referencedPanelContainer.PanelContainerOwner = null;
			this.referencedPanelContainer.PropertyObjectType = null;
			this.referencedPanelContainer.PSBackColor.AttributeName = "";
			this.referencedPanelContainer.PSBackColor.AttributeType = "";
			this.referencedPanelContainer.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.referencedPanelContainer.PSReferencedPanelId.identifierPanel = "DeviceView.TabsPanel.TopologyPanel.TopologyInformationPanel";
			this.referencedPanelContainer.PSVisible.AttributeName = "";
			this.referencedPanelContainer.PSVisible.AttributeType = "";
			this.referencedPanelContainer.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.referencedPanelContainer.PSWidgetIdentifer.AttributeName = "";
			this.referencedPanelContainer.PSWidgetIdentifer.AttributeType = "";
			this.referencedPanelContainer.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.referencedPanelContainer.UIOwnerName = null;
			// 
			// updateIndentifyButton
			// 
			this.updateIndentifyButton.Appearance = global::Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
			resources.ApplyResources(this.updateIndentifyButton, "updateIndentifyButton");
			this.updateIndentifyButton.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.None;
			this.updateIndentifyButton.EVTClick.SynchronousServiceId = "";
			this.updateIndentifyButton.Name = "updateIndentifyButton";
			this.updateIndentifyButton.PSBitmap.AttributeName = "";
			this.updateIndentifyButton.PSBitmap.AttributeType = "";
			this.updateIndentifyButton.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.updateIndentifyButton.PSEnabled.AttributeName = "";
			this.updateIndentifyButton.PSEnabled.AttributeType = "";
			this.updateIndentifyButton.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.updateIndentifyButton.PSLabel.AttributeName = "";
			this.updateIndentifyButton.PSLabel.AttributeType = "";
			this.updateIndentifyButton.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.updateIndentifyButton.PSToolTip.AttributeName = "";
			this.updateIndentifyButton.PSToolTip.AttributeType = "";
			this.updateIndentifyButton.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.updateIndentifyButton.PSVisible.AttributeName = "";
			this.updateIndentifyButton.PSVisible.AttributeType = "";
			this.updateIndentifyButton.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel.Controls.Add(this.referencedPanelContainer, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.updateIndentifyButton, 0, 1);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// frameIdentification
			// 
			this.frameIdentification.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.frameIdentification, "frameIdentification");
			this.frameIdentification.Name = "frameIdentification";
			// 
			// IdentifyInformationPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.frameIdentification);
			this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.Standard;
			this.Name = "IdentifyInformationPanel";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.Controls.SetChildIndex(this.frameIdentification, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
