/*
 * Runs the Modify Password service of the online safety screen while a timer plays the user. On
 * its first tick that finds a visible modal form, it records whether Cancel is visible and clicks
 * it, or closes the form if Cancel is hidden. The service must then report no success, and the
 * drive keeps 1234.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.Safety
{
    public partial class OnlineSafetyTests
    {
        /// <summary>
        /// Modify Password's dialog offers Cancel (its style takes away the window's close box only): Cancel ends the
        /// service and the drive keeps its password.
        /// </summary>
        [Fact]
        public void CancelInTheModifyPasswordDialogEndsItAndTheDriveKeepsItsPassword()
        {
            bool cancelShown = false;
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form != null)
                {
                    // Stopped before acting, so no later tick answers another form.
                    answer.Stop();
                    Button cancel = (Button)form.Controls.Find("cancelButton", true).Single();
                    cancelShown = cancel.Visible;
                    // Queued with BeginInvoke, so the click runs after this tick handler has
                    // returned.
                    form.BeginInvoke((MethodInvoker)(cancelShown ? (MethodInvoker)cancel.PerformClick : form.Close));
                }
            };
            answer.Start();
            object[] result = kernel.ServicesManager.ExecuteInternalService("SafetyServicesManager", states, new Button { Name = "btnModifyPassword" });
            // Stopped again for the case where the service returned before any modal form
            // appeared.
            answer.Stop();

            Assert.True(cancelShown);
            Assert.NotEqual(1, (int)result[0]);
            Assert.Equal((ushort)1234, frame.Drive.SafetyPassword);
        }
    }
}
