namespace GUIDeviceLibrary.SafetyPopup
{
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Drawing;
	using static DD.FM.Architecture.SafetyParams;
	using GUILibraryInterfaces;
	using GUILibraryInterfaces.Common;
	using GUILibraryInterfaces.DialogBox;
	using GUIDeviceLibrary.Properties;
	

	/// <summary>
	/// Safety dialog of type WARNING that offers only an accept button. Its hazard, avoidance and
	/// consequence texts come from resources.
	/// </summary>
	public class TransferInterruptionDangerScreen : GenericSafetyDialogBox
	{
		#region Components designer variables

		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor

		public TransferInterruptionDangerScreen()
			: base(eSafetyType.WARNING, Resources.Message_WarningTitle, ePopupButtonType.ACCEPTED)
		{
			InitializeComponent();
			// Set after InitializeComponent, so nothing in the designer code overrides this
			// single-space title.
			Title = " ";

			//Danger Header
			this.StatementOfHazard = Resources.Transfer_DangerDialogHeader;
			// These three assignments are repeated in ChangeUICulture. Keep both lists identical
			// so a language change shows the same texts.
			this.StatementOfAvoidance = Resources.Transfer_DangerDialogBody;
			this.StatementOfConsequence = Resources.Message_DangerDialogFailure;
		}

		#endregion

		#region Internationalization
		/// <summary>
		/// Allows to update the internationalized strings provided by ressources when UI culture has changed
		/// </summary>
		/// <param name="newCulture">the new current UICulture</param>
		public override void ChangeUICulture(CultureInfo newCulture)
		{
			//Danger Header
			this.StatementOfHazard = Resources.Transfer_DangerDialogHeader;
			// Reading the resource properties again returns the strings for the current UI
			// culture; newCulture itself is not used.
			this.StatementOfAvoidance = Resources.Transfer_DangerDialogBody;
			this.StatementOfConsequence = Resources.Message_DangerDialogFailure;
		}
		#endregion

		#region IDispose methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TransferInterruptionDangerScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Name = "TransferInterruptionDangerScreen";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.Size = new System.Drawing.Size(505, 410);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
