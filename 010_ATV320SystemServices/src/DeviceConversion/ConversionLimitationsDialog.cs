/*
 * Shows conversion limitation messages in a list view and lets the user save them as a text
 * report, or continue after confirming a warning. SetUserData must run before BuildLayout, because
 * PopulateDialog reads the stored message list to fill the rows and also wires the command bar
 * buttons. The outcome goes into element 0 of the Result array as bool.TrueString or
 * bool.FalseString. Continue asks the functions manager for a warning dialog and closes only when
 * it answers "Ok"; Cancel stores false. CanBeClosed is cleared while the save or warning dialog is
 * open, so BeforeClosing refuses closure meanwhile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ATV320ParametersManager;

using DD.FM.Architecture;
using DD.SystemService.Architecture.Common.CommonID;

using GUILibraryInterfaces.DialogBox;

namespace ATV320SystemServices.DeviceConversion
{
    public class ConversionLimitationsDialog : PSDialogBoxStandard
    {
        /// <summary>
        /// Messages shown as rows and written to the saved report; stays null when no list was
        /// passed, which leaves both empty.
        /// </summary>
        private IList<MessageInfo> listofMessageInfos;

        /// <summary>
        /// Used only to open the warning dialog on Continue; when null, Continue does nothing.
        /// </summary>
        private FunctionsManagerBrick fnManager;

        #region Controls

        private IContainer components = null;
        private ListView lvConversionLimitations;
        private ColumnHeader colFunctionName;
        private ColumnHeader colSourceParam;
        private ColumnHeader colSourceParamVal;
        private ColumnHeader colTargetParam;
        private ColumnHeader colTargetParamVal;
        private ColumnHeader colRemark;
        private ToolTip toolTip;
        private Label lblOnlyParams;
        private Label lblMotorCtrlLaws;
        private Label lblDividerTop;
        private PictureBox pbInfo;
        private Label lblSw1Switch;
        private Label lblMacroLable;
        private Label lblElectrical;
        #endregion Controls

        #region Constructor/Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ConversionLimitationsDialog()
        {
            InitializeComponent();

            // Identifier the dialog framework uses for this panel; the closing buttons come from
            // the OK_WITHOUT_APPLY style set below.
            this.panelId = ConversionConstants.ConversionLimitationsId;
            this.DialogBoxStyle = DialogBoxStyle.OK_WITHOUT_APPLY;
        }

        #endregion Constructor/Destructor

        #region Methods

        #region Overided methods

        /// <summary>
        /// Expects userData[0] as the message list and userData[1] as the functions manager;
        /// missing elements leave the fields unchanged.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            if (userData != null)
            {
                if (userData.Length > 0)
                {
                    // The 'as' cast only accepts a List<MessageInfo>; any other type yields null,
                    // and then no rows are shown.
                    this.listofMessageInfos = userData[0] as List<MessageInfo>;
                }

                if (userData.Length > 1)
                {
                    // A direct cast, so a non-null object of another type throws
                    // InvalidCastException here, while null is accepted.
                    this.fnManager = (FunctionsManagerBrick)userData[1];
                }
            }
        }

        /// <summary>
        /// Builds layout
        /// </summary>
        /// <param name="context">Context for layout building</param>
        public override void BuildLayout(string context)
        {
            // Rows and handlers are set up before the base layout runs; each call subscribes the
            // button handlers again and appends the rows again.
            PopulateDialog();

            base.BuildLayout(context);
        }

        #endregion Overided methods

        #region Private methods

        /// <summary>
        /// Populates the Dialog
        /// </summary>
        private void PopulateDialog()
        {
            this.CommandBar.buttonSave.Click += new EventHandler(this.SaveLog_Click);
            this.CommandBar.buttonContinue.Click += new EventHandler(this.ButtonContinue_Click);
            this.CommandBar.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);

            this.toolTip.SetToolTip(this.CommandBar.buttonSave, Properties.Resources.SaveResults);
            this.toolTip.SetToolTip(this.CommandBar.buttonContinue, Properties.Resources.ClickContinue);
            this.toolTip.SetToolTip(this.CommandBar.buttonHelp, this.CommandBar.buttonHelp.Text);

            // Help has no action here, so it is disabled while still showing its text as a
            // tooltip.
            this.CommandBar.buttonHelp.Enabled = false;

            // Add mlMessageInfos to listview lvConversionLimitations
            if (this.listofMessageInfos != null)
            {
                this.lvConversionLimitations.ShowItemToolTips = true;

                foreach (MessageInfo messageInfo in this.listofMessageInfos)
                {
                    // Subitem order must match the six column headers added in
                    // InitializeComponent, from function name to remark.
                    ListViewItem lvItem = new ListViewItem(new string[]
                            {
                                 messageInfo.FunctionName,      messageInfo.SourcePamramId, 
                                 messageInfo.SourceParamValue,  messageInfo.TargetParamId, 
                                 messageInfo.TargetParamValue,  messageInfo.Remark
                            }
                         );

                    this.lvConversionLimitations.Items.Add(lvItem);
                }
            }

            // Runs after every row is added, since the colour depends on each item's final Index.
            SetAlternateColors();
        }

        /// <summary>
        /// Called before closing , allow user to perform actions before closure of the dialog
        /// </summary>
        /// <returns>Returns true if the dialog is ready to be closed, false otherwise</returns>
        public override bool BeforeClosing()
        {
            // False while the save file dialog or the warning dialog is open, so the framework
            // cannot close this dialog underneath them.
            return this.CanBeClosed;
        }

        /// <summary>
        /// Save button click event handler
        /// </summary>
        /// <param name="sender">Event genarator object</param>
        /// <param name="e">Event object</param>
        private void SaveLog_Click(object sender, EventArgs e)
        {
            // Blocks closing while the file dialog is open; reset afterwards, also if saving
            // throws.
            this.CanBeClosed = false;
            // Only I/O and access errors are reported in a message box; any other exception
            // propagates after the finally block has restored CanBeClosed.
            try
            {
                this.SaveConversionLimitations();
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.SaveResults, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.SaveResults, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.CanBeClosed = true;
            }
        }

        /// <summary>
        /// Cancel button click event handler
        /// </summary>
        /// <param name="sender">Event genarator object</param>
        /// <param name="e">Event object</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Marks the outcome as not continued; closing itself is left to the dialog framework.
            object[] result = this.Result as object[];
            result[0] = bool.FalseString;
        }

        /// <summary>
        /// Continue button click event handler
        /// </summary>
        /// <param name="sender">Event genarator object</param>
        /// <param name="e">Event object</param>
        private void ButtonContinue_Click(object sender, System.EventArgs e)
        {
            // Blocks closing while the warning is shown; closing is allowed again before
            // CloseDialogBox runs inside the handler.
            this.CanBeClosed = false;
            // May close the dialog itself when the warning is accepted; closing is allowed again
            // afterwards either way.
            this.ShowWarningDialog();
            this.CanBeClosed = true;
        }

        /// <summary>
        /// Shows the warning dialog.
        /// </summary>
        private void ShowWarningDialog()
        {
            // Without a functions manager, Continue changes nothing: Result keeps its value and
            // the dialog stays open.
            if (this.fnManager != null)
            {
                // Warning dialog
                object[] result = fnManager.DisplayComplexDialogBoxNoBorder("DeviceConversionWarningDlgId", new object[] { string.Empty });

                // A null or empty reply leaves Result unchanged and the dialog open.
                if ((result != null) && (result.Length >= 1))
                {
                    string returnValue = result[0] as string;

                    // Matches, ignoring case, the value DeviceConversionWarningDialog's OK handler
                    // stores in its result.
                    if (!string.IsNullOrEmpty(returnValue) && returnValue.Equals("Ok", StringComparison.InvariantCultureIgnoreCase))
                    {
                        object[] resultObj = this.Result as object[];
                        resultObj[0] = bool.TrueString;

                        // Set again here because the Continue handler cleared it before showing
                        // the warning.
                        this.CanBeClosed = true;
                        this.CloseDialogBox();
                    }
                    else
                    {
                        // Any other reply, such as a cancelled warning, records false and keeps
                        // this dialog open for another try.
                        object[] resultObj = this.Result as object[];
                        resultObj[0] = bool.FalseString;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the conversion limitations.
        /// </summary>
        private void SaveConversionLimitations()
        {
            string fileName;

            using (SaveFileDialog saveDlg = new SaveFileDialog())
            {
                saveDlg.InitialDirectory = @"C:\";
                saveDlg.Title = Properties.Resources.SaveResults;
                saveDlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                saveDlg.FilterIndex = 1;
                saveDlg.RestoreDirectory = true;

                // If the user cancels the file dialog, nothing is written.
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    fileName = saveDlg.FileName;
                    // FileMode.Create overwrites an existing file of the same name.
                    using (Stream fileStream = File.Open(fileName, FileMode.Create))
                    using (StreamWriter writer = new StreamWriter(fileStream))
                    {
                        writer.WriteLine("Conversion Results and Limitations:");
                        writer.WriteLine(string.Empty);
                        writer.WriteLine(Properties.Resources.WarningTitle);
                        writer.WriteLine(Properties.Resources.Message_DeviceConversionHeader);
                        writer.WriteLine(Properties.Resources.Message_DeviceConversionBody);
                        writer.WriteLine(Properties.Resources.Message_WarningDialogFailure);
                        writer.WriteLine(string.Empty);
                        // The notices are copied from the label texts, so the report matches what
                        // the dialog shows.
                        writer.WriteLine("Notice: " + this.lblOnlyParams.Text);
                        writer.WriteLine("Notice: " + this.lblMotorCtrlLaws.Text);
                        writer.WriteLine("Notice: " + this.lblSw1Switch.Text);
                        writer.WriteLine("Notice: " + this.lblMacroLable.Text);
                        writer.WriteLine("Notice: " + this.lblElectrical.Text);
                        writer.WriteLine(string.Empty);
                        writer.WriteLine("================================================================================================");
                        // Header spacing is only approximate to the padded widths used for each
                        // row below.
                        writer.WriteLine("FunctionName\t\t  SourceParam   Value\t\tTargetParam   Value\t\tRemark");
                        writer.WriteLine("================================================================================================");
                        if (this.listofMessageInfos != null)
                        {
                            string sourceEqual = string.Empty;
                            string targetEqual = string.Empty;

                            foreach (MessageInfo messageInfo in this.listofMessageInfos)
                            {
                                sourceEqual = " = ";
                                targetEqual = " = ";

                                // When either the id or the value is missing, three spaces replace
                                // " = " so the columns still line up.
                                if (string.IsNullOrEmpty(messageInfo.SourcePamramId) || (string.IsNullOrEmpty(messageInfo.SourceParamValue)))
                                {
                                    sourceEqual = "   ";
                                }

                                if (string.IsNullOrEmpty(messageInfo.TargetParamId) || (string.IsNullOrEmpty(messageInfo.TargetParamValue)))
                                {
                                    targetEqual = "   ";
                                }

                                // Fixed-width columns: for example, FunctionName "Ramp" becomes
                                // "Ramp" plus 23 spaces (27 chars), id "ACC" plus 8 spaces, then "
                                // = ", then the value padded to 15 chars, the target id padded to
                                // 11 chars, its separator, the target value padded to 18 chars,
                                // and finally the unpadded remark.
                                writer.WriteLine(messageInfo.FunctionName.PadRight(27) +
                                    messageInfo.SourcePamramId.PadRight(11)
                                    + sourceEqual + messageInfo.SourceParamValue.PadRight(15)
                                    + messageInfo.TargetParamId.PadRight(11)
                                    + targetEqual + messageInfo.TargetParamValue.PadRight(18) +
                                     messageInfo.Remark);

                            }
                            // The closing rule is written only when a message list exists;
                            // otherwise the report ends at the header.
                            writer.WriteLine("================================================================================================");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to set alternate colours for listview items.
        /// </summary>
        private void SetAlternateColors()
        {
            // Even-indexed rows (0, 2, 4...) get the first colour and odd-indexed rows the second,
            // giving banded rows.
            Color firstColor = Color.FromArgb(245, 249, 254);
            Color SecondColor = Color.FromArgb(233, 242, 255);

            foreach (ListViewItem item in this.lvConversionLimitations.Items)
            {
                if ((item.Index % 2) == 0)
                {
                    item.BackColor = firstColor;
                }
                else
                {
                    item.BackColor = SecondColor;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Flag to show disposing event</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components such as the tooltip are released only on explicit disposal, not
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Private methods

        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConversionLimitationsDialog));
            this.lvConversionLimitations = new System.Windows.Forms.ListView();
            this.colFunctionName = new System.Windows.Forms.ColumnHeader();
            this.colSourceParam = new System.Windows.Forms.ColumnHeader();
            this.colSourceParamVal = new System.Windows.Forms.ColumnHeader();
            this.colTargetParam = new System.Windows.Forms.ColumnHeader();
            this.colTargetParamVal = new System.Windows.Forms.ColumnHeader();
            this.colRemark = new System.Windows.Forms.ColumnHeader();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblOnlyParams = new System.Windows.Forms.Label();
            this.lblMotorCtrlLaws = new System.Windows.Forms.Label();
            this.lblDividerTop = new System.Windows.Forms.Label();
            this.pbInfo = new System.Windows.Forms.PictureBox();
            this.lblSw1Switch = new System.Windows.Forms.Label();
            this.lblMacroLable = new System.Windows.Forms.Label();
            this.lblElectrical = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // lvConversionLimitations
            // 
            this.lvConversionLimitations.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvConversionLimitations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFunctionName,
            this.colSourceParam,
            this.colSourceParamVal,
            this.colTargetParam,
            this.colTargetParamVal,
            this.colRemark});
            this.lvConversionLimitations.FullRowSelect = true;
            this.lvConversionLimitations.GridLines = true;
            resources.ApplyResources(this.lvConversionLimitations, "lvConversionLimitations");
            this.lvConversionLimitations.Name = "lvConversionLimitations";
            this.lvConversionLimitations.UseCompatibleStateImageBehavior = false;
            this.lvConversionLimitations.View = System.Windows.Forms.View.Details;
            // 
            // colFunctionName
            // 
            resources.ApplyResources(this.colFunctionName, "colFunctionName");
            // 
            // colSourceParam
            // 
            resources.ApplyResources(this.colSourceParam, "colSourceParam");
            // 
            // colSourceParamVal
            // 
            resources.ApplyResources(this.colSourceParamVal, "colSourceParamVal");
            // 
            // colTargetParam
            // 
            resources.ApplyResources(this.colTargetParam, "colTargetParam");
            // 
            // colTargetParamVal
            // 
            resources.ApplyResources(this.colTargetParamVal, "colTargetParamVal");
            // 
            // colRemark
            // 
            resources.ApplyResources(this.colRemark, "colRemark");
            // 
            // lblOnlyParams
            // 
            this.lblOnlyParams.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblOnlyParams, "lblOnlyParams");
            this.lblOnlyParams.Name = "lblOnlyParams";
            // 
            // lblMotorCtrlLaws
            // 
            this.lblMotorCtrlLaws.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblMotorCtrlLaws, "lblMotorCtrlLaws");
            this.lblMotorCtrlLaws.Name = "lblMotorCtrlLaws";
            // 
            // lblDividerTop
            // 
            this.lblDividerTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblDividerTop, "lblDividerTop");
            this.lblDividerTop.Name = "lblDividerTop";
            // 
            // pbInfo
            // 
            this.pbInfo.Image = global::ATV320SystemServices.Properties.Resources.Info_gray;
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // lblSw1Switch
            // 
            resources.ApplyResources(this.lblSw1Switch, "lblSw1Switch");
            this.lblSw1Switch.Name = "lblSw1Switch";
            // 
            // lblMacroLable
            // 
            resources.ApplyResources(this.lblMacroLable, "lblMacroLable");
            this.lblMacroLable.Name = "lblMacroLable";
            // 
            // lblElectrical
            // 
            resources.ApplyResources(this.lblElectrical, "lblElectrical");
            this.lblElectrical.Name = "lblElectrical";
            // 
            // ConversionLimitationsDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblElectrical);
            this.Controls.Add(this.lblMacroLable);
            this.Controls.Add(this.lblSw1Switch);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.lblDividerTop);
            this.Controls.Add(this.lblMotorCtrlLaws);
            this.Controls.Add(this.lblOnlyParams);
            this.Controls.Add(this.lvConversionLimitations);
            this.Name = "ConversionLimitationsDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DIRECT;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DIRECT;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DIRECT;
            resources.ApplyResources(this, "$this");
            this.Title = "Check this";
            this.Controls.SetChildIndex(this.lvConversionLimitations, 0);
            this.Controls.SetChildIndex(this.lblOnlyParams, 0);
            this.Controls.SetChildIndex(this.lblMotorCtrlLaws, 0);
            this.Controls.SetChildIndex(this.lblDividerTop, 0);
            this.Controls.SetChildIndex(this.pbInfo, 0);
            this.Controls.SetChildIndex(this.lblSw1Switch, 0);
            this.Controls.SetChildIndex(this.lblMacroLable, 0);
            this.Controls.SetChildIndex(this.lblElectrical, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
