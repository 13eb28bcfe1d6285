/*
 * Wizard page that builds the GDL section of the safety machine signature and shows its values.
 * BuildLayout creates a parameter manager from the kernel, fetches the signature object, attaches
 * a new GDLA info section and then loads it. When the GDLA attribute is present, the activation,
 * long delay and short delay values are copied into the section and shown in labels; otherwise a
 * not-supported group is shown. Afterwards the checkbox and comments handlers copy the user's
 * edits into the section, so BuildLayout must run before either control changes.
 */
#region Usings
using SafetyUtils;
using HMIDeviceLibrary.Wizard;
using ParametersManager.Valorizations.Attributes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
#endregion

namespace SafetySignature.Wizard
{
    /// <summary>
    /// GDL Function Summary Class.
    /// </summary>
    public class GDLFunctionSummary : WizardPage
    {
        #region Private Members

        /// SAFETY_DATA_FOLDERPATH - Path of the ATH2xxSafety folder.
        private const string SAFETY_DATA_FOLDERPATH = @".\Schemas\ATH2xx\ATH2xxSafety";

        /// <summary> Contains information about the Safety Machine Signature. </summary>
        private SafetyMachineSignature signature;
        
        /// <summary> Manager of Text, Images... </summary>
        private StatesManager statesManager;



        #endregion 
        #region constructors/Initializations
        /// <summary>
        /// Initializes a new instance of the <see cref="GDLFunctionSummary"/> class.
        /// </summary>
        public GDLFunctionSummary()
        {
            // Only creates and wires the controls; no parameter or signature data is read until
            // BuildLayout is called.
            this.InitializeComponent();
        }

        /// <summary>
        /// Method used to create the layout of the page. 
        /// It loads the layout, creates the state context and sets the bindable properties.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void BuildLayout(string context)
        {
            //Call Base Layout
            base.BuildLayout(context);

            this.statesManager = new StatesManager(this.kernel);

            SafetyParametersManager safetyParameterManager = new SafetyParametersManager(this.statesManager);

            // The signature must be set before loading, because checking the box there can raise
            // CheckStateChanged, whose handler writes to signature.GDLAInfo.
            signature = SafetyMachineSignature.GetSafetyMachineSignatureInstance();

            SafetyMachineSignatureGDLAInfo gdlaInfo = new SafetyMachineSignatureGDLAInfo();

            // A fresh section is created on every BuildLayout call and replaces whatever GDLAInfo
            // the signature held before.
            signature.GDLAInfo = gdlaInfo;

            this.LoadGDLAFunctionSummary(safetyParameterManager, gdlaInfo);

        }

        /// <summary>
        /// Method used to load the GDL Function Summary page.
        /// </summary>
        private void LoadGDLAFunctionSummary(SafetyParametersManager safetyParameterManager, SafetyMachineSignatureGDLAInfo gdlaInfo)
        {

            //Fill in pdf
            string picturePath = Path.Combine(this.kernel.GetFullAbsoluteBitmapsPath("Safety"), "GDLScreen.png");
            
            // The GDLA attribute decides the branch: if it is null, the page shows the
            // not-supported message instead of values.
            if (safetyParameterManager.GDLAValAttr != null)
            {
                // Checking a box that was unchecked raises CheckStateChanged, whose handler also
                // sets AddToSignature; the next line sets it directly so the section is marked
                // whether or not the event fires.
                this.ckechBoxAddToMachineSignatureInGDLFunction.Checked = true;
                signature.GDLAInfo.AddToSignature = true;
                // The signature gets the path of GDLScreen.png in the Safety bitmaps folder, while
                // the picture box on the page shows the embedded GDLMainScreen resource.
                signature.GDLAInfo.ImagePath = picturePath;
                // Comments start from whatever the text box holds at load; later edits are copied
                // by textBoxGDLFunctionComments_TextChanged.
                signature.GDLAInfo.Comments = this.textBoxGDLFunctionComments.Text;
                signature.GDLAInfo.Activation = safetyParameterManager.GDLAValAttr.AsDisplayedValue();
                signature.GDLAInfo.GDLLongDelay = safetyParameterManager.GLLDValAttr.AsDisplayedValue();
                signature.GDLAInfo.GDLShortDelay = safetyParameterManager.GLSDValAttr.AsDisplayedValue();

                //Values to display
                this.lblGDLActivationValue.Text = this.signature.GDLAInfo.Activation.ToString();
                // Labels are filled from the values just stored in the section, so the page shows
                // exactly what goes into the signature.
                this.lblGDLLongDelayValue.Text = this.signature.GDLAInfo.GDLLongDelay.ToString();
                this.lblGDLShortDelayValue.Text = this.signature.GDLAInfo.GDLShortDelay.ToString();
            }
            else
            {
                this.grpGDLNotSupported.Visible = true;
                this.lblNotSupported.Visible = true;
                // If the box is already unchecked, no CheckStateChanged is raised, so
                // AddToSignature keeps the value the new section was created with.
                this.ckechBoxAddToMachineSignatureInGDLFunction.Checked = false;
            }
        }

        /// <summary>
        /// Method called when Add To Machine Signature changed its state.
        /// </summary>
        /// <param name="sender">Object that called the event.</param>
        /// <param name="e">Information concerning the event.</param>
        private void ckechBoxAddToMachineSignatureInGDLFunction_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox checkbox = (CheckBox)sender;
            // The cast relies on this handler being wired only to the add-to-signature checkbox,
            // as InitializeComponent does.
            this.signature.GDLAInfo.AddToSignature = checkbox.Checked;
        }

        /// <summary>
        ///  Method called when Comments text field has changed.
        /// </summary>
        /// <param name="sender">Object that called the event.</param>
        /// <param name="e">Information concerning the event.</param>
        private void textBoxGDLFunctionComments_TextChanged(object sender, EventArgs e)
        {
            // Copies the whole text on every change, so the section always holds the box's current
            // contents.
            this.signature.GDLAInfo.Comments = this.textBoxGDLFunctionComments.Text;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.Windows.Forms.Label lblGDLShortDelayValue;
        private System.Windows.Forms.Label lblGDLShortDelay;
        private System.Windows.Forms.Label lblGDLLongDelayValue;
        private System.Windows.Forms.Label lblGDLLongDelay;
        private System.Windows.Forms.Label lblGDLActivationValue;
        private System.Windows.Forms.Label lblSS1Activation;
        private System.Windows.Forms.CheckBox ckechBoxAddToMachineSignatureInGDLFunction;
        private System.Windows.Forms.TextBox textBoxGDLFunctionComments;
        private System.Windows.Forms.PictureBox pictureBoxGDLFunction;
        private System.Windows.Forms.GroupBox grpGDLNotSupported;
        private System.Windows.Forms.Label lblNotSupported;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GDLFunctionSummary));
            this.lblGDLShortDelayValue = new System.Windows.Forms.Label();
            this.lblGDLShortDelay = new System.Windows.Forms.Label();
            this.lblGDLLongDelayValue = new System.Windows.Forms.Label();
            this.lblGDLLongDelay = new System.Windows.Forms.Label();
            this.lblGDLActivationValue = new System.Windows.Forms.Label();
            this.lblSS1Activation = new System.Windows.Forms.Label();
            this.ckechBoxAddToMachineSignatureInGDLFunction = new System.Windows.Forms.CheckBox();
            this.textBoxGDLFunctionComments = new System.Windows.Forms.TextBox();
            this.pictureBoxGDLFunction = new System.Windows.Forms.PictureBox();
            this.grpGDLNotSupported = new System.Windows.Forms.GroupBox();
            this.lblNotSupported = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGDLFunction)).BeginInit();
            this.grpGDLNotSupported.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGDLShortDelayValue
            // 
            resources.ApplyResources(this.lblGDLShortDelayValue, "lblGDLShortDelayValue");
            this.lblGDLShortDelayValue.Name = "lblGDLShortDelayValue";
            // 
            // lblGDLShortDelay
            // 
            resources.ApplyResources(this.lblGDLShortDelay, "lblGDLShortDelay");
            this.lblGDLShortDelay.Name = "lblGDLShortDelay";
            // 
            // lblGDLLongDelayValue
            // 
            resources.ApplyResources(this.lblGDLLongDelayValue, "lblGDLLongDelayValue");
            this.lblGDLLongDelayValue.Name = "lblGDLLongDelayValue";
            // 
            // lblGDLLongDelay
            // 
            resources.ApplyResources(this.lblGDLLongDelay, "lblGDLLongDelay");
            this.lblGDLLongDelay.Name = "lblGDLLongDelay";
            // 
            // lblGDLActivationValue
            // 
            resources.ApplyResources(this.lblGDLActivationValue, "lblGDLActivationValue");
            this.lblGDLActivationValue.Name = "lblGDLActivationValue";
            // 
            // lblSS1Activation
            // 
            resources.ApplyResources(this.lblSS1Activation, "lblSS1Activation");
            this.lblSS1Activation.Name = "lblSS1Activation";
            // 
            // ckechBoxAddToMachineSignatureInGDLFunction
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInGDLFunction, "ckechBoxAddToMachineSignatureInGDLFunction");
            this.ckechBoxAddToMachineSignatureInGDLFunction.Name = "ckechBoxAddToMachineSignatureInGDLFunction";
            this.ckechBoxAddToMachineSignatureInGDLFunction.UseVisualStyleBackColor = true;
            this.ckechBoxAddToMachineSignatureInGDLFunction.CheckStateChanged += new System.EventHandler(this.ckechBoxAddToMachineSignatureInGDLFunction_CheckStateChanged);
            // 
            // textBoxGDLFunctionComments
            // 
            this.textBoxGDLFunctionComments.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBoxGDLFunctionComments, "textBoxGDLFunctionComments");
            this.textBoxGDLFunctionComments.Name = "textBoxGDLFunctionComments";
            this.textBoxGDLFunctionComments.TextChanged += new System.EventHandler(this.textBoxGDLFunctionComments_TextChanged);
            // 
            // pictureBoxGDLFunction
            // 
            this.pictureBoxGDLFunction.Image = global::SafetySignature.Properties.Resources.GDLMainScreen;
            resources.ApplyResources(this.pictureBoxGDLFunction, "pictureBoxGDLFunction");
            this.pictureBoxGDLFunction.Name = "pictureBoxGDLFunction";
            this.pictureBoxGDLFunction.TabStop = false;
            // 
            // grpGDLNotSupported
            // 
            this.grpGDLNotSupported.Controls.Add(this.lblNotSupported);
            resources.ApplyResources(this.grpGDLNotSupported, "grpGDLNotSupported");
            this.grpGDLNotSupported.Name = "grpGDLNotSupported";
            this.grpGDLNotSupported.TabStop = false;
            // 
            // lblNotSupported
            // 
            resources.ApplyResources(this.lblNotSupported, "lblNotSupported");
            this.lblNotSupported.Name = "lblNotSupported";
            // 
            // GDLFunctionSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpGDLNotSupported);
            this.Controls.Add(this.lblGDLShortDelayValue);
            this.Controls.Add(this.lblGDLShortDelay);
            this.Controls.Add(this.lblGDLLongDelayValue);
            this.Controls.Add(this.lblGDLLongDelay);
            this.Controls.Add(this.lblGDLActivationValue);
            this.Controls.Add(this.lblSS1Activation);
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInGDLFunction);
            this.Controls.Add(this.textBoxGDLFunctionComments);
            this.Controls.Add(this.pictureBoxGDLFunction);
            this.MaximumSize = new System.Drawing.Size(627, 411);
            this.MinimumSize = new System.Drawing.Size(627, 411);
            this.Name = "GDLFunctionSummary";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGDLFunction)).EndInit();
            this.grpGDLNotSupported.ResumeLayout(false);
            this.grpGDLNotSupported.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion



    }
}
