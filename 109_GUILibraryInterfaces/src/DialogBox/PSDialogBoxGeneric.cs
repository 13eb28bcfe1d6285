using System;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Base of the dialog boxes the GUI manager opens by panel id. The caller's user data comes in
    /// through SetUserData and Result, shaped like it, goes back; Result[0] holds the answer. The dialog
    /// ends through CloseDialogBox; closing its window any other way runs CancelOrCloseDialog first.
    /// </summary>
    public class PSDialogBoxGeneric : FunctionalPanel.FunctionalPanel, IPSDialogBox
    {
        private object[] userData;
        private bool isClosing;

        public PSDialogBoxGeneric()
        {
            ShowTitleBar = true;
            Result = new object[1];
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object[] Result { get; set; }

        public string Title { get; set; }

        public bool ShowTitleBar { get; set; }

        public DialogBoxStyle DialogBoxStyle { get; set; }

        /// <summary>
        /// Keeps the caller's data; as in its presenter's result, slot 0 of the result is left for
        /// the answer and the data follow from slot 1, where the dialog hands back what it changed.
        /// </summary>
        public virtual void SetUserData(params object[] userData)
        {
            this.userData = userData;
            Result = new object[(userData == null ? 0 : userData.Length) + 1];
            if (userData != null)
            {
                userData.CopyTo(Result, 1);
            }
        }

        public object[] GetUserData()
        {
            return userData;
        }

        /// <summary>
        /// Called on OK; the dialog closes only when it returns true.
        /// </summary>
        protected virtual bool ValidateDialog()
        {
            return true;
        }

        /// <summary>
        /// Called on Cancel or when the window is closed: the answer becomes CancelOrNo.
        /// </summary>
        protected virtual void CancelOrCloseDialog()
        {
            if (Result != null && Result.Length > 0)
            {
                Result[0] = DialogBoxResult.CancelOrNo;
            }
        }

        /// <summary>
        /// Closes the window of the dialog. From another thread (as the wait box is closed by its waiting thread,
        /// even before its window shows) the window's own thread closes it (see ShowDialogBox).
        /// </summary>
        protected virtual void CloseDialogBox()
        {
            isClosing = true;
            Form form = FindForm();
            if (form != null && form.Modal && !form.InvokeRequired)
            {
                form.Close();
            }
        }

        /// <summary>
        /// A dialog that asks its owner to unload it (the topology step's OK and Cancel, once owned) ends
        /// when it is shown in its window.
        /// </summary>
        protected override void RequestToUnload()
        {
            Form form = FindForm();
            if (form != null && form.Modal)
            {
                CloseDialogBox();
            }
            else
            {
                base.RequestToUnload();
            }
        }

        /// <summary>
        /// Shows the dialog in a modal window sized to the panel and returns once it is closed.
        /// </summary>
        public virtual void ShowDialogBox(IWin32Window owner)
        {
            using (Form form = new Form())
            {
                form.Text = Title;
                form.ClientSize = Size;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowInTaskbar = false;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ControlBox = DialogBoxStyle != DialogBoxStyle.NoCancel;
                form.FormBorderStyle = !ShowTitleBar || DialogBoxStyle == DialogBoxStyle.UnStyled ? FormBorderStyle.None
                    : DialogBoxStyle == DialogBoxStyle.Resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
                Dock = DockStyle.Fill;
                form.Controls.Add(this);
                form.FormClosing += OnFormClosing;
                Timer closeWatch = new Timer { Interval = 100 };
                closeWatch.Tick += delegate { if (isClosing) { closeWatch.Stop(); form.Close(); } };
                form.Shown += delegate { closeWatch.Start(); };
                form.ShowDialog(owner);
                closeWatch.Dispose();
                isClosing = false;
                form.Controls.Remove(this);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isClosing)
            {
                CancelOrCloseDialog();
            }
        }
    }
}
