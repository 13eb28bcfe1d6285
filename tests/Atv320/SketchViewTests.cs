/*
 * Opens ATV320 sketch views from the shipped architecture inside a real form and checks them
 * against the drive model in RAM. WithView builds the form and domain, then hands the shown
 * screen, the kernel and the loader to a test body. The bodies find controls by name, poll until
 * the presenter has filled them, and validate edits by invoking the control's non-public
 * OnValidated. They then read the resulting values back through ElementPath or the saved project.
 */
using System;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.HMI;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations;
using Syncfusion.Windows.Forms.Chart;
using Xunit;

namespace Tests.Atv320
{
    /// <summary>
    /// The ATV320 sketch views (008 sensorless flow, 009 solar anti-jam) opened from the shipped architecture's
    /// catalog, with their values and charts from the drive model and the values validated on them written into it.
    /// </summary>
    [Collection("Gui")]
    public class SketchViewTests
    {
        /// <summary>
        /// This is a format for the RAM value of a drive parameter. For example, JNBC yields
        /// ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#JNBC|ATB#Value.
        /// </summary>
        private const string Ram = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#{0}|ATB#Value";

        /// <summary>
        /// Polls at most 200 times at 20 ms, about 4 s, pumping messages between checks. It returns
        /// quietly on timeout and leaves failing to the caller's assert.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (int wait = 0; wait < 200 && !condition(); wait++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Returns the first match among all nested controls. It throws when none is found and when
        /// the cast does not fit.
        /// </summary>
        private static T Find<T>(Control screen, string name) where T : Control
        {
            return (T)screen.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Starts the domain's shipped architecture, shows the view in a form and hands it, with the kernel and the
        /// loader, to the job.
        /// </summary>
        internal static void WithView(string domain, string viewId, Action<Control, IKernel, AKLoaderTL> job)
        {
            // The using blocks dispose the domain before the form, because inner resources are
            // disposed first.
            using (Form form = new Form { Size = new System.Drawing.Size(1000, 700) })
            using (Tests.OptionBoards.ShippedDomain archi = new Tests.OptionBoards.ShippedDomain(domain))
            {
                GraphicalService view = archi.Kernel.ServicesManager.GetRegisterGraphicalService(viewId);
                // The view id must be registered by the shipped architecture. If it is not,
                // CreateScreen fails here.
                Assert.True(view.CreateScreen());
                ((UserScreen)view.LastScreen).Display(null, string.Empty);
                ((Control)view.LastScreen).Dock = DockStyle.Fill;
                form.Controls.Add((Control)view.LastScreen);
                form.Show();
                // The form is already shown when the job runs, so the screen has a handle and its
                // message-driven updates can arrive.
                job((Control)view.LastScreen, archi.Kernel, archi.Loader);
            }
        }

        [Fact]
        public void AntiJamPageShowsTheModelsValuesAndWritesAValidatedOneIntoTheSavedData()
        {
            WithView("ATV320", "AntiJamView", (screen, kernel, loader) =>
            {
                CommonSketchviewUserControl.SketchviewUserControl jnbc = Find<CommonSketchviewUserControl.SketchviewUserControl>(screen, "JNBCSketchViewUserControl");
                WaitFor(() => "2".Equals(jnbc.Value));
                Assert.Equal("2", jnbc.Value);

                jnbc.Value = "4";
                // OnValidated is non-public, so reflection calls it with a Return key, which is
                // what commits the typed value.
                jnbc.GetType().GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(jnbc, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal("4", ElementPath.GetAttribute(string.Format(Ram, "JNBC"), kernel).AsString());

                // A value out of the parameter's range is refused: the model and the page keep 4.
                jnbc.Value = "40";
                // 40 goes through the same validation path as 4, and the asserts below expect it
                // to be rejected.
                jnbc.GetType().GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(jnbc, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal("4", ElementPath.GetAttribute(string.Format(Ram, "JNBC"), kernel).AsString());
                Assert.Equal("4", jnbc.Value);
                // SavedModel extracts the drive's part of the loader's saved project, where JNBC
                // must appear with 4 in the RAM configuration.
                Assert.Contains("<Config setId=\"RAM\"><Par setId=\"JNBC\"><Att valueId=\"Value\" value=\"4\" /></Par>", Tests.OptionBoards.OptionBoardPanelsTests.SavedModel(loader.Save(), "DEV#Drive"));
            });
        }

        [Fact]
        public void SensorlessFlowPageDrawsThePumpCurveOfTheModelAndOkWritesTheCurveAndItsBestEfficiencyPoint()
        {
            WithView("ATV320", "SensorlessFlowView", (screen, kernel, loader) =>
            {
                Control pcq3 = Find<Control>(screen, "PCQ3SketchviewUserControl");
                // The control is typed only as Control, so Value is read by reflection. The page
                // shows the value with its unit.
                Func<object> value = () => pcq3.GetType().GetProperty("Value").GetValue(pcq3, null);
                WaitFor(() => "30 m3/h".Equals(value()));
                Assert.Equal("30 m3/h", value());

                // The chart control is the first child of ConfigurationMyChart, and its Data
                // series holds the pump curve.
                ChartControl chart = (ChartControl)Find<Control>(screen, "ConfigurationMyChart").Controls[0];
                IChartSeriesModel curve = chart.Series["Data"].SeriesModel;
                Assert.Equal(5, curve.Count);
                // Index 2 is the third of the five points, with flow 30 and head 5.
                Assert.Equal(new[] { 30.0, 5.0 }, new[] { curve.GetX(2), curve.GetY(2)[0] });

                // The third point becomes the best efficiency point; OK writes the points and the point chosen.
                Find<ComboBox>(screen, "InsertedPointsComboBox").SelectedItem = "3";
                pcq3.GetType().GetProperty("Value").SetValue(pcq3, "35", null);
                pcq3.GetType().GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(pcq3, new object[] { new KeyEventArgs(Keys.Return) });
                // Validating the field alone leaves RAM at 30. Only OK writes the edit.
                Assert.Equal("30", ElementPath.GetAttribute(string.Format(Ram, "PCQ3"), kernel).AsString());
                Find<Button>(screen, "Ok_Button").PerformClick();
                // After OK, PCQ3 and PCBQ both hold the edited 35, and PCBP holds 5, the head of
                // the third point.
                Assert.Equal("35", ElementPath.GetAttribute(string.Format(Ram, "PCQ3"), kernel).AsString());
                Assert.Equal("35", ElementPath.GetAttribute(string.Format(Ram, "PCBQ"), kernel).AsString());
                Assert.Equal("5", ElementPath.GetAttribute(string.Format(Ram, "PCBP"), kernel).AsString());
            });
        }
    }
}
