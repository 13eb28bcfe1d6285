namespace GUIDeviceLibrary.SafetyPopup
{
    partial class GenericSafetyDialogBox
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
            this.safetyPopupControl = new GUIDeviceLibrary.SafetyPopup.SafetyPopupControl();
            this.SuspendLayout();
            // 
            // safetyPopupControl
            // 
            this.safetyPopupControl.AutoScroll = true;
            this.safetyPopupControl.BackColor = System.Drawing.Color.White;
            this.safetyPopupControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.safetyPopupControl.CanBeClosed = true;
            this.safetyPopupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.safetyPopupControl.Location = new System.Drawing.Point(0, 0);
            this.safetyPopupControl.Margin = new System.Windows.Forms.Padding(0);
            this.safetyPopupControl.Name = "safetyPopupControl";
            this.safetyPopupControl.PanelContainerOwner = null;
            this.safetyPopupControl.PropertyObjectType = null;
            this.safetyPopupControl.PSBackColor.AttributeName = "";
            this.safetyPopupControl.PSBackColor.AttributeType = "";
            this.safetyPopupControl.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.safetyPopupControl.PSVisible.AttributeName = "";
            this.safetyPopupControl.PSVisible.AttributeType = "";
            this.safetyPopupControl.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.safetyPopupControl.PSWidgetIdentifer.AttributeName = "";
            this.safetyPopupControl.PSWidgetIdentifer.AttributeType = "";
            this.safetyPopupControl.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.safetyPopupControl.Size = new System.Drawing.Size(409, 234);
            this.safetyPopupControl.StatementOfAvoidance = "DT_StatementOfAvoidance";
            this.safetyPopupControl.StatementOfConsequence = "DT_StatementOfConsequence";
            this.safetyPopupControl.StatementOfHazard = "DT_StatementOfHazard";
            this.safetyPopupControl.TabIndex = 0;            
            // 
            // GenericSafetyDialogBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.safetyPopupControl);                                  
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "GenericSafetyDialogBox";            
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.Size = new System.Drawing.Size(409, 234);
            this.ResumeLayout(false);

        }
        #endregion

        protected SafetyPopupControl safetyPopupControl;
    }
}
