/*
 * Lays out four caption labels, each beside a PSLabel whose PSText attribute path names one drive
 * identification attribute of System_Current in the Topology model: reference, family, type and
 * firmware version.
 */
namespace GeneratedPanels
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Panel of the current topology's identification: the reference, family, type and firmware version
    /// that the Topology model holds for the drive of the topology (System_Current), bound to the model.
    /// </summary>
    public class DeviceView_TabsPanel_TopologyPanel_TopologyInformationPanel : GUILibraryInterfaces.BaseClassContainer.PanelContainer
    {
        public DeviceView_TabsPanel_TopologyPanel_TopologyInformationPanel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rows sit 24 pixels apart (y = 8, 32, 56, 80), with captions at x = 8 and values at x =
        /// 120. The {domainId} placeholder in each path is not filled in here.
        /// </summary>
        private void InitializeComponent()
        {
            this.referenceCaption = new System.Windows.Forms.Label();
            this.psReference = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.familyCaption = new System.Windows.Forms.Label();
            this.psFamily = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.typeCaption = new System.Windows.Forms.Label();
            this.psType = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.firmwareVersionCaption = new System.Windows.Forms.Label();
            this.psFirmwareVersion = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.SuspendLayout();
            this.referenceCaption.Location = new System.Drawing.Point(8, 8);
            this.referenceCaption.Name = "referenceCaption";
            this.referenceCaption.Size = new System.Drawing.Size(110, 20);
            this.referenceCaption.Text = "Reference";
            this.psReference.Location = new System.Drawing.Point(120, 8);
            this.psReference.Name = "psReference";
            this.psReference.PropertyObjectType = null;
            this.psReference.PSText.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Cur" +
                "rent|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference";
            this.psReference.PSText.AttributeType = "String";
            this.psReference.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psReference.Size = new System.Drawing.Size(190, 20);
            this.familyCaption.Location = new System.Drawing.Point(8, 32);
            this.familyCaption.Name = "familyCaption";
            this.familyCaption.Size = new System.Drawing.Size(110, 20);
            this.familyCaption.Text = "Family";
            this.psFamily.Location = new System.Drawing.Point(120, 32);
            this.psFamily.Name = "psFamily";
            this.psFamily.PropertyObjectType = null;
            this.psFamily.PSText.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Cur" +
                "rent|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Family";
            this.psFamily.PSText.AttributeType = "String";
            this.psFamily.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psFamily.Size = new System.Drawing.Size(190, 20);
            this.typeCaption.Location = new System.Drawing.Point(8, 56);
            this.typeCaption.Name = "typeCaption";
            this.typeCaption.Size = new System.Drawing.Size(110, 20);
            this.typeCaption.Text = "Type";
            this.psType.Location = new System.Drawing.Point(120, 56);
            this.psType.Name = "psType";
            this.psType.PropertyObjectType = null;
            this.psType.PSText.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Cur" +
                "rent|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Type";
            this.psType.PSText.AttributeType = "String";
            this.psType.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psType.Size = new System.Drawing.Size(190, 20);
            this.firmwareVersionCaption.Location = new System.Drawing.Point(8, 80);
            this.firmwareVersionCaption.Name = "firmwareVersionCaption";
            this.firmwareVersionCaption.Size = new System.Drawing.Size(110, 20);
            this.firmwareVersionCaption.Text = "Firmware version";
            this.psFirmwareVersion.Location = new System.Drawing.Point(120, 80);
            this.psFirmwareVersion.Name = "psFirmwareVersion";
            this.psFirmwareVersion.PropertyObjectType = null;
            this.psFirmwareVersion.PSText.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Cur" +
                "rent|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version";
            this.psFirmwareVersion.PSText.AttributeType = "String";
            this.psFirmwareVersion.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psFirmwareVersion.Size = new System.Drawing.Size(190, 20);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.referenceCaption);
            this.Controls.Add(this.psReference);
            this.Controls.Add(this.familyCaption);
            this.Controls.Add(this.psFamily);
            this.Controls.Add(this.typeCaption);
            this.Controls.Add(this.psType);
            this.Controls.Add(this.firmwareVersionCaption);
            this.Controls.Add(this.psFirmwareVersion);
            this.Name = "DeviceView_TabsPanel_TopologyPanel_TopologyInformationPanel";
            this.PSBackColor.AttributeName = null;
            this.PSBackColor.AttributeType = null;
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = null;
            this.PSVisible.AttributeType = null;
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(320, 108);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Each caption Label pairs with the PSLabel declared right after it, on the same row.
        /// </summary>
        private System.Windows.Forms.Label referenceCaption;
        private GUILibrary.Controls.WindowsForms.PSLabel psReference;
        private System.Windows.Forms.Label familyCaption;
        private GUILibrary.Controls.WindowsForms.PSLabel psFamily;
        private System.Windows.Forms.Label typeCaption;
        private GUILibrary.Controls.WindowsForms.PSLabel psType;
        private System.Windows.Forms.Label firmwareVersionCaption;
        private GUILibrary.Controls.WindowsForms.PSLabel psFirmwareVersion;
    }
}
