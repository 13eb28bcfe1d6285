/*
 * Hosts a single SafetyPopupControl in a borderless form that auto-sizes to it; the form is marked
 * Obsolete. Each constructor builds the control, then initializes it either from a type, title and
 * button choice or from a SafetyParameter built by SafetyMessages. The statement properties
 * forward to the control, where each set triggers a relayout. KeyPreview lets the form see Alt+F
 * first and close with OK, but only for eCancelAltF.
 */
using System;
using System.Windows.Forms;
using static DD.FM.Architecture.SafetyParams;

namespace GUIDeviceLibrary.SafetyPopup
{
    [Obsolete("Not recommanded to use this form, use the GenericSafetyDialogBox and display from DisplaySafetyPopupParameter from the functionsManager")]
    public class SafetyPopupWindow : Form
    {
        private System.ComponentModel.IContainer components;
        private SafetyPopupControl safetyPopupControl1;

        public SafetyPopupWindow(eSafetyType type, string title, ePopupButtonType buttonType)
        {
            InitializeComponent();
            InitializeSafetyPopup(type, title, buttonType);
        }

        public SafetyPopupWindow(SafetyMessages.SafetyParameter safetyParam, ePopupButtonType buttonType)
        {
            InitializeComponent();
            InitializeSafetyPopup(safetyParam, buttonType);
        }

        #region Private Methods
        /// <summary>
        /// Clears the design-time DT_ placeholder texts set in InitializeComponent. The stored type
        /// and title then come from this call.
        /// </summary>
        private void InitializeSafetyPopup(eSafetyType type, string title, ePopupButtonType buttonType)
        {
            safetyPopupControl1.InitializeSafetyPopup(type, title, buttonType);

            // reset members
            StatementOfHazard = string.Empty;
            StatementOfAvoidance = string.Empty;
            StatementOfAvoidanceBottom = string.Empty;
            StatementOfConsequence = string.Empty;
        }

        /// <summary>
        /// Resets first to a danger popup with an empty title, so a null safetyParam yields an
        /// empty danger popup. The category then overrides the type, title and colours. Statements
        /// copied from the parameter may be null if no message subgroup matched.
        /// </summary>
        private void InitializeSafetyPopup(SafetyMessages.SafetyParameter safetyParam, ePopupButtonType buttonType)
        {
            InitializeSafetyPopup(eSafetyType.eDanger, string.Empty, buttonType);
            if (safetyParam != null)
            {
                safetyPopupControl1.InitializeSafetyPopup(safetyParam.Category, buttonType);
                StatementOfHazard = safetyParam.StatementOfHazard;
                StatementOfAvoidance = safetyParam.StatementOfAvoidance;
                StatementOfAvoidanceBottom = safetyParam.StatementOfAvoidanceBottom;
                StatementOfConsequence = safetyParam.Category.StatementOfConsequence;
            }
        }
        #endregion

        #region Properties
        public eSafetyType SafetyType
        {
            get { return safetyPopupControl1.SafetyType; }
        }

        public string SafetyTitle
        {
            get { return safetyPopupControl1.SafetyTitle; }
        }

        public string StatementOfHazard
        {
            get { return safetyPopupControl1.StatementOfHazard; }
            set { safetyPopupControl1.StatementOfHazard = value; }
        }

        public string StatementOfAvoidance
        {
            get { return safetyPopupControl1.StatementOfAvoidance; }
            set { safetyPopupControl1.StatementOfAvoidance = value; }
        }

        public string StatementOfAvoidanceBottom
        {
            get { return safetyPopupControl1.StatementOfAvoidanceBottom; }
            set { safetyPopupControl1.StatementOfAvoidanceBottom = value; }
        }

        public string StatementOfConsequence
        {
            get { return safetyPopupControl1.StatementOfConsequence; }
            set { safetyPopupControl1.StatementOfConsequence = value; }
        }
        #endregion

        /// <summary>
        /// For eCancelAltF the OK button is hidden and Cancel returns Cancel, so Alt+F is the only
        /// way to get OK. Every other key goes to the base handling.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (safetyPopupControl1.ButtonType == ePopupButtonType.eCancelAltF && e.Alt && e.KeyCode == Keys.F)
            {
                e.Handled = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoSize with GrowAndShrink lets the form follow the size changes that UpdateLayout
        /// makes to the control. The DT_ statements are placeholders that the constructors clear.
        /// </summary>
        private void InitializeComponent()
        {
            this.safetyPopupControl1 = new SafetyPopupControl();
            this.SuspendLayout();
            // 
            // safetyPopupControl1
            // 
            this.safetyPopupControl1.AutoScroll = true;
            this.safetyPopupControl1.BackColor = System.Drawing.Color.White;
            this.safetyPopupControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.safetyPopupControl1.CanBeClosed = true;
            this.safetyPopupControl1.Location = new System.Drawing.Point(0, 0);
            this.safetyPopupControl1.Name = "safetyPopupControl1";
            this.safetyPopupControl1.PanelContainerOwner = null;
            this.safetyPopupControl1.PropertyObjectType = null;
            this.safetyPopupControl1.PSBackColor.AttributeName = "";
            this.safetyPopupControl1.PSBackColor.AttributeType = "";
            this.safetyPopupControl1.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.safetyPopupControl1.PSVisible.AttributeName = "";
            this.safetyPopupControl1.PSVisible.AttributeType = "";
            this.safetyPopupControl1.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.safetyPopupControl1.PSWidgetIdentifer.AttributeName = "";
            this.safetyPopupControl1.PSWidgetIdentifer.AttributeType = "";
            this.safetyPopupControl1.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.safetyPopupControl1.Size = new System.Drawing.Size(287, 244);
            this.safetyPopupControl1.StatementOfAvoidance = "DT_StatementOfAvoidance";
            this.safetyPopupControl1.StatementOfConsequence = "DT_StatementOfConsequence";
            this.safetyPopupControl1.StatementOfHazard = "DT_StatementOfHazard";
            this.safetyPopupControl1.TabIndex = 0;
            // 
            // SafetyPopupWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(292, 249);
            this.ControlBox = false;
            this.Controls.Add(this.safetyPopupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SafetyPopupWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SafetyPopupWindow";
            this.ResumeLayout(false);
        }
    }
}
