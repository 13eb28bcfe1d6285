/*
 * Shows an OK-only safety warning popup, built on the generic safety dialog, for import or export
 * of safety data. The constructor loads the hazard and consequence texts from the resource file.
 * SetUserData then picks the avoidance text from the operation id and remembers the choice.
 * ChangeUICulture re-reads all three texts and reuses that remembered choice, so SetUserData must
 * run first for the avoidance text to match the operation.
 */
using System;
using System.Drawing;
using System.Globalization;

using GUIDeviceLibrary.SafetyPopup;
using static GUILibraryInterfaces.Common.PropertyModel;
using static DD.FM.Architecture.SafetyParams;

using SafetyFunctions.Properties;

namespace SafetyFunctions.src
{
    /// <summary>
    /// SafetyRelated Warning dialog uponExport/Import operation
    /// </summary>
    public class SafetyRelatedWarning : GenericSafetyDialogBox
    {
        #region
        /// <summary>
        /// The first user-data item is compared to this id with an exact, case-sensitive match, and
        /// any other value selects the export text.
        /// </summary>
        private const string IMPORTID = "TransferSafetyToDevice";

        /// <summary>
        /// True when the current operation id selects the import body text.
        /// </summary>
        private bool isImportOperation;
        #endregion

        /// <summary>
        /// SafetyRelatedWarning class constructor
        /// </summary>
        public SafetyRelatedWarning()
            : base(eSafetyType.WARNING, "WARNING", ePopupButtonType.OK)
        {
            Title = " ";
            StatementOfHazard = ResourceFile.Message_WarningDialogHeader;
            StatementOfConsequence = ResourceFile.Message_WarningDialogFailure;
        }

        #region
        /// <summary>
        /// Set userdata
        /// </summary>
        /// <param name="userData">current operation Id </param>
        public override void SetUserData(params object[] userData)
        {
            // Only the first argument is read, and it must be present and non-null. Because its
            // ToString result must match exactly, "transfersafetytodevice" counts as export.
            isImportOperation = userData[0].ToString().Equals(IMPORTID);
            if (isImportOperation)
            {
                StatementOfAvoidance = ResourceFile.Message_WarningDialogBody_IMPORT;
            }
            else
            {
                StatementOfAvoidance = ResourceFile.Message_WarningDialogBody_EXPORT;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Set statement of hazard, avoidance and consequence as per UI Culture selection
        /// </summary>
        /// <param name="newCulture"> UI Culture Info object</param>
        public override void ChangeUICulture(CultureInfo newCulture)
        {
            StatementOfHazard = ResourceFile.Message_WarningDialogHeader;
            // Uses the flag stored by SetUserData. Before that call the flag is false, so the
            // export text is shown.
            StatementOfAvoidance = isImportOperation ? ResourceFile.Message_WarningDialogBody_IMPORT : ResourceFile.Message_WarningDialogBody_EXPORT;
            StatementOfConsequence = ResourceFile.Message_WarningDialogFailure;
        }
        #endregion

        #region SAFETY RELATED WARNING INITILIZATION
        /// <summary>
        /// Safety Related Warning component initilization
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // safetyPopupControl
            // 
            this.safetyPopupControl.PSBackColor.AttributeName = "";
            this.safetyPopupControl.PSBackColor.AttributeType = "";
            this.safetyPopupControl.PSBackColor.Operation = OperationValue.NoOperation;
            this.safetyPopupControl.PSVisible.AttributeName = "";
            this.safetyPopupControl.PSVisible.AttributeType = "";
            this.safetyPopupControl.PSVisible.Operation = OperationValue.NoOperation;
            this.safetyPopupControl.PSWidgetIdentifer.AttributeName = "";
            this.safetyPopupControl.PSWidgetIdentifer.AttributeType = "";
            this.safetyPopupControl.PSWidgetIdentifer.Operation = OperationValue.NoOperation;
            this.safetyPopupControl.Size = new System.Drawing.Size(409, 234);
            // 
            // SafetyRelatedWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "SafetyRelatedWarning";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = OperationValue.NoOperation;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = OperationValue.NoOperation;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = OperationValue.NoOperation;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
