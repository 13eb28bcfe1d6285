/*
 * Wizard page that shows three GDL test checkboxes with their descriptions, plus an
 * add-to-signature checkbox. No event handlers are wired and nothing is written to the signature.
 * BuildLayout disables the whole page, so the controls only display the states set by the designer
 * resources.
 */
#region Usings
using SafetyUtils;
using HMIDeviceLibrary.Wizard;
using ParametersManager.Valorizations.Attributes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace SafetySignature.Wizard
{
    /// <summary>
    /// GDL Test Summary Class.
    /// </summary>
    public class GDLTestSummary : WizardPage
    {


        #region constructors/Initializations
        /// <summary>
        /// Initializes a new instance of the <see cref="GDLTestSummary"/> class.
        /// </summary>
        public GDLTestSummary()
        {
            // Creates the controls and applies their text, layout and states from the page's
            // resource file.
            this.InitializeComponent();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Method used to create the layout of the page. 
        /// It loads the layout, creates the state context and sets the bindable properties.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void BuildLayout(string context)
        {
            //Call Base Layout
            base.BuildLayout(context);

            // Disabling the page after the base layout also disables every child control, so none
            // of the checkboxes can be changed by the user.
            this.Enabled = false;
        }

        #endregion
        #region Component Designer generated code
        private CheckBox ckechBoxAddToMachineSignatureInGDLTest;
        private Label lblTestsDoneInGDL;
        private CheckBox checkBoxThirdTestInGDL;
        private CheckBox checkBoxSecondTestInGDL;
        private CheckBox checkBoxFirstTestInGDL;
        private Label lblGDLTestsHeader;
        private Label lblThirdTestDescInGDL;
        private Label lblSecondTestDescInGDL;
        private Label lblFirstTestDescInGDL;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when disposing managed resources, then lets the base
            // page dispose itself and its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GDLTestSummary));
            this.ckechBoxAddToMachineSignatureInGDLTest = new System.Windows.Forms.CheckBox();
            this.lblTestsDoneInGDL = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInGDL = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInGDL = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInGDL = new System.Windows.Forms.CheckBox();
            this.lblGDLTestsHeader = new System.Windows.Forms.Label();
            this.lblThirdTestDescInGDL = new System.Windows.Forms.Label();
            this.lblSecondTestDescInGDL = new System.Windows.Forms.Label();
            this.lblFirstTestDescInGDL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ckechBoxAddToMachineSignatureInGDLTest
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInGDLTest, "ckechBoxAddToMachineSignatureInGDLTest");
            this.ckechBoxAddToMachineSignatureInGDLTest.Name = "ckechBoxAddToMachineSignatureInGDLTest";
            this.ckechBoxAddToMachineSignatureInGDLTest.UseVisualStyleBackColor = true;
            // 
            // lblTestsDoneInGDL
            // 
            resources.ApplyResources(this.lblTestsDoneInGDL, "lblTestsDoneInGDL");
            this.lblTestsDoneInGDL.Name = "lblTestsDoneInGDL";
            // 
            // checkBoxThirdTestInGDL
            // 
            resources.ApplyResources(this.checkBoxThirdTestInGDL, "checkBoxThirdTestInGDL");
            this.checkBoxThirdTestInGDL.Name = "checkBoxThirdTestInGDL";
            this.checkBoxThirdTestInGDL.UseVisualStyleBackColor = true;
            // 
            // checkBoxSecondTestInGDL
            // 
            resources.ApplyResources(this.checkBoxSecondTestInGDL, "checkBoxSecondTestInGDL");
            this.checkBoxSecondTestInGDL.Name = "checkBoxSecondTestInGDL";
            this.checkBoxSecondTestInGDL.UseVisualStyleBackColor = true;
            // 
            // checkBoxFirstTestInGDL
            // 
            resources.ApplyResources(this.checkBoxFirstTestInGDL, "checkBoxFirstTestInGDL");
            this.checkBoxFirstTestInGDL.Name = "checkBoxFirstTestInGDL";
            this.checkBoxFirstTestInGDL.UseVisualStyleBackColor = true;
            // 
            // lblGDLTestsHeader
            // 
            resources.ApplyResources(this.lblGDLTestsHeader, "lblGDLTestsHeader");
            this.lblGDLTestsHeader.Name = "lblGDLTestsHeader";
            // 
            // lblThirdTestDescInGDL
            // 
            resources.ApplyResources(this.lblThirdTestDescInGDL, "lblThirdTestDescInGDL");
            this.lblThirdTestDescInGDL.Name = "lblThirdTestDescInGDL";
            // 
            // lblSecondTestDescInGDL
            // 
            resources.ApplyResources(this.lblSecondTestDescInGDL, "lblSecondTestDescInGDL");
            this.lblSecondTestDescInGDL.Name = "lblSecondTestDescInGDL";
            // 
            // lblFirstTestDescInGDL
            // 
            resources.ApplyResources(this.lblFirstTestDescInGDL, "lblFirstTestDescInGDL");
            this.lblFirstTestDescInGDL.Name = "lblFirstTestDescInGDL";
            // 
            // GDLTestSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInGDLTest);
            this.Controls.Add(this.lblTestsDoneInGDL);
            this.Controls.Add(this.checkBoxThirdTestInGDL);
            this.Controls.Add(this.checkBoxSecondTestInGDL);
            this.Controls.Add(this.checkBoxFirstTestInGDL);
            this.Controls.Add(this.lblGDLTestsHeader);
            this.Controls.Add(this.lblThirdTestDescInGDL);
            this.Controls.Add(this.lblSecondTestDescInGDL);
            this.Controls.Add(this.lblFirstTestDescInGDL);
            this.MaximumSize = new System.Drawing.Size(615, 390);
            this.MinimumSize = new System.Drawing.Size(615, 390);
            this.Name = "GDLTestSummary";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
