/*
 * Edits a ConfAppliData object in a two-tab dialog. SetUserData must run first: it stores the
 * object and the message service, and copies the fields into text boxes. The date is padded to
 * eight digits, and the aux durations are shown divided by 10000. When OK is clicked,
 * OnButtonClicked checks the date, the aux count and the version text. It then calls
 * ValidateDialog, which uses GetUserData to parse the boxes back into the same object, clamp the
 * aux duration to its range and put the result in Result[0].
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using DD.FM;
using AtvLogicDataProject.Config;
using GUILibraryInterfaces.DialogBox;

using ArchitectureLayer;
using static GUILibraryInterfaces.Common.PropertyModel;

namespace AtvLogicConfigure
{
	/// <summary>
	/// Description of ConfigureDialogBox.
	/// </summary>
	internal class AtvLogicConfigureDialogBox : PSDialogBoxStandard
	{
		#region Constants

		/// <summary>
		/// Current type name.
		/// </summary>
		private const string ClassName = "AtvLogicConfiguresDialogBox";
		/// <summary>
		/// Current type name.
		/// </summary>
		private const string TypeName = "AtvLogicConfigureData";

		#endregion Constants

		#region field

		private TabPage applicationInformationTabPage;
		private TabPage tasksTabPage;

		private GroupBox mainGroupBox;
		private Label authorLabel;
		private TextBox authorTextBox;
		private GroupBox commentGroupBox;
		private TextBox commentTextBox;
		private TextBox dateTextBox;
		private TextBox versionTextBox;
		private Label dateLabel;
		private Label versionLabel;
		private GroupBox grpPrePost;
		private Label lblPreMaxSize;
		private GroupBox grpAux;
		private TextBox txtNumberPeriods;
		private Label lblAuxDuration;
		private TextBox txtPrePostMaxSize;

		private TabControl applicationConfigurationTabControlAdv;
		private Label lblAuxUnit;
		private Label lblPrePostUnit;
		/// <summary>
		/// Set in SetUserData and used by every warning, so VerifyDate, VerifyNumber and
		/// GetUserData depend on SetUserData having run first.
		/// </summary>
		private DD.FM.Architecture.FunctionsManagerBrick functionManager;

		/// <summary>
		/// Shows the hint that 0 stands for today's date; VerifyDate carries that out by replacing
		/// a lone "0" with the current date.
		/// </summary>
		private Label enter0;


		private Label lblAuxValueRange;
		/// <summary>
		/// Holds the reference passed to SetUserData; GetUserData writes the edits into this same
		/// object and returns it.
		/// </summary>
		private AtvLogicDataProject.Config.ConfAppliData appliData = null;
		#endregion
		
		#region Constructor
		public AtvLogicConfigureDialogBox()
			: base()
		{
			//
			// The InitializeComponent() call is required for Windows Forms.
			//
			InitializeComponent();
			// These assignments come after InitializeComponent, so they override any text that
			// ApplyResources set from the form's resources.
			applicationInformationTabPage.Text = Properties.Resources.TabApplication;
			commentGroupBox.Text = Properties.Resources.CommentGroupBoxText;
			mainGroupBox.Text = Properties.Resources.MainGroupBoxText;
			dateLabel.Text = Properties.Resources.DateLabelText;
			versionLabel.Text = Properties.Resources.VersionLabelText;
			authorLabel.Text = Properties.Resources.AuthorLabelText;
			tasksTabPage.Text = Properties.Resources.TasksTabPageText;
			grpAux.Text = Properties.Resources.GrpAuxText;
			lblAuxDuration.Text = Properties.Resources.LblNumberPeriodsText;
			grpPrePost.Text = Properties.Resources.GrpPrePostText;
			lblPreMaxSize.Text = Properties.Resources.LblPreMaxSizeText;
			lblPrePostUnit.Text = Properties.Resources.LblPrePostUnit;
			lblAuxUnit.Text = Properties.Resources.LblAuxUnit;

			enter0.Text = Properties.Resources.Today_Date_Message;
		}
		#endregion

		#region FunctionsManager form
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtvLogicConfigureDialogBox));
			this.applicationConfigurationTabControlAdv = new System.Windows.Forms.TabControl();
			this.applicationInformationTabPage = new System.Windows.Forms.TabPage();
			this.commentGroupBox = new System.Windows.Forms.GroupBox();
			this.commentTextBox = new System.Windows.Forms.TextBox();
			this.mainGroupBox = new System.Windows.Forms.GroupBox();
			this.enter0 = new System.Windows.Forms.Label();
			this.dateTextBox = new System.Windows.Forms.TextBox();
			this.versionTextBox = new System.Windows.Forms.TextBox();
			this.authorTextBox = new System.Windows.Forms.TextBox();
			this.dateLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.authorLabel = new System.Windows.Forms.Label();
			this.tasksTabPage = new System.Windows.Forms.TabPage();
			this.grpAux = new System.Windows.Forms.GroupBox();
			this.lblAuxValueRange = new System.Windows.Forms.Label();
			this.lblAuxUnit = new System.Windows.Forms.Label();
			this.txtNumberPeriods = new System.Windows.Forms.TextBox();
			this.lblAuxDuration = new System.Windows.Forms.Label();
			this.grpPrePost = new System.Windows.Forms.GroupBox();
			this.lblPrePostUnit = new System.Windows.Forms.Label();
			this.txtPrePostMaxSize = new System.Windows.Forms.TextBox();
			this.lblPreMaxSize = new System.Windows.Forms.Label();
			this.applicationConfigurationTabControlAdv.SuspendLayout();
			this.applicationInformationTabPage.SuspendLayout();
			this.commentGroupBox.SuspendLayout();
			this.mainGroupBox.SuspendLayout();
			this.tasksTabPage.SuspendLayout();
			this.grpAux.SuspendLayout();
			this.grpPrePost.SuspendLayout();
			this.SuspendLayout();
			// 
			// applicationConfigurationTabControlAdv
			// 
			this.applicationConfigurationTabControlAdv.Controls.Add(this.applicationInformationTabPage);
			this.applicationConfigurationTabControlAdv.Controls.Add(this.tasksTabPage);
			resources.ApplyResources(this.applicationConfigurationTabControlAdv, "applicationConfigurationTabControlAdv");
			this.applicationConfigurationTabControlAdv.Name = "applicationConfigurationTabControlAdv";
			this.applicationConfigurationTabControlAdv.SelectedIndex = 0;
			// 
			// applicationInformationTabPage
			// 
			this.applicationInformationTabPage.Controls.Add(this.commentGroupBox);
			this.applicationInformationTabPage.Controls.Add(this.mainGroupBox);
			resources.ApplyResources(this.applicationInformationTabPage, "applicationInformationTabPage");
			this.applicationInformationTabPage.Name = "applicationInformationTabPage";
			// 
			// commentGroupBox
			// 
			this.commentGroupBox.Controls.Add(this.commentTextBox);
			resources.ApplyResources(this.commentGroupBox, "commentGroupBox");
			this.commentGroupBox.Name = "commentGroupBox";
			this.commentGroupBox.TabStop = false;
			// 
			// commentTextBox
			// 
			resources.ApplyResources(this.commentTextBox, "commentTextBox");
			this.commentTextBox.Name = "commentTextBox";
			// 
			// mainGroupBox
			// 
			this.mainGroupBox.Controls.Add(this.enter0);
			this.mainGroupBox.Controls.Add(this.dateTextBox);
			this.mainGroupBox.Controls.Add(this.versionTextBox);
			this.mainGroupBox.Controls.Add(this.authorTextBox);
			this.mainGroupBox.Controls.Add(this.dateLabel);
			this.mainGroupBox.Controls.Add(this.versionLabel);
			this.mainGroupBox.Controls.Add(this.authorLabel);
			resources.ApplyResources(this.mainGroupBox, "mainGroupBox");
			this.mainGroupBox.Name = "mainGroupBox";
			this.mainGroupBox.TabStop = false;
			// 
			// enter0
			// 
			resources.ApplyResources(this.enter0, "enter0");
			this.enter0.Name = "enter0";
			// 
			// dateTextBox
			// 
			resources.ApplyResources(this.dateTextBox, "dateTextBox");
			this.dateTextBox.Name = "dateTextBox";
			// 
			// versionTextBox
			// 
			resources.ApplyResources(this.versionTextBox, "versionTextBox");
			this.versionTextBox.Name = "versionTextBox";
			// 
			// authorTextBox
			// 
			resources.ApplyResources(this.authorTextBox, "authorTextBox");
			this.authorTextBox.Name = "authorTextBox";
			// 
			// dateLabel
			// 
			resources.ApplyResources(this.dateLabel, "dateLabel");
			this.dateLabel.Name = "dateLabel";
			// 
			// versionLabel
			// 
			resources.ApplyResources(this.versionLabel, "versionLabel");
			this.versionLabel.Name = "versionLabel";
			// 
			// authorLabel
			// 
			resources.ApplyResources(this.authorLabel, "authorLabel");
			this.authorLabel.Name = "authorLabel";
			// 
			// tasksTabPage
			// 
			resources.ApplyResources(this.tasksTabPage, "tasksTabPage");
			this.tasksTabPage.Controls.Add(this.grpAux);
			this.tasksTabPage.Controls.Add(this.grpPrePost);
			this.tasksTabPage.Name = "tasksTabPage";
			// 
			// grpAux
			// 
			this.grpAux.Controls.Add(this.lblAuxValueRange);
			this.grpAux.Controls.Add(this.lblAuxUnit);
			this.grpAux.Controls.Add(this.txtNumberPeriods);
			this.grpAux.Controls.Add(this.lblAuxDuration);
			resources.ApplyResources(this.grpAux, "grpAux");
			this.grpAux.Name = "grpAux";
			this.grpAux.TabStop = false;
			// 
			// lblAuxValueRange
			// 
			resources.ApplyResources(this.lblAuxValueRange, "lblAuxValueRange");
			this.lblAuxValueRange.Name = "lblAuxValueRange";
			// 
			// lblAuxUnit
			// 
			resources.ApplyResources(this.lblAuxUnit, "lblAuxUnit");
			this.lblAuxUnit.Name = "lblAuxUnit";
			// 
			// txtNumberPeriods
			// 
			resources.ApplyResources(this.txtNumberPeriods, "txtNumberPeriods");
			this.txtNumberPeriods.Name = "txtNumberPeriods";
			// 
			// lblAuxDuration
			// 
			resources.ApplyResources(this.lblAuxDuration, "lblAuxDuration");
			this.lblAuxDuration.Name = "lblAuxDuration";
			// 
			// grpPrePost
			// 
			this.grpPrePost.Controls.Add(this.lblPrePostUnit);
			this.grpPrePost.Controls.Add(this.txtPrePostMaxSize);
			this.grpPrePost.Controls.Add(this.lblPreMaxSize);
			resources.ApplyResources(this.grpPrePost, "grpPrePost");
			this.grpPrePost.Name = "grpPrePost";
			this.grpPrePost.TabStop = false;
			// 
			// lblPrePostUnit
			// 
			resources.ApplyResources(this.lblPrePostUnit, "lblPrePostUnit");
			this.lblPrePostUnit.Name = "lblPrePostUnit";
			// 
			// txtPrePostMaxSize
			// 
			resources.ApplyResources(this.txtPrePostMaxSize, "txtPrePostMaxSize");
			this.txtPrePostMaxSize.Name = "txtPrePostMaxSize";
			// 
			// lblPreMaxSize
			// 
			resources.ApplyResources(this.lblPreMaxSize, "lblPreMaxSize");
			this.lblPreMaxSize.Name = "lblPreMaxSize";
			// 
			// AtvLogicConfigureDialogBox
			// 
			this.Controls.Add(this.applicationConfigurationTabControlAdv);
			this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.OKCancel;
			this.Name = "AtvLogicConfigureDialogBox";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
			resources.ApplyResources(this, "$this");
			this.Title = "Configuration";
			this.Controls.SetChildIndex(this.applicationConfigurationTabControlAdv, 0);
			this.applicationConfigurationTabControlAdv.ResumeLayout(false);
			this.applicationInformationTabPage.ResumeLayout(false);
			this.commentGroupBox.ResumeLayout(false);
			this.commentGroupBox.PerformLayout();
			this.mainGroupBox.ResumeLayout(false);
			this.mainGroupBox.PerformLayout();
			this.tasksTabPage.ResumeLayout(false);
			this.grpAux.ResumeLayout(false);
			this.grpAux.PerformLayout();
			this.grpPrePost.ResumeLayout(false);
			this.grpPrePost.PerformLayout();
			this.ResumeLayout(false);
		}
		
#endregion

		#region DialogBox utilities
        /// <summary>
        /// returns the user data for this DialogBox
        /// </summary>
        /// <param name="userData"></param>
		public override void SetUserData(params object[] userData)
		{
			// Gets the FunctionsManagerBrick
			functionManager = kernel.ElementsProvider.GetElements<DD.FM.Architecture.FunctionsManagerBrick>()[0];

            // Only the first argument is read. If it is not a ConfAppliData, no field is filled,
            // base.SetUserData is skipped and appliData stays null.
            this.appliData = userData[0] as ConfAppliData;
            if (this.appliData != null)
            {
				int n, nbNums, minAux, maxAux;
                authorTextBox.Text = this.appliData.Author;
                versionTextBox.Text = this.appliData.Version.ToString(CultureInfo.InvariantCulture);
				// A stored date of 0 is filled with today's date as a two-digit month, a two-digit
				// day, then the year.
				if (this.appliData.Date == 0)
				{
					dateTextBox.Text = String.Empty;
					dateTextBox.Text = string.Format(CultureInfo.InvariantCulture, "{0:00}", DateTime.Now.Month);
					dateTextBox.Text += string.Format(CultureInfo.InvariantCulture, "{0:00}", DateTime.Now.Day);
					dateTextBox.Text += DateTime.Now.Year.ToString();
				}
				else 
				{
					dateTextBox.Text = this.appliData.Date.ToString(CultureInfo.InvariantCulture);
				}
				// Compose with 0 if necessary
				nbNums = 8 - dateTextBox.Text.Length;
				// The date is stored as an integer, so a leading zero in the month is lost; a
				// 7-digit value gets one "0" prepended to restore the eight-digit month-day-year
				// layout.
				for (n = 0; n < nbNums; n ++)
				{
					dateTextBox.Text = "0"+dateTextBox.Text;
				}
                commentTextBox.Text = this.appliData.Comment;
				txtPrePostMaxSize.Text = this.appliData.PrePostMaxSize.ToString(CultureInfo.InvariantCulture);
				// The box shows the duration divided by 10000 with integer division, so 250000
				// shows 25, and 255000 also shows 25 because the remainder is dropped.
				nbNums = this.appliData.CurrentAuxDuration/10000;
				txtNumberPeriods.Text = nbNums.ToString(CultureInfo.InvariantCulture);

				// The pre post size is not editable
				txtPrePostMaxSize.ReadOnly = true;

				// Serves for inner functions                
				base.SetUserData(userData);
				// The bounds are divided the same way, so the range label uses the units the user
				// types.
				minAux = this.appliData.MinAuxDuration / 10000;
				maxAux = this.appliData.MaxAuxDuration / 10000;

				this.lblAuxValueRange.Text = String.Format(Properties.Resources.Culture, Properties.Resources.Lbl_Aux_Value_Range, minAux.ToString(CultureInfo.InvariantCulture), maxAux.ToString(CultureInfo.InvariantCulture));
            }
        }

		/// <summary>
		/// Gets the user data
		/// </summary>
		/// <returns>A ConfAppliData data</returns>
        public ConfAppliData GetUserData()
        {
            // Int32.Parse throws on text that is not a number. OnButtonClicked runs the date and
            // number checks before reaching this through ValidateDialog. The pre-post size box is
            // read-only, so its value round-trips unchanged.
            this.appliData.Author = authorTextBox.Text;
            this.appliData.Version = Int32.Parse(versionTextBox.Text, CultureInfo.InvariantCulture);
            this.appliData.Date = Int32.Parse(dateTextBox.Text, CultureInfo.InvariantCulture);
            this.appliData.Comment = commentTextBox.Text;
			this.appliData.PrePostMaxSize = Int32.Parse(txtPrePostMaxSize.Text, CultureInfo.InvariantCulture);
			// Converts the typed count back to stored units, e.g. 25 becomes 250000.
			this.appliData.CurrentAuxDuration = Int32.Parse(txtNumberPeriods.Text, CultureInfo.InvariantCulture)*10000;
            // An out-of-range value is clamped, not rejected. With min 100000 and max 500000,
            // typing 60 gives 600000, which is set to 500000 with the max warning. The dialog
            // still closes with the clamped value.
            if (this.appliData.CurrentAuxDuration < this.appliData.MinAuxDuration)
			{
				this.appliData.CurrentAuxDuration = this.appliData.MinAuxDuration;
				MsgConf     message = new MsgConf(MsgIco.Warning, MsgStyle.OKOnly, MsgBt.DefaultBt1, Properties.Resources.Message_Title_Warning);
				this.functionManager.DisplayMessageDialogBox(message, new List<string>{Properties.Resources.Aux_Value_Min});
				
			}
			if (this.appliData.CurrentAuxDuration > this.appliData.MaxAuxDuration)
			{
				this.appliData.CurrentAuxDuration = this.appliData.MaxAuxDuration;
				MsgConf     message = new MsgConf(MsgIco.Warning, MsgStyle.OKOnly, MsgBt.DefaultBt1, Properties.Resources.Message_Title_Warning);
				this.functionManager.DisplayMessageDialogBox(message, new List<string>{Properties.Resources.Aux_Value_Max});
			}
			return this.appliData;
        }
		/// <summary>
		/// OK button has been clicked
		/// </summary>
		/// <returns> 
		/// </returns>
		protected override bool ValidateDialog()
        {
            // Serves for inner functions
            object value = Result[0];
            // Result[0] holds the button index set by OnButtonClicked; it is replaced by a pair of
            // that index and the edited data.
            Result[0] = new object[] { value, this.GetUserData() };
            return base.ValidateDialog();
        }

		/// <summary>
		/// Verifies that the edit box contains a number.
		/// sender represents who calls it
		/// </summary>
		private bool VerifyNumber(string value, string sender)
		{
			int verify;
			bool bRet = true;
			// NumberStyles.None accepts only digits, so a sign, spaces, separators, empty text or
			// a value beyond the int range all fail.
			bRet = int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out verify);
			if (!bRet)
			{
				// The sender string only chooses the message; any other sender returns false
				// without a warning.
				switch (sender) 
				{
				case "aux":
					MsgConf     message = new MsgConf(MsgIco.Warning, MsgStyle.OKOnly, MsgBt.DefaultBt1, Properties.Resources.Message_Title_Warning);
					this.functionManager.DisplayMessageDialogBox(message, new List<string>{ String.Format(CultureInfo.CurrentCulture, "{0} {1}", Properties.Resources.LblNumberPeriodsText, Properties.Resources.Is_Integer)});
					break;
				case "version":
					message = new MsgConf(MsgIco.Warning, MsgStyle.OKOnly, MsgBt.DefaultBt1, Properties.Resources.Message_Title_Warning);
					this.functionManager.DisplayMessageDialogBox(message, new List<string>{ String.Format(CultureInfo.CurrentCulture, "{0} {1}", Properties.Resources.VersionLabelText, Properties.Resources.Is_Integer)});
					break;
				}				
			}
			return bRet;
		}
		/// <summary>
		/// The checks run in order: numeric, then the "0" shortcut, then length, then calendar
		/// validity. Text "00" is numeric but not equal to "0", so it fails the length check.
		/// </summary>
		private bool VerifyDate()
		{
			int tmp;
			bool bRet = true;
			if (!int.TryParse(this.dateTextBox.Text, NumberStyles.None, CultureInfo.InvariantCulture, out tmp))
			{
				MsgConf     date = new MsgConf(MsgIco.Warning, MsgStyle.OKOnly, MsgBt.DefaultBt1, Properties.Resources.Message_Title_Warning);
				this.functionManager.DisplayMessageDialogBox(date, new List<string>{Properties.Resources.Date_Message});
				bRet = false;
			}
			else if (this.dateTextBox.Text.CompareTo("0") == 0)
			{
				dateTextBox.Text = String.Empty;
				dateTextBox.Text = string.Format(CultureInfo.InvariantCulture, "{0:00}", DateTime.Now.Month);
				dateTextBox.Text += string.Format(CultureInfo.InvariantCulture, "{0:00}", DateTime.Now.Day);
				dateTextBox.Text += DateTime.Now.Year.ToString();
			}
			else if (this.dateTextBox.Text.Length != 8)
			{
				// Exactly eight digits are needed for the two-digit month, two-digit day and
				// four-digit year split that follows.
				MsgConf     date = new MsgConf(MsgIco.Warning, MsgStyle.OKOnly, MsgBt.DefaultBt1, Properties.Resources.Message_Title_Warning);
				this.functionManager.DisplayMessageDialogBox(date, new List<string>{Properties.Resources.Date_Digits});
				bRet = false;
			}
			else 
			{
				int jj, mm, aa;
				DateTime result;
				// Digits 0–1 are the month, 2–3 the day and 4–7 the year.
				int.TryParse(dateTextBox.Text.Substring(0, 2), out mm);
				int.TryParse(dateTextBox.Text.Substring(2, 2), out jj);
				int.TryParse(dateTextBox.Text.Substring(4, 4), out aa);
				// The invariant culture reads the "m/d/y" text month-first, so month 13 or a day
				// past the month's end makes the parse fail and shows the date warning.
				bRet = DateTime.TryParse(String.Format("{0}/{1}/{2}", mm, jj, aa), CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
				if (!bRet)
				{
					MsgConf     date = new MsgConf(MsgIco.Warning, MsgStyle.OKOnly, MsgBt.DefaultBt1, Properties.Resources.Message_Title_Warning);
					this.functionManager.DisplayMessageDialogBox(date, new List<string>{Properties.Resources.Date_Message});
				}
			}
			return bRet;
		}

		/// <summary>
		/// Button click handler
		/// </summary>
		protected override void OnButtonClicked(object sender, int result)
		{
			// Stays false when any check fails, which keeps the dialog open so the user can
			// correct the field.
			bool close = false;
			Result[0] = result;

			switch (result)
			{
                // Index 0 closes without reading the boxes, so appliData is left unchanged.
                case 0:
					close = true;
                    CancelOrCloseDialog();
					break;
				// The checks are nested, so the first failure shows its single warning and the
				// later checks are skipped for that click.
				case 1:
					// Perform validation
					if (VerifyDate())
						if (VerifyNumber(txtNumberPeriods.Text, "aux"))
							if( VerifyNumber(this.versionTextBox.Text, "version"))
							{
								close = true;
								ValidateDialog();
							}
					break;
				default:
					break;
			}

			if (close)
				CloseDialogBox();
		}
		#endregion
	}
}
