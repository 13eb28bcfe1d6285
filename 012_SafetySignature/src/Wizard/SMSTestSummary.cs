using System.Windows.Forms;
using SafetyUtils;

namespace SafetySignature.Wizard
{
    /// <summary>
    /// This is the wizard page to show the details of the SMS function tests.
    /// This is derived from WizardPage.
    /// </summary>
    public partial class SMSTestSummary : HMIDeviceLibrary.Wizard.WizardPage
    {
        #region Constructors
        public SMSTestSummary()
        {
            InitializeComponent();
        }
        #endregion

        #region Overriden Methods
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // The whole page is disabled, so its test check boxes only show their state and cannot
            // be changed.
            this.Enabled = false;
        }
        #endregion
    }
}
