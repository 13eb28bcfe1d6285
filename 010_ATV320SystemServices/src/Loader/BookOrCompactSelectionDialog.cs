using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace ATV320SystemServices.Loader
{
    /// <summary>
    /// Question that LoaderSetTopology asks (id SetTopoBookOrCompact, ShowBookOrCompactSelection) once the loader
    /// file's topology is taken: is the drive a book or a compact one. User data: [0] the system device, [1] empty.
    /// Result on OK: [true, PWT, PRT], the drive's gate type and product code as the download compares them with the
    /// drive's (book: the ILLVL gate 3 and the standard product code 255; compact: the W gate 2 and the compact
    /// product code 253). Cancel leaves slot 0 not true: the caller keeps its defaults.
    /// </summary>
    public class BookOrCompactSelectionDialog : PSDialogBoxStandard
    {
        private const short BOOK_PWT = 3;
        private const short BOOK_PRT = 255;
        private const short COMPACT_PWT = 2;
        private const short COMPACT_PRT = 253;
        private readonly Label lblQuestion = new Label();
        private readonly RadioButton rdAtv320Book = new RadioButton();
        private readonly RadioButton rdAtv320Compact = new RadioButton();

        public BookOrCompactSelectionDialog()
        {
            Title = "Import loader file";
            DialogBoxStyle = DialogBoxStyle.OkCancel;
            lblQuestion.Name = "lblQuestion";
            lblQuestion.Text = "Is the drive of the loader file a book or a compact one?";
            lblQuestion.Location = new Point(16, 16);
            lblQuestion.Size = new Size(360, 20);
            rdAtv320Book.Name = "rdAtv320Book";
            rdAtv320Book.Text = "ATV320 Book";
            rdAtv320Book.Location = new Point(32, 44);
            rdAtv320Book.Size = new Size(160, 20);
            rdAtv320Book.Checked = true;
            rdAtv320Compact.Name = "rdAtv320Compact";
            rdAtv320Compact.Text = "ATV320 Compact";
            rdAtv320Compact.Location = new Point(32, 68);
            rdAtv320Compact.Size = new Size(160, 20);
            Controls.Add(lblQuestion);
            Controls.Add(rdAtv320Book);
            Controls.Add(rdAtv320Compact);
        }

        protected override bool ValidateDialog()
        {
            Result[0] = true;
            Result[1] = rdAtv320Book.Checked ? BOOK_PWT : COMPACT_PWT;
            Result[2] = rdAtv320Book.Checked ? BOOK_PRT : COMPACT_PRT;
            return true;
        }
    }
}
