/*
 * Builds a generic safety popup with OK and Cancel buttons, passing a resource title to the base
 * class and filling its hazard, avoidance and consequence statements from three resource strings;
 * ChangeUICulture reloads those three statements when the UI language changes.
 */
using GUIDeviceLibrary.SafetyPopup;
using DD.FM.Architecture;
using System.Globalization;
using AutotuneDialogBoxes.Properties;

namespace AutotuneDialogBoxes
{
    /// <summary>
    /// Class defining the safety message
    /// </summary>
    public class AutotuneWarning : GenericSafetyDialogBox
    {

       /// <summary>
        /// Initializes a new instance of the <see cref="AutotuneWarning">AutotuneWarning</see> class.
        /// </summary>
        public AutotuneWarning()
            : base(SafetyParams.eSafetyType.GENERIC, Resources.Message_DangerTitle, SafetyParams.ePopupButtonType.OK_CANCEL)
        {
            Title = " ";
            StatementOfHazard = Resources.Message_DangerDialogHeader;
            StatementOfAvoidance = Resources.Message_DangerDialogBody;
            StatementOfConsequence = Resources.Message_DangerDialogFailure;
        }

        /// <summary>
        /// This method is called when a language change is asked by the UI
        /// </summary>
        /// <param name="newCulture">the new language</param>
        public override void ChangeUICulture(CultureInfo newCulture)
        {
            // The lookups pass Resources.Culture, which is null unless set, so ResourceManager
            // resolves them with the thread's current UI culture rather than newCulture itself;
            // Title is not reloaded here.
            StatementOfHazard = Resources.Message_DangerDialogHeader;
            StatementOfAvoidance = Resources.Message_DangerDialogBody;
            StatementOfConsequence = Resources.Message_DangerDialogFailure;
        }



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.safetyPopupControl.Size = new System.Drawing.Size(409, 234);
            // 
            // AutotuneWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AutotuneWarning";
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
