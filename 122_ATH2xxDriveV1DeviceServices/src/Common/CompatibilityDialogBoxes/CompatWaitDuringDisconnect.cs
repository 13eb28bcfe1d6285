/*
 * Shows a wait dialog with a marquee bar until another thread signals it, then offers an
 * acknowledge button. A caller passes a ModalParam as the first user-data item, usually through
 * ShowModal, which asks the function-manager brick to display the dialog by its identifier.
 * SetUserData must store that ModalParam before BuildLayout runs. BuildLayout starts a worker that
 * blocks on ModalParam.CloseDialogBox and then sets BeforeClosing so the caller knows the dialog
 * is up. When the caller sets CloseDialogBox, the worker marshals back to the UI thread to hide
 * the progress controls and show the button. Clicking the button stores 1 in Result[0] and closes
 * the dialog.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;

namespace ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes
{
    public class CompatWaitDuringDisconnect : PSDialogBoxGeneric
    {
        /// <summary>
        /// mrOk has the value 1, the same code OnClick sends.
        /// </summary>
        public enum ModalResult
        {
            mrCancel,
            mrOk,
            mrNone,
            mrError
        }

        /// <summary>
        /// Carries the caller's data and two auto-reset handles shared between the caller and this
        /// dialog; each Set releases one waiting thread and then resets.
        /// </summary>
        public class ModalParam
        {
            public ModalParam(object param)
            {
                Param = param;
                BeforeClosing = new AutoResetEvent(false);
                CloseDialogBox = new AutoResetEvent(false);
                Result = null;
            }
            public object Param { get; set; }
            public AutoResetEvent BeforeClosing { get; private set; }
            public AutoResetEvent CloseDialogBox { get; private set; }
            public object Result { get; set; }
        }

        public delegate void CommandBarActionHandler(object sender, int result);

        public const string cCompatWaitDuringDisconnect = "CompatWaitDuringDisconnectId";
        private const string cFunctionManagerBrickPath = "ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions";
        protected ModalParam modalParam;
        private Thread onCloseDialogThread;

        private System.ComponentModel.IContainer components;
        private Label progressLabel;
        public ProgressBar waitProgress;
        private Label label1;
        private Label waitLabel;
        public Button acquitementButton;
        
        public event CommandBarActionHandler ButtonClickedEvent;

        public CompatWaitDuringDisconnect()
        {
            this.InitializeComponent();
            Title = Properties.Resources.WAIT_DIALOG_BOX_TITLE;
            ButtonClickedEvent += OnButtonClicked;
        }
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // A missing or differently typed first item leaves modalParam unchanged, and
            // BuildLayout then dereferences it.
            if(userData != null && userData.Length != 0 && userData[0] is ModalParam)
            {
                modalParam = (ModalParam)userData[0];
            }
        }

        /// <summary>
        /// Runs on its own thread, so it must not touch controls directly; BeginInvoke posts the
        /// visibility changes to the UI thread. Until CloseDialogBox is set, this thread stays
        /// blocked.
        /// </summary>
        private void OnWaitDialog()
        {
            modalParam.CloseDialogBox.WaitOne();
            BeginInvoke((MethodInvoker)delegate
            {
                acquitementButton.Visible = true;
                waitProgress.Visible = false;
                progressLabel.Visible = false;
            });
        }
        protected void OnButtonClicked( object sender, int result )
        {
            Result[0] = result;

            CloseDialogBox();
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // The acknowledge button stays hidden while waiting, so the user cannot close the
            // dialog before the signal.
            acquitementButton.Visible = false;

            waitProgress.Visible = true;
            progressLabel.Visible = true;
            onCloseDialogThread = new Thread(OnWaitDialog);
            onCloseDialogThread.Start();
            
            // Tells the caller the layout is built and the waiting thread has started.
            modalParam.BeforeClosing.Set();
            
        }

        /// <summary>
        /// Returns mrNone when the brick is not found or the call returns nothing, mrError on any
        /// exception, and otherwise the first returned value cast to ModalResult.
        /// </summary>
        public static ModalResult ShowModal( IKernel kernel_m , object [ ] userData )
        {
            ModalResult result = ModalResult.mrNone;
            try
            {
                FunctionsManagerBrick fmbrick = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);
                if (fmbrick != null)
                {
                    var returnValue = fmbrick.DisplayComplexDialogBox(cCompatWaitDuringDisconnect, userData);
                    if (returnValue != null && returnValue.Length > 0)
                    {
                        result = (ModalResult)returnValue[0];
                    }
                }
            }
            catch (Exception)
            {
                result = ModalResult.mrError;
            }
            return result;
        }
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Marquee style animates without a value, so no progress number is ever set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompatWaitDuringDisconnect));
            this.progressLabel = new System.Windows.Forms.Label();
            this.waitProgress = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.waitLabel = new System.Windows.Forms.Label();
            this.acquitementButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // progressLabel
            //
            resources.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.Name = "progressLabel";
            //
            // waitProgress
            //
            this.waitProgress.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.waitProgress, "waitProgress");
            this.waitProgress.MarqueeAnimationSpeed = 75;
            this.waitProgress.Name = "waitProgress";
            this.waitProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // waitLabel
            //
            resources.ApplyResources(this.waitLabel, "waitLabel");
            this.waitLabel.Name = "waitLabel";
            //
            // acquitementButton
            //
            this.acquitementButton.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.acquitementButton, "acquitementButton");
            this.acquitementButton.Name = "acquitementButton";
            this.acquitementButton.UseVisualStyleBackColor = true;
            this.acquitementButton.Click += new System.EventHandler(this.OnClick);
            //
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.acquitementButton);
            this.Controls.Add(this.waitLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.waitProgress);
            this.Controls.Add(this.progressLabel);
            this.Name = "CompatWaitDuringDisconnect";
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
            this.PerformLayout();
        }

        /// <summary>
        /// The button always reports 1; the event always has the constructor's handler attached.
        /// </summary>
        private void OnClick( object sender , System.EventArgs e )
        {
            int validateResult;

            validateResult = 1;

            ButtonClickedEvent( sender , validateResult );
        }
    }
}
