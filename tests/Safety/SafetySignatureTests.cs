/*
 * Runs the safety signature wizard end to end on the shipped ATV320 architecture. The launcher
 * service opens the wizard asynchronously. The test thread then polls the open forms for the
 * wizard's controls, pages it to its end, saves the report to a temporary PDF and answers No to
 * the last question. Lookups run on the test thread, while clicks are marshalled to the UI thread
 * with Invoke. The test then checks that the PDF exists and that SafetySignature.xml in the temp
 * folder holds its five sections in order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GUILibrary.Dialogs;
using HMIDeviceLibrary.Wizard;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Safety
{
    [Collection("Protocols")]
    public class SafetySignatureTests : IDisposable
    {
        /// <summary>
        /// The shipped ATV320 architecture folder, started as the frame starts it.
        /// </summary>
        private readonly ShippedDomain atv320 = new ShippedDomain("ATV320");

        /// <summary>The first control of the type in the open windows, once one holds it.</summary>
        private static T WaitFor<T>(Func<T, bool> condition = null) where T : Control
        {
            // Makes up to 200 attempts with 50 ms sleeps, so about 10 s, before the
            // TimeoutException naming the wanted type.
            for (int wait = 0; wait < 200; wait++)
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    T found = Find<T>(form, condition);
                    if (found != null)
                    {
                        return found;
                    }
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException(typeof(T).Name);
        }

        private static T Find<T>(Control parent, Func<T, bool> condition) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // Depth-first: a matching child is returned at once; otherwise its whole subtree
                // is searched before the next sibling.
                T found = child is T && (condition == null || condition((T)child)) ? (T)child : Find<T>(child, condition);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static void Click(Control parent, string buttonName)
        {
            Button button = Find<Button>(parent, b => b.Name == buttonName);
            // Invoke runs the click on the thread that owns the control and waits for it to
            // finish.
            parent.Invoke(new Action(button.PerformClick));
        }

        [Fact]
        public void SignatureWizardGoesThroughItsPagesAndWritesItsReport()
        {
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            Assert.Equal("True", atv320.Loader.ExecuteAsynchronousService("SafetySignatureWizardLauncherService", ""));

            // Waiting for at least one page keeps the loop below from reading an empty wizard.
            Wizard wizard = WaitFor<Wizard>(w => w.Pages.Count > 0);
            // Count minus one Next clicks take the wizard from its first page to its last.
            for (int page = 1; page < wizard.Pages.Count; page++)
            {
                Click(wizard, "nextButton");
            }
            Assert.Equal("TestSummary", wizard.Pages[0].GetActivePageId());
            Click(wizard, "finishButton");
            PSFileDialog saveDialog = WaitFor<PSFileDialog>();
            saveDialog.Invoke(new Action(() => saveDialog.InitialFileName = pdf));
            Click(saveDialog, "OkButton");
            // The ampersand is removed so that a button shown with a mnemonic, as &No, still
            // matches.
            Button no = WaitFor<Button>(b => b.Text.Replace("&", "") == "No");
            no.Invoke(new Action(no.PerformClick));

            Assert.True(File.Exists(pdf));
            XmlDocument signature = new XmlDocument();
            signature.Load(Path.Combine(Path.GetTempPath(), "SafetySignature.xml"));
            Assert.Equal(new[] { "GeneralInformation", "STOAInfo", "SS1AInfo", "GDLAInfo", "TestInfo" },
                signature.DocumentElement.ChildNodes.Cast<XmlNode>().Select(section => section.Name).ToArray());
            File.Delete(pdf);
        }

        public void Dispose()
        {
            atv320.Dispose();
        }
    }
}
