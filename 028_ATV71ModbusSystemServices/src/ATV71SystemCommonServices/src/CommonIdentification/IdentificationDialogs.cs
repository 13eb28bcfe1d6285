using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace ATV71SystemCommonServices.src.CommonIdentification
{
    /// <summary>
    /// A message of CheckForIdentificationParameters, with the buttons of its style; Result[0] holds the answer as
    /// an int: 1 for Yes (OK), 0 for No or a closed window.
    /// </summary>
    public class IdentificationMessageDialog : PSDialogBoxStandard
    {
        private readonly Label lblMessage = new Label();

        protected IdentificationMessageDialog(string message, DialogBoxStyle style)
        {
            Title = "Identification parameters";
            DialogBoxStyle = style;
            CommandBar.buttonHelp.Enabled = false;
            lblMessage.Name = "lblMessage";
            lblMessage.Text = message;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Padding = new Padding(12);
            lblMessage.Dock = DockStyle.Fill;
            Controls.Add(lblMessage);
            Controls.SetChildIndex(lblMessage, 0);
        }

        protected override bool ValidateDialog()
        {
            Result[0] = 1;
            return true;
        }

        protected override void CancelOrCloseDialog()
        {
            Result[0] = 0;
        }
    }

    /// <summary>
    /// Dialog "WarningForIdentificationParameters": asks the user whether the vendor and the reference of the drive's
    /// identification are rewritten on the drive.
    /// </summary>
    public class WarningForIdentificationParametersDialog : IdentificationMessageDialog
    {
        public WarningForIdentificationParametersDialog()
            : base("The identification parameters of the drive (vendor and reference) are not valid.\r\n\r\n"
                   + "Do you want to rewrite the vendor and the reference on the drive?", DialogBoxStyle.YesNo)
        {
        }
    }

    /// <summary>
    /// Dialog "ResultFromUpdateIdentificationId": tells the user that the drive's identification was rewritten.
    /// </summary>
    public class ResultFromUpdateIdentificationDialog : IdentificationMessageDialog
    {
        public ResultFromUpdateIdentificationDialog()
            : base("The identification parameters of the drive (vendor and reference) have been updated.", DialogBoxStyle.Ok)
        {
        }
    }
}
