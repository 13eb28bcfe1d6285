using RENLAVO.SysDev.Architecture;
using System.Threading;
using ATH2xxFunctionsTools.src;

namespace ATH2xxFunctionsTools
{
    public class PleaseDialogBoxManager
    {
        private PleaseWaitDialogBox.ModalParam waitParam;
        private Thread waitThread;
        private DeviceBrick rootDevice;

        public PleaseDialogBoxManager(DeviceBrick systemDevice)
        {
            rootDevice = systemDevice;
        }

        private void PleaseWaitDialogBoxLauncher(object param)
        {
            // The dialog reads the ModalParam from index 1. Index 0 is passed through to the base
            // user data.
            object[] userData = new object[2] { false, param };
            try
            {
                PleaseWaitDialogBox.ShowModal(rootDevice.Kernel, userData);
            }
            finally
            {
                // Releases LaunchWaitDialogBox even when the layout was never built.
                ((PleaseWaitDialogBox.ModalParam)param).BeforeClosing.Set();
            }
        }

        public bool LaunchWaitDialogBox()
        {
            waitParam = new PleaseWaitDialogBox.ModalParam(null);
            // The dialog blocks its thread until closed, so it runs off the caller's thread.
            waitThread = new Thread(PleaseWaitDialogBoxLauncher);
            waitThread.Start(waitParam);
            // Returns only once the dialog's layout is built, or its display has failed, so
            // CloseWaitDialogBox can be called right away.
            waitParam.BeforeClosing.WaitOne();
            return true;
        }

        /// <summary>
        /// Valid only after LaunchWaitDialogBox. Waits until the dialog thread has ended.
        /// </summary>
        public bool CloseWaitDialogBox()
        {
            waitParam.CloseDialogBox.Set();
            waitThread.Join();
            return true;
        }
    }
}
