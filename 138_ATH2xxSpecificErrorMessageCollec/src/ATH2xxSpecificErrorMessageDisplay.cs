/*
 * Shows an error dialog whose text is chosen by error code: SetUserData takes the code as the
 * first item, looks it up in this assembly's resource table, and hands that text with all items to
 * the base display. Closing through the OK button stores "OK" as the result before the dialog
 * closes.
 */
using System;
using System.Windows.Forms;

namespace ATH2xxSpecificErrorMessageCollection
{
    public partial class ATH2xxSpecificErrorMessageDisplay : ErrorMessageCollection.ErrorMessageDisplay
    {

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ATH2xxSpecificErrorMessageDisplay()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Class to call the Builder layout of ErrorMessageCollection
        /// </summary>
        /// <param name="context"></param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
        }
        /// <summary>
        /// Class to push User Data
        /// </summary>
        /// <param name="userData">User Data for Display</param>
        public override void SetUserData(params object[] userData)
        {
            if (userData != null && userData.Length > 0)
            {
                linkErrorCode.Text = userData[0].ToString() + " :";

                string lErrorContext = Properties.ErrorCodeResource.ResourceManager.GetString(userData[0].ToString());

                // A second item whose text is exactly "YES" swaps in the "Error1010_Updated" text
                // whatever the code, e.g. {"1010", "YES"}.
                if (userData.Length > 1 && userData[1].ToString().Equals("YES"))
                {
                    lErrorContext = Properties.ErrorCodeResource.ResourceManager.GetString("Error1010_Updated");
                }

                // A code with no local entry, or an empty one, falls back to the base class
                // lookup.
                if (string.IsNullOrEmpty(lErrorContext))
                {
                    lErrorContext = GetErrorMessageString(userData[0].ToString());
                }


                UpdatedDisplayData(userData, lErrorContext);
            }
        }
        #endregion

        #region Protected Methods

        protected override void OnDialogClosed(object sender, EventArgs e)
        {
            // Result is filled first so it is already set when the dialog closes.
            ValidateDialog();

            CloseDialogBox();
        }

        protected override void ValidateDialog()
        {
            Result[0] = new object[] { "OK" };
        }
        #endregion

    } //End of Class

} //End of Namespace
