using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AtvLogicMain.Properties;
using GUILibraryInterfaces.DialogBox;

namespace AtvLogicMain.Hmi.Config
{
	/// <summary>
	/// Dialog box in which the user sets the application's password: typed twice, empty to remove it. The compiler keeps
	/// it as a 16 bit number in the program's header, so it is a number from 1 to 65535.
	/// </summary>
	public class ConfigurePasswordDialogBox : PSDialogBoxStandard
	{
		#region Member Fields

		private readonly TextBox passwordTextBox = new TextBox { Name = "passwordTextBox", Location = new Point(160, 20), Size = new Size(150, 20), PasswordChar = '*' };
		private readonly TextBox confirmTextBox = new TextBox { Name = "confirmTextBox", Location = new Point(160, 50), Size = new Size(150, 20), PasswordChar = '*' };
		private readonly Label errorLabel = new Label { Name = "errorLabel", Location = new Point(10, 105), Size = new Size(320, 30), ForeColor = Color.Red };

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurePasswordDialogBox"/> class.
		/// </summary>
		public ConfigurePasswordDialogBox()
		{
			Panel content = new Panel { Dock = DockStyle.Fill };
			content.Controls.Add(new Label { Location = new Point(10, 23), AutoSize = true, Text = Resources.PasswordLabel });
			content.Controls.Add(passwordTextBox);
			content.Controls.Add(new Label { Location = new Point(10, 53), AutoSize = true, Text = Resources.PasswordConfirmLabel });
			content.Controls.Add(confirmTextBox);
			content.Controls.Add(new Label { Location = new Point(10, 80), AutoSize = true, Text = Resources.PasswordRange });
			content.Controls.Add(errorLabel);
			Controls.Add(content);
			Controls.SetChildIndex(content, 0);

			Size = new Size(340, 180);
			DialogBoxStyle = DialogBoxStyle.OKCancel;
			Title = Resources.PasswordConfigureTitle;
		}

		#endregion

		#region Overridden Methods
		/// <summary>
		/// OK: the password typed twice (empty, or a number from 1 to 65535) goes into the result, as { button, password }.
		/// </summary>
		protected override bool ValidateDialog()
		{
			int number;
			if (passwordTextBox.Text != confirmTextBox.Text)
			{
				errorLabel.Text = Resources.PasswordMismatch;
				return false;
			}

			if (passwordTextBox.Text.Length > 0 && !(int.TryParse(passwordTextBox.Text, NumberStyles.None, CultureInfo.InvariantCulture, out number) && number >= 1 && number <= ushort.MaxValue))
			{
				errorLabel.Text = Resources.PasswordInvalid;
				return false;
			}

			Result[0] = new object[] { Result[0], passwordTextBox.Text };
			return base.ValidateDialog();
		}

		#endregion
	}
}
