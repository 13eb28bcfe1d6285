/*
 * Wraps a single multiline text box that fills the control and removes control characters from its
 * text. Every text change and every key down, press and up runs the same filter, which rebuilds
 * the text from the allowed characters. When anything was removed, the filter moves the caret back
 * by the number of removed characters that lay before it. The designer code caps input at 255
 * characters.
 */
using System;
using System.Text;
using System.Windows.Forms;

using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;

namespace GUILibrary.Controls.WindowsForms
{
    public class CommonTextBoxControl : UserControl
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A public field, so other code can reach the inner box directly. Text assigned through it
        /// still goes through the filter, because assigning Text raises TextChanged.
        /// </summary>
        public System.Windows.Forms.TextBox commonTextBox;

        #endregion

        #region Constructor

        public CommonTextBoxControl()
        {
            InitializeComponent();
        }

        #endregion

        #region - Eventos de Entrada - 

        private void commonTextBox_TextChanged(object sender, EventArgs e)
        {
            ValidateAllowedInputCharacters (sender);            
        }

        /// <summary>
        /// Builds the kept text and the new caret in one pass. Example: the text is "a", tab, "b"
        /// and the caret is at 3. The tab at index 1 lies before the caret, so newCaret becomes 2
        /// and the text becomes "ab". Assigning tb.Text raises TextChanged again, but that second
        /// pass removes nothing, so the work stops there. A sender that is not a TextBox is
        /// ignored.
        /// </summary>
        private void ValidateAllowedInputCharacters(object sender)
        {
            try
            {
                System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
                if (tb != null)
                {
                    StringBuilder validStr = new StringBuilder();
                    String currentText = tb.Text;
                    int caret = tb.SelectionStart;
                    int newCaret = caret;
                    for (int i = 0; i < currentText.Length; i++)
                    {
                        char currentChar = currentText[i];
                        // Keeps codes 32 and above except 127. Tabs, carriage returns and line
                        // feeds are below 32, so they are dropped even though the box is
                        // multiline.
                        if (currentChar >= 32 && currentChar != 127 /*DEL*/)
                        {
                            validStr.Append(currentChar);
                        }
                        else if (i < caret)
                        {
                            newCaret--;
                        }
                    }
                    tb.Text = validStr.ToString();  // Hack: pq n achou nenhum equivalente ao Scintilla.
                    // Only a removal moves the caret; otherwise the selection the user made stays.
                    if (validStr.Length != currentText.Length)
                    {
                        tb.SelectionStart = newCaret;
                    }
                }                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The key handlers run the same filter, so the text is also cleaned on key events where no
        /// TextChanged occurs.
        /// </summary>
        private void commonTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidateAllowedInputCharacters(sender);
        }

        private void commonTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            ValidateAllowedInputCharacters(sender);
        }

        private void commonTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            ValidateAllowedInputCharacters(sender);
        }

        #endregion

        #region Windows Dispose Methods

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

        #endregion

        #region Windows Forms Designer Component Initialization

        private void InitializeComponent()
        {
            this.commonTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // commonTextBox
            // 
            this.commonTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commonTextBox.Location = new System.Drawing.Point(0, 0);
            this.commonTextBox.MaxLength = 255;
            this.commonTextBox.Multiline = true;
            this.commonTextBox.Name = "commonTextBox";
            this.commonTextBox.Size = new System.Drawing.Size(450, 20);
            this.commonTextBox.TabIndex = 0;
            this.commonTextBox.EnabledChanged += new System.EventHandler(this.commonTextBox_TextChanged);
            this.commonTextBox.TextChanged += new System.EventHandler(this.commonTextBox_TextChanged);
            this.commonTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.commonTextBox_KeyDown);
            this.commonTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commonTextBox_KeyPress);
            this.commonTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.commonTextBox_KeyUp);
            // 
            // CommonTextBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.commonTextBox);
            this.Name = "CommonTextBoxControl";
            this.Size = new System.Drawing.Size(450, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
