/*
 * Shows a danger-level safety popup with a single OK button, filled with the command-active texts
 * from the resource strings. The constructor passes the danger type, the resource title and the OK
 * button type to the base dialog. It then fills the four statements. ChangeUICulture reads the
 * same four resource strings again, so the popup shows them in the culture the resources resolve
 * to at that moment.
 */
using System.Globalization;
using GUIDeviceLibrary.Properties;

namespace GUIDeviceLibrary.SafetyPopup
{
    public class SafetyCommandActiveDanger : GenericSafetyDialogBox
    {
        private System.ComponentModel.IContainer components;

        public SafetyCommandActiveDanger() : base(DD.FM.Architecture.SafetyParams.eSafetyType.eDanger,
                                                Resources.Message_CommandActiveDialogTitle,
                                                DD.FM.Architecture.SafetyParams.ePopupButtonType.eOk)
        {
            InitializeComponent();
            Title = " ";
            StatementOfHazard = Resources.Message_CommandActiveDialogHeader;
            StatementOfAvoidance = Resources.Message_CommandActiveDialogBody;
            StatementOfConsequence = Resources.Message_CommandActiveDialogFailure;
            StatementOfUserAction = Resources.Message_CommandActiveDialogFooter;
        }

        /// <summary>
        /// newCulture is not read here: the four statements are fetched from Resources again, so
        /// their language is whatever culture the Resources class resolves with during this call.
        /// Title is not refreshed.
        /// </summary>
        public override void ChangeUICulture(CultureInfo newCulture)
        {
            // Need to refresh all strings displayed in the popup
            StatementOfHazard = Resources.Message_CommandActiveDialogHeader;
            StatementOfAvoidance = Resources.Message_CommandActiveDialogBody;
            StatementOfConsequence = Resources.Message_CommandActiveDialogFailure;
            StatementOfUserAction = Resources.Message_CommandActiveDialogFooter;
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose; the base cleanup runs in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyCommandActiveDanger));
            this.SuspendLayout();
            // 
            // safetyPopupControl
            // 
            this.safetyPopupControl.PSBackColor.AttributeName = "";
            this.safetyPopupControl.PSBackColor.AttributeType = "";
            this.safetyPopupControl.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.safetyPopupControl.PSVisible.AttributeName = "";
            this.safetyPopupControl.PSVisible.AttributeType = "";
            this.safetyPopupControl.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.safetyPopupControl.PSWidgetIdentifer.AttributeName = "";
            this.safetyPopupControl.PSWidgetIdentifer.AttributeType = "";
            this.safetyPopupControl.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            resources.ApplyResources(this.safetyPopupControl, "safetyPopupControl");
            // 
            // SafetyCommandActiveDanger
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Name = "SafetyCommandActiveDanger";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.ResumeLayout(false);
        }
    }
}
