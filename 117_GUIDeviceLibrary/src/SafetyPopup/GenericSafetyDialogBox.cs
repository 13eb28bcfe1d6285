/*
 * Wraps a SafetyPopupControl in a platform dialog box so safety messages can be shown, keeping the
 * dialog's size equal to the control's. Every constructor first builds the control through the
 * designer code, then wires the OK and Cancel buttons, size changes and key handlers. Only after
 * that does it apply a safety type, title and button set, since each step needs the one before.
 * The statement properties read and write straight through to the control. SetUserData lets a
 * caller configure the popup after construction, and every way of closing stores an integer in the
 * first slot of Result before calling CloseDialogBox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DD.FM.Architecture;
using static DD.FM.Architecture.SafetyParams;
using GUILibraryInterfaces.DialogBox;
using static GUIDeviceLibrary.SafetyPopup.SafetyMessages;
using System.Security.Permissions;

namespace GUIDeviceLibrary.SafetyPopup
{
    public partial class GenericSafetyDialogBox : PSDialogBoxGeneric
    {
        /// <summary>
        /// InitializeSafetyPopup sets this to true when the buttons are OK and Cancel. Nothing in
        /// this class sets it back to false, so a later reconfiguration with other buttons keeps
        /// Alt+F active.
        /// </summary>
        protected bool use_ALT_F_AS_OK = false;

        public GenericSafetyDialogBox()
        {
            this.InitializeComponent();
            this.InitializeSafetyControl();
        }

        public GenericSafetyDialogBox(eSafetyType type, string title, ePopupButtonType buttonType)
        {
            this.InitializeComponent();
            this.InitializeSafetyControl();
            this.InitializeSafetyPopup(type, title, buttonType);
        }

        public GenericSafetyDialogBox(SafetyParameter safetyParam, ePopupButtonType buttonType)
        {
            this.InitializeComponent();
            this.InitializeSafetyControl();
            this.InitializeSafetyPopup(safetyParam, buttonType);
        }
 
        /// <summary>
        /// Each call attaches the button, size and key handlers again; every constructor already
        /// makes one call.
        /// </summary>
        public void InitializeSafetyControl()
        {
            this.safetyPopupControl.Location = new Point(0, 0);
            this.safetyPopupControl.buttonOk.Click += new System.EventHandler(this.OnButtonClicked);
            this.safetyPopupControl.buttonCancel.Click += new System.EventHandler(this.OnButtonClicked);
            // Lets OnSizeChanged keep the dialog the same size as the control whenever the control
            // resizes.
            this.safetyPopupControl.SizeChanged += new System.EventHandler(this.OnSizeChanged);

            // Only the control and its descendants are hooked here, not the dialog's other
            // children.
            this.SubscribeToKeyDownEvents(this.safetyPopupControl);

            this.ShowTitleBar = false;
        }

        private void SubscribeToKeyDownEvents(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                c.KeyDown += new System.Windows.Forms.KeyEventHandler(this.safetyPopupControl_Button_KeyDown);
                if (c.Controls.Count > 0)
                {
                    SubscribeToKeyDownEvents(c);
                }
            }
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            this.Size = this.safetyPopupControl.Size;
        }

        private void InitializeSafetyPopup(eSafetyType type, string title, ePopupButtonType buttonType)
        {
            // With TYPE_OKCANCEL, Alt+F will accept the dialog. For any other button type the flag
            // keeps whatever value it already had.
            if (buttonType == ePopupButtonType.TYPE_OKCANCEL)
            {
                this.use_ALT_F_AS_OK = true;
            }
            this.safetyPopupControl.InitializeSafetyPopup(type, title, buttonType);

            // Clears any text left from an earlier configuration. Callers therefore set the
            // statements only after this call, as the other overload and SetUserData do.
            this.StatementOfHazard = string.Empty;
            this.StatementOfAvoidance = string.Empty;
            this.StatementOfConsequence = string.Empty;
        }

        private void InitializeSafetyPopup(SafetyParameter safetyParam, ePopupButtonType buttonType)
        {
            // Runs the typed overload first to set the Alt+F flag and blank text, using the danger
            // type and an empty title as defaults. A null safetyParam leaves the popup in exactly
            // that state.
            this.InitializeSafetyPopup(eSafetyType.DLT_DANGER, string.Empty, buttonType);
            if (safetyParam != null)
            {
                // Re-initialises the control from the parameter's category, replacing the type and
                // title defaults just applied.
                this.safetyPopupControl.InitializeSafetyPopup(safetyParam.Category, buttonType);

                this.StatementOfHazard = safetyParam.StatementOfHazard;
                this.StatementOfAvoidance = safetyParam.StatementOfAvoidance;
                this.StatementOfConsequence = safetyParam.Category.StatementOfConsequence;
            }
        }

        public ePopupButtonType ButtonType
        {
            get { return this.safetyPopupControl.ButtonType; }
        }

        public eSafetyType SafetyType
        {
            get { return this.safetyPopupControl.SafetyType; }
        }

        public string SafetyTitle
        {
            get { return this.safetyPopupControl.SafetyTitle; }
        }

        public string StatementOfHazard
        {
            get { return this.safetyPopupControl.StatementOfHazard; }
            set { this.safetyPopupControl.StatementOfHazard = value; }
        }

        public string StatementOfAvoidance
        {
            get { return this.safetyPopupControl.StatementOfAvoidance; }
            set { this.safetyPopupControl.StatementOfAvoidance = value; }
        }

        public string StatementOfConsequence
        {
            get { return this.safetyPopupControl.StatementOfConsequence; }
            set { this.safetyPopupControl.StatementOfConsequence = value; }
        }

        public string StatementOfUserAction
        {
            get { return this.safetyPopupControl.StatementOfUserAction; }
            set { this.safetyPopupControl.StatementOfUserAction = value; }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message message, Keys keyData)
        {
            // Alt+F is recognised only for the two message codes tested below, and only while the
            // flag is set.
            bool consumeAltKey = false;
            if (this.use_ALT_F_AS_OK)
            {
                if (message.Msg == 0x100 || message.Msg == 0x104)
                {
                    if ((keyData == (Keys.F | Keys.Alt)))
                    {
                        consumeAltKey = true;
                    }
                }
            }

            // The base still handles the key before the dialog closes, and its return value is
            // passed back unchanged.
            bool result = base.ProcessCmdKey(ref message, keyData);

            if (consumeAltKey)
            {
                (this.Result as object[])[0] = 1;
                // Slot 0 of Result receives the literal 1 here, while button clicks store the cast
                // DialogBoxResult value.
                this.CloseDialogBox();
            }
            return result;
        }

        private void safetyPopupControl_Button_KeyDown(object sender, KeyEventArgs e)
        {
            // Covers Alt+F pressed while a child of the control has focus, writing the same result
            // as ProcessCmdKey.
            if (this.use_ALT_F_AS_OK)
            {
                if (e.KeyData == (Keys.F | Keys.Alt))
                {
                    (this.Result as object[])[0] = 1;
                    this.CloseDialogBox();
                }
            }
        }

        protected virtual void OnButtonClicked(object sender, EventArgs eventArguments)
        {
            // Any DialogResult other than OK, Cancel included, is stored as CANCEL.
            DialogBoxResult result = ((((Button)sender).DialogResult == DialogResult.OK) ? DialogBoxResult.OK : DialogBoxResult.CANCEL);
            (this.Result as object[])[0] = (int)result;
            this.CloseDialogBox();
        }
        
        /// <summary>
        /// Returns the control's size, the same value OnSizeChanged copies into the dialog.
        /// </summary>
        public Size GetSize()
        {
            return this.safetyPopupControl.Size;
        }

        public override void SetUserData(params object[] userData)
        {
            if (userData != null)
            {
                // First accepted form is a single SafetyParams carrying type, title, buttons and
                // all four statements, including the user action.
                if ((userData.Length == 1) && (userData[0] is DD.FM.Architecture.SafetyParams))
                {
                    DD.FM.Architecture.SafetyParams safetyParams = (DD.FM.Architecture.SafetyParams)userData[0];
                    this.InitializeSafetyPopup(safetyParams.SafetyType, safetyParams.Title, safetyParams.PopupButtonType);

                    this.StatementOfHazard = safetyParams.StatementOfHazard;
                    this.StatementOfAvoidance = safetyParams.StatementOfAvoidance;
                    this.StatementOfConsequence = safetyParams.StatementOfConsequence;
                    this.StatementOfUserAction = safetyParams.StatementOfUserAction;
                }
                // Second accepted form is a SafetyParameter plus a button type, with type and
                // title taken from its category; StatementOfUserAction keeps its previous value. A
                // one-element array cannot pass this test, so the two forms never both apply.
                if (userData != null && userData.Length == 2 &&
                    userData[0] is SafetyParameter &&
                    userData[1] is ePopupButtonType)
                {
                    SafetyParameter safetyParam = (SafetyParameter)userData[0];
                    ePopupButtonType type = (ePopupButtonType)userData[1];
                    this.InitializeSafetyPopup(safetyParam.Category.Type, safetyParam.Category.Title, type);

                    this.StatementOfHazard = safetyParam.StatementOfHazard;
                    this.StatementOfAvoidance = safetyParam.StatementOfAvoidance;
                    this.StatementOfConsequence = safetyParam.Category.StatementOfConsequence;
                }
            }
            // Always forwarded, including for null or unrecognised data, after any configuration
            // above.
            base.SetUserData(userData);
        }
    }
}
