/*
 * A Windows Forms panel built on PanelContainer that shows two labels, device reference and device
 * type, whose text is bound by attribute paths into a localizable parameter model. The constructor
 * runs the designer code that creates and places both labels. Each PanelContainer override passes
 * its call straight to the base class, so layout, property access and linked-data notifications
 * behave exactly as in PanelContainer.
 */
using System;
using System.ComponentModel;
using GUILibraryInterfaces.BaseClassContainer;
using System.Drawing;
using static GUILibraryInterfaces.Common.PropertyModel;

namespace DeviceView
{
    public class IdentificationPanel_Description : PanelContainer
    {
        // Standard interface methods of PanelContainer

        public IdentificationPanel_Description()
        {
            InitializeComponent();
        }
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
        }
        public override void DestroyLayout()
        {
            base.DestroyLayout();
        }
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
        }
        public override object GetPropertyValue(string propertyName)
        {
            return base.GetPropertyValue(propertyName);
        }
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            base.NotificationLinkedDataHasChanged(objectId, newValue);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The check skips the container when it was never created; InitializeComponent here
            // does not assign it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceView.IdentificationPanel_Description));
            this.psDeviceReference = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.psDeviceType = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.SuspendLayout();
            // 
            // psDeviceReference
            // 
            resources.ApplyResources(this.psDeviceReference, "psDeviceReference");
            this.psDeviceReference.Name = "psDeviceReference";
            this.psDeviceReference.PropertyObjectType = null;
            this.psDeviceReference.PSText.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#" +
    "LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.deviceRe" +
    "ference";
            this.psDeviceReference.PSText.AttributeType = "String";
            this.psDeviceReference.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.REALIZED;
            this.psDeviceReference.UseCompatibleTextRendering = true;
            // 
            // psDeviceType
            // 
            resources.ApplyResources(this.psDeviceType, "psDeviceType");
            this.psDeviceType.Name = "psDeviceType";
            this.psDeviceType.PropertyObjectType = null;
            this.psDeviceType.PSText.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#" +
    "LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.deviceTy" +
    "pe";
            this.psDeviceType.PSText.AttributeType = "String";
            this.psDeviceType.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.REALIZED;
            this.psDeviceType.UseCompatibleTextRendering = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.psDeviceReference);
            this.Controls.Add(this.psDeviceType);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "IdentificationPanel_Description";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Both labels are added to Controls, so disposing the panel also disposes them.
        /// </summary>
        private GUILibrary.Controls.WindowsForms.PSLabel psDeviceReference;
        private GUILibrary.Controls.WindowsForms.PSLabel psDeviceType;
        #endregion
    }
}
