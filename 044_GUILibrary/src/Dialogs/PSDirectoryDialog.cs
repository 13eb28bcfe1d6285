/*
 * A folder picker built on a shell tree view. Result is used as an object array: slot 1 carries
 * the caller's settings object in and out, and slot 0 receives OK or Cancel. BuildLayout must run
 * before the buttons are used, because it sets the Cancel default and loads the settings that
 * okButton_Click writes into. It also selects the starting folder, which is the shared stored
 * folder, replaced by the settings' InitialDirectory when that is given, with the Desktop as the
 * fallback. OK is enabled only while the selected item is a file-system folder.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GongSolutions.Shell;

using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;

namespace GUILibrary.Dialogs
{
    public class PSDirectoryDialog : PSDialogBoxGeneric
    {
        #region Constants
		
		public const int BUTTON_DIALOG_CLICKED_INDEX = 0;
		public const int FILE_DIALOG_SETTINGS_INDEX = 1;
		
		#endregion
		
		#region Private Fields

        protected FileDialogSettings fileDialogSettings;
        protected FileDialogStyle fileDialogStyle;
        private IContainer components;
        private ShellTreeView shellTreeView1;
        private Button okButton;
        private Button cancelButton;
        private Label label;

        #endregion

        #region Constructor

        public PSDirectoryDialog()
        {
			InitializeComponent();
			
			// OK stays disabled until a selection event finds a file-system folder.
			okButton.Enabled = false;
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);
            shellTreeView1.SelectionChanged += new EventHandler(shellTreeView1_SelectionChanged);
        }

        #endregion

        #region Public methods

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only key-down messages are handled. Enter is always swallowed, even when OK is
            // disabled, so it never reaches the base handling. Escape always cancels.
            if (msg.Msg == 0x100 || msg.Msg == 0x104) // WM_KEYDOWN or WM_SYSKEYDOWN
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        cancelButton_Click(this, EventArgs.Empty);
                        return true;
                    case Keys.Enter:
                        if (okButton.Enabled)
                        {
                            okButton_Click(this, EventArgs.Empty);
                        }
                        return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }        

        /// <summary>
        /// Handles the Click event of the okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void okButton_Click(object sender, EventArgs e)
        {
            Result[PSFileDialog.BUTTON_DIALOG_CLICKED_INDEX] = DialogBoxResult.OK;
            // Uses fileDialogSettings as loaded by BuildLayout, and the path of the folder
            // selected in the tree.
            fileDialogSettings.SelectedFolder = this.CurrentFolder.FileSystemPath;

            CloseDialogBox();
        }

        /// <summary>
        /// Handles the Click event of the cancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void cancelButton_Click(object sender, EventArgs e)
        {            
            Result[PSFileDialog.BUTTON_DIALOG_CLICKED_INDEX] = DialogBoxResult.Cancel;
			
			CloseDialogBox();
        }       	       

        /// <summary>
        /// Stored in the shared application settings rather than in this instance, so it is the
        /// same value that PSFileDialog reads and writes.
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return GUILibrary.Properties.Settings.Default.CurrentFolder;
            }

            set
            {
                GUILibrary.Properties.Settings.Default.CurrentFolder = value;
            }
        }

        public ShellItem CurrentFolder
        {
            get
            {
                return this.shellTreeView1.SelectedFolder;
            }

            set
            {
                this.shellTreeView1.SelectedFolder = value;
            }
        }

        #endregion

        #region GUILibraryInterfaces.DialogBox.IPSDialogBox

        public override void BuildLayout(string context)
        {
           this.shellTreeView1.Enabled = true;
			
			((object[]) Result)[PSFileDialog.BUTTON_DIALOG_CLICKED_INDEX] = DialogBoxResult.Cancel;
			
			// The cast requires slot 1 of Result to hold a FileDialogSettings instance.
			fileDialogSettings = (FileDialogSettings) ((object[]) Result)[PSFileDialog.FILE_DIALOG_SETTINGS_INDEX];

			// An empty or null InitialDirectory keeps the folder stored from earlier use.
			if (!String.IsNullOrEmpty(fileDialogSettings.InitialDirectory))
			{
                this.InitialDirectory = fileDialogSettings.InitialDirectory;
			}

            // Collapses the tree first, so that after reselection only the branch leading to the
            // selected folder is open.
            this.shellTreeView1.TreeView.CollapseAll();
            // Any exception from building the item is caught, for example one caused by a stored
            // path that no longer exists. The Desktop is then selected instead.
            try
            {
                this.shellTreeView1.SelectedFolder = new ShellItem(this.InitialDirectory);
            }
            catch (Exception)
            {
                this.shellTreeView1.SelectedFolder = new ShellItem(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            }

            // Expands the selected node so that its subfolders are visible right away.
            if (this.shellTreeView1.TreeView.SelectedNode != null)
            {
                this.shellTreeView1.TreeView.SelectedNode.Expand();
            }
        }
        
        public override void DestroyLayout()
        {
            base.DestroyLayout();
            this.shellTreeView1.Enabled = false;
        }

        #endregion

        #region - Evento de Clique nos Nodos da Árvore -

        /// <summary>
        /// Handles the SelectionChanged event of the shellTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void shellTreeView1_SelectionChanged(object sender, EventArgs e)
        {
            // Requires both flags, so files and items without a file-system path leave OK
            // disabled.
            this.okButton.Enabled = this.CurrentFolder.IsFileSystem && this.CurrentFolder.IsFolder;
        }

        #endregion

        #region Windows Dispose Methods
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
        #endregion

        #region Windows Forms Designer Component Initialization

        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label = new System.Windows.Forms.Label();
            this.shellTreeView1 = new GongSolutions.Shell.ShellTreeView();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(206, 355);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(85, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(297, 355);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(85, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(12, 15);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(125, 13);
            this.label.TabIndex = 3;
            this.label.Text = "Please select a directory.";
            // 
            // shellTreeView1
            // 
            this.shellTreeView1.Location = new System.Drawing.Point(15, 44);
            this.shellTreeView1.Name = "shellTreeView1";
            this.shellTreeView1.Size = new System.Drawing.Size(367, 302);
            this.shellTreeView1.TabIndex = 0;
            // 
            // PSDirectoryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.Controls.Add(this.label);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.shellTreeView1);
            this.Name = "PSDirectoryDialog";
            this.Size = new System.Drawing.Size(398, 388);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
