using System;
using System.Threading;
using System.Windows.Forms;
using RENLAVO.SysDev.Architecture;
using Linker;
using ParametersManager.Valorizations.Attributes;

namespace AutotuneDialogBoxes
{
    /// <summary>
    /// Class defining the DialogBox
    /// </summary>
    public class WaitDialogBox
      : GUILibraryInterfaces.DialogBox.PSDialogBoxGeneric
    {
      #region Attributes

      /// <summary>
      /// These are attribute paths inside the system device's extra-data parameter model.
      /// StopConfirm is read as a UInt16Attribute and StopAsked as a BooleanAttribute.
      /// </summary>
      private const string _stopConfirmPath = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#AutotuneStates|PRM#StopConfirm|ATB#value";
      private const string _stopAskedPath = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#AutotuneStates|PRM#StopAsked|ATB#value";

      /// <summary>
      /// {0} is replaced with kernel.DomainId to locate the system device brick.
      /// </summary>
      private const string BRICK_PATH = "{0}#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

      private string systemBrickPath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

      #endregion

      #region delegate
      /// <summary>
      /// The delegate associated to the events of close clicked.
      /// </summary>
      public delegate void CloseClickedHandler();
      /// <summary>
      /// The delegate associated to the events of a command bar action.
      /// </summary>
      /// <param name="sender">The command bar.</param>
      /// <param name="result">A value to define if action is validate or cancel.</param>
      public delegate void CommandBarActionHandler(object sender, int result);

      #endregion

      #region Events
      /// <summary>
      /// Event to activate when the close button was clicked.
      /// </summary>
      public event CommandBarActionHandler ButtonClickedEvent;

      #endregion

         
        #region Public Fields

      public System.Windows.Forms.ProgressBar autotuneProgress;
      public System.Windows.Forms.Button stopAutotuneButton;
      #endregion

        #region Private Fields

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label progressLabel;
      private System.Windows.Forms.Label label1;

      private Linker.ILinker PMLinker;

      private IDeviceBrick systemDevice;

      private ManualResetEvent waitBeforeClose;
      private bool closedByCross = false;
      #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public WaitDialogBox()
        {
            InitializeComponent();

            // Set the title of the dialog box
            Title = Properties.Resources.WAIT_DIALOG_BOX_TITLE;

            // Association of the delegate button clicked event.
            ButtonClickedEvent += new CommandBarActionHandler(OnButtonClicked);
            waitBeforeClose = new ManualResetEvent(false);

        }

      #endregion

        #region Public Methods

        /// <summary>
        /// Allows layout modification before display
        /// </summary>
        /// <param name="context">Contextual of the layout building</param>
        public override void BuildLayout(string context)
        {
            // After the base layout, StopConfirm is cleared to 0 unless it already holds 2. A
            // value of 2 marks autotune as ended, and clearing it would hide that end from
            // ShowProgressBar.
            base.BuildLayout(context);

            systemDevice = kernel.ElementsProvider.GetElement<
               DeviceBrick>(string.Format(BRICK_PATH, kernel.DomainId));
            // Get the first stop attribute
            UInt16Attribute stop = (UInt16Attribute)
               systemDevice.ExtraDataParametersManager.GetAttribute(
               _stopConfirmPath);
            //do not stop autotune if it is ended
            if (stop.Value != 2)
            {
               // Stop the Autotune too....
               stop.ChangeFromString(this, "0");
            }

            stopAutotuneButton.Enabled = true;
            // The box cannot be closed until the drive confirms the stop. Only the code paths that
            // see StopConfirm equal to 2 set CanBeClosed back to true.
            base.CanBeClosed = false;
            //reinit variables
            closedByCross = base.CanBeClosed;
            // Each showing starts with the event unsignalled, so BeforeClosing blocks again.
            waitBeforeClose.Reset();
            // The subscription and the first check of StopConfirm run on a separate thread, so
            // BuildLayout returns without waiting for them.
            Thread thread = new Thread(ShowProgressBar);
            thread.Start();
        }

        /// <summary>
        /// This subscribes to StopConfirm changes. If the value is already 2, the end was reached
        /// before the subscription, and the box is closed at once because no later change would
        /// arrive.
        /// </summary>
        private void ShowProgressBar()
        {
         systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(
            string.Format(BRICK_PATH, kernel.DomainId));
            // Get the first stop attribute
         UInt16Attribute stop = (UInt16Attribute)systemDevice.ExtraDataParametersManager.GetAttribute(
            _stopConfirmPath);
            // Subscribe to this attribute
            stop.ValueChanged += parameterStopAttribute_ValueChanged;
            // If it was not already modified, the device was either not in
            // Autotune or had not completed the step at address 23 but end
            // of the state was reached : close window
            if (stop.Value==2)
            {
                base.CanBeClosed = true; 
                waitBeforeClose.Set();
                CloseDialogBox();
            }
        }

        /// <summary>
        /// This handler receives every change of StopConfirm but closes the box only when the value
        /// reaches 2, the confirmation from the drive. Other values leave the box open.
        /// </summary>
        private void parameterStopAttribute_ValueChanged(object sender,
           IAttribute attribute)
        {
            // Get the first stop attribute
         UInt16Attribute stop = (UInt16Attribute)systemDevice.ExtraDataParametersManager.GetAttribute(
            _stopConfirmPath);

            // It comes from the brick to demend saftey stop : do it
            if (stop.Value==2)
            {
                base.CanBeClosed = true;
                waitBeforeClose.Set();
                CloseDialogBox();
            }
        }

        /// <summary>
        /// Called before the dialog box exits.
        /// </summary>
        /// <returns><c>true</c> if the exit can go on, <c>false</c>otherwise.</returns>
        /// <remarks></remarks>
        public override bool BeforeClosing()
        {
            // closedByCross records that closing went through this path rather than the stop
            // button.
            closedByCross = true;
            // This blocks the closing thread until waitBeforeClose is signalled. Its return value
            // decides whether closing goes on.
            return waitBeforeClose.WaitOne();
            
        }

        /// <summary>
        /// Is triggered after a button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="result">The results.</param>
        protected void OnButtonClicked(object sender, int result)
        {
            // Result must hold an object[] with at least one element. The stop button stores 0 in
            // it.
            object[] answers = Result;
            answers[0] = result;
            // Pressing stop only asks the drive to stop by setting StopAsked. The box stays open
            // until StopConfirm becomes 2.
            BooleanAttribute stop = (BooleanAttribute)systemDevice.ExtraDataParametersManager.GetAttribute(
               _stopAskedPath);
            stop.Value = true;
        }

        #endregion

        #region Private Methods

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
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitDialogBox));
                this.progressLabel = new System.Windows.Forms.Label();
                this.autotuneProgress = new System.Windows.Forms.ProgressBar();
                this.stopAutotuneButton = new System.Windows.Forms.Button();
                this.label1 = new System.Windows.Forms.Label();
                this.SuspendLayout();
                // 
                // progressLabel
                // 
                resources.ApplyResources(this.progressLabel, "progressLabel");
                this.progressLabel.Name = "progressLabel";
                // 
                // autotuneProgress
                // 
                this.autotuneProgress.Cursor = System.Windows.Forms.Cursors.Default;
                resources.ApplyResources(this.autotuneProgress, "autotuneProgress");
                this.autotuneProgress.MarqueeAnimationSpeed = 75;
                this.autotuneProgress.Name = "autotuneProgress";
                this.autotuneProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
                // 
                // stopAutotuneButton
                // 
                this.stopAutotuneButton.Cursor = System.Windows.Forms.Cursors.Default;
                resources.ApplyResources(this.stopAutotuneButton, "stopAutotuneButton");
                this.stopAutotuneButton.Name = "stopAutotuneButton";
                this.stopAutotuneButton.UseVisualStyleBackColor = true;
                this.stopAutotuneButton.Click += new System.EventHandler(this.OnClick);
                // 
                // label1
                // 
                resources.ApplyResources(this.label1, "label1");
                this.label1.Name = "label1";
                // 
                // WaitDialogBox
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.label1);
                this.Controls.Add(this.stopAutotuneButton);
                this.Controls.Add(this.autotuneProgress);
                this.Controls.Add(this.progressLabel);
                this.Name = "WaitDialogBox";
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

        /// <summary>
        /// This method is called when the stop button is pressed.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            // 0 is the stop answer, distinct from the 1 that the result box's acknowledgment
            // button writes.
            int result = 0;
            ButtonClickedEvent(sender, result);
        }

        #endregion

     

    }
}
