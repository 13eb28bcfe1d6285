/*
 * Extends the base safety panel with SMS and GDL sections: three PSLabel value fields,
 * descriptions and pictures placed into the inherited safetyFunctionsPanel. BuildLayout builds
 * these controls, runs the base layout, shows the import button and registers the three labels
 * with Linker. When linked data changes, NotificationLinkedDataHasChanged refreshes the matching
 * label from safetyParamManager and then passes the same notification to the base class. After a
 * safety configuration, the SMLS and GDLA values are also sent to UpdateLI.
 */
using GUILibrary.Controls.WindowsForms;
using static GUILibraryInterfaces.Common.PropertyModel;
using ParametersManager.Valorizations.Attributes;
using SafetyPanel.Properties;
using System.Windows.Forms;

namespace SafetyPanel.src
{
    /// <inheritdoc/>
    /// <summary>
    /// Extension class of SafetyPanel to add GDL and SMS.
    /// </summary>
    public class SafetyPanelForSMSGDL : SafetyPanel
    {
        #region Public constructors

        /// <summary>
        /// Instantiates and initializes a new <see cref="SafetyPanelForSMSGDL"/>.
        /// </summary>
        public SafetyPanelForSMSGDL() : base()
        {
            InitializeComponent();
            // Buffers painting off-screen and redraws fully on resize; this works alongside the
            // extended style set in CreateParams.
            SetStyle(ControlStyles.AllPaintingInWmPaint
                    | ControlStyles.OptimizedDoubleBuffer
                    | ControlStyles.ResizeRedraw
                    | ControlStyles.UserPaint, true);
        }
        #endregion

        #region Properties methods
        /// <summary>
        /// Reduces the flickering issue.
        /// </summary>
        /// <see href="https://stackoverflow.com/a/50026614"/>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs one extra extended window style bit onto the base value, so the styles the
                // base class sets are kept.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        #endregion

        #region Public methods
        /// <inheritdoc/>
        public override void BuildLayout(string context)
        {
            InitializeComponent();
            // The base layout runs only after this class's controls exist, and the import button
            // and link setup below run after it.
            base.BuildLayout(context);

            btnImport.Visible = true;

            InitializeImportButtonState();
            lblSMSDescription.Text = Resources.SMS_Description;
            lblGDLDescription.Text = Resources.GDL_Description;

            // Passing true registers the SMSA, SMLS and GDLA labels with Linker.
            LinkInformationFromDeviceParameters(true);
        }
        #endregion

        #region Overridden methods
        /// <inheritdoc/>
        protected override void UpdateLIOnConfigureSetSafety()
        {
            base.UpdateLIOnConfigureSetSafety();

            // SMLS is taken in its display form while GDLA is formatted as a hex string, and each
            // is passed to UpdateLI with its tag.
            string SMLSVal = safetyParamManager.SMLSValAttr.AsDisplayedValue();
            string GDLVal = safetyParamManager.GDLAValAttr.AsHexString();

            UpdateLI(SMLSVal, "SMS");
            UpdateLI(GDLVal, "GDL");
        }

        /// <summary>
        /// Link widget with its data
        /// </summary>
        /// <param name="linkSate">State of link</param>
        protected override void LinkInformationFromDeviceParameters(bool linkSate)
        {
            // The base links are handled first, whichever state is passed.
            base.LinkInformationFromDeviceParameters(linkSate);
            if (linkSate)
            {
                // Each label is bound to the Value attribute of the parameter named at the end of
                // its path; changes then arrive through NotificationLinkedDataHasChanged.
                Linker.RegisterLink(lblSMSAVal, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SMSA|ATB#Value");
                Linker.RegisterLink(lblSMLSVal, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SMLS|ATB#Value");
                Linker.RegisterLink(lblGDLVal, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#GDLA|ATB#Value");
            }
            else
            {
                Linker.UnRegisterLink(lblSMSAVal);
                Linker.UnRegisterLink(lblSMLSVal);
                Linker.UnRegisterLink(lblGDLVal);
            }
        }

        /// <inheritdoc/>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // objectId must not be null, and because exact types are compared, subclasses of
            // PSLabel skip this block.
            if (objectId.GetType() == typeof(PSLabel))
            {
                PSLabel pl = objectId as PSLabel;
                // Labels are matched by reference, and the text is read again from
                // safetyParamManager rather than taken from newValue.
                if (pl == lblSMSAVal)
                {
                    lblSMSAVal.Text = safetyParamManager.SMSAValAttr.AsDisplayedValue();
                }
                else if (pl == lblSMLSVal)
                {
                    lblSMLSVal.Text = safetyParamManager.SMLSValAttr.AsDisplayedValue();
                }
                else if (pl == lblGDLVal)
                {
                    lblGDLVal.Text = safetyParamManager.GDLAValAttr.AsDisplayedValue();
                }
            }
            // Runs for every notification, including those handled above, so the base class's own
            // labels still update.
            base.NotificationLinkedDataHasChanged(objectId, newValue);
        }
        #endregion

        #region Properties
        /* Variables */
        private System.ComponentModel.IContainer components;

        /* GUI */
        /// <summary>
        /// Label to display description of SMS function.
        /// </summary>
        protected Label lblSMSDescription;
        protected Label lblSMS;
        protected Label lblSMSAName;
        
        /// <summary>
        /// Label to display the SMSA value.
        /// </summary>
        protected PSLabel lblSMSAVal;
        /// <summary>
        /// Label to display the SMLS value.
        /// </summary>
        protected PSLabel lblSMLSVal;
        protected Label lblSMLSName;
        
        /// <summary>
        /// Label to display description of GDL function.
        /// </summary>
        protected Label lblGDLDescription;
        protected Label lblGDL;
        /// <summary>
        /// Label to display the GDLA value.
        /// </summary>
        protected PSLabel lblGDLVal;
        
        /// <summary>
        /// Picture box for SMS image resource.
        /// </summary>
        protected PictureBox SMSPictureBox;
        /// <summary>
        /// Picture box for GDL image resource.
        /// </summary>
        protected PictureBox GDLPictureBox;
        private Label label2;
        #endregion

        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> if managed resources should be disposed; 
        /// otherwise, <see langword="false"/>.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check keeps Dispose
            // from dereferencing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Suspends layout on the inherited containers, applies this type's resources to both
        /// inherited and new controls, and adds the new controls to safetyFunctionsPanel. Each
        /// SetChildIndex call with 0 moves a control to the front, so the last one listed ends up
        /// on top. Layout is then resumed on the same containers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyPanelForSMSGDL));
            this.lblSMSAVal = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.SMSPictureBox = new System.Windows.Forms.PictureBox();
            this.lblSMSDescription = new System.Windows.Forms.Label();
            this.lblSMS = new System.Windows.Forms.Label();
            this.lblGDLVal = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.GDLPictureBox = new System.Windows.Forms.PictureBox();
            this.lblGDLDescription = new System.Windows.Forms.Label();
            this.lblGDL = new System.Windows.Forms.Label();
            this.lblSMLSVal = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.lblSMSAName = new System.Windows.Forms.Label();
            this.lblSMLSName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.MainSafetyPanel.SuspendLayout();
            this.safetySplitContainer.Panel1.SuspendLayout();
            this.safetySplitContainer.Panel2.SuspendLayout();
            this.safetySplitContainer.SuspendLayout();
            this.LISummaryGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.safetyFunctionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSTPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.STOPictureBox)).BeginInit();
            this.grpSafetyConf.SuspendLayout();
            this.grpSafetyPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SMSPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GDLPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // MainSafetyPanel
            // 
            resources.ApplyResources(this.MainSafetyPanel, "MainSafetyPanel");
            // 
            // safetySplitContainer
            // 
            resources.ApplyResources(this.safetySplitContainer, "safetySplitContainer");
            // 
            // InformationGroupBox
            // 
            resources.ApplyResources(this.InformationGroupBox, "InformationGroupBox");
            // 
            // LISummaryGroupBox
            // 
            resources.ApplyResources(this.LISummaryGroupBox, "LISummaryGroupBox");
            // 
            // txtLI1
            // 
            resources.ApplyResources(this.txtLI1, "txtLI1");
            this.txtLI1.PSText.AttributeName = "";
            this.txtLI1.PSText.AttributeType = "";
            this.txtLI1.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // txtLI2
            // 
            resources.ApplyResources(this.txtLI2, "txtLI2");
            this.txtLI2.PSText.AttributeName = "";
            this.txtLI2.PSText.AttributeType = "";
            this.txtLI2.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // txtLI3
            // 
            resources.ApplyResources(this.txtLI3, "txtLI3");
            this.txtLI3.PSText.AttributeName = "";
            this.txtLI3.PSText.AttributeType = "";
            this.txtLI3.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // txtLI4
            // 
            resources.ApplyResources(this.txtLI4, "txtLI4");
            this.txtLI4.PSText.AttributeName = "";
            this.txtLI4.PSText.AttributeType = "";
            this.txtLI4.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // txtLI5
            // 
            resources.ApplyResources(this.txtLI5, "txtLI5");
            this.txtLI5.PSText.AttributeName = "";
            this.txtLI5.PSText.AttributeType = "";
            this.txtLI5.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // txtLI6
            // 
            resources.ApplyResources(this.txtLI6, "txtLI6");
            this.txtLI6.PSText.AttributeName = "";
            this.txtLI6.PSText.AttributeType = "";
            this.txtLI6.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // txtPWR
            // 
            resources.ApplyResources(this.txtPWR, "txtPWR");
            this.txtPWR.PSText.AttributeName = "";
            this.txtPWR.PSText.AttributeType = "";
            this.txtPWR.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            // 
            // safetyFunctionsGroupBox
            // 
            resources.ApplyResources(this.safetyFunctionsGroupBox, "safetyFunctionsGroupBox");
            this.safetyFunctionsPanel.Controls.Add(this.lblSMLSName);
            this.safetyFunctionsPanel.Controls.Add(this.lblSMSAName);
            this.safetyFunctionsPanel.Controls.Add(this.lblSMLSVal);
            this.safetyFunctionsPanel.Controls.Add(this.lblGDLVal);
            this.safetyFunctionsPanel.Controls.Add(this.lblGDLDescription);
            this.safetyFunctionsPanel.Controls.Add(this.lblGDL);
            this.safetyFunctionsPanel.Controls.Add(this.lblSMSAVal);
            this.safetyFunctionsPanel.Controls.Add(this.SMSPictureBox);
            this.safetyFunctionsPanel.Controls.Add(this.lblSMSDescription);
            this.safetyFunctionsPanel.Controls.Add(this.lblSMS);
            this.safetyFunctionsPanel.Controls.Add(this.GDLPictureBox);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblActualFreqSLS, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblErrandStop1SLS, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblFrequencySLS, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblTimeSLS, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.label4, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.label3, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblTimeSS1InBase, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblFreqSS1InBase, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.label8, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.label7, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.label6, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.label5, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.GDLPictureBox, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.grpSafetyConf, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSS1, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSLS, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSTO, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSTODescription, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.STOPictureBox, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSLSDescription, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.SLSPictureBox, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSSTDescription, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.SSTPictureBox, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblMessage, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSTOVal, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSLSVal, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSS1Val, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.grpSafetyPassword, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSMS, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSMSDescription, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.SMSPictureBox, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSMSAVal, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblGDL, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblGDLDescription, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblGDLVal, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSMLSVal, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSMSAName, 0);
            this.safetyFunctionsPanel.Controls.SetChildIndex(this.lblSMLSName, 0);
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            // 
            // btnConfigure
            // 
            resources.ApplyResources(this.btnConfigure, "btnConfigure");
            // 
            // btnModifyPassword
            // 
            resources.ApplyResources(this.btnModifyPassword, "btnModifyPassword");
            // 
            // btnResetPassword
            // 
            resources.ApplyResources(this.btnResetPassword, "btnResetPassword");
            // 
            // btnResetSafety
            // 
            resources.ApplyResources(this.btnResetSafety, "btnResetSafety");
            // 
            // lblSTO
            // 
            resources.ApplyResources(this.lblSTO, "lblSTO");
            // 
            // lblSS1Val
            // 
            resources.ApplyResources(this.lblSS1Val, "lblSS1Val");
            this.lblSS1Val.PSText.AttributeName = "";
            this.lblSS1Val.PSText.AttributeType = "";
            this.lblSS1Val.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // lblSLSVal
            // 
            resources.ApplyResources(this.lblSLSVal, "lblSLSVal");
            this.lblSLSVal.PSText.AttributeName = "";
            this.lblSLSVal.PSText.AttributeType = "";
            this.lblSLSVal.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // lblSTOVal
            // 
            resources.ApplyResources(this.lblSTOVal, "lblSTOVal");
            this.lblSTOVal.PSText.AttributeName = "";
            this.lblSTOVal.PSText.AttributeType = "";
            this.lblSTOVal.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // SSTPictureBox
            // 
            this.SSTPictureBox.Image = global::SafetyPanel.Properties.Resources.SS1MainScreen;
            resources.ApplyResources(this.SSTPictureBox, "SSTPictureBox");
            // 
            // lblSSTDescription
            // 
            resources.ApplyResources(this.lblSSTDescription, "lblSSTDescription");
            // 
            // lblSS1
            // 
            resources.ApplyResources(this.lblSS1, "lblSS1");
            // 
            // SLSPictureBox
            // 
            this.SLSPictureBox.Image = global::SafetyPanel.Properties.Resources.SLSMainScreen;
            resources.ApplyResources(this.SLSPictureBox, "SLSPictureBox");
            // 
            // lblSLSDescription
            // 
            resources.ApplyResources(this.lblSLSDescription, "lblSLSDescription");
            // 
            // lblSLS
            // 
            resources.ApplyResources(this.lblSLS, "lblSLS");
            // 
            // STOPictureBox
            // 
            this.STOPictureBox.Image = global::SafetyPanel.Properties.Resources.STOMainScreen;
            resources.ApplyResources(this.STOPictureBox, "STOPictureBox");
            // 
            // lblSTODescription
            // 
            resources.ApplyResources(this.lblSTODescription, "lblSTODescription");
            // 
            // btnDuplicate
            // 
            resources.ApplyResources(this.btnDuplicate, "btnDuplicate");
            // 
            // btnCreateConf
            // 
            resources.ApplyResources(this.btnCreateConf, "btnCreateConf");
            // 
            // grpSafetyConf
            // 
            resources.ApplyResources(this.grpSafetyConf, "grpSafetyConf");
            // 
            // grpSafetyPassword
            // 
            resources.ApplyResources(this.grpSafetyPassword, "grpSafetyPassword");
            // 
            // lblFreqSS1InBase
            // 
            resources.ApplyResources(this.lblFreqSS1InBase, "lblFreqSS1InBase");
            // 
            // lblTimeSLS
            // 
            resources.ApplyResources(this.lblTimeSLS, "lblTimeSLS");
            // 
            // txtLO1
            // 
            resources.ApplyResources(this.txtLO1, "txtLO1");
            this.txtLO1.PSText.AttributeName = "";
            this.txtLO1.PSText.AttributeType = "";
            this.txtLO1.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            // 
            // lblSMSAVal
            // 
            resources.ApplyResources(this.lblSMSAVal, "lblSMSAVal");
            this.lblSMSAVal.Name = "lblSMSAVal";
            this.lblSMSAVal.PropertyObjectType = null;
            this.lblSMSAVal.PSText.AttributeName = "";
            this.lblSMSAVal.PSText.AttributeType = "";
            this.lblSMSAVal.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // SMSPictureBox
            // 
            this.SMSPictureBox.Image = global::SafetyPanel.Properties.Resources.SMSMainScreen;
            resources.ApplyResources(this.SMSPictureBox, "SMSPictureBox");
            this.SMSPictureBox.Name = "SMSPictureBox";
            this.SMSPictureBox.TabStop = false;
            // 
            // lblSMSDescription
            // 
            resources.ApplyResources(this.lblSMSDescription, "lblSMSDescription");
            this.lblSMSDescription.Name = "lblSMSDescription";
            // 
            // lblSMS
            // 
            resources.ApplyResources(this.lblSMS, "lblSMS");
            this.lblSMS.Name = "lblSMS";
            // 
            // lblGDLVal
            // 
            resources.ApplyResources(this.lblGDLVal, "lblGDLVal");
            this.lblGDLVal.Name = "lblGDLVal";
            this.lblGDLVal.PropertyObjectType = null;
            this.lblGDLVal.PSText.AttributeName = "";
            this.lblGDLVal.PSText.AttributeType = "";
            this.lblGDLVal.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // GDLPictureBox
            // 
            this.GDLPictureBox.Image = global::SafetyPanel.Properties.Resources.GDLMainScreen;
            resources.ApplyResources(this.GDLPictureBox, "GDLPictureBox");
            this.GDLPictureBox.Name = "GDLPictureBox";
            this.GDLPictureBox.TabStop = false;
            // 
            // lblGDLDescription
            // 
            resources.ApplyResources(this.lblGDLDescription, "lblGDLDescription");
            this.lblGDLDescription.Name = "lblGDLDescription";
            // 
            // lblGDL
            // 
            resources.ApplyResources(this.lblGDL, "lblGDL");
            this.lblGDL.Name = "lblGDL";
            this.lblGDL.Tag = "";
            // 
            // lblSMLSVal
            // 
            resources.ApplyResources(this.lblSMLSVal, "lblSMLSVal");
            this.lblSMLSVal.Name = "lblSMLSVal";
            this.lblSMLSVal.PropertyObjectType = null;
            this.lblSMLSVal.PSText.AttributeName = "";
            this.lblSMLSVal.PSText.AttributeType = "";
            this.lblSMLSVal.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // lblSMSAName
            // 
            resources.ApplyResources(this.lblSMSAName, "lblSMSAName");
            this.lblSMSAName.Name = "lblSMSAName";
            // 
            // lblSMLSName
            // 
            resources.ApplyResources(this.lblSMLSName, "lblSMLSName");
            this.lblSMLSName.Name = "lblSMLSName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SafetyPanelForSMSGDL
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "SafetyPanelForSMSGDL";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            this.MainSafetyPanel.ResumeLayout(false);
            this.safetySplitContainer.Panel1.ResumeLayout(false);
            this.safetySplitContainer.Panel2.ResumeLayout(false);
            this.safetySplitContainer.ResumeLayout(false);
            this.LISummaryGroupBox.ResumeLayout(false);
            this.LISummaryGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.safetyFunctionsGroupBox.ResumeLayout(false);
            this.safetyFunctionsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSTPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.STOPictureBox)).EndInit();
            this.grpSafetyConf.ResumeLayout(false);
            this.grpSafetyPassword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SMSPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GDLPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
