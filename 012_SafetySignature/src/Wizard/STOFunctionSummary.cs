/*
 * Shows the STO activation setting on a wizard page and records it in the safety machine
 * signature. BuildLayout builds a SafetyParametersManager over a new StatesManager from the page's
 * kernel and fetches the signature through GetSafetyMachineSignatureInstance. It then replaces the
 * signature's STOAInfo with a new instance and calls LoadSTOFunctionSummary to fill it and the
 * activation label. The two event handlers then copy the checkbox state and comment text into
 * STOAInfo, and they rely on BuildLayout having set signature first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SafetyUtils;

namespace SafetySignature.Wizard
{
    /// <summary>
    /// This is the wizard page to show the details of STO function selections.
    /// This is derived from WizardPage.
    /// </summary>
    public partial class STOFunctionSummary : HMIDeviceLibrary.Wizard.WizardPage
    {
        #region Declarations & Constants
        private const string SAFETY_DATA_FOLDERPATH = @".\Schemas\ATH2xx\ATH2xxSafety";
        private SafetyMachineSignature signature = null;
        private SafetyUtils.StatesManager statesManager = null;
        #endregion

        #region Constructors
        public STOFunctionSummary()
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
            SafetyMachineSignatureSTOAInfo stoaInfo = new SafetyMachineSignatureSTOAInfo();
            // Assigned before Checked is set, because a resulting CheckStateChanged writes to
            // signature.STOAInfo.
            signature.STOAInfo = stoaInfo;
            ckechBoxAddToMachineSignatureInSTOFunction.Checked = true;
            LoadSTOFunctionSummary(parameterManager, stoaInfo);
        }
        #endregion

        #region Private functions
        private void LoadSTOFunctionSummary(SafetyParametersManager safetyParameterManager, SafetyMachineSignatureSTOAInfo stoaInfo)
        {
            string imagePath = System.IO.Path.Combine(kernel.GetFullAbsoluteBitmapsPath("Safety"), "STOScreen.bmp");
            signature.STOAInfo.AddToSignature = true;
            signature.STOAInfo.ImagePath = imagePath;
            // Takes whatever text the box already holds; later edits arrive through
            // txtSTOFunctionComments_TextChanged.
            signature.STOAInfo.Comments = txtSTOFunctionComments.Text;
            // Stored exactly as the parameter displays it, with no parsing or scaling.
            signature.STOAInfo.ActivationValue = safetyParameterManager.STOAValAttr.AsDisplayedValue();
            lblSTOActivationValue.Text = signature.STOAInfo.ActivationValue.ToString();
        }
        #endregion

        #region Event Handlers
        private void ckechBoxAddToMachineSignatureInSTOFunction_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox checkbox = (CheckBox)sender;
            signature.STOAInfo.AddToSignature = checkbox.Checked;
        }

        private void txtSTOFunctionComments_TextChanged(object sender, EventArgs e)
        {
            signature.STOAInfo.Comments = txtSTOFunctionComments.Text;
        }
        #endregion
    }
}
