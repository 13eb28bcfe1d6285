/*
 * Builds a one-tab report dialog from two group boxes: the compilation group, with the result
 * label and the error and warning lists, and the application group, with "used" and "available"
 * headers. SetUserData takes a CompileReportData from userData[0] and derives the result text from
 * whether the error list is empty. It refills both list boxes through Fill and adds two columns of
 * figures through AddFigures, one under each header. If userData[0] is not a CompileReportData,
 * the controls are left as they are and only the base receives the data.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AtvLogicDataProject.Config;
using AtvLogicMain.Properties;

namespace AtvLogicMain.Hmi.Config
{
	/// <summary>
	/// Dialog box showing the compilation results: the result with its errors and warnings, and what the application
	/// uses of the drive (program size, RAM, PRE/POST and AUX durations) beside what is available.
	/// </summary>
	public class CompileReport : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
	{
		#region Member Fields

		private readonly Label resultLabel = new Label { Location = new Point(10, 20), AutoSize = true };
		private readonly ListBox errorListBox = new ListBox { Location = new Point(10, 62), Size = new Size(410, 56) };
		private readonly ListBox warningListBox = new ListBox { Location = new Point(10, 140), Size = new Size(410, 56) };
		/// <summary>
		/// Kept as a field, unlike the compilation group, because AddFigures adds the figure labels
		/// to it after construction.
		/// </summary>
		private readonly GroupBox applicationGroupBox = new GroupBox { Location = new Point(6, 212), Size = new Size(430, 120) };

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CompileReport"/> class.
		/// </summary>
		public CompileReport()
		{
			// Each caption label sits just above its list: "errors" at y 45 over the list at y 62,
			// and "warnings" at y 123 over the list at y 140.
			GroupBox compilationGroupBox = new GroupBox { Location = new Point(6, 6), Size = new Size(430, 204), Text = Resources.CompileReportAboutComp };
			compilationGroupBox.Controls.Add(resultLabel);
			compilationGroupBox.Controls.Add(new Label { Location = new Point(10, 45), AutoSize = true, Text = Resources.CompileReportError });
			compilationGroupBox.Controls.Add(errorListBox);
			compilationGroupBox.Controls.Add(new Label { Location = new Point(10, 123), AutoSize = true, Text = Resources.CompileReportWarning });
			compilationGroupBox.Controls.Add(warningListBox);
			applicationGroupBox.Text = Resources.CompileReportAbout;
			applicationGroupBox.Controls.Add(new Label { Location = new Point(10, 20), AutoSize = true, Text = Resources.CompileReportUsed });
			applicationGroupBox.Controls.Add(new Label { Location = new Point(220, 20), AutoSize = true, Text = Resources.CompileReportAvailable });

			TabPage generalTabPage = new TabPage(Resources.CompileReportTab1Title);
			generalTabPage.Controls.Add(compilationGroupBox);
			generalTabPage.Controls.Add(applicationGroupBox);
			TabControl reportTabControl = new TabControl { Dock = DockStyle.Fill };
			reportTabControl.Controls.Add(generalTabPage);
			Controls.Add(reportTabControl);
			// Index 0 puts the tab control at the top of the z-order, so it is docked last and its
			// Fill takes only the space left by the form's other docked controls.
			Controls.SetChildIndex(reportTabControl, 0);

			Size = new Size(450, 400);
			DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.Ok;
			Title = Resources.CompileReportTitle;
		}

		#endregion

		#region Overridden Methods
		/// <summary>
		/// Method used to set the data in the dialog box.
		/// </summary>
		/// <param name="userData">An object of type CompileReportData.</param>
		public override void SetUserData(params object[] userData)
		{
			CompileReportData report = userData[0] as CompileReportData;
			if (report != null)
			{
				// The result counts as a success only when there are no errors; warnings don't
				// change it. The empty string is passed as the first format argument in case the
				// resource text holds a placeholder.
				resultLabel.Text = string.Format(CultureInfo.CurrentCulture, report.ListError.Count == 0 ? Resources.CompilationLabelSuccess : Resources.CompilationFailed, string.Empty);
				Fill(errorListBox, report.ListError, Resources.CompilationNoError);
				Fill(warningListBox, report.ListWarning, Resources.CompilationNoWarning);
				// The x positions 10 and 220 match the "used" and "available" header labels, so
				// each column of figures lines up under its header.
				AddFigures(10, report.BinarySize, report.ReportMemoryUsed, report.ReportPrePostTaskCpu, report.ReportAuxTaskCpu);
				AddFigures(220, report.AvailableBinarySize, report.AvailableMemory, report.AvailablePrePostTaskCpu, report.AvailableAuxTaskCpu);
			}

			// The base receives the data even when userData[0] is not a report.
			base.SetUserData(userData);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Replaces the list's content with the given lines. An empty collection shows the single
		/// noLine entry, so the box is never blank.
		/// </summary>
		private static void Fill(ListBox listBox, Collection<string> lines, string noLine)
		{
			listBox.Items.Clear();
			foreach (string line in lines)
			{
				listBox.Items.Add(line);
			}

			if (lines.Count == 0)
			{
				listBox.Items.Add(noLine);
			}
		}

		/// <summary>
		/// One column of the application figures: program size, RAM, PRE/POST duration and AUX duration.
		/// </summary>
		private void AddFigures(int x, int binarySize, int memory, int prePostDuration, int auxDuration)
		{
			// Parallel arrays: the format at index i is filled with the figure at the same index.
			string[] formats = new string[] { Resources.CompilationApplicationSize, Resources.CompilationRam, Resources.CompilationDurationPrePost, Resources.CompilationDurationAux };
			int[] figures = new int[] { binarySize, memory, prePostDuration, auxDuration };
			for (int i = 0; i < formats.Length; i++)
			{
				// Rows fall at y 42, 60, 78 and 96, below the headers at y 20 and inside the
				// 120-high group.
				applicationGroupBox.Controls.Add(new Label { Location = new Point(x, 42 + (i * 18)), AutoSize = true, Text = string.Format(CultureInfo.CurrentCulture, formats[i], figures[i]) });
			}
		}

		#endregion
	}
}
