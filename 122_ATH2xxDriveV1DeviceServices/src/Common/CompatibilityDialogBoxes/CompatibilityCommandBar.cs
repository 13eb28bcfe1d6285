/*
 * Provides a strip of five buttons (Continue, Ignore, OK, Cancel, Help) whose visible subset and
 * placement follow a DialogBoxStyle. Setting the style calls Refresh, and OnPaint then hides and
 * disables the unused buttons and centres the rest horizontally. Because layout is done while
 * painting, positions change only on repaint. Mouse clicks go through OnClick and keys through
 * OnKeyDown; both raise ButtonClickedEvent with an integer result code. The event is raised
 * without a null check, so a handler must be attached before any click or key press.
 */
namespace ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes
{
    using System;


    using System.ComponentModel;
    using System.Windows.Forms;

    using static DialogBoxUtility;
    public class CompatibilityCommandBar : UserControl
    {
        public delegate void CommandBarActionHandler(object sender, int result);

        private DialogBoxUtility.DialogBoxStyle dialogBoxStyle;
        private IContainer components;
        private Button buttonContinue;
        private Button buttonIgnore;
        private Button buttonOk;
        private Button buttonCancel;
        private Button buttonHelp;
        /// <summary>
        /// Gap in pixels placed between neighbouring visible buttons.
        /// </summary>
        private int spaceInterButtons = 6;
        [Description("Predefined DialogResult Box")]
        public DialogBoxUtility.DialogBoxStyle DialogBoxStyle
        {
            get
            {
                return this.dialogBoxStyle;
            }
            set
            {
                this.dialogBoxStyle = value;
                // Refresh forces an immediate repaint, which reapplies the layout in OnPaint for
                // the new style.
                this.Refresh();
            }
        }
        public event CommandBarActionHandler ButtonClickedEvent;
        public CompatibilityCommandBar()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Draws an etched line along the top edge, then places every button on one vertical
        /// position and lays out the ones the style needs. With the designer sizes (bar 454x33,
        /// buttons 75x23), top is (33 - 23 + 2) / 2 = 6. A style not listed in the switch leaves
        /// visibility and positions as they were.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, 0, 1, base.Width, 1, Border3DStyle.Etched, Border3DSide.Top);
            int top = (base.Height - buttonContinue.Height + 2)/2;
            this.buttonHelp.Top = top;
            this.buttonOk.Top = top;
            this.buttonCancel.Top = top;
            this.buttonIgnore.Top = top;
            this.buttonContinue.Top = top;
            switch (this.dialogBoxStyle)
            {
                case DialogBoxUtility.DialogBoxStyle.OKHelp:
                    this.buttonContinue.Enabled = false;
                    this.buttonIgnore.Enabled = false;
                    this.buttonCancel.Enabled = false;
                    this.buttonContinue.Visible = false;
                    this.buttonIgnore.Visible = false;
                    this.buttonCancel.Visible = false;
                    // With the designer sizes, OK goes to (454 - 150) / 2 = 152 and Help to 152 +
                    // 75 + 6 = 233.
                    this.buttonOk.Left = (base.Width - (buttonOk.Width + buttonHelp.Width))/2;
                    buttonHelp.Left = buttonOk.Right + spaceInterButtons;
                    this.buttonOk.Visible = true;
                    this.buttonHelp.Visible = true;
                    this.buttonOk.Enabled = true;
                    this.buttonHelp.Enabled = true;
                    return;
                case DialogBoxUtility.DialogBoxStyle.OK:
                    this.buttonContinue.Enabled = false;
                    this.buttonIgnore.Enabled = false;
                    this.buttonCancel.Enabled = false;
                    this.buttonHelp.Enabled = false;
                    this.buttonContinue.Visible = false;
                    this.buttonIgnore.Visible = false;
                    this.buttonCancel.Visible = false;
                    this.buttonHelp.Visible = false;
                    // A lone OK button is centred: (454 - 75) / 2 = 189 with the designer sizes.
                    this.buttonOk.Left = (base.Width - buttonOk.Width)/2;
                    this.buttonOk.Visible = true;
                    this.buttonOk.Enabled = true;
                    return;
                case DialogBoxUtility.DialogBoxStyle.IgnoreCancelHelp:
                    this.buttonContinue.Enabled = false;
                    this.buttonOk.Enabled = false;
                    this.buttonContinue.Visible = false;
                    this.buttonOk.Visible = false;
                    // This sum adds one gap before halving: (454 - 225 + 6) / 2 = 117 by integer
                    // division, so Cancel sits at 198 and Help at 279.
                    this.buttonIgnore.Left = (base.Width-(buttonIgnore.Width + buttonCancel.Width + buttonHelp.Width) + spaceInterButtons)/2;
                    buttonCancel.Left = buttonIgnore.Right + spaceInterButtons;
                    buttonHelp.Left = buttonCancel.Right + spaceInterButtons;
                    this.buttonCancel.Top = this.buttonHelp.Top = this.buttonIgnore.Top;
                    this.buttonIgnore.Visible = true;
                    this.buttonCancel.Visible = true;
                    this.buttonHelp.Visible = true;
                    this.buttonIgnore.Enabled = true;
                    this.buttonCancel.Enabled = true;
                    this.buttonHelp.Enabled = true;
                    return;
                case DialogBoxUtility.DialogBoxStyle.IgnoreCancel:
                    this.buttonContinue.Enabled = false;
                    this.buttonOk.Enabled = false;
                    this.buttonHelp.Enabled = false;
                    this.buttonContinue.Visible = false;
                    this.buttonOk.Visible = false;
                    this.buttonHelp.Visible = false;
                    // With the designer sizes, Ignore goes to 152 and Cancel to 233.
                    this.buttonIgnore.Left = (base.Width-(buttonIgnore.Width + buttonCancel.Width))/2;
                    this.buttonCancel.Left = buttonIgnore.Right + spaceInterButtons;
                    this.buttonCancel.Top = buttonIgnore.Top;
                    this.buttonIgnore.Visible = true;
                    this.buttonCancel.Visible = true;
                    this.buttonIgnore.Enabled = true;
                    this.buttonCancel.Enabled = true;
                    return;
                case DialogBoxUtility.DialogBoxStyle.ContinueIgnoreCancelHelp:
                    this.buttonOk.Enabled = false;
                    this.buttonOk.Visible = false;
                    // With four designer-sized buttons: (454 - 300 + 6) / 2 = 80, then Ignore 161,
                    // Cancel 242, Help 323.
                    this.buttonContinue.Left = (base.Width -
                                                  (buttonContinue.Width + buttonIgnore.Width + buttonCancel.Width +
                                                   buttonHelp.Width) + spaceInterButtons)/2;
                    this.buttonIgnore.Left = this.buttonContinue.Right + spaceInterButtons;
                    this.buttonCancel.Left = this.buttonIgnore.Right + spaceInterButtons;
                    this.buttonHelp.Left = this.buttonCancel.Right + spaceInterButtons;
                    this.buttonCancel.Top = buttonIgnore.Top = this.buttonHelp.Top = this.buttonContinue.Top;
                    this.buttonCancel.Visible = true;
                    this.buttonContinue.Visible = true;
                    this.buttonIgnore.Visible = true;
                    this.buttonHelp.Visible = true;
                    this.buttonCancel.Enabled = true;
                    this.buttonContinue.Enabled = true;
                    this.buttonIgnore.Enabled = true;
                    this.buttonHelp.Enabled = true;
                    return;
                case DialogBoxUtility.DialogBoxStyle.ContinueIgnoreCancel:
                    this.buttonOk.Enabled = false;
                    this.buttonHelp.Enabled = false;
                    this.buttonOk.Visible = false;
                    this.buttonHelp.Visible = false;
                    // With the designer sizes: (454 - 225) / 2 = 114 by integer division, then
                    // Ignore 195 and Cancel 276.
                    this.buttonContinue.Left = (base.Width - (buttonContinue.Width + buttonIgnore.Width + buttonCancel.Width))/2;
                    this.buttonIgnore.Left = buttonContinue.Right + spaceInterButtons;
                    this.buttonCancel.Left = buttonIgnore.Right + spaceInterButtons;
                    this.buttonIgnore.Top = buttonContinue.Top = this.buttonCancel.Top;
                    this.buttonContinue.Visible = true;
                    this.buttonIgnore.Visible = true;
                    this.buttonCancel.Visible = true;
                    this.buttonContinue.Enabled = true;
                    this.buttonIgnore.Enabled = true;
                    this.buttonCancel.Enabled = true;
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Starts from Cancel, so a sender that matches no button reports Cancel. The OK test
        /// stands apart from the else-if chain; OK still wins because buttonOk fails every later
        /// test. The cast assumes the sender is a Button, which holds for the five buttons wired in
        /// InitializeComponent.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            DialogBoxResult result = DialogBoxResult.Cancel;
            if (button == this.buttonOk)
            {
                result = DialogBoxResult.OK;
            }
            if (button == this.buttonIgnore)
            {
                result = DialogBoxResult.Ignore;
            }
            else
            {
                if (button == this.buttonCancel)
                {
                    result = DialogBoxResult.Cancel;
                }
                else
                {
                    if (button == this.buttonContinue)
                    {
                        result = DialogBoxResult.Continue;
                    }
                    else
                    {
                        if (button == this.buttonHelp)
                        {
                            result = DialogBoxResult.Help;
                        }
                    }
                }
            };
            this.ButtonClickedEvent(sender, (int)result);
        }
        /// <summary>
        /// Public and not attached to any KeyDown event in this class, so a caller has to hook it.
        /// It raises raw integer codes rather than enum values. Keys.Enter and Keys.Return are the
        /// same key value. If both Ignore and OK are visible, Enter raises the event twice.
        /// </summary>
        public void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (this.buttonIgnore.Visible)
                {
                    this.ButtonClickedEvent(sender, 2);
                }
                if (this.buttonOk.Visible)
                {
                    this.ButtonClickedEvent(sender, 3);
                }
            }

            if(e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.ButtonClickedEvent(sender, 0);

            if(e.KeyCode == System.Windows.Forms.Keys.F1)
                this.ButtonClickedEvent(sender, 4);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// All five buttons share OnClick. The designer sizes set here are the starting point for
        /// the centring arithmetic in OnPaint.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonContinue = new System.Windows.Forms.Button();
            this.buttonIgnore = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonContinue
            // 
            this.buttonContinue.Location = new System.Drawing.Point(28, 5);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(75, 23);
            this.buttonContinue.TabIndex = 0;
            this.buttonContinue.Text = "Continue";
            this.buttonContinue.UseVisualStyleBackColor = true;
            this.buttonContinue.Click += new System.EventHandler(this.OnClick);
            // 
            // buttonIgnore
            // 
            this.buttonIgnore.Location = new System.Drawing.Point(109, 5);
            this.buttonIgnore.Name = "buttonIgnore";
            this.buttonIgnore.Size = new System.Drawing.Size(75, 23);
            this.buttonIgnore.TabIndex = 1;
            this.buttonIgnore.Text = "Ignore";
            this.buttonIgnore.UseVisualStyleBackColor = true;
            this.buttonIgnore.Click += new System.EventHandler(this.OnClick);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(190, 5);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.OnClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(271, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnClick);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(352, 5);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.OnClick);
            // 
            // CompatibilityCommandBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonIgnore);
            this.Controls.Add(this.buttonContinue);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CompatibilityCommandBar";
            this.Size = new System.Drawing.Size(454, 33);
            this.ResumeLayout(false);

        }
    }
}
