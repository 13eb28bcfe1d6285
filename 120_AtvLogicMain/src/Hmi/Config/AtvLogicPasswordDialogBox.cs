using System.Drawing;
using System.Windows.Forms;
using AtvLogicMain.Properties;
using GUILibraryInterfaces.DialogBox;

namespace AtvLogicMain.Hmi.Config
{
	/// <summary>
	/// Dialog box asking the password of a protected application before the editor opens it. OK with a wrong password
	/// says so and counts the attempt; with the right one the result is { attempts, confirmed, closed by the framework }.
	/// Cancel leaves the answer to the base (not confirmed).
	/// </summary>
	public class AtvLogicPasswordDialogBox : PSDialogBoxStandard
	{
		#region Member Fields

		private readonly TextBox passwordTextBox = new TextBox { Name = "passwordTextBox", Location = new Point(160, 45), Size = new Size(150, 20), PasswordChar = '*' };
		private readonly Label errorLabel = new Label { Name = "errorLabel", Location = new Point(10, 80), Size = new Size(320, 20), ForeColor = Color.Red };
		private string password;
		private int attempts;

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="AtvLogicPasswordDialogBox"/> class.
		/// </summary>
		public AtvLogicPasswordDialogBox()
		{
			Panel content = new Panel { Dock = DockStyle.Fill };
			content.Controls.Add(new Label { Location = new Point(10, 15), AutoSize = true, Text = Resources.PasswordProtectedMessage });
			content.Controls.Add(new Label { Location = new Point(10, 48), AutoSize = true, Text = Resources.PasswordLabel });
			content.Controls.Add(passwordTextBox);
			content.Controls.Add(errorLabel);
			Controls.Add(content);
			Controls.SetChildIndex(content, 0);

			Size = new Size(340, 150);
			DialogBoxStyle = DialogBoxStyle.OKCancel;
			Title = Resources.PasswordEnterTitle;
		}

		#endregion

		#region Overridden Methods
		/// <summary>
		/// Method used to set the data in the dialog box.
		/// </summary>
		/// <param name="userData">The application's password.</param>
		public override void SetUserData(params object[] userData)
		{
			password = userData[0] as string;
			base.SetUserData(userData);
		}

		/// <summary>
		/// OK: the dialog closes once the password typed is the application's.
		/// </summary>
		protected override bool ValidateDialog()
		{
			attempts++;
			if (passwordTextBox.Text != password)
			{
				errorLabel.Text = Resources.PasswordIncorrect;
				passwordTextBox.Clear();
				return false;
			}

			Result[0] = new object[] { attempts, true, false };
			return base.ValidateDialog();
		}

		#endregion
	}
}
