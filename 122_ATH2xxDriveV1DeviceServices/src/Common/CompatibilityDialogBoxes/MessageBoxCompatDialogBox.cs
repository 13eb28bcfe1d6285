/*
 * Shows a failure message with one acknowledge button. SetUserData turns two string keys into
 * localized texts for a headline label and a reason label. Clicking the button raises
 * ButtonClickedEvent with 1; the handler attached in the constructor stores that in Result[0] and
 * closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GUILibraryInterfaces.DialogBox;

namespace ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes
{
    public class MessageBoxCompatDialogBox : PSDialogBoxGeneric
    {
        public ComponentResourceManager resources;
        private IContainer components;
        public Button acquitementButton;
        public Label ReasonFailedLabel;
        private Label resultLabel;

        public delegate void CommandBarActionHandler( object sender, int result );

        public delegate void CloseClickedHandler();
        
        public event CommandBarActionHandler ButtonClickedEvent;
        
        public event CloseClickedHandler OnCloseEvent;

        public MessageBoxCompatDialogBox()
        {
            this.InitializeComponent();
            ButtonClickedEvent += OnButtonClicked; 
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // Needs at least two user-data items, both strings, or the casts and indexing throw. A
            // key matching no case leaves that label with its resource text from
            // InitializeComponent.
            string confirmationLabel = (string)userData[0];

            switch (confirmationLabel)
            {
                case "DownloadDevice":
                    resultLabel.Text = Properties.Resources.DOWN_FAIL;
                    break;
                    
                case "CheckPhysicalReference":
                    resultLabel.Text = Properties.Resources.DEFAULT_MES;
                    break;
            }

            string resultLabelMessage = (string)userData[1];

            switch (resultLabelMessage)
            {
                case "CONF_NOTCOMPAT":
                    ReasonFailedLabel.Text = Properties.Resources.CONF_NOT_COMPAT;
                    break;

                case "CONF_ERROR":
                    ReasonFailedLabel.Text = Properties.Resources.CONF_ERROR;
                    break;
                    
                // CONF_ASKUSER shows the same text as CONF_ERROR.
                case "CONF_ASKUSER":
                    ReasonFailedLabel.Text = Properties.Resources.CONF_ERROR;
                    break;
                    
                case "CONF_NOTUNDERSTOOD":
                    ReasonFailedLabel.Text = Properties.Resources.CONF_NOT_UNDERSTOOD;
                    break;

                case "REF_DISMATCH":
                    ReasonFailedLabel.Text = Properties.Resources.REFERENCE_MISMATCH;
                    break;
            }
        }

        /// <summary>
        /// Every click closes the dialog; the code passed in is the only record of which action
        /// ended it.
        /// </summary>
        protected void OnButtonClicked(object sender, int result)
        {
            Result[0] = result;
            CloseDialogBox();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxCompatDialogBox));
            this.acquitementButton = new System.Windows.Forms.Button();
            this.ReasonFailedLabel = new System.Windows.Forms.Label();
            this.resultLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // acquitementButton
            //
            this.acquitementButton.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.acquitementButton, "acquitementButton");
            this.acquitementButton.Name = "acquitementButton";
            this.acquitementButton.UseVisualStyleBackColor = true;
            this.acquitementButton.Click += new System.EventHandler(this.OnClick);
            //
            // ReasonFailedLabel
            //
            resources.ApplyResources(this.ReasonFailedLabel, "ReasonFailedLabel");
            this.ReasonFailedLabel.Name = "ReasonFailedLabel";
            //
            // resultLabel
            //
            resources.ApplyResources(this.resultLabel, "resultLabel");
            this.resultLabel.Name = "resultLabel";
            //
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resultLabel);
            this.Controls.Add(this.ReasonFailedLabel);
            this.Controls.Add(this.acquitementButton);
            this.Name = "MessageBoxCompatDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ovNone;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ovNone;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ovNone;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Always reports 1, the only code this dialog produces.
        /// </summary>
        private void OnClick( object sender , System.EventArgs e )
        {
            int validateResult;

            validateResult = 1;

            ButtonClickedEvent( sender , validateResult );
        }
    }
}
