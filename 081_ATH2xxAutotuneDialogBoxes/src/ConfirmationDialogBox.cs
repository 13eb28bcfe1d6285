/*
 * Builds an OK/Cancel safety popup with no safety type and fills its hazard, avoidance and
 * consequence statements from localized resources. ChangeUICulture later reloads the same three
 * statements.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ATH2xxAutotuneDialogBoxes
{
    public class ConfirmationDialogBox : GUIDeviceLibrary.SafetyPopup.GenericSafetyDialogBox
    {
        public ConfirmationDialogBox() : base(DD.FM.Architecture.SafetyParams.eSafetyType.NO_SAFETY, Properties.Resources.DANGER_DIALOG_BOX_TITLE, DD.FM.Architecture.SafetyParams.ePopupButtonType.SAFEYTY_POPUP_OK_CANCEL)
        {
            // The base receives the danger title resource, and then Title is overwritten with a
            // single space.
            Title = " ";             
            StatementOfHazard = Properties.Resources.Message_DangerDialogHeader;
            StatementOfAvoidance = Properties.Resources.Message_DangerDialogBody;
            StatementOfConsequence = Properties.Resources.Message_DangerDialogFailure;            
        }   
        /// <summary>
        /// Re-reads the three resources instead of using newCulture, so they follow the resource
        /// class's lookup culture. Title is not reset.
        /// </summary>
        public override void ChangeUICulture(System.Globalization.CultureInfo newCulture)
        {
            StatementOfHazard = Properties.Resources.Message_DangerDialogHeader;
            StatementOfAvoidance = Properties.Resources.Message_DangerDialogBody;
            StatementOfConsequence = Properties.Resources.Message_DangerDialogFailure;           
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // safetyPopupControl
            this.safetyPopupControl.PSBackColor.AttributeName = "";
            this.safetyPopupControl.PSBackColor.AttributeType = "";
            this.safetyPopupControl.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.safetyPopupControl.PSVisible.AttributeName = "";
            this.safetyPopupControl.PSVisible.AttributeType = "";
            this.safetyPopupControl.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.safetyPopupControl.PSWidgetIdentifer.AttributeName = "";
            this.safetyPopupControl.PSWidgetIdentifer.AttributeType = "";
            this.safetyPopupControl.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.safetyPopupControl.Size = new System.Drawing.Size(409, 234);
            // ConfirmationDialogBox
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ConfirmationDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.ResumeLayout(false);

        }
    }
}
