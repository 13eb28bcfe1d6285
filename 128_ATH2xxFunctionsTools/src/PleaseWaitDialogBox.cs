/*
 * Shows a borderless modal wait dialog with a marquee progress bar and coordinates its closing
 * across threads through a shared ModalParam. ShowModal looks up a functions manager brick for the
 * kernel's domain and asks it to display the dialog, passing user data whose second element is the
 * ModalParam that SetUserData keeps. BuildLayout starts a watcher thread, marks the dialog as not
 * closable and signals BeforeClosing so the launching caller can continue. The watcher waits on
 * CloseDialogBox, then allows and requests the close, while BeforeClosing holds back any earlier
 * close until that same signal arrives. modalParam must be set before BuildLayout runs, because
 * BuildLayout dereferences it.
 */
using System;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.DialogBox;
using DD.FM.Architecture;
using ATH2xxFunctionsTools.Properties;
using System.Threading;

namespace ATH2xxFunctionsTools.src
{
    public class PleaseWaitDialogBox : PSDialogBoxGeneric
    {
        #region Constants
        /// <summary>
        /// The {0} placeholder receives the kernel's DomainId in ShowModal.
        /// </summary>
        private const String cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        
        /// <summary>
        /// modal result
        /// </summary>
        public enum ModalResult 
        { 
            mrCancel, 
            mrOk,
            /// <summary>
            /// mrNone is returned when no manager brick is found or the display gives back an empty
            /// or null result.
            /// </summary>
            mrNone,
            mrError
        };
        #endregion
        
        #region Delegates and event definition
        public delegate void CommandBarActionHandler(object sender, int result);

        public event CommandBarActionHandler ButtonClickedEvent;
        #endregion

        #region Constructors
        public PleaseWaitDialogBox()
        {
            InitializeComponent();
            Title = Resources.WAIT_DIALOG_BOX_TITLE;
        }

        #endregion

        #region Methods

        /// <summary>
        /// modal parameter
        /// </summary>
        public class ModalParam
        {
            /// <summary>
            /// constructor
            /// </summary>
            public ModalParam(object param)
            {
                Param = param;
                // Both events are auto-reset, so each Set releases a single waiter and the event
                // then resets itself.
                BeforeClosing = new AutoResetEvent(false);
                CloseDialogBox = new AutoResetEvent(false);
                Result = null;
            }

            /// <summary>
            /// paramerter of this modal dialog box
            /// </summary>
            public object Param { get; set; }

            /// <summary>
            /// Set by BuildLayout once the layout exists, which releases whoever started the
            /// dialog.
            /// </summary>
            public AutoResetEvent BeforeClosing { get; private set; }

            /// <summary>
            /// Set by the owner to ask for the close; whichever of OnWaitDialog or BeforeClosing
            /// waits on it first consumes the signal.
            /// </summary>
            public AutoResetEvent CloseDialogBox { get; private set; }

            /// <summary>
            /// modal result
            /// </summary>
            public object Result { get; set; }
        }

        protected ModalParam modalParam;

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Only a ModalParam in the second slot is kept; otherwise modalParam keeps its
            // previous value, which is null on a fresh dialog.
            if (userData != null && userData.Length > 1 && userData[1] is ModalParam)
            {
                modalParam = (ModalParam)userData[1]; 
            }
        }
        
        /// <summary>
        /// Before closing callback...
        /// </summary>
        public override bool BeforeClosing()
        {            
            // Blocks the calling thread until the manager signals close, unless OnWaitDialog has
            // already consumed that auto-reset signal and allowed the close.
            if (!CanBeClosed)
            {
                modalParam.CloseDialogBox.WaitOne();
            }
            CanBeClosed = true;
            return true;
        }


        private void OnWaitDialog() 
        {
            modalParam.CloseDialogBox.WaitOne();
            // CanBeClosed is set before CloseDialogBox so that BeforeClosing returns at once
            // instead of waiting again on the signal just consumed here.
            CanBeClosed = true;
            CloseDialogBox();
        }


        System.Threading.Thread onCloseDialogThread = null;

        public override void BuildLayout(String context)
        {
            base.BuildLayout(context);
            onCloseDialogThread = new System.Threading.Thread(OnWaitDialog);
            onCloseDialogThread.Start();
            CanBeClosed = false;
            // Signalled last, so the launcher resumes only after the watcher thread has started.
            modalParam.BeforeClosing.Set();
        }

        public const String PLEASE_WAIT_DIALOG_BOX_ID = "PleaseWaitDialogBoxId";
        public static ModalResult ShowModal(IKernel kernel_m, object[] userData)
        {
            ModalResult mr = ModalResult.mrNone;

            try
            {
                FunctionsManagerBrick functionsManager = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(String.Format(cFunctionManagerBrickPath, kernel_m.DomainId));
                if(functionsManager != null)
                {
                    Object[] res = functionsManager.DisplayComplexDialogBoxNoBorder(PLEASE_WAIT_DIALOG_BOX_ID, userData);
                    if (res != null && res.Length > 0)
                    {
                        // The first result element is cast by its enum value, so 1 gives mrOk and
                        // 0 gives mrCancel.
                        mr = (ModalResult)res[0];
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the lookup or the display is reported as mrError instead of
                // propagating to the caller.
                mr = ModalResult.mrError;
            }

            return mr;
        }
        #endregion

        #region IDialog Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PleaseWaitDialogBox));
            this.progressLabel = new System.Windows.Forms.Label();
            this.waitProgress = new System.Windows.Forms.ProgressBar();
            this.waitLabel = new System.Windows.Forms.Label();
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
            // waitLabel
            // 
            resources.ApplyResources(this.waitLabel, "waitLabel");
            this.waitLabel.Name = "waitLabel";
            // 
            // PleaseWaitDialogBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.waitLabel);
            this.Controls.Add(this.waitProgress);
            this.Controls.Add(this.progressLabel);
            this.Name = "PleaseWaitDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.CLASSIC_UPDATE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.CLASSIC_UPDATE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.CLASSIC_UPDATE;
            this.ShowTitleBar = false;
            this.ResumeLayout(false);

        }

        #region Events handlers

        /// <summary>
        /// Button modal result ok
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            // 1 equals the underlying value of ModalResult.mrOk.
            int result = 1;
            ButtonClickedEvent(sender, result);
        }

        #endregion

        #region Widgets declarations

        /// <summary>
        /// Mandatory viriable to manage designer window buildings
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.ProgressBar waitProgress;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.Label waitLabel;
        #endregion

        #endregion
    }
}
