/*
 * An open or save file dialog built from a shell view, a filter combo and a file-name combo.
 * BuildLayout resets the four re-entry flags and reads the settings object from Result slot 1. It
 * then applies the multi-select flag, the file name, the folder and the filter, and picks the
 * button text and style from FileDialogId. OK, from the button or from Enter, either navigates
 * into a selected folder or turns the typed name into a full path and passes it to OnFileSelected.
 * OnFileSelected validates the path, asks about overwriting or warns about missing files, and on
 * success fills the settings, marks slot 0 as OK and closes through CloseFileDialog. The flags
 * keep repeated Enter and Escape key-downs from triggering the same action again.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using GongSolutions.Shell;

using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using System.Drawing;
using System.Resources;

namespace GUILibrary.Dialogs
{
    public class PSFileDialog : PSDialogBoxGeneric
    {
	    #region Constants
		
		public const int BUTTON_DIALOG_CLICKED_INDEX = 0;
		public const int FILE_DIALOG_SETTINGS_INDEX = 1;
		
		#endregion
		
		#region Private Fields
        
		protected FileDialogSettings fileDialogSettings;
		
		/// <summary>
		/// Set only for the Open and Save ids, so any other id leaves the style from an earlier
		/// BuildLayout in place.
		/// </summary>
		protected FileDialogStyle fileDialogStyle;

        /// <summary>
        /// Set when Enter starts an OK, and kept only once that OK closes the dialog. Repeated
        /// key-downs are swallowed while it is set. BuildLayout resets all four flags.
        /// </summary>
        private bool processingOkButton;

        /// <summary>
        /// Set by the first Escape. Later Escapes pass to the base handling until BuildLayout
        /// clears the flag.
        /// </summary>
        private bool processingCancelButton;

        /// <summary>
        /// Set by CloseFileDialog. It makes OnFileSelected ignore any later call, and it keeps
        /// processingOkButton set after a successful Enter.
        /// </summary>
        private bool closingDialog;

        /// <summary>
        /// Set when the user answers No to the overwrite prompt. It lets the next Enter through,
        /// and it makes the open branch for a missing file return without a warning. The failed
        /// validations clear it.
        /// </summary>
        private bool processingNoButton;

        private IContainer components;

        private TableLayoutPanel mainLayout;

        private ShellView shellView;

        private Button cancelButton;

        private FileDialogToolbar toolbar;

        private FileFilterComboBox filterCombo;

        private FileNameComboBox fileNameCombo;

        private PlacesToolbar placesToolbar1;

        private Button OkButton;

        private Label filenameLabel;

        private Label filetypeLabel;

        #endregion

        #region Constructor

        public PSFileDialog()
        {
			InitializeComponent();        
        }

        #endregion

        #region Public methods

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100 || msg.Msg == 0x104) // WM_KEYDOWN or WM_SYSKEYDOWN
            {
                switch (keyData)
                {
                    case Keys.Return:
                        // Swallows Enter while processingOkButton is set, unless an earlier No
                        // answer allows a retry.
                        if (processingOkButton && !processingNoButton)
                        {
                            return true;
                        }
                        processingOkButton = true;
                        OkButton_Click(this, EventArgs.Empty);
                        // The flag keeps its value only if the click closed the dialog. This
                        // overwrites anything OnFileSelected set, so after a rejected or declined
                        // OK the next Enter is processed normally.
                        processingOkButton = closingDialog;
                        return true;
                    case Keys.Escape:
                        // Escape cancels only once per BuildLayout, and later Escape key-downs
                        // fall through to the base handling.
                        if (!processingCancelButton)
                        {
                            processingCancelButton = true;
                            CancelButton_Click(this, EventArgs.Empty);
                            return true;
                        }
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The getter reads the shared stored folder. A null or empty value is ignored. A path that
        /// does not exist sets both the stored folder and the view to the Desktop. For example, a
        /// deleted "D:\gone" becomes the Desktop path.
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return GUILibrary.Properties.Settings.Default.CurrentFolder; 
            }
            
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    if (Directory.Exists(value))
                    {
                        GUILibrary.Properties.Settings.Default.CurrentFolder = value;
                        this.CurrentFolder = new ShellItem(value);
                    }
                    else
                    {
                        string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        GUILibrary.Properties.Settings.Default.CurrentFolder = desktopPath;
                        this.CurrentFolder = new ShellItem(desktopPath);
                    }
                }
            }
        }
        
        public bool MultiSelect
        {
            get
            {
                return this.shellView.MultiSelect;
            }

            set
            {
                this.shellView.MultiSelect = value;
            }
        }

        public ShellItem CurrentFolder
        {
            get
            {
                return this.shellView.CurrentFolder;
            }

            set
            {
                this.shellView.CurrentFolder = value;
            }
        }

        public string Filter
        {
            get
            {
                return this.filterCombo.FilterItems;
            }

            set
            {
                this.filterCombo.FilterItems = value;
            }
        }

        public string InitialFileName
        {
            get
            {
                return this.fileNameCombo.Text; 
            }
            
            set
            {
                this.fileNameCombo.Text = value;
            }
        }

        #endregion

        #region GUILibraryInterfaces.DialogBox.IPSDialogBox

        public override void BuildLayout(string context)
        {
            this.processingOkButton = false;
            this.processingCancelButton = false;
            this.closingDialog = false;
            this.processingNoButton = false;
            this.shellView.Enabled = true;

            // Re-applies the stored folder so the view opens where it was last left.
            this.InitialDirectory = GUILibrary.Properties.Settings.Default.CurrentFolder;
            // Clears the navigation history so that back navigation does not reach folders from an
            // earlier use of the dialog.
            this.shellView.History.Clear();
            this.fileNameCombo.Text = String.Empty;
            Result[BUTTON_DIALOG_CLICKED_INDEX] = DialogBoxResult.Cancel;
            // The cast requires slot 1 of Result to hold a FileDialogSettings instance.
            fileDialogSettings = (FileDialogSettings)Result[FILE_DIALOG_SETTINGS_INDEX];

            this.MultiSelect = fileDialogSettings.MultiSelect;
            this.InitialFileName = fileDialogSettings.InitialFileName;

            if (!String.IsNullOrEmpty(fileDialogSettings.InitialDirectory))
            {
                this.InitialDirectory = fileDialogSettings.InitialDirectory;
            }

            this.filterCombo.FilterItems = fileDialogSettings.Filter;
			// Selects the first parsed filter. An empty filter list leaves the combo's current
			// filter untouched.
			if (FilterItem.ParseFilterString(fileDialogSettings.Filter).Length > 0)
			{
				this.filterCombo.Filter = FilterItem.ParseFilterString(fileDialogSettings.Filter)[0].Filter;
			}

            // The ids are compared exactly. Any other id gets the generic OK text and keeps the
            // previous fileDialogStyle.
            if (fileDialogSettings.FileDialogId == "OpenFileDialog")
            {
                OkButton.Text = GUILibrary.Properties.Resources.FILE_DIALOG_OPEN_BUTTON;
                fileDialogStyle = FileDialogStyle.Open;
            }
            else if (fileDialogSettings.FileDialogId == "SaveFileDialog")
            {
                OkButton.Text = GUILibrary.Properties.Resources.FILE_DIALOG_SAVE_BUTTON;
                fileDialogStyle = FileDialogStyle.Save;
            }
            else
            {
                OkButton.Text = GUILibrary.Properties.Resources.FILE_DIALOG_OK_BUTTON;
            }
        }
        
        public override void DestroyLayout()
        {
            base.DestroyLayout();
            this.shellView.Enabled = false;
        }

        #endregion

        #region GUILibraryInterfaces.DialogBox.ICultureAdapter Members

        /// <summary>
        /// Only the Cancel text is refreshed here, because BuildLayout sets the OK text on each
        /// open.
        /// </summary>
        public override void ChangeUICulture(System.Globalization.CultureInfo newCulture)
        {
            cancelButton.Text = GUILibrary.Properties.Resources.FILE_DIALOG_CANCEL_BUTTON;
        }

        #endregion
            		
		#region Event Handling

        /// <summary>
        /// Called when a file is selected.
        /// </summary>
        /// <param name="filename">The filename.</param>
        protected virtual void OnFileSelected(string filename)
        {
            // Once the dialog is closing, a second selection, for example from a late
            // double-click, is ignored.
            if (closingDialog)
            {
                return;
            }

            // An empty path ends the call silently, without any warning or result.
            if (String.IsNullOrEmpty(filename))
                return;
			
			//If it is network path don´t let it pass.
			bool epslFileCheck = true;

            // Both validity checks inspect the text in the name box, not the filename argument.
            bool isPathValid = this.CheckIfFilePathIsValid(fileNameCombo.Text);

            if (!isPathValid)
            {
                epslFileCheck = false;
                processingNoButton = false;
            }

            bool isFilenameValid = this.CheckIfFilenamePathIsValid(fileNameCombo.Text);

            if (!isFilenameValid)
            {                
                MessageBox.Show(filename + "\n" + GUILibrary.Properties.Resources.FILE_DIALOG_INVALID_PATH, GUILibrary.Properties.Resources.FILE_DIALOG_INVALID_PATH_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                epslFileCheck = false;
                processingNoButton = false;
            }

            // Runs only when the earlier checks passed and the file exists. The prompt's default
            // button is No. Yes accepts the file. No rejects it and sets processingNoButton so
            // that the next Enter is allowed.
            if (epslFileCheck && (fileDialogSettings.FileDialogId == "SaveFileDialog") && File.Exists(filename))
            {
                DialogResult replaceAnswer = MessageBox.Show(GUILibrary.Properties.Resources.FILE_DIALOG_FILE_EXIST_ASK_TO_REPLACE.Replace("%1", filename),  GUILibrary.Properties.Resources.FILE_DIALOG_SAVE_TITLE_DIALOG, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                epslFileCheck =  (replaceAnswer == DialogResult.Yes);
                processingNoButton = (replaceAnswer == DialogResult.No);
                processingOkButton = (!processingNoButton);
            }
            else if (epslFileCheck && fileDialogSettings.FileDialogId == "OpenFileDialog" && !File.Exists(filename))
            {
                // With processingNoButton set, a missing file in open mode is rejected without a
                // warning.
                if (processingNoButton)
                {
                    return;
                }

                MessageBox.Show(GUILibrary.Properties.Resources.FILE_DIALOG_FILE_DOESNOT_EXIST.Replace("%1", fileNameCombo.Text), GUILibrary.Properties.Resources.FILE_DIALOG_OPEN_TITLE_DIALOG, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                epslFileCheck = false;
                processingNoButton = false;
            }
            
			// Records the results in the settings object, then CloseFileDialog writes that object
			// back into Result.
			if (epslFileCheck)
            {
				Result[BUTTON_DIALOG_CLICKED_INDEX] = DialogBoxResult.OK;
                
				fileDialogSettings.SelectedFile = filename;
                
				fileDialogSettings.FilterIndex = filterCombo.SelectedIndex;
                
				fileDialogSettings.SelectedFolder = this.CurrentFolder.FileSystemPath;
                
				CloseFileDialog();
            }
        }

        /// <summary>
        /// True only if the file-name part is non-empty and contains no invalid file-name
        /// character. For example, "a?b.txt" strips to "ab.txt", the two differ, so the result is
        /// false. "C:\dir\" gives an empty name, so it is false, and so is a path with a character
        /// invalid in a path, such as "a|b.txt", whose name Path.GetFileName refuses to extract.
        /// </summary>
        protected virtual bool CheckIfFilenamePathIsValid(string filenamePath)
        {
            bool result = false;

            if (filenamePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return result;
            }

            // Extract file name from path
            string filename = Path.GetFileName(filenamePath);

            //Iterate through invalid filename characters
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                if (filename.Contains(c.ToString()))
                {
                    filename = filename.Replace(c.ToString(), "");
                }
            }

            if (!String.IsNullOrEmpty(filename) && (filename == Path.GetFileName(filenamePath)))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns false for text that starts with a backslash, such as "\\server\share\a.txt",
        /// after showing a warning. Otherwise the result is true, unless reading the current
        /// folder's path throws an ArgumentException. Other exceptions propagate.
        /// </summary>
        private bool CheckIfFilePathIsValid(string file)
        {
            bool result = false;
			
            try
            {
                if (file.StartsWith("\\"))
                {
                    MessageBox.Show(GUILibrary.Properties.Resources.FILE_DIALOG_NETWORK_PATH_NOT_SUPPORTED, GUILibrary.Properties.Resources.FILE_DIALOG_INVALID_PATH_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    string dirPath = this.CurrentFolder.FileSystemPath; 
                    result = true;
                }
            }
            catch (ArgumentException)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Called when files are selected.
        /// </summary>
        /// <param name="files">The files.</param>
        protected virtual void OnFilesSelected(string[] files)
        {
            // Does no validation and shows no overwrite prompt, and it does not check
            // closingDialog.
            Result[BUTTON_DIALOG_CLICKED_INDEX] = DialogBoxResult.OK;
            fileDialogSettings.SelectedFiles = files;
            fileDialogSettings.FilterIndex = filterCombo.SelectedIndex;
            fileDialogSettings.SelectedFolder = this.CurrentFolder.FileSystemPath;

            CloseFileDialog();
        }

        /// <summary>
        /// The the state of the ok button.
        /// </summary>
        protected virtual void UpdateOkButtonState()
        {            
            // OK depends only on the name box having text, whatever is selected in the view.
            this.OkButton.Enabled = !String.IsNullOrEmpty(this.fileNameCombo.Text);
        }

        /// <summary>
        /// Called when name of the file names changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void fileNameCombo_TextChanged(object sender, EventArgs e)
        {
            this.UpdateOkButtonState();
        }

        /// <summary>
        /// Called when double clicking the filename.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void shellView_DoubleClick(object sender, EventArgs e)
        {
            // Passes the first selected item's full path straight to OnFileSelected, bypassing
            // FormatFilenamePath, so no filter extension is added.
            this.OnFileSelected(this.shellView.SelectedItems[0].FileSystemPath);
        }

        /// <summary>
        /// Called when the selection in the file list count.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void shellView_SelectionChanged(object sender, EventArgs e)
        {
            this.UpdateOkButtonState();
        }

        /// <summary>
        /// Called when the filename is entered.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void fileNameCombo_FilenameEntered(object sender, EventArgs e)
        {
            // Joins the current folder and the typed text without adding an extension. For
            // example, "C:\Docs" and "report" give "C:\Docs\report".
            this.OnFileSelected(this.CurrentFolder.FileSystemPath + '\\' + fileNameCombo.Text);
        }

        #endregion
                
		#region - Evento do Ok e Cancel -

        /// <summary>
        /// Handles the Click event of the OkButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OkButton_Click(object sender, EventArgs e)
        {
            // When the shell view navigates into a selected folder, the click only changes the
            // folder.
            if (!this.shellView.NavigateSelectedFolder())
            {
                ShellItem[] selected = this.shellView.SelectedItems;

                if (selected.Length > 0)
                {
                    // A single selection still uses the typed name, not the item's path. Several
                    // selections are returned only when MultiSelect is on; otherwise they are
                    // ignored.
                    if (selected.Length == 1)
                    {
                        this.OnFileSelected(this.FormatFilenamePath(fileNameCombo.Text));
                    }
					else if (this.MultiSelect)
                    {
                        string[] files = new string[selected.Length];

                        for (int i = 0; i < selected.Length; i++)
                        {
                            files[i] = selected[i].FileSystemPath;
                        }

                        this.OnFilesSelected(files);
                    }
                }
                else
                {
                    // With nothing selected, both the Save and the Open style take the typed name.
                    // Any other style does nothing.
                    if (fileDialogStyle == FileDialogStyle.Save)
                    {
                        this.OnFileSelected(this.FormatFilenamePath(fileNameCombo.Text));
                    }
                    else if (fileDialogStyle == FileDialogStyle.Open)
                    {
                        this.OnFileSelected(this.FormatFilenamePath(fileNameCombo.Text));
                    }
                }
            }
        }

        private string FormatFilenamePath(string filename)
        {
            string path = string.Empty;
            try
            {
				// Relative names have an empty root and are joined to the current folder, so
				// "report" becomes "C:\Docs\report". Rooted names such as "D:\x.txt", or "\dir\x"
				// with its root of "\", are kept as they are.
				if( string.IsNullOrEmpty(Path.GetPathRoot(filename))) 
				{
					try
					{
						path = this.CurrentFolder.FileSystemPath + '\\' + filename;
					}
					catch(ArgumentException)
					{
						// Returns an empty path, which OnFileSelected then drops without a
						// message.
						return path;
					}
				}
				else
				{
					path = filename;
				}
            }
            catch (Exception)
            {
                // If the root lookup throws, the name is joined to the current folder anyway.
                path = this.CurrentFolder.FileSystemPath + '\\' + filename;
            }

            // Appends the selected filter's extension when the path's extension differs. For
            // example, with *.txt, C:\Docs\report becomes C:\Docs\report.txt. The comparison is
            // case-sensitive. All files (*.*) keeps the path's own extension. A path with a
            // character invalid in a path is kept as typed, for OnFileSelected to refuse.
            if (FilterItem.ParseFilterString(fileDialogSettings.Filter).Length > filterCombo.SelectedIndex && path.IndexOfAny(Path.GetInvalidPathChars()) < 0)
            {
                string currentFilter = Path.GetExtension(FilterItem.ParseFilterString(fileDialogSettings.Filter)[filterCombo.SelectedIndex].Filter);
                if (!Path.GetExtension(path).Equals(currentFilter) && currentFilter != ".*")
                {
                    path += Path.GetExtension(FilterItem.ParseFilterString(fileDialogSettings.Filter)[filterCombo.SelectedIndex].Filter);
                }
            }

            return path;
        }

        /// <summary>
        /// Handles the Click event of the CancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel writes no settings back. Slot 1 of Result keeps whatever BuildLayout found
            // there.
            Result[BUTTON_DIALOG_CLICKED_INDEX] = DialogBoxResult.Cancel;

            this.CloseDialogBox();
        }

        /// <summary>
        /// Closes the file dialog.
        /// </summary>
        protected virtual void CloseFileDialog()
        {
            // The flag is set before closing so that calls arriving during the close are ignored.
            // The settings are stored in slot 1 for the caller to read.
            closingDialog = true;
            Result[FILE_DIALOG_SETTINGS_INDEX] = fileDialogSettings;
            this.CloseDialogBox();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PSFileDialog));
            this.filenameLabel = new System.Windows.Forms.Label();
            this.filetypeLabel = new System.Windows.Forms.Label();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.shellView = new GongSolutions.Shell.ShellView();
            this.OkButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.toolbar = new GongSolutions.Shell.FileDialogToolbar();
            this.filterCombo = new GongSolutions.Shell.FileFilterComboBox();
            this.fileNameCombo = new GongSolutions.Shell.FileNameComboBox();
            this.placesToolbar1 = new GongSolutions.Shell.PlacesToolbar();
            this.mainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // filenameLabel
            // 
            resources.ApplyResources(this.filenameLabel, "filenameLabel");
            this.filenameLabel.Name = "filenameLabel";
            // 
            // filetypeLabel
            // 
            resources.ApplyResources(this.filetypeLabel, "filetypeLabel");
            this.filetypeLabel.Name = "filetypeLabel";
            // 
            // mainLayout
            // 
            this.mainLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.mainLayout, "mainLayout");
            this.mainLayout.Controls.Add(this.shellView, 1, 1);
            this.mainLayout.Controls.Add(this.filenameLabel, 1, 2);
            this.mainLayout.Controls.Add(this.filetypeLabel, 1, 3);
            this.mainLayout.Controls.Add(this.OkButton, 3, 2);
            this.mainLayout.Controls.Add(this.cancelButton, 3, 3);
            this.mainLayout.Controls.Add(this.toolbar, 0, 0);
            this.mainLayout.Controls.Add(this.filterCombo, 2, 3);
            this.mainLayout.Controls.Add(this.fileNameCombo, 2, 2);
            this.mainLayout.Controls.Add(this.placesToolbar1, 0, 1);
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.SetColumnSpan(this.shellView, 3);
            // 
            // shellView
            // 
            resources.ApplyResources(this.shellView, "shellView");
            this.shellView.Name = "shellView";
            this.shellView.StatusBar = null;
            this.shellView.View = GongSolutions.Shell.ShellViewStyle.List;
            this.shellView.DoubleClick += new System.EventHandler(this.shellView_DoubleClick);
            this.shellView.SelectionChanged += new System.EventHandler(this.shellView_SelectionChanged);
            // 
            // OkButton
            // 
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // toolbar
            // 
            resources.ApplyResources(this.toolbar, "toolbar");
            this.mainLayout.SetColumnSpan(this.toolbar, 4);
            this.toolbar.Name = "toolbar";
            this.toolbar.ShellView = this.shellView;
            // 
            // filterCombo
            // 
            resources.ApplyResources(this.filterCombo, "filterCombo");
            this.filterCombo.FilterItems = "Text Files (*.txt)|*.txt|Video Files|*.avi, *.wmv|All Files (*.*)|*.*";
            this.filterCombo.FormattingEnabled = true;
            this.filterCombo.Name = "filterCombo";
            this.filterCombo.ShellView = this.shellView;
            // 
            // fileNameCombo
            // 
            this.fileNameCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.fileNameCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources(this.fileNameCombo, "fileNameCombo");
            this.fileNameCombo.FilterControl = this.filterCombo;
            this.fileNameCombo.FormattingEnabled = true;
            this.fileNameCombo.Name = "fileNameCombo";
            this.fileNameCombo.ShellView = this.shellView;
            this.fileNameCombo.FileNameEntered += new System.EventHandler(this.fileNameCombo_FilenameEntered);
            this.fileNameCombo.TextChanged += new System.EventHandler(this.fileNameCombo_TextChanged);
            // 
            // placesToolbar1
            // 
            resources.ApplyResources(this.placesToolbar1, "placesToolbar1");
            this.placesToolbar1.Name = "placesToolbar1";
            this.mainLayout.SetRowSpan(this.placesToolbar1, 3);
            this.placesToolbar1.ShellView = this.shellView;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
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
            this.Controls.Add(this.mainLayout);
            this.Name = "PSFileDialog";
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
