/*
 * A dialog whose OK close can be held back until other code releases it. OnButtonClicked stores
 * the clicked button and any extra Result entries in the shared ModalParam and sets its
 * BeforeClosing event. For an OK that passes ValidateDialog, it disables the controls and starts a
 * thread. That thread waits on CloseDialogBox and then closes the form through BeginInvoke on the
 * UI thread. Cancel, or any close without a ModalParam, closes at once; Help leaves the dialog
 * open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using System.Threading;

namespace ATH2xxProtection
{
    public partial class DeferredCloseDialogBox : PSDialogBoxStandard
    {
        /// <summary>
        /// State shared with the opening code. BeforeClosing is set once Result and Param are
        /// stored. A deferred close waits on CloseDialogBox, so the dialog stays open until
        /// something sets it. Both events are auto-reset, so each Set releases one wait.
        /// </summary>
        public class ModalParam
        {
            public object Param { get; set; }
            public AutoResetEvent BeforeClosing { get; private set; }
            public AutoResetEvent CloseDialogBox { get; private set; }
            public object Result { get; set; }

            public ModalParam(object param)
            {
                Param = param;
                BeforeClosing = new AutoResetEvent(false);
                CloseDialogBox = new AutoResetEvent(false);
                Result = null;
            }
        }

        private delegate void InvokeCloseDialogBox();
        private delegate void InvokeEnableChildren(bool bEnabled);

        private const int okButtonResult = 1;
        private const int cancelButtonResult = 0;
        private const int helpButtonResult = 2;

        protected ModalParam modalParam;
        private Thread onCloseDialogThread;
        private bool isDeferredClose;
        private bool isCloseDialogBox;

        public DeferredCloseDialogBox()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnButtonClicked(object sender, int result)
        {
            // On OK, the close flags change only when ValidateDialog succeeds, so a failed
            // validation keeps the dialog open.
            this.Result[0] = result;

            switch (result)
            {
                case okButtonResult:
                    if (ValidateDialog())
                    {
                        isCloseDialogBox = true;
                        isDeferredClose = true;
                        EnableChildren(false);
                        this.Cursor = Cursors.WaitCursor;
                    }
                    break;
                case cancelButtonResult:
                    isCloseDialogBox = true;
                    CancelOrCloseDialog();
                    break;
                case helpButtonResult:
                    isCloseDialogBox = false;
                    HelpDialog();
                    break;
            }

            // avoid to close dialog box before the action content will be wake up from its waiting state
            if (isCloseDialogBox)
            {
                if (modalParam != null)
                {
                    if (isDeferredClose)
                    {
                        // The thread runs BeforeClosing, which in deferred mode blocks on
                        // CloseDialogBox, so the UI thread is not held while waiting.
                        onCloseDialogThread = new Thread(OnCloseDialog);
                        onCloseDialogThread.Start();
                    }

                    // Set result
                    modalParam.Result = Result[0];
                    // Entries after the first become Param: Result {1, a, b} gives Result 1 and
                    // Param {a, b}.
                    if (Result.Length > 1)
                    {
                        object[] param = new object[Result.Length - 1];
                        Array.Copy(Result, 1, param, 0, Result.Length - 1);
                        modalParam.Param = param;
                    }

                    // wake up the wait process context after connection state set
                    modalParam.BeforeClosing.Set();
                }

                if (!isDeferredClose || modalParam == null)
                {
                    // Return true to close dialog box
                    CloseDialogBox();
                }
            }
        }

        public override void BuildLayout(string context)
        {
            // Resets the close flags each time the layout is built, so a reused dialog starts in
            // the not-closing, not-deferred state.
            CanBeClosed = false;
            isCloseDialogBox = false;
            isDeferredClose = false;
            base.BuildLayout(context);
        }

        /// <summary>
        /// When not deferred, it sets BeforeClosing and returns the result of Set. When deferred,
        /// it blocks until CloseDialogBox is set. modalParam must be non-null on both paths.
        /// </summary>
        public override bool BeforeClosing()
        {
            bool result = true;
            if (!isDeferredClose)
            {
                result = modalParam.BeforeClosing.Set();
            }
            else
            {
                result = modalParam.CloseDialogBox.WaitOne();
            }

            return result;
        }

        /// <summary>
        /// Off the UI thread: waits in BeforeClosing until the caller lets the dialog go, then
        /// closes it on the UI thread.
        /// </summary>
        private void OnCloseDialog()
        {
            if (BeforeClosing())
            {
                BeginInvoke(new MethodInvoker(CloseDialogBox));
            }
        }

        private void EnableChildren(bool bEnable) 
        {
            foreach (Control control in this.Controls)
            {
                control.Enabled = bEnable;
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DeferredCloseDialogBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DeferredCloseDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.Size = new System.Drawing.Size(529, 533);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
