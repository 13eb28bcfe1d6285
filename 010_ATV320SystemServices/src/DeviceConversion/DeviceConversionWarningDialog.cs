/*
 * Confirmation warning shown before a device conversion continues, built on the generic safety
 * popup with OK and Cancel buttons. The hazard, avoidance and consequence texts come from
 * resources, and focus starts on Cancel. Pressing OK writes "Ok" into element 0 of Result, the
 * value ConversionLimitationsDialog.ShowWarningDialog checks before it records success and closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static DD.FM.Architecture.SafetyParams;
using DD.SystemService.Architecture.Common.CommonID;
using GUIDeviceLibrary.SafetyPopup;
using GUILibraryInterfaces.DialogBox;
using WarningDlgConstant = ATV320SystemServices.Properties.Resources;

namespace ATV320SystemServices.DeviceConversion
{
    public class DeviceConversionWarningDialog : GenericSafetyDialogBox
    {
        #region Controls

        private IContainer components = null;

        #endregion Controls

        #region Constructor/Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceConversionWarningDialog()
            : base(eSafetyType.WARNING, WarningDlgConstant.WarningTitle, ePopupButtonType.OK_CANCEL)
        {
            // The base constructor already received the warning title, so the window title is
            // cleared.
            this.Title = string.Empty;

            this.StatementOfHazard = WarningDlgConstant.Message_DeviceConversionHeader;
            this.StatementOfAvoidance = WarningDlgConstant.Message_DeviceConversionBody;
            this.StatementOfConsequence = WarningDlgConstant.Message_WarningDialogFailure;
            // Keyboard focus starts on Cancel, so going ahead needs a deliberate move to OK.
            this.ActiveControl = this.safetyPopupControl.buttonCancel;

            // Only OK is handled here; on Cancel, Result keeps whatever value it was given.
            this.safetyPopupControl.buttonOk.Click += new EventHandler(this.ButtonOk_Click);
        }

        #endregion Constructor/Destructor

        #region Events

        /// <summary>
        /// OK button click event handler
        /// </summary>
        /// <param name="sender">Event genarator object</param>
        /// <param name="e">Event object</param>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Assumes Result is an object array with at least one element.
            object[] result = this.Result as object[];
            result[0] = "Ok";
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Flag to show disposing event</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only when disposing explicitly and when it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DeviceConversionWarningDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DeviceConversionWarningDialog";
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
