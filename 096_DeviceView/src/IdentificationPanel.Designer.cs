namespace DeviceView
{
    partial class IdentificationPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceView.IdentificationPanel));
            this.referencedPanelContainer1 = new GUILibraryInterfaces.BaseClassContainer.ReferencedPanelContainer();
            this.psManufacturerLogo = new GUILibrary.Controls.WindowsForms.PSImage();
            this.psDeviceLogo = new GUILibrary.Controls.WindowsForms.PSImage();
            this.SuspendLayout();
            // 
            // referencedPanelContainer1
            // 
            this.referencedPanelContainer1.CanBeClosed = true;
            this.referencedPanelContainer1.DisplayWarningBeforeClosing = false;
            resources.ApplyResources(this.referencedPanelContainer1, "referencedPanelContainer1");
            this.referencedPanelContainer1.Name = "referencedPanelContainer1";
            this.referencedPanelContainer1.PanelContainerOwner = null;
            this.referencedPanelContainer1.PropertyObjectType = null;
            this.referencedPanelContainer1.PSBackColor.AttributeName = "";
            this.referencedPanelContainer1.PSBackColor.AttributeType = "";
            this.referencedPanelContainer1.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            this.referencedPanelContainer1.PSReferencedPanelId.identifierPanel = "DeviceView.IdentificationPanel.Description";
            this.referencedPanelContainer1.PSVisible.AttributeName = "";
            this.referencedPanelContainer1.PSVisible.AttributeType = "";
            this.referencedPanelContainer1.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            this.referencedPanelContainer1.PSWidgetIdentifer.AttributeName = "";
            this.referencedPanelContainer1.PSWidgetIdentifer.AttributeType = "";
            this.referencedPanelContainer1.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            this.referencedPanelContainer1.UIOwnerName = null;
            // 
            // psManufacturerLogo
            // 
            resources.ApplyResources(this.psManufacturerLogo, "psManufacturerLogo");
            this.psManufacturerLogo.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.psManufacturerLogo.Name = "psManufacturerLogo";
            this.psManufacturerLogo.PropertyObjectType = null;
            this.psManufacturerLogo.PSImageFilePath.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#" +
                "LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.man" +
                "ufacturerLogo.bitmapPath";
            this.psManufacturerLogo.PSImageFilePath.AttributeType = "String";
            this.psManufacturerLogo.PSImageFilePath.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            this.psManufacturerLogo.PSTooltipText.AttributeName = null;
            this.psManufacturerLogo.PSTooltipText.AttributeType = "String";
            this.psManufacturerLogo.PSTooltipText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            // 
            // psDeviceLogo
            // 
            resources.ApplyResources(this.psDeviceLogo, "psDeviceLogo");
            this.psDeviceLogo.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.psDeviceLogo.Name = "psDeviceLogo";
            this.psDeviceLogo.PropertyObjectType = null;
            this.psDeviceLogo.PSImageFilePath.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#" +
                "LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.dev" +
                "iceLogo.bitmapPath";
            this.psDeviceLogo.PSImageFilePath.AttributeType = "String";
            this.psDeviceLogo.PSImageFilePath.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            this.psDeviceLogo.PSTooltipText.AttributeName = null;
            this.psDeviceLogo.PSTooltipText.AttributeType = "String";
            this.psDeviceLogo.PSTooltipText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            // 
            // IdentificationPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.referencedPanelContainer1);
            this.Controls.Add(this.psManufacturerLogo);
            this.Controls.Add(this.psDeviceLogo);
            this.MinimumSize = new System.Drawing.Size(400, 100);
            this.Name = "IdentificationPanel";
            this.PSBackColor.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#" +
                "LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.bac" +
                "kColor";
            this.PSBackColor.AttributeType = null;
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            this.PSVisible.AttributeName = null;
            this.PSVisible.AttributeType = null;
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Initialize;
            this.ResumeLayout(false);
        }

        #endregion

        private GUILibraryInterfaces.BaseClassContainer.ReferencedPanelContainer referencedPanelContainer1;
        private GUILibrary.Controls.WindowsForms.PSImage psManufacturerLogo;
        private GUILibrary.Controls.WindowsForms.PSImage psDeviceLogo;
    }
}
