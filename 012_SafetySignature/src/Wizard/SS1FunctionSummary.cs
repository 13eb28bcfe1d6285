/*
 * Shows a read-only summary of the SS1 function settings on a wizard page and records them in the
 * safety machine signature. BuildLayout does the setup in order: it creates a StatesManager from
 * the page's kernel, wraps it in a SafetyParametersManager, fetches the signature through
 * GetSafetyMachineSignatureInstance and attaches a fresh SS1AInfo to it. It then calls
 * LoadSS1AFunctionSummary to fill that info and the value labels. After that, the checkbox and
 * comment box handlers keep AddToSignature and Comments in step with the user's input. The
 * handlers dereference signature, so they work only after BuildLayout has run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SafetyUtils;

namespace SafetySignature.Wizard
{
    /// <summary>
    /// This is the wizard page to show the details of SS1 function selections.
    /// This is derived from WizardPage.
    /// </summary>
    public partial class SS1FunctionSummary : HMIDeviceLibrary.Wizard.WizardPage
    {
        #region Declarations & Constants
        private const string SAFETY_DATA_FOLDERPATH = @".\Schemas\ATH2xx\ATH2xxSafety";
        private SafetyMachineSignature signature = null;
        private SafetyUtils.StatesManager statesManager = null;
        #endregion

        #region Constructors
        public SS1FunctionSummary()
        {
            InitializeComponent();
        }
        #endregion

        #region Overriden Methods
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            statesManager = new SafetyUtils.StatesManager(kernel);
            SafetyParametersManager parameterManager = new SafetyParametersManager(statesManager);
            signature = SafetyMachineSignature.GetSafetyMachineSignatureInstance();
            SafetyMachineSignatureSS1AInfo ss1aInfo = new SafetyMachineSignatureSS1AInfo();
            // Attached before the checkbox is set, because setting Checked can raise
            // CheckStateChanged, and its handler writes to signature.SS1AInfo.
            signature.SS1AInfo = ss1aInfo;
            ckechBoxAddToMachineSignatureInSS1Function.Checked = true;
            LoadSS1AFunctionSummary(parameterManager, ss1aInfo);
        }
        #endregion

        #region Private functions
        private void LoadSS1AFunctionSummary(SafetyParametersManager safetyParameterManager,SafetyMachineSignatureSS1AInfo ss1aInfo)
        {
            // Only the path is stored here; nothing in this page loads the file.
            string imagePath = System.IO.Path.Combine(kernel.GetFullAbsoluteBitmapsPath("Safety"), "SS1Screen.bmp");
            signature.SS1AInfo.AddToSignature = true;
            signature.SS1AInfo.ImagePath = imagePath;
            signature.SS1AInfo.Comments = textBoxSS1FunctionComments.Text;
            signature.SS1AInfo.Activation = safetyParameterManager.SS1AValAttr.AsDisplayedValue();
            double tempDouble = 0.0;
            // If the displayed text does not parse, TryParse leaves 0 and the stored value becomes
            // "0". A parsed value is divided by 10, so "125" gives 12.5 and is stored as "12.5".
            double.TryParse(safetyParameterManager.SSTTValAttr.AsDisplayedValue(), out tempDouble);
            tempDouble /= 10;
            signature.SS1AInfo.TripThreshold = tempDouble.ToString();
            tempDouble = 0.0;
            double.TryParse(safetyParameterManager.SSSLValAttr.AsDisplayedValue(), out tempDouble);
            tempDouble /= 10;
            signature.SS1AInfo.StandStillLevel = tempDouble.ToString();
            // The labels show the stored strings, so the page matches what goes into the
            // signature.
            lblSS1ActivationValue.Text = signature.SS1AInfo.Activation.ToString();
            lblTripThresholdValueInSS1.Text = signature.SS1AInfo.TripThreshold.ToString();
            lblStandstillLevelValueInSS1.Text = signature.SS1AInfo.StandStillLevel.ToString();
        }
        #endregion

        #region Event Handlers
        private void ckechBoxAddToMachineSignatureInSS1Function_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox checkbox = (CheckBox)sender;
            signature.SS1AInfo.AddToSignature = checkbox.Checked;
        }

        private void textBoxSS1FunctionComments_TextChanged(object sender, EventArgs e)
        {
            signature.SS1AInfo.Comments = textBoxSS1FunctionComments.Text;
        }
        #endregion
    }
}
