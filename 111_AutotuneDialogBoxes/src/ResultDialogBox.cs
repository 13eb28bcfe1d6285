using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutotuneDialogBoxes
{
    /// <summary>
    /// Class defining the result dialog box
    /// </summary>
    public class ResultDialogBox : GUILibraryInterfaces.DialogBox.PSDialogBoxGeneric
    {
        #region attributes
        /// <summary>
        /// the userData variable
        /// </summary>
        private object[] userData;
        /// <summary>
        /// The delegate associated to the events of close clicked.
        /// </summary>
        public delegate void CloseClickedHandler();
        #endregion

        #region public enum
        /// <summary>
        /// The delegate associated to the events of a command bar action.
        /// </summary>
        /// <param name="sender">The command bar.</param>
        /// <param name="result">A value to define if action is validate or cancel.</param>
        public delegate void CommandBarActionHandler(object sender, int result);

      /// <summary>
      ///code result message
      /// </summary>
      public enum eAutotuneMessageError
      {
         /// <summary>
         /// The numeric values are codes read from userData[0] in SetUserData. Success is 0, and
         /// the errors run from 10 to 15. Keep the numbers stable, since callers may pass them by
         /// value.
         /// </summary>
         msgSuccess = 0,
         msgInitCommError =10,           
         msgConditionNotFullfilledError = 11,
         msgAutotuneStartError = 12,
         msgAutotuneTimeout = 13,
         msgCancelByUser = 14,
         msgAutotuneFailed = 15
      }
        #endregion
        #region public attribute

        /// <summary>
        /// the ResourceManager of the Language
        /// </summary>
        public System.ComponentModel.ComponentResourceManager resources;

        /// <summary>
        /// Acknowledgment button
        /// </summary>
        public Button acquitementButton;

     
        #endregion
        #region private attribute
        /// <summary>
        /// Event to activate when the close button was clicked.
        /// </summary>
        public event CommandBarActionHandler ButtonClickedEvent;
        #endregion

        #region public function

        /// <summary>
        /// Constructor
        /// </summary>
        public ResultDialogBox()
        {
            InitializeComponent();

            // Set the title of the dialog box
            Title = Properties.Resources.RESULT_DIALOG_BOX_TITLE;

            // Association of the delegate button clicked event.
            ButtonClickedEvent += new CommandBarActionHandler(OnButtonClicked);          
        }

        /// <summary>
        /// Allows layout modification before display
        /// </summary>
        /// <param name="context">Contextual of the layout building</param>
        public override void BuildLayout(string context)
        {

            base.BuildLayout(context);

        }

        /// <summary>
        /// Allows user data passage in the DialogBox.
        /// </summary>
        /// <param name="userDataArgs">The user data.</param>
        /// <remarks></remarks>
        public override void SetUserData(params object[] userDataArgs)
        {
            // The base class receives the arguments before this class reads them, so its own
            // handling runs first.
            base.SetUserData(userDataArgs);

            userData = userDataArgs;
            // A null or empty argument list leaves resultLabel unchanged. It keeps whatever text
            // the designer resources gave it.
            if (userData != null && userData.Length > 0)
            {
                // The first argument must box either an eAutotuneMessageError or its underlying
                // int. Any other boxed type makes this unboxing cast throw InvalidCastException.
                eAutotuneMessageError errorType = (eAutotuneMessageError)userData[0];
               
                // Each known code picks its own localized message. The text is read from the
                // resources at this moment, so it follows the current UI culture.
                switch (errorType)
                {
                    case eAutotuneMessageError.msgInitCommError :
                       resultLabel.Text = Properties.Resources.ERROR_INIT_COMM;
                       break;
                    case eAutotuneMessageError.msgConditionNotFullfilledError :
                        resultLabel.Text = Properties.Resources.ERROR_AUTUTUNE_CONDITIONNOTFULLFILLED;
                        break;
                    case eAutotuneMessageError.msgAutotuneStartError :
                        resultLabel.Text = Properties.Resources.ERROR_AUTOTUNE_START;
                        break;
                    case eAutotuneMessageError.msgAutotuneTimeout:
                        resultLabel.Text = Properties.Resources.AutotuneTimeOut;
                        break;
                    case eAutotuneMessageError.msgCancelByUser :
                        resultLabel.Text = Properties.Resources.AutotuneCancelled;
                        break;
                    case eAutotuneMessageError.msgSuccess :
                        resultLabel.Text = Properties.Resources.AutotuneSuccess;
                        break;
                    // msgAutotuneFailed (15) and any number outside the enum, such as 99, both
                    // fall here and show the generic failure text.
                    default:
                        resultLabel.Text = Properties.Resources.AutotuneFailed;
                        break;
                }

               
            }
            
        }

        #endregion

        #region protected function

        /// <summary>
        /// Is triggered after a button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="result">The results.</param>
        protected void OnButtonClicked(object sender, int  result)
        {
            // Result must already hold an object[] with at least one element. Otherwise the cast
            // or the index throws before the box closes.
            object[] answers = Result;
            // The acknowledgment button always stores 1 here, which is how callers can tell this
            // box from the wait box, whose stop button stores 0.
            answers[0] = result;
            CloseDialogBox();
        }

        #endregion

        #region generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the unmanaged resources used by the Windows.Forms.UserControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultDialogBox));
                this.acquitementButton = new System.Windows.Forms.Button();
                this.AutotuneFinishedLabel = new System.Windows.Forms.Label();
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
                // AutotuneFinishedLabel
                // 
                resources.ApplyResources(this.AutotuneFinishedLabel, "AutotuneFinishedLabel");
                this.AutotuneFinishedLabel.Name = "AutotuneFinishedLabel";
                // 
                // resultLabel
                // 
                resources.ApplyResources(this.resultLabel, "resultLabel");
                this.resultLabel.Name = "resultLabel";
                // 
                // ResultDialogBox
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.resultLabel);
                this.Controls.Add(this.AutotuneFinishedLabel);
                this.Controls.Add(this.acquitementButton);
                this.Name = "ResultDialogBox";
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

            }


        private void OnClick(object sender, EventArgs e)
        {
            // 1 is the acknowledgment answer that OnButtonClicked writes into Result[0].
            int result = 1;
            ButtonClickedEvent(sender, result);

        }

     

        public System.Windows.Forms.Label AutotuneFinishedLabel;
        private System.Windows.Forms.Label resultLabel;
        #endregion

       

    }
}
