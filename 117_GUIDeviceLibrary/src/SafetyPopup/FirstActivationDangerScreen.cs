/*
 * Shows the danger-level popup used on first activation, with OK and Cancel buttons. It hands a
 * fixed danger type, title and button set to the generic safety dialog base, then fills the
 * hazard, avoidance and consequence text from the library's string resources. The base constructor
 * blanks all three statements, so they are assigned only afterwards. ChangeUICulture assigns them
 * again so the text can follow a culture switch.
 */
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using System.Windows.Forms;
using static GUIDeviceLibrary.SafetyPopup.SafetyMessages;
using static DD.FM.Architecture.SafetyParams;

namespace GUIDeviceLibrary.SafetyPopup
{
    public class FirstActivationDangerScreen : GenericSafetyDialogBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public FirstActivationDangerScreen()
            : base(eSafetyType.DLT_DANGER, GUIDeviceLibrary.Properties.Resources.Message_DangerTitle, ePopupButtonType.TYPE_OKCANCEL)
        {
            this.InitializeComponent();

            this.Title = " ";

            // Must come after the base constructor, whose popup setup clears these three
            // statements to empty strings; setting them earlier would leave them blank.
            this.StatementOfHazard = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogHeader;
            this.StatementOfAvoidance = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogBody;
            this.StatementOfConsequence = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogFailure;
        }

        /// <summary>
        /// Reassigns the same three resource strings without reading newCulture. The popup title
        /// passed to the base and the Title set in the constructor are left as they were.
        /// </summary>
        public override void ChangeUICulture(System.Globalization.CultureInfo newCulture)
        {            
            this.StatementOfHazard = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogHeader;
            this.StatementOfAvoidance = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogBody;
            this.StatementOfConsequence = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogFailure;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.SuspendLayout();
            // 
            // FirstActivationDangerScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Name = "FirstActivationDangerScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.Size = new System.Drawing.Size(505, 410);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
