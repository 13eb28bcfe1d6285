/*
 * Provides a Windows Forms form that creates a save dialog and an open dialog, both filtered to
 * .sfty files, and releases its component container when it is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SafetyFunctions.src
{
    public class FileDialogForm : Form
    {
        #region
        public FileDialogForm()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// OpenSafety/SaveSafety dialog box Objects
        /// </summary>
        private SaveFileDialog saveSafetyFileDialog;
        private OpenFileDialog openSafetyFileDialog;

        /// <summary>
        /// IContainer Object 
        /// </summary>
        private IContainer components;

        #region DISPOSE METHOD
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose (disposing true), and
            // the null check covers a container that was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form releases its own resources after the child components.
            base.Dispose(disposing);
        }

        #region FORM COMPONENT INITIALIZATION
        /// <summary>
        /// All Components initialization
        /// </summary>
        private void InitializeComponent()
        {
            // SaveSafetyFileDialog
            this.saveSafetyFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openSafetyFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();

            // 
            // SaveSafetyFileDialog 
            // 
            this.saveSafetyFileDialog.Filter = "Safety Files|*.sfty";
            // 
            // OpenSafetyFileDialog
            // 
            this.openSafetyFileDialog.Filter = "Safety Files|*.sfty";
            this.openSafetyFileDialog.InitialDirectory = "Desktop";
            
            // FileDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FileDialogForm";
            this.Text = "FileDialogForm";
            this.ResumeLayout(false);
        }
        #endregion 
        #endregion DISPOSE METHOD
    }
}
