/*
 * Wizard page that fills the general information section of the safety machine signature and shows
 * the same values in labels. BuildLayout creates a parameter manager from the kernel, fetches the
 * signature object, attaches a new general information section and checks the add-to-signature
 * box. It then copies the date, device, machine, company, end user and comments attributes, as
 * strings, into both the section and the value labels. The only later user input is the checkbox,
 * whose handler switches the section's AddToSignature flag, so BuildLayout must run before the box
 * can be toggled.
 */
#region Usings
using SafetyUtils;
using HMIDeviceLibrary.Wizard;
using ParametersManager.Valorizations.Attributes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion
namespace SafetySignature.Wizard
{
    /// <summary>
    /// General Information Class.
    /// </summary>
    public class GeneralInformation : WizardPage
    {
        #region Private Members

        /// <summary> Contains information about the Safety Machine Signature. </summary>
        private SafetyMachineSignature signature;
        
        /// <summary> Manager of Text, Images,... </summary>
        private StatesManager statesManager;



        #endregion 
        #region constructors/Initializations
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralInformation"/> class.
        /// </summary>
        public GeneralInformation()
        {
            // Only builds the controls and wires the checkbox handler; the labels keep their
            // resource text until BuildLayout loads the attributes.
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

            // The states manager is built from the kernel inherited from the wizard page, and the
            // parameter manager reads the general attributes through it.
            this.statesManager = new StatesManager(this.kernel);

            SafetyParametersManager safetyParameterManager = new SafetyParametersManager(this.statesManager);

            signature = SafetyMachineSignature.GetSafetyMachineSignatureInstance();

            // A new section is created on each BuildLayout call and replaces any general
            // information the signature held before.
            SafetyMachineSignatureGeneralInformation generalInformation = new SafetyMachineSignatureGeneralInformation();

            signature.GeneralInformation = generalInformation;

            // This runs after the section is attached, because checking a box that was unchecked
            // raises CheckStateChanged, and the handler writes to signature.GeneralInformation.
            this.ckechBoxAddToMachineSignatureInGeneralInfo.Checked = true;

            this.LoadGeneralInformation(safetyParameterManager, generalInformation);

        }

        /// <summary>
        /// Method used to load General Information page in Machine Signature
        /// </summary>
        /// <param name="generalInformation">The general information of the signature.</param>
        private void LoadGeneralInformation(SafetyParametersManager safetyParameterManager, SafetyMachineSignatureGeneralInformation generalInformation)
        {

            // The flag is also set directly, so the section is included even if the checkbox was
            // already checked and no event fired.
            this.signature.GeneralInformation.AddToSignature = true;
            // Each field is stored as the AsString text of one parameter attribute.
            this.signature.GeneralInformation.Date = safetyParameterManager.DateTimeAttr.AsString();
            this.signature.GeneralInformation.DeviceType = safetyParameterManager.DeviceTypeAttr.AsString();
            this.signature.GeneralInformation.DeviceReference = safetyParameterManager.DeviceReferenceAttr.AsString();
            this.signature.GeneralInformation.DeviceSerilaNumber = safetyParameterManager.DeviceSerialNumAttr.AsString();
            this.signature.GeneralInformation.MachineName = safetyParameterManager.MachineNameAttr.AsString();
            this.signature.GeneralInformation.CompanyName = safetyParameterManager.ComapanyNameAttr.AsString();
            this.signature.GeneralInformation.EnduserName = safetyParameterManager.EnduserNameAttr.AsString();
            // These comments come from the CommentsAttr parameter, not from user input; this page
            // has no text box.
            this.signature.GeneralInformation.Comments = safetyParameterManager.CommentsAttr.AsString();

            //Values to display
            this.lblDateValue.Text = safetyParameterManager.DateTimeAttr.AsString();
            // The labels call AsString on the same attributes a second time instead of reading
            // from the section just filled.
            this.lblDeviceTypeValue.Text = safetyParameterManager.DeviceTypeAttr.AsString();
            this.lblDeviceReferenceValue.Text = safetyParameterManager.DeviceReferenceAttr.AsString();
            this.lblDeviceSerialNumberValue.Text = safetyParameterManager.DeviceSerialNumAttr.AsString();
            this.lblMachineNameValue.Text = safetyParameterManager.MachineNameAttr.AsString();
            this.lblCompanyNameValue.Text = safetyParameterManager.ComapanyNameAttr.AsString();
            this.lblEndUserNameValue.Text = safetyParameterManager.EnduserNameAttr.AsString();
            this.lblCommentsValue.Text = safetyParameterManager.CommentsAttr.AsString();
        }

        /// <summary>
        /// Method called when Add To Machine Signature changed its state.
        /// </summary>
        /// <param name="sender">Object that called the event.</param>
        /// <param name="e">Information concerning the event.</param>
        private void ckechBoxAddToMachineSignatureInGeneralInfo_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox checkbox = (CheckBox)sender;
            // The checkbox is the only control on this page that changes the section after
            // loading, and its state is copied straight to AddToSignature.
            this.signature.GeneralInformation.AddToSignature = checkbox.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; base.Dispose handles the page and its
            // child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDeviceType;
        private System.Windows.Forms.Label lblDeviceReference;
        private System.Windows.Forms.Label lblDeviceSerialNumber;
        private System.Windows.Forms.Label lblMachineName;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.Label lblEndUserName;
        private System.Windows.Forms.Label lblComments;
        /// <summary>
        /// Its CheckStateChanged event is wired in InitializeComponent to the handler that keeps
        /// AddToSignature in step with the box.
        /// </summary>
        private System.Windows.Forms.CheckBox ckechBoxAddToMachineSignatureInGeneralInfo;
        private System.Windows.Forms.Label lblDateValue;
        private System.Windows.Forms.Label lblMachineNameValue;
        private System.Windows.Forms.Label lblDeviceSerialNumberValue;
        private System.Windows.Forms.Label lblDeviceReferenceValue;
        private System.Windows.Forms.Label lblDeviceTypeValue;
        private System.Windows.Forms.Label lblCommentsValue;
        private System.Windows.Forms.Label lblEndUserNameValue;
        private System.Windows.Forms.Label lblCompanyNameValue;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralInformation));
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.lblDeviceReference = new System.Windows.Forms.Label();
            this.lblDeviceSerialNumber = new System.Windows.Forms.Label();
            this.lblMachineName = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblEndUserName = new System.Windows.Forms.Label();
            this.lblComments = new System.Windows.Forms.Label();
            this.ckechBoxAddToMachineSignatureInGeneralInfo = new System.Windows.Forms.CheckBox();
            this.lblDateValue = new System.Windows.Forms.Label();
            this.lblMachineNameValue = new System.Windows.Forms.Label();
            this.lblDeviceSerialNumberValue = new System.Windows.Forms.Label();
            this.lblDeviceReferenceValue = new System.Windows.Forms.Label();
            this.lblDeviceTypeValue = new System.Windows.Forms.Label();
            this.lblCommentsValue = new System.Windows.Forms.Label();
            this.lblEndUserNameValue = new System.Windows.Forms.Label();
            this.lblCompanyNameValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // lblDeviceType
            // 
            resources.ApplyResources(this.lblDeviceType, "lblDeviceType");
            this.lblDeviceType.Name = "lblDeviceType";
            // 
            // lblDeviceReference
            // 
            resources.ApplyResources(this.lblDeviceReference, "lblDeviceReference");
            this.lblDeviceReference.Name = "lblDeviceReference";
            // 
            // lblDeviceSerialNumber
            // 
            resources.ApplyResources(this.lblDeviceSerialNumber, "lblDeviceSerialNumber");
            this.lblDeviceSerialNumber.Name = "lblDeviceSerialNumber";
            // 
            // lblMachineName
            // 
            resources.ApplyResources(this.lblMachineName, "lblMachineName");
            this.lblMachineName.Name = "lblMachineName";
            // 
            // lblCompanyName
            // 
            resources.ApplyResources(this.lblCompanyName, "lblCompanyName");
            this.lblCompanyName.Name = "lblCompanyName";
            // 
            // lblEndUserName
            // 
            resources.ApplyResources(this.lblEndUserName, "lblEndUserName");
            this.lblEndUserName.Name = "lblEndUserName";
            // 
            // lblComments
            // 
            resources.ApplyResources(this.lblComments, "lblComments");
            this.lblComments.Name = "lblComments";
            // 
            // ckechBoxAddToMachineSignatureInGeneralInfo
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInGeneralInfo, "ckechBoxAddToMachineSignatureInGeneralInfo");
            this.ckechBoxAddToMachineSignatureInGeneralInfo.Name = "ckechBoxAddToMachineSignatureInGeneralInfo";
            this.ckechBoxAddToMachineSignatureInGeneralInfo.UseVisualStyleBackColor = true;
            this.ckechBoxAddToMachineSignatureInGeneralInfo.CheckStateChanged += new System.EventHandler(this.ckechBoxAddToMachineSignatureInGeneralInfo_CheckStateChanged);
            // 
            // lblDateValue
            // 
            resources.ApplyResources(this.lblDateValue, "lblDateValue");
            this.lblDateValue.Name = "lblDateValue";
            // 
            // lblMachineNameValue
            // 
            resources.ApplyResources(this.lblMachineNameValue, "lblMachineNameValue");
            this.lblMachineNameValue.Name = "lblMachineNameValue";
            // 
            // lblDeviceSerialNumberValue
            // 
            resources.ApplyResources(this.lblDeviceSerialNumberValue, "lblDeviceSerialNumberValue");
            this.lblDeviceSerialNumberValue.Name = "lblDeviceSerialNumberValue";
            // 
            // lblDeviceReferenceValue
            // 
            resources.ApplyResources(this.lblDeviceReferenceValue, "lblDeviceReferenceValue");
            this.lblDeviceReferenceValue.Name = "lblDeviceReferenceValue";
            // 
            // lblDeviceTypeValue
            // 
            resources.ApplyResources(this.lblDeviceTypeValue, "lblDeviceTypeValue");
            this.lblDeviceTypeValue.Name = "lblDeviceTypeValue";
            // 
            // lblCommentsValue
            // 
            resources.ApplyResources(this.lblCommentsValue, "lblCommentsValue");
            this.lblCommentsValue.Name = "lblCommentsValue";
            // 
            // lblEndUserNameValue
            // 
            resources.ApplyResources(this.lblEndUserNameValue, "lblEndUserNameValue");
            this.lblEndUserNameValue.Name = "lblEndUserNameValue";
            // 
            // lblCompanyNameValue
            // 
            resources.ApplyResources(this.lblCompanyNameValue, "lblCompanyNameValue");
            this.lblCompanyNameValue.Name = "lblCompanyNameValue";
            // 
            // GeneralInformation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCompanyNameValue);
            this.Controls.Add(this.lblEndUserNameValue);
            this.Controls.Add(this.lblCommentsValue);
            this.Controls.Add(this.lblDeviceTypeValue);
            this.Controls.Add(this.lblDeviceReferenceValue);
            this.Controls.Add(this.lblDeviceSerialNumberValue);
            this.Controls.Add(this.lblMachineNameValue);
            this.Controls.Add(this.lblDateValue);
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInGeneralInfo);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.lblEndUserName);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.lblMachineName);
            this.Controls.Add(this.lblDeviceSerialNumber);
            this.Controls.Add(this.lblDeviceReference);
            this.Controls.Add(this.lblDeviceType);
            this.Controls.Add(this.lblDate);
            this.MaximumSize = new System.Drawing.Size(615, 414);
            this.MinimumSize = new System.Drawing.Size(615, 414);
            this.Name = "GeneralInformation";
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
        #endregion



    }
}
