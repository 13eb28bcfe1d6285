/*
 * Builds a bordered panel holding a referenced description panel and two zoomed images, binding
 * both image paths and the panel's background colour to attribute paths, with positions from
 * resources.
 */
namespace GeneratedPanels
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DeviceView_IdentificationPanel : GUILibraryInterfaces.BaseClassContainer.PanelContainer
    {
        public DeviceView_IdentificationPanel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Layout stays suspended until all resources and bindings are applied.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceView_IdentificationPanel));
            this.referencedPanelContainer1 = new GUILibraryInterfaces.BaseClassContainer.ReferencedPanelContainer();
            this.psManufacturerLogo = new GUILibrary.Controls.WindowsForms.PSImage();
            this.psDeviceLogo = new GUILibrary.Controls.WindowsForms.PSImage();
            this.SuspendLayout();
            resources.ApplyResources(this.referencedPanelContainer1, "referencedPanelContainer1");
            this.referencedPanelContainer1.PSReferencedPanelId.identifierPanel = "DeviceView.IdentificationPanel.Description";
            resources.ApplyResources(this.psManufacturerLogo, "psManufacturerLogo");
            this.psManufacturerLogo.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.psManufacturerLogo.Name = "psManufacturerLogo";
            this.psManufacturerLogo.PropertyObjectType = null;
            this.psManufacturerLogo.PSImageFilePath.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|M" +
                "DL#LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.ma" +
                "nufacturerLogo.bitmapPath";
            this.psManufacturerLogo.PSImageFilePath.AttributeType = "String";
            this.psManufacturerLogo.PSImageFilePath.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psManufacturerLogo.PSTooltipText.AttributeName = null;
            this.psManufacturerLogo.PSTooltipText.AttributeType = "String";
            this.psManufacturerLogo.PSTooltipText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            resources.ApplyResources(this.psDeviceLogo, "psDeviceLogo");
            this.psDeviceLogo.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.psDeviceLogo.Name = "psDeviceLogo";
            this.psDeviceLogo.PropertyObjectType = null;
            this.psDeviceLogo.PSImageFilePath.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|M" +
                "DL#LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.de" +
                "viceLogo.bitmapPath";
            this.psDeviceLogo.PSImageFilePath.AttributeType = "String";
            this.psDeviceLogo.PSImageFilePath.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psDeviceLogo.PSTooltipText.AttributeName = null;
            this.psDeviceLogo.PSTooltipText.AttributeType = "String";
            this.psDeviceLogo.PSTooltipText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.referencedPanelContainer1);
            this.Controls.Add(this.psManufacturerLogo);
            this.Controls.Add(this.psDeviceLogo);
            this.MinimumSize = new System.Drawing.Size(400, 100);
            this.Name = "DeviceView_IdentificationPanel";
            this.PSBackColor.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|M" +
                "DL#LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.ba" +
                "ckColor";
            this.PSBackColor.AttributeType = null;
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = null;
            this.PSVisible.AttributeType = null;
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.ResumeLayout(false);
        }
        private GUILibraryInterfaces.BaseClassContainer.ReferencedPanelContainer referencedPanelContainer1;
        private GUILibrary.Controls.WindowsForms.PSImage psManufacturerLogo;
        private GUILibrary.Controls.WindowsForms.PSImage psDeviceLogo;
    }
}
