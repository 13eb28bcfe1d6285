/*
 * Hosts a dialog panel that shows one diagnostic test control at a time, launches the selected
 * test through the HMI presenter, and exports or prints a report of the test results. Selecting a
 * test swaps a cached control into pnlTestControl, and GetCurrentTestType reads the type back from
 * that panel's single child, so that child is the shared record of which test is active. Launching
 * shows a safety dialog, marks the panel busy and sends an async request; SetState, which may be
 * called from another thread, applies results and clears the busy state. Export and print first
 * create the reportable test controls, then build one data object that is serialized to XML and
 * transformed to HTML (PDF or print) or written as a fixed-width text table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using ATV71Diagnostics.Common;
using ATV71Diagnostics.HMI.Properties;
using ATV71Diagnostics.HMI.TestControls;
using ATV71SketchviewCommon;
using ATV71SketchviewHMIControls;
using ATV71SketchviewHMIControls.CustomControls;
using DD.FM;
using DD.FM.Architecture;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using Syncfusion.Pdf;
using SafetySignature.src;

namespace ATV71Diagnostics.HMI
{
    /// <summary>
    /// CreateHMIPresenter must have run before BuildLayout, because BuildLayout sends a request
    /// through hmiPresenter and every test control created afterwards receives that same presenter.
    /// </summary>
    public class DiagnosticsPanel : PSDialogBoxGeneric
    {
        /// <summary>
        /// Dialog box ids
        /// </summary>
        private static class DialogIds
        {
            /// <summary>
            /// Safety warning dialog box id
            /// </summary>
            public const string SafetyWarningDialog = "SafetyWarningDialogId";

            /// <summary>
            /// Save file dialog box id.
            /// </summary>
            public const string SaveFileDialog = "SaveFileDialog";
        }

        /// <summary>
        /// File extensions
        /// </summary>
        private static class FileExtensions
        {
            /// <summary>
            /// Portable document format file extension.
            /// </summary>
            public const string PDF = ".pdf";

            /// <summary>
            /// Text file extension.
            /// </summary>
            public const string Text = ".txt";
        }

        /// <summary>
        /// Delegate with a single boolean argument.
        /// </summary>
        /// <param name="arg">Boolean argument.</param>
        private delegate void BooleanArgDelegate(bool arg);

        /// <summary>
        /// Delegate to set the diagnostics state.
        /// </summary>
        /// <param name="diagnosticsInfo">Diagnostics information.</param>
        private delegate void SetStateDelegate(DiagnosticsInfo diagnosticsInfo);

        /// <summary>
        /// Defines the useful width of the print (described as 'PrintWidth' in the code) in terms of the number of characters 
        /// than can be accommodated in one line of a print paper.
        /// For A4 size paper having height:11.7 in and width:8.3 in, Fixed-Pitch Font Size of 11 is preferred. And in a Print
        /// Paper with dimension 8.3 in(width), 77Character can be accommodated in one line with the 5 mm margins on left and right.
        /// (8.3 - (2 * .2)) / .1 displays the most optimal number of characters. 77 Character seems to be good and any value 
        /// above also seems to work but creates problems when it comes to alignment.
        /// </summary>
        private const int PrintTableWidth = 77;

        /// <summary>
        /// Owns timerDiagnostic, which is created with this container, so Dispose releases the
        /// timer through it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Only btnThyristor and btnTranisitor start visible; the other test buttons, including
        /// btnIOTest, are shown by the Ctrl+Alt+R handler. Elsewhere btnIOTest.Visible acts as the
        /// switch that decides which report sections are built and written.
        /// </summary>
        private Button btnBrakingResist;
        private Button btnBusVolt;
        private Button btnLIC;
        private Button btnCurrentRate;
        private Button btnTranisitor;
        private Button btnThyristor;
        private Button btnIOTest;
        private Panel pnlMain;
        private TableLayoutPanel tblLayoutTests;
        /// <summary>
        /// Shown in marquee style while a test other than braking resistance is busy, and hidden
        /// again when the busy state ends.
        /// </summary>
        private ProgressBar progressBar;
        /// <summary>
        /// Its enabled state and back colour are always set together through
        /// ToggleLaunchButtonEnabled.
        /// </summary>
        private Button btnLaunch;
        /// <summary>
        /// Holds at most one child, the control of the displayed test, which GetCurrentTestType
        /// reads as the current selection.
        /// </summary>
        private CurvedPanel pnlTestControl;
        /// <summary>
        /// Export, print and close are disabled while a test is busy and enabled again when busy
        /// ends.
        /// </summary>
        private Button btnExport;
        private Button btnPrint;
        private Button btnClose;
        /// <summary>
        /// Ticks once per second (interval 1000 ms) and runs only for the braking resistance
        /// countdown, from LaunchDiagnosticTest until the tick that takes the counter below zero.
        /// </summary>
        private Timer timerDiagnostic;
        private SplitContainer splitContainer;

        /// <summary>
        /// Created once by CreateHMIPresenter and handed to every test control; every request this
        /// panel sends goes through it.
        /// </summary>
        private HMIPresenter hmiPresenter;
        /// <summary>
        /// Looked up in BuildLayout; file, message and safety dialogs all go through it, so those
        /// features depend on BuildLayout having run.
        /// </summary>
        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// Cache of test controls, filled lazily by SetTestType with at most one control per test
        /// type and never emptied, so a test's displayed state survives switching away and back.
        /// </summary>
        private readonly Dictionary<DiagnosticsTestType, DiagnosticsTestControl> testControls;
        /// <summary>
        /// Launch button back colours for the enabled and disabled states, applied by
        /// ToggleLaunchButtonEnabled.
        /// </summary>
        private readonly Color launchButtonEnabledColor;
        private readonly Color launchButtonDisabledColor;
        /// <summary>
        /// Back colours that SetActiveTestButtonColor gives the newly selected test button and the
        /// button it replaces.
        /// </summary>
        private readonly Color activeTestButtonColor;
        private readonly Color inactiveTestButtonColor;
        /// <summary>
        /// Turns DiagnosticTestState values into the text used for the passed, failed, not-launched
        /// and cannot-launch labels of the exported report.
        /// </summary>
        private readonly TypeConverter testStateTypeConverter;

        /// <summary>
        /// State to keep track of the previously active test.
        /// </summary>
        private Button previouslyActiveButton;

        /// <summary>
        /// Timer Seconds
        /// </summary>
        private int timerCounter = 0;

        /// <summary>
        /// To set the State
        /// </summary>
        private readonly SetStateDelegate setStateDelegate;

        /// <summary>
        /// To enable (or) disable the launch button.
        /// </summary>
        private readonly BooleanArgDelegate enableLaunchButtonDelegate;

        /// <summary>
        /// To toggle busy state.
        /// </summary>
        private readonly BooleanArgDelegate toggleBusyStateDelegate;

        /// <summary>
        /// Initializes a new instance of DiagnosticsPanel class
        /// </summary>
        public DiagnosticsPanel()
        {
            // The controls must exist before SubscribeToKeyDownEvents walks them; controls added
            // later, such as the test controls placed in pnlTestControl, are not reached by this
            // call.
            InitializeComponent();
            // Only the children of this panel receive the handler, so Ctrl+Alt+R is caught while
            // focus is on any control that existed at this point.
            SubscribeToKeyDownEvents(this);
            // Starts empty; the first SetTestType call in BuildLayout adds the thyristor control.
            testControls = new Dictionary<DiagnosticsTestType, DiagnosticsTestControl>();
            // The delegates are built once, so each cross-thread BeginInvoke reuses the same
            // instance to re-enter the same method on the UI thread.
            setStateDelegate = SetState;
            enableLaunchButtonDelegate = EnableLaunchButton;
            toggleBusyStateDelegate = ToggleBusyState;
            // The converter returned for the enum type decides the label text;
            // GenerateDiagnosticsDataForExport calls it for four states.
            testStateTypeConverter = TypeDescriptor.GetConverter(typeof(DiagnosticTestState));
            // The enabled, active and inactive values match the launch button's back colour and
            // the test buttons' back and mouse-over colours set in InitializeComponent, so the
            // first colour change does not alter the look.
            launchButtonEnabledColor = Color.FromArgb(0, 149, 48);
            launchButtonDisabledColor = Color.FromArgb(98, 100, 105);
            activeTestButtonColor = Color.FromArgb(135, 211, 0);
            inactiveTestButtonColor = Color.FromArgb(159, 160, 164);
        }

        /// <summary>
        /// To set the control value.
        /// </summary>
        /// <param name="controlInfo">Control that is to be set.</param>
        public void SetControlValue(SketchviewControlInfo controlInfo)
        {
            // Values go only to the displayed test's control; when nothing is displayed
            // GetCurrentTestType returns None, the lookup fails and the value is dropped.
            DiagnosticsTestType testType = GetCurrentTestType();
            DiagnosticsTestControl testControl;
            if (testControls.TryGetValue(testType, out testControl))
            {
                testControl.SetControlValue(controlInfo);
            }
        }

        /// <summary>
        /// Dispose the components used.
        /// </summary>
        /// <param name="disposing">Whether disposing is required / not.</param>
        protected override void Dispose(bool disposing)
        {
            // components is set by InitializeComponent in the constructor; disposing it releases
            // the timer it owns.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base disposal runs whether or not disposing is true, so the dialog's own
            // resources are always handed to the base class.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DiagnosticsPanel));
            this.btnBrakingResist = new Button();
            this.btnBusVolt = new Button();
            this.btnLIC = new Button();
            this.btnCurrentRate = new Button();
            this.btnTranisitor = new Button();
            this.btnThyristor = new Button();
            this.btnIOTest = new Button();
            this.pnlMain = new Panel();
            this.pnlTestControl = new CurvedPanel();
            this.progressBar = new ProgressBar();
            this.btnLaunch = new Button();
            this.tblLayoutTests = new TableLayoutPanel();
            this.btnExport = new Button();
            this.btnPrint = new Button();
            this.btnClose = new Button();
            this.timerDiagnostic = new Timer(this.components);
            this.splitContainer = new SplitContainer();
            this.pnlMain.SuspendLayout();
            this.tblLayoutTests.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrakingResist
            // 
            this.btnBrakingResist.BackColor = Color.FromArgb(159, 160, 164);
            this.btnBrakingResist.BackgroundImage = (Image)resources.GetObject("btnBrakingResist.BackgroundImage");
            this.btnBrakingResist.FlatAppearance.BorderColor = Color.White;
            this.btnBrakingResist.FlatAppearance.BorderSize = 0;
            this.btnBrakingResist.FlatAppearance.CheckedBackColor = Color.FromArgb(79, 166, 0);
            this.btnBrakingResist.FlatAppearance.MouseDownBackColor = Color.FromArgb(79, 166, 0);
            this.btnBrakingResist.FlatAppearance.MouseOverBackColor = Color.FromArgb(135, 211, 0);
            this.btnBrakingResist.FlatStyle = FlatStyle.Flat;
            this.btnBrakingResist.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBrakingResist.ForeColor = Color.White;
            this.btnBrakingResist.Location = new Point(3, 273);
            this.btnBrakingResist.Name = "btnBrakingResist";
            this.btnBrakingResist.Size = new Size(176, 39);
            this.btnBrakingResist.TabIndex = 14;
            this.btnBrakingResist.Text = "Braking resistance";
            this.btnBrakingResist.UseVisualStyleBackColor = true;
            this.btnBrakingResist.Visible = false;
            this.btnBrakingResist.Click += new EventHandler(this.OnBrakingResisButtonClick);
            // 
            // btnBusVolt
            // 
            this.btnBusVolt.BackColor = Color.FromArgb(159, 160, 164);
            this.btnBusVolt.BackgroundImage = (Image)resources.GetObject("btnBusVolt.BackgroundImage");
            this.btnBusVolt.FlatAppearance.BorderColor = Color.White;
            this.btnBusVolt.FlatAppearance.BorderSize = 0;
            this.btnBusVolt.FlatAppearance.CheckedBackColor = Color.FromArgb(79, 166, 0);
            this.btnBusVolt.FlatAppearance.MouseDownBackColor = Color.FromArgb(79, 166, 0);
            this.btnBusVolt.FlatAppearance.MouseOverBackColor = Color.FromArgb(135, 211, 0);
            this.btnBusVolt.FlatStyle = FlatStyle.Flat;
            this.btnBusVolt.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBusVolt.ForeColor = Color.White;
            this.btnBusVolt.Location = new Point(3, 228);
            this.btnBusVolt.Name = "btnBusVolt";
            this.btnBusVolt.Size = new Size(176, 39);
            this.btnBusVolt.TabIndex = 13;
            this.btnBusVolt.Text = "Bus voltage rating";
            this.btnBusVolt.UseVisualStyleBackColor = true;
            this.btnBusVolt.Visible = false;
            this.btnBusVolt.Click += new EventHandler(this.OnBusVoltageRatingButtonClick);
            // 
            // btnLIC
            // 
            this.btnLIC.BackColor = Color.FromArgb(159, 160, 164);
            this.btnLIC.BackgroundImage = (Image)resources.GetObject("btnLIC.BackgroundImage");
            this.btnLIC.FlatAppearance.BorderColor = Color.White;
            this.btnLIC.FlatAppearance.BorderSize = 0;
            this.btnLIC.FlatAppearance.CheckedBackColor = Color.FromArgb(79, 166, 0);
            this.btnLIC.FlatAppearance.MouseDownBackColor = Color.FromArgb(79, 166, 0);
            this.btnLIC.FlatAppearance.MouseOverBackColor = Color.FromArgb(135, 211, 0);
            this.btnLIC.FlatStyle = FlatStyle.Flat;
            this.btnLIC.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLIC.ForeColor = Color.White;
            this.btnLIC.Location = new Point(3, 183);
            this.btnLIC.Name = "btnLIC";
            this.btnLIC.Size = new Size(176, 39);
            this.btnLIC.TabIndex = 12;
            this.btnLIC.Text = "LIC test";
            this.btnLIC.UseVisualStyleBackColor = true;
            this.btnLIC.Visible = false;
            this.btnLIC.Click += new EventHandler(this.OnLICButtonClick);
            // 
            // btnCurrentRate
            // 
            this.btnCurrentRate.BackColor = Color.FromArgb(159, 160, 164);
            this.btnCurrentRate.BackgroundImage = (Image)resources.GetObject("btnCurrentRate.BackgroundImage");
            this.btnCurrentRate.FlatAppearance.BorderColor = Color.White;
            this.btnCurrentRate.FlatAppearance.BorderSize = 0;
            this.btnCurrentRate.FlatAppearance.CheckedBackColor = Color.FromArgb(79, 166, 0);
            this.btnCurrentRate.FlatAppearance.MouseDownBackColor = Color.FromArgb(79, 166, 0);
            this.btnCurrentRate.FlatAppearance.MouseOverBackColor = Color.FromArgb(135, 211, 0);
            this.btnCurrentRate.FlatStyle = FlatStyle.Flat;
            this.btnCurrentRate.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCurrentRate.ForeColor = Color.White;
            this.btnCurrentRate.Location = new Point(3, 138);
            this.btnCurrentRate.Name = "btnCurrentRate";
            this.btnCurrentRate.Size = new Size(176, 39);
            this.btnCurrentRate.TabIndex = 11;
            this.btnCurrentRate.Text = "Current rating";
            this.btnCurrentRate.UseVisualStyleBackColor = true;
            this.btnCurrentRate.Visible = false;
            this.btnCurrentRate.Click += new EventHandler(this.OnCurrentRatingButtonClick);
            // 
            // btnTranisitor
            // 
            this.btnTranisitor.BackColor = Color.FromArgb(159, 160, 164);
            this.btnTranisitor.BackgroundImage = (Image)resources.GetObject("btnTranisitor.BackgroundImage");
            this.btnTranisitor.FlatAppearance.BorderColor = Color.White;
            this.btnTranisitor.FlatAppearance.BorderSize = 0;
            this.btnTranisitor.FlatAppearance.CheckedBackColor = Color.FromArgb(79, 166, 0);
            this.btnTranisitor.FlatAppearance.MouseDownBackColor = Color.FromArgb(79, 166, 0);
            this.btnTranisitor.FlatAppearance.MouseOverBackColor = Color.FromArgb(135, 211, 0);
            this.btnTranisitor.FlatStyle = FlatStyle.Flat;
            this.btnTranisitor.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnTranisitor.ForeColor = Color.White;
            this.btnTranisitor.Location = new Point(3, 93);
            this.btnTranisitor.Name = "btnTranisitor";
            this.btnTranisitor.Size = new Size(176, 39);
            this.btnTranisitor.TabIndex = 10;
            this.btnTranisitor.Text = "Transistor test";
            this.btnTranisitor.UseVisualStyleBackColor = true;
            this.btnTranisitor.Click += new EventHandler(this.OnTransistorButtonClick);
            // 
            // btnThyristor
            // 
            this.btnThyristor.BackColor = Color.FromArgb(159, 160, 164);
            this.btnThyristor.BackgroundImage = (Image)resources.GetObject("btnThyristor.BackgroundImage");
            this.btnThyristor.FlatAppearance.BorderColor = Color.White;
            this.btnThyristor.FlatAppearance.BorderSize = 0;
            this.btnThyristor.FlatAppearance.CheckedBackColor = Color.FromArgb(79, 166, 0);
            this.btnThyristor.FlatAppearance.MouseDownBackColor = Color.FromArgb(79, 166, 0);
            this.btnThyristor.FlatAppearance.MouseOverBackColor = Color.FromArgb(135, 211, 0);
            this.btnThyristor.FlatStyle = FlatStyle.Flat;
            this.btnThyristor.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnThyristor.ForeColor = Color.White;
            this.btnThyristor.Location = new Point(3, 48);
            this.btnThyristor.Name = "btnThyristor";
            this.btnThyristor.Size = new Size(176, 39);
            this.btnThyristor.TabIndex = 9;
            this.btnThyristor.Text = "Thyristor test";
            this.btnThyristor.UseVisualStyleBackColor = true;
            this.btnThyristor.Click += new EventHandler(this.OnThyristorButtonClick);
            // 
            // btnIOTest
            // 
            this.btnIOTest.BackColor = Color.FromArgb(159, 160, 164);
            this.btnIOTest.FlatAppearance.BorderColor = Color.White;
            this.btnIOTest.FlatAppearance.BorderSize = 0;
            this.btnIOTest.FlatAppearance.CheckedBackColor = Color.FromArgb(79, 166, 0);
            this.btnIOTest.FlatAppearance.MouseDownBackColor = Color.FromArgb(79, 166, 0);
            this.btnIOTest.FlatAppearance.MouseOverBackColor = Color.FromArgb(135, 211, 0);
            this.btnIOTest.FlatStyle = FlatStyle.Flat;
            this.btnIOTest.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnIOTest.ForeColor = Color.White;
            this.btnIOTest.Location = new Point(3, 3);
            this.btnIOTest.Name = "btnIOTest";
            this.btnIOTest.Size = new Size(176, 39);
            this.btnIOTest.TabIndex = 8;
            this.btnIOTest.Text = "IO test";
            this.btnIOTest.UseVisualStyleBackColor = true;
            this.btnIOTest.Visible = false;
            this.btnIOTest.Click += new EventHandler(this.OnIOTestButtonClick);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTestControl);
            this.pnlMain.Controls.Add(this.progressBar);
            this.pnlMain.Controls.Add(this.btnLaunch);
            this.pnlMain.Controls.Add(this.tblLayoutTests);
            this.pnlMain.Location = new Point(7, 8);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(809, 392);
            this.pnlMain.TabIndex = 16;
            // 
            // pnlTestControl
            // 
            this.pnlTestControl.BackColor = Color.Transparent;
            this.pnlTestControl.BorderColor = Color.FromArgb(79, 166, 0);
            this.pnlTestControl.BorderStyle = BorderStyle.FixedSingle;
            this.pnlTestControl.BorderWidth = 2;
            this.pnlTestControl.Curvature = 2;
            this.pnlTestControl.Location = new Point(202, 9);
            this.pnlTestControl.Name = "pnlTestControl";
            this.pnlTestControl.PrimaryBackColor = Color.Transparent;
            this.pnlTestControl.SecondaryBackColor = Color.Transparent;
            this.pnlTestControl.Size = new Size(600, 330);
            this.pnlTestControl.TabIndex = 8;
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(312, 355);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(467, 24);
            this.progressBar.TabIndex = 7;
            this.progressBar.Value = 4;
            this.progressBar.Visible = false;
            // 
            // btnLaunch
            // 
            this.btnLaunch.BackColor = Color.FromArgb(0, 149, 48);
            this.btnLaunch.BackgroundImageLayout = ImageLayout.Center;
            this.btnLaunch.FlatAppearance.BorderColor = Color.FromArgb(177, 0, 67);
            this.btnLaunch.FlatAppearance.MouseOverBackColor = Color.FromArgb(134, 0, 50);
            this.btnLaunch.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLaunch.ForeColor = Color.White;
            this.btnLaunch.Location = new Point(202, 347);
            this.btnLaunch.Name = "btnLaunch";
            this.btnLaunch.Size = new Size(91, 41);
            this.btnLaunch.TabIndex = 6;
            this.btnLaunch.Text = "Launch";
            this.btnLaunch.UseVisualStyleBackColor = false;
            this.btnLaunch.Click += new EventHandler(this.OnLaunchButtonClick);
            // 
            // tblLayoutTests
            // 
            this.tblLayoutTests.AutoSize = true;
            this.tblLayoutTests.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tblLayoutTests.ColumnCount = 1;
            this.tblLayoutTests.ColumnStyles.Add(new ColumnStyle());
            this.tblLayoutTests.Controls.Add(this.btnIOTest, 0, 0);
            this.tblLayoutTests.Controls.Add(this.btnThyristor, 0, 1);
            this.tblLayoutTests.Controls.Add(this.btnBrakingResist, 0, 6);
            this.tblLayoutTests.Controls.Add(this.btnTranisitor, 0, 2);
            this.tblLayoutTests.Controls.Add(this.btnBusVolt, 0, 5);
            this.tblLayoutTests.Controls.Add(this.btnCurrentRate, 0, 3);
            this.tblLayoutTests.Controls.Add(this.btnLIC, 0, 4);
            this.tblLayoutTests.Location = new Point(13, 9);
            this.tblLayoutTests.Name = "tblLayoutTests";
            this.tblLayoutTests.RowCount = 7;
            this.tblLayoutTests.RowStyles.Add(new RowStyle());
            this.tblLayoutTests.RowStyles.Add(new RowStyle());
            this.tblLayoutTests.RowStyles.Add(new RowStyle());
            this.tblLayoutTests.RowStyles.Add(new RowStyle());
            this.tblLayoutTests.RowStyles.Add(new RowStyle());
            this.tblLayoutTests.RowStyles.Add(new RowStyle());
            this.tblLayoutTests.RowStyles.Add(new RowStyle());
            this.tblLayoutTests.Size = new Size(182, 315);
            this.tblLayoutTests.TabIndex = 0;
            // 
            // btnExport
            // 
            this.btnExport.Location = new Point(276, 11);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(75, 23);
            this.btnExport.TabIndex = 17;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.OnExportButtonClick);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new Point(386, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(75, 23);
            this.btnPrint.TabIndex = 18;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.OnPrintButtonClick);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(496, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 19;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.OnCloseButtonClick);
            // 
            // timerDiagnostic
            // 
            this.timerDiagnostic.Interval = 1000;
            this.timerDiagnostic.Tick += new EventHandler(this.OnDiagnosticTimerTick);
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = Color.Gray;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new Point(0, 0);
            this.splitContainer.Margin = new Padding(0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.BackColor = Color.White;
            this.splitContainer.Panel1.Controls.Add(this.pnlMain);
            this.splitContainer.Panel2.BackColor = SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.btnClose);
            this.splitContainer.Panel2.Controls.Add(this.btnPrint);
            this.splitContainer.Panel2.Controls.Add(this.btnExport);
            this.splitContainer.Size = new Size(822, 450);
            this.splitContainer.SplitterDistance = 402;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 20;
            // 
            // DiagnosticsPanel
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.Controls.Add(this.splitContainer);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DiagnosticsPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.Size = new Size(822, 450);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.tblLayoutTests.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets the diagnostics information.
        /// </summary>
        /// <param name="diagnosticsInfo">Diagnostics information.</param>
        public void SetState(DiagnosticsInfo diagnosticsInfo)
        {
            // Results may arrive from a worker thread; BeginInvoke queues the same call on the UI
            // thread and returns at once, so the caller never waits for the UI.
            if (InvokeRequired)
            {
                BeginInvoke(setStateDelegate, diagnosticsInfo);
                return;
            }

            // The state goes to the control currently displayed; diagnosticsInfo.TestType is not
            // consulted. During a test the test list is disabled, so the displayed test cannot be
            // switched by the user while results are pending.
            DiagnosticsTestType testType = GetCurrentTestType();
            DiagnosticsTestControl testControl;
            if (testControls.TryGetValue(testType, out testControl))
            {
                testControl.SetState(diagnosticsInfo);
                // Any state other than InProgress ends the busy period; LaunchDiagnosticTest
                // itself calls this with InProgress, which leaves busy on.
                if (diagnosticsInfo.State != DiagnosticTestState.InProgress)
                {
                    ToggleBusyState(false);
                }
            }
        }

        /// <summary>
        /// To enable (or) disable the launch button.
        /// </summary>
        /// <param name="enable">Whether to disable / not.</param>
        public void EnableLaunchButton(bool enable)
        {
            // Same thread marshalling as SetState; this public entry serves outside callers, while
            // ToggleBusyState calls ToggleLaunchButtonEnabled directly.
            if (InvokeRequired)
            {
                BeginInvoke(enableLaunchButtonDelegate, enable);
                return;
            }

            ToggleLaunchButtonEnabled(enable);
        }

        /// <summary>
        /// In order to be able to capture the key down of the particular keyboard shortcut on any of the controls, we need to
        /// subscribe to the key down event of controls. This method subscribes to the key down of the control passed in and also 
        /// to all its children.
        /// </summary>
        /// <param name="ctrl">Control (or) Container of controls whose events we want to capture.</param>
        private void SubscribeToKeyDownEvents(Control ctrl)
        {
            // Recursion goes depth first through every nested container, so a button inside
            // tblLayoutTests inside pnlMain inside splitContainer is reached. Each call attaches
            // the handler again, so walking the same control twice would attach it twice.
            foreach (Control child in ctrl.Controls)
            {
                child.KeyDown += new KeyEventHandler(this.OnDiagnosticsPanelKeyDown);
                if (child.Controls.Count > 0)
                {
                    SubscribeToKeyDownEvents(child);
                }
            }
        }

        /// <summary>
        /// This method allows a widget to provide a specialized presenter to mediate between the generic panel and the model
        /// underneath.
        /// </summary>
        /// <param name="id">HMI id passed by the PresentationKernel</param>
        /// <returns>
        /// Returns HMIPresenter object.
        /// </returns>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created on the first call and the same instance is returned
            // afterwards, even if a different id is passed later.
            return hmiPresenter ?? (hmiPresenter = new HMIPresenter(id, this));
        }

        /// <summary>
        /// Builds the layout.
        /// </summary>
        /// <param name="context">Context of the factory that created the panel</param>
        public override void BuildLayout(string context)
        {
            // The base call runs before kernel is used to find the function manager and before the
            // presenter's Initialize request is sent.
            base.BuildLayout(context);
            // The element id is the kernel's domain id followed by a fixed suffix.
            functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
            // Initialize is sent synchronously before any test control exists, so the first
            // GetDiagnosticTestStatus request in SetTestType comes after it.
            hmiPresenter.SendPerformActionRequest("Initialize", null);

            // By default, display thyristor test.
            SetTestType(DiagnosticsTestType.ThyristorsTest);
            // The button colour is set separately because SetTestType does not touch the test
            // buttons.
            SetActiveTestButtonColor(btnThyristor);
        }

        /// <summary>
        /// Display the IO test (if not displayed already).
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnIOTestButtonClick(object sender, EventArgs e)
        {
            // Each selection handler pairs SetTestType with the colour change; sender is cast with
            // as and SetActiveTestButtonColor ignores null, so a sender that is not a Button only
            // changes the test.
            SetTestType(DiagnosticsTestType.IoTest);
            SetActiveTestButtonColor(sender as Button);
        }

        /// <summary>
        /// Display the Thyristor test (if not displayed already).
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnThyristorButtonClick(object sender, EventArgs e)
        {
            SetTestType(DiagnosticsTestType.ThyristorsTest);
            SetActiveTestButtonColor(sender as Button);
        }

        /// <summary>
        /// Display the Transistor test (if not displayed already).
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnTransistorButtonClick(object sender, EventArgs e)
        {
            SetTestType(DiagnosticsTestType.TransistorTest);
            SetActiveTestButtonColor(sender as Button);
        }

        /// <summary>
        /// Display the Current rating test (if not displayed already).
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnCurrentRatingButtonClick(object sender, EventArgs e)
        {
            SetTestType(DiagnosticsTestType.CurrentRatingTest);
            SetActiveTestButtonColor(sender as Button);
        }

        /// <summary>
        /// Display the LIC test (if not displayed already).
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnLICButtonClick(object sender, EventArgs e)
        {
            SetTestType(DiagnosticsTestType.LicTest);
            SetActiveTestButtonColor(sender as Button);
        }

        /// <summary>
        /// Display the Bus voltage rating test (if not displayed already).
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnBusVoltageRatingButtonClick(object sender, EventArgs e)
        {
            SetTestType(DiagnosticsTestType.BusVoltageRegulationTest);
            SetActiveTestButtonColor(sender as Button);
        }

        /// <summary>
        /// Display the Braking resist test (if not displayed already).
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnBrakingResisButtonClick(object sender, EventArgs e)
        {
            // Braking resistance is the only test whose launch also starts the countdown timer.
            SetTestType(DiagnosticsTestType.BrakingResistanceTest);
            SetActiveTestButtonColor(sender as Button);
        }

        /// <summary>
        /// Launches the test.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnLaunchButtonClick(object sender, EventArgs e)
        {
            // Clicks cannot arrive while busy because ToggleBusyState disables this button until
            // results clear the busy state.
            LaunchDiagnosticTest();
        }

        /// <summary>
        /// Handles the key press of Diagnostics Panel.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Key event data.</param>
        private void OnDiagnosticsPanelKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+R reveals the hidden test buttons and switches to the IO test. Afterwards
            // btnIOTest.Visible is true, which makes export and print include the IO, current
            // rating, LIC and braking resistance sections, and btnBusVolt.Visible adds bus
            // voltage. Nothing in this panel hides them again.
            if (e.Control && e.Alt && (e.KeyCode == Keys.R))
            {
                btnBrakingResist.Visible = true;
                btnBusVolt.Visible = true;
                btnCurrentRate.Visible = true;
                btnLIC.Visible = true;
                btnIOTest.Visible = true;
                // This is where the IO test control is first created, since btnIOTest is hidden
                // until now; PrepareForExportOrPrint never creates it, yet the report reads it
                // whenever btnIOTest is visible.
                SetTestType(DiagnosticsTestType.IoTest);
                SetActiveTestButtonColor(btnIOTest);
            }
        }

        /// <summary>
        /// Handles the timer tick of the Diagnostics Panel.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnDiagnosticTimerTick(object sender, EventArgs e)
        {
            // Pre-decrement: with a starting value of 5 set at launch, the ticks show 4, 3, 2, 1
            // and 0, and the sixth tick reaches -1 and ends the countdown, about six seconds after
            // launch.
            int counter = --timerCounter;
            // LaunchDiagnosticTest starts the timer only after finding this control in the cache,
            // so the lookup finds an entry while the countdown runs.
            var brakingResistanceControl = testControls[DiagnosticsTestType.BrakingResistanceTest] as Diagnostic_BrakingResistance;
            if (brakingResistanceControl != null)
            {
                brakingResistanceControl.Seconds = counter;
                // Below zero the display is pinned at 0, the counter reset, the control told the
                // test is no longer launched, the timer stopped and the busy state cleared.
                if (counter < 0)
                {
                    brakingResistanceControl.Seconds = 0;
                    timerCounter = 0;
                    brakingResistanceControl.Launched(false);
                    timerDiagnostic.Stop();
                    ToggleBusyState(false);
                }
            }
        }

        /// <summary>
        /// Handles the clicking of the Export button on the Diagnostics Panels.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnExportButtonClick(object sender, EventArgs e)
        {
            string fileLocationToSave;
            bool exportFailed = false;
            PdfDocument pdfDocument = null;
            // Each pass asks for a file: a cancelled dialog returns from the method, a read-only
            // target or a save that throws IOException goes round again, and a pass whose save
            // does not throw breaks out, after which the success prompt follows unless
            // exportFailed was set.
            while (true)
            {
                // Initially, ask the user to select the location where the file has to be saved.
                object[] input = functionManager.DisplayFileDialogBox(
                    new FileDialogSettings("SaveFileDialog",
                                                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop),
                                                Resources.Diagnostcis_Title,
                                                Resources.Diagnostics_Export_Filter,
                                                false));

                // input[0] carries the dialog result as an int and input[1] the settings holding
                // the chosen file; a null array also counts as cancel.
                if ((input == null) || ((int)input[0] != (int)DialogResult.OK))
                {
                    return;
                }

                var fileInfo = (FileDialogSettings)input[1];

                fileLocationToSave = fileInfo.SelectedFile;

                // An existing read-only file is refused before any report is built, and the user
                // is asked for another file.
                if (File.Exists(fileLocationToSave) && ((File.GetAttributes(fileLocationToSave.Trim()) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
                {
                    string msg = string.Format(CultureInfo.InvariantCulture, Resources.Message_TheFileIsReadOnly);
                    MsgConf nmMessages = new MsgConf
                    {
                        title = Resources.Diagnostcis_Title,
                        iconType = MsgIco.Error,
                        buttonsList = MsgStyle.OK,
                    };
                    List<string> attribute = new List<string>();
                    attribute.Add(msg);
                    functionManager.DisplayMessageDialogBox(nmMessages, attribute);
                    continue;
                }

                // The report is generated again when no document is held, such as after a failed save closed it.
                if (!exportFailed || pdfDocument == null)
                {
                    // The wait cursor covers report generation, which may create test controls and
                    // query the presenter for each one.
                    Cursor = Cursors.WaitCursor;
                    // For a .txt target this call writes the file itself and returns null; for
                    // .pdf it returns HTML that is converted below.
                    string htmlTextToRender = ExportTestResult(fileLocationToSave);
                    Cursor = Cursors.Default;
                    if (htmlTextToRender != null)
                    {
                        // The extension is compared case-insensitively, so a name ending in .PDF
                        // is treated as a PDF target.
                        string extension = Path.GetExtension(fileLocationToSave);
                        if (string.Compare(extension, FileExtensions.PDF, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // PDF file.
                            PdfSettings settings = new PdfSettings(htmlTextToRender);
                            HtmlToPdfConverter pdfConverter = new HtmlToPdfConverter(settings);
                            // The document is held across loop passes until it is saved, or closed
                            // after a failed save.
                            pdfDocument = pdfConverter.GetDocument();
                        }
                        else if (string.Compare(extension, FileExtensions.Text, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Text file: the report has already been written, so the export failed if the file is missing.
                            if (!File.Exists(fileLocationToSave))
                            {
                                exportFailed = true;
                            }
                        }
                    }
                }

                try
                {
                    // A null document means nothing was converted, as for a text report or another
                    // extension, so the loop ends without saving here.
                    if (pdfDocument != null)
                    {
                        pdfDocument.Save(fileLocationToSave);
                    }

                    break;
                }
                catch (IOException)
                {
                    // Any IOException raised by Save is reported to the user as the file being in
                    // use.
                    string msg = string.Format(CultureInfo.InvariantCulture, Resources.Message_TheFileIsInUse);
                    var messageInfo = new MsgConf
                    {
                        title = Resources.Diagnostcis_Title,
                        iconType = MsgIco.Error,
                        buttonsList = MsgStyle.OK,
                    };
                    var messagesToDisplay = new List<string>
                    {
                        msg
                    };
                    functionManager.DisplayMessageDialogBox(messageInfo, messagesToDisplay);
                    // Close(true) releases the document after a failed save. The report is then
                    // regenerated on the next pass through the loop.
                    if (pdfDocument != null)
                    {
                        pdfDocument.Close(true);
                        pdfDocument = null;
                    }

                    // With exportFailed set and the document cleared, the next pass rebuilds the
                    // report before trying to save again.
                    exportFailed = true;
                    continue;
                }
            }

            // The prompt offers to open the saved file; OK opens it only if the file exists on
            // disk.
            if (!exportFailed)
            {
                string msg = string.Format(CultureInfo.InvariantCulture, Resources.Message_PdfFileSavedSuccessfully, fileLocationToSave);
                var messageInfo = new MsgConf
                {
                    title = Resources.Diagnostcis_Title,
                    iconType = MsgIco.Error,
                    buttonsList = MsgStyle.OKCancel,
                    defaultResultButton = MsgBt.OK,
                };
                var messagesToDisplay = new List<string>
                {
                    msg
                };
                MsgBt resultButton = functionManager.DisplayMessageDialogBox(messageInfo, messagesToDisplay);
                if ((resultButton == MsgBt.OK) && File.Exists(fileLocationToSave))
                {
                    // The start info holds only the file path; a Win32Exception from Process.Start
                    // is treated as no associated application and reported as a warning.
                    var process = new ProcessStartInfo(fileLocationToSave);
                    try
                    {
                        Process.Start(process);
                    }
                    catch (Win32Exception)
                    {
                        // No application associated.
                        string msgData = string.Format(CultureInfo.InvariantCulture, Resources.Message_NoApplicationIsAssociated);
                        var messageInfoData = new MsgConf
                        {
                            title = Resources.Diagnostcis_Title,
                            iconType = MsgIco.Warning,
                            buttonsList = MsgStyle.OK,
                        };
                        var messagesToDisplayData = new List<string>();
                        messagesToDisplayData.Add(msgData);
                        functionManager.DisplayMessageDialogBox(messageInfoData, messagesToDisplayData);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the clicking of the Print button on the Diagnostics Panels.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Ignore.</param>
        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            // Passing null skips the file-type branch in ExportTestResult, so HTML is always
            // produced for printing.
            Cursor = Cursors.WaitCursor;
            string htmlText = ExportTestResult(null);
            if (htmlText != null)
            {
                // A WebBrowser is created only to host the report for the print command;
                // DocumentText loads the HTML.
                WebBrowser desWebBrowser = new WebBrowser
                {
                    DocumentText = htmlText
                };

                // When Document is null nothing is printed and only the cursor is reset.
                if (desWebBrowser.Document != null)
                {
                    // The HTML is also written directly into the loaded document before the print
                    // command runs.
                    desWebBrowser.Document.Write(htmlText);
                    // Show print dialog box, and allow user to print.
                    desWebBrowser.Document.ExecCommand("Print", true, null);
                }
            }

            // The cursor is reset whether or not printing ran.
            Cursor = Cursors.Default;
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            // This button is disabled by ToggleBusyState during a test, so the dialog can only be
            // closed when no test is running.
            CloseDialogBox();
        }

        /// <summary>
        /// To change the 'Active test' button color to 'Green'.
        /// </summary>
        /// <param name="activeButton">Button to be made 'Active'.</param>
        private void SetActiveTestButtonColor(Button activeButton)
        {
            // A null button, such as from a sender that was not a Button, leaves the colours and
            // previouslyActiveButton unchanged.
            if (activeButton == null)
            {
                return;
            }

            if (previouslyActiveButton != null)
            {
                // Make the previously active button 'Grey'.
                previouslyActiveButton.BackColor = inactiveTestButtonColor;
            }

            // Only one button is shown as active at a time because the previous one is greyed
            // before the new one is coloured.
            previouslyActiveButton = activeButton;
            activeButton.BackColor = activeTestButtonColor;
        }

        /// <summary>
        /// To launch the test.
        /// </summary>
        private void LaunchDiagnosticTest()
        {
            // The info carries the displayed test's type, the NotLaunched state and one
            // ParameterInfo per sketchview control of that test.
            DiagnosticsInfo info = GetCurrentDiagnosticsInfo();

            // The value returned by the safety dialog decides whether anything else in this method
            // runs.
            bool launchTest = ShowSafetyDialog(info.TestType);
            if (launchTest)
            {
                // Braking resistance starts a countdown of Settings.Default.BrakingResistanceTimer
                // seconds shown in its control; OnDiagnosticTimerTick ends it.
                if (info.TestType == DiagnosticsTestType.BrakingResistanceTest)
                {
                    var brakingResistanceControl = testControls[DiagnosticsTestType.BrakingResistanceTest] as Diagnostic_BrakingResistance;
                    if (brakingResistanceControl != null)
                    {
                        brakingResistanceControl.Launched(true);
                        timerCounter = Settings.Default.BrakingResistanceTimer;
                        brakingResistanceControl.Seconds = timerCounter;
                        timerDiagnostic.Start();
                    }
                }

                // Busy is set before the request is sent, so the test list, launch, close, export
                // and print are disabled while the test runs.
                ToggleBusyState(true);
                info.State = DiagnosticTestState.InProgress;
                // Applied on the UI thread, this marks the displayed control InProgress; since the
                // state is InProgress, SetState leaves busy on.
                SetState(info);
                // The request is async; results come back through SetState, whose first state
                // other than InProgress clears busy.
                hmiPresenter.SendPerformActionRequestAsync("LaunchDiagnosticTest", info);
            }
        }

        /// <summary>
        /// To toggle the busy state.
        /// </summary>
        /// <param name="busy"> Whether to toggle to busy state.</param>
        private void ToggleBusyState(bool busy)
        {
            // Callable from any thread; the busy flag is re-posted to the UI thread before any
            // control is touched.
            if (InvokeRequired)
            {
                BeginInvoke(toggleBusyStateDelegate, busy);
                return;
            }

            // Launch is enabled exactly when not busy, and the test list is disabled while busy,
            // so the displayed test, which SetState targets, stays fixed during a run.
            ToggleLaunchButtonEnabled(!busy);
            tblLayoutTests.Enabled = !busy;     // disable selection of other tests.

            // For braking resistance the test control stays enabled and the progress bar is left
            // untouched; for the other types the control is disabled and a marquee bar runs while
            // busy.
            if (GetCurrentTestType() != DiagnosticsTestType.BrakingResistanceTest)
            {
                // Disable all other controls on the panel.
                pnlTestControl.Enabled = !busy;
                progressBar.Visible = busy;
                progressBar.Style = busy ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            }

            btnClose.Enabled = !busy;
            btnExport.Enabled = !busy;
            btnPrint.Enabled = !busy;
        }

        /// <summary>
        /// To enable (or) disable the launch button on the diagnostics panel.
        /// </summary>
        /// <param name="enabled">Whether to enable.</param>
        private void ToggleLaunchButtonEnabled(bool enabled)
        {
            // The colour follows the flag: true gives launchButtonEnabledColor and false gives
            // launchButtonDisabledColor.
            btnLaunch.Enabled = enabled;
            btnLaunch.BackColor = enabled ? launchButtonEnabledColor : launchButtonDisabledColor;
        }

        /// <summary>
        /// Builds the safety params object
        /// This object contains the details about the safety img, message etc.
        /// </summary>
        /// <param name="testType">Selected Test type</param>
        /// <returns>Safety Message object</returns>
        private static SafetyParams BuildSafetyMessage(DiagnosticsTestType testType)
        {
            // Starts null, so test types without a case, such as LicTest, BrakingResistanceTest
            // and None, return null and ShowSafetyDialog shows no dialog for them.
            SafetyParams safetyMessage = null;
            switch (testType)
            {
                // All cases share the hazard and consequence statements and the OK-button text
                // layout; they differ in the avoidance statement for each test.
                case DiagnosticsTestType.IoTest:
                    safetyMessage = new SafetyParams(SafetyParams.eSafetyType.TextDescription,
                                                 Resources.DiagnosticsSafetyWarningTitle,
                                                 SafetyParams.ePopupButtonType.OK,
                                                 Resources.Diagnostics_StatementOfHazard,
                                                 Resources.IOTest_StatementOfAvoidance,
                                                 Resources.Diagnostics_StatementOfConsequence,
                                                 String.Empty);
                    break;
                case DiagnosticsTestType.ThyristorsTest:
                    safetyMessage = new SafetyParams(SafetyParams.eSafetyType.TextDescription,
                                                 Resources.DiagnosticsSafetyWarningTitle,
                                                 SafetyParams.ePopupButtonType.OK,
                                                 Resources.Diagnostics_StatementOfHazard,
                                                 Resources.ThyristorTest_StatementOfAvoidance,
                                                 Resources.Diagnostics_StatementOfConsequence,
                                                 String.Empty);
                    break;
                case DiagnosticsTestType.TransistorTest:
                    safetyMessage = new SafetyParams(SafetyParams.eSafetyType.TextDescription,
                                                 String.Empty,
                                                 SafetyParams.ePopupButtonType.OK,
                                                 Resources.Diagnostics_StatementOfHazard,
                                                 Resources.TransistorTest_StatementOfAvoidance,
                                                 Resources.Diagnostics_StatementOfConsequence,
                                                 String.Empty);
                    break;
                case DiagnosticsTestType.BusVoltageRegulationTest:
                    safetyMessage = new SafetyParams(SafetyParams.eSafetyType.TextDescription,
                                                   Resources.DiagnosticsSafetyWarningTitle,
                                                   SafetyParams.ePopupButtonType.OK,
                                                   Resources.Diagnostics_StatementOfHazard,
                                                   Resources.BusVoltageTest_StatementOfAvoidance,
                                                   Resources.Diagnostics_StatementOfConsequence,
                                                   String.Empty);
                    break;
                case DiagnosticsTestType.CurrentRatingTest:
                    safetyMessage = new SafetyParams(SafetyParams.eSafetyType.TextDescription,
                                                   Resources.DiagnosticsSafetyWarningTitle,
                                                   SafetyParams.ePopupButtonType.OK,
                                                   Resources.Diagnostics_StatementOfHazard,
                                                   Resources.CurrentRatingTest_StatementOfAvoidance,
                                                   Resources.Diagnostics_StatementOfConsequence,
                                                   String.Empty);
                    break;
            }

            return safetyMessage;
        }

        /// <summary>
        /// To Show the safety message related to the test.
        /// </summary>
        /// <param name="testType">Type of the test.</param>
        /// <returns>Whether to launch the test or not.</returns>
        private bool ShowSafetyDialog(DiagnosticsTestType testType)
        {
            bool cancelLaunch = true;
            SafetyParams warningMessage = BuildSafetyMessage(testType);
            if (warningMessage != null)
            {
                var result = functionManager.DisplayComplexDialogBoxNoBorder(DialogIds.SafetyWarningDialog, warningMessage);
                // The length and type checks run before the unboxing cast, so a null, empty or
                // non-int result leaves the flag unchanged instead of throwing.
                if (result != null && result.Length > 0 && result[0] is int && (int)result[0] == 0)
                {
                    cancelLaunch = false;
                }
            }

            return cancelLaunch;
        }

        /// <summary>
        /// To set the test type.
        /// </summary>
        /// <param name="testType">TestType to be selected.</param>
        private void SetTestType(DiagnosticsTestType testType)
        {
            // Selecting the type already displayed does nothing, which also skips the launch
            // button refresh below.
            DiagnosticsTestType currentType = GetCurrentTestType();
            if (currentType != testType)
            {
                // The panel is cleared before a control is added, keeping the single child that
                // GetCurrentTestType relies on; removed controls stay alive in testControls.
                pnlTestControl.Controls.Clear();
                DiagnosticsTestControl testControl;
                // Only the first selection of a type creates its control, fetches its status and
                // calls InitializePanel; later selections just re-add the cached control.
                if (!testControls.TryGetValue(testType, out testControl))
                {
                    // Create new based on the test type selected.
                    switch (testType)
                    {
                        case DiagnosticsTestType.BrakingResistanceTest:
                            testControls.Add(DiagnosticsTestType.BrakingResistanceTest, new Diagnostic_BrakingResistance(hmiPresenter));
                            break;
                        case DiagnosticsTestType.BusVoltageRegulationTest:
                            testControls.Add(DiagnosticsTestType.BusVoltageRegulationTest, new Diagnostic_BusVoltage(hmiPresenter));
                            break;
                        case DiagnosticsTestType.CurrentRatingTest:
                            testControls.Add(DiagnosticsTestType.CurrentRatingTest, new Diagnostic_CurrentRating(hmiPresenter));
                            break;
                        case DiagnosticsTestType.IoTest:
                            testControls.Add(DiagnosticsTestType.IoTest, new Diagnostic_IOTest(hmiPresenter));
                            break;
                        case DiagnosticsTestType.LicTest:
                            testControls.Add(DiagnosticsTestType.LicTest, new Diagnostic_LICTest(hmiPresenter));
                            break;
                        case DiagnosticsTestType.ThyristorsTest:
                            testControls.Add(DiagnosticsTestType.ThyristorsTest, new Diagnostic_Thyristor(hmiPresenter));
                            break;
                        case DiagnosticsTestType.TransistorTest:
                            testControls.Add(DiagnosticsTestType.TransistorTest, new Diagnostic_Transistor(hmiPresenter));
                            break;
                    }

                    // Indexing throws KeyNotFoundException for a type that has no case above, such
                    // as None.
                    testControl = testControls[testType];
                    // The control is placed in the panel before the status request, so it is
                    // already the displayed control when its state is set and InitializePanel
                    // runs.
                    pnlTestControl.Controls.Add(testControl);

                    // A null reply, or one that is not a DiagnosticsInfo, leaves the new control
                    // in its default state.
                    DiagnosticsInfo returnValue = hmiPresenter.SendPerformActionRequest("GetDiagnosticTestStatus", new DiagnosticsInfo { TestType = testType }) as DiagnosticsInfo;

                    if (returnValue != null)
                    {
                        testControl.SetState(returnValue);
                    }

                    // Now, initialize the panel.
                    testControl.InitializePanel();
                }
                else
                {
                    // Set current type.
                    pnlTestControl.Controls.Add(testControl);
                }

                // Check whether we can enable / disable the launch button.
                object returnValueLaunchButton = hmiPresenter.SendGetInfoRequest("GetLaunchButtonStatus");
                // A reply that is not a bool, including null, leaves the launch button as it was.
                if (returnValueLaunchButton is bool)
                {
                    bool enableOnInit = (bool)returnValueLaunchButton;
                    // For the thyristor test the status is fetched on every selection, not only
                    // the first; a null status leaves the launch button unchanged.
                    if (testType == DiagnosticsTestType.ThyristorsTest)
                    {
                        DiagnosticsInfo returnValue = hmiPresenter.SendPerformActionRequest("GetDiagnosticTestStatus", new DiagnosticsInfo { TestType = testType }) as DiagnosticsInfo;
                        if (returnValue != null)
                        {
                            testControl.SetState(returnValue);
                            // For example, a flag of true with state ConditionsNotMet gives false,
                            // while true with state Completed gives true; a false flag always
                            // gives false.
                            EnableLaunchButton(returnValue.State == DiagnosticTestState.ConditionsNotMet ? false : enableOnInit);
                        }
                    }
                    else
                    {
                        EnableLaunchButton(enableOnInit);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the type of the current selected test.
        /// </summary>
        /// <returns>Selected test type.</returns>
        private DiagnosticsTestType GetCurrentTestType()
        {
            DiagnosticsTestType testType = DiagnosticsTestType.None;
            // The type comes from the first child of pnlTestControl; an empty panel or a child
            // that is not a DiagnosticsTestControl gives None.
            if (pnlTestControl.Controls.Count > 0)
            {
                var testControl = pnlTestControl.Controls[0] as DiagnosticsTestControl;
                if (testControl != null)
                {
                    testType = testControl.GetTestType();
                }
            }

            return testType;
        }

        /// <summary>
        /// To get the diagnostics information.
        /// </summary>
        /// <returns>Diagnostic information of the current test.</returns>
        private DiagnosticsInfo GetCurrentDiagnosticsInfo()
        {
            // The state starts as NotLaunched; LaunchDiagnosticTest changes it to InProgress
            // before sending the request.
            DiagnosticsInfo diagnosticsInfo = new DiagnosticsInfo
            {
                State = DiagnosticTestState.NotLaunched,
                TestType = GetCurrentTestType()
            };

            DiagnosticsTestControl testControl;
            // Parameters stays unset when the control is missing or has no sketchview controls;
            // otherwise each entry holds only its control's linked parameter name, in the
            // controls' order.
            if (testControls.TryGetValue(diagnosticsInfo.TestType, out testControl) && (testControl.SketchviewControls.Count > 0))
            {
                diagnosticsInfo.Parameters = new List<ParameterInfo>(testControl.SketchviewControls.Count);
                foreach (var sketchviewControl in testControl.SketchviewControls)
                {
                    ParameterInfo paramInfo = new ParameterInfo
                    {
                        LinkedParameterId = sketchviewControl.LinkedParameterName,
                    };

                    diagnosticsInfo.Parameters.Add(paramInfo);
                }
            }

            return diagnosticsInfo;
        }

        /// <summary>
        /// Creates the control of every exported test that has not been created yet, so that its data is available for
        /// export or print, and then restores the currently displayed test.
        /// </summary>
        private void PrepareForExportOrPrint()
        {
            // The displayed type is saved first because each SetTestType below replaces the
            // displayed control.
            DiagnosticsTestType currentTestType = GetCurrentTestType();

            // Each missing control is created by displaying it, which also queries its status and
            // the launch button state; types already cached are skipped, and the IO test is not
            // part of this list.
            if (!testControls.ContainsKey(DiagnosticsTestType.BusVoltageRegulationTest))
            {
                SetTestType(DiagnosticsTestType.BusVoltageRegulationTest);
            }

            if (!testControls.ContainsKey(DiagnosticsTestType.CurrentRatingTest))
            {
                SetTestType(DiagnosticsTestType.CurrentRatingTest);
            }

            if (!testControls.ContainsKey(DiagnosticsTestType.LicTest))
            {
                SetTestType(DiagnosticsTestType.LicTest);
            }

            if (!testControls.ContainsKey(DiagnosticsTestType.ThyristorsTest))
            {
                SetTestType(DiagnosticsTestType.ThyristorsTest);
            }

            if (!testControls.ContainsKey(DiagnosticsTestType.TransistorTest))
            {
                SetTestType(DiagnosticsTestType.TransistorTest);
            }

            if (!testControls.ContainsKey(DiagnosticsTestType.BrakingResistanceTest))
            {
                SetTestType(DiagnosticsTestType.BrakingResistanceTest);
            }

            // Reset the current test type.
            SetTestType(currentTestType);
        }

        /// <summary>
        /// To export the test result.
        /// </summary>
        /// <param name="fileLocationToSave">File location to save.</param>
        /// <returns>Generated data</returns>
        private string ExportTestResult(string fileLocationToSave)
        {
            // Preparing for report.
            PrepareForExportOrPrint();

            // htmlText stays null for a text export and for any extension other than .pdf or .txt,
            // for which nothing is written at all.
            string htmlText = null;

            // A null location comes from printing, which always needs HTML.
            if (fileLocationToSave != null)
            {
                // Extension checks are case-insensitive, so .TXT and .txt take the same branch.
                string ext = Path.GetExtension(fileLocationToSave.Trim());
                if (string.Compare(ext, FileExtensions.PDF, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    htmlText = GenerateDataForExport();
                }
                else if (string.Compare(ext, FileExtensions.Text, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // The text branch builds the same data object as the HTML path but writes it
                    // straight to the chosen file.
                    var diagnosticsData = GenerateDiagnosticsDataForExport();
                    GenerateTextReportOfDaignostics(diagnosticsData, fileLocationToSave);
                }
            }
            else
            {
                htmlText = GenerateDataForExport();
            }

            return htmlText;
        }

        /// <summary>
        /// To generate data for export.
        /// </summary>
        /// <returns>Generated Html text.</returns>
        private string GenerateDataForExport()
        {
            string returnValue;

            // Get XSL path.
            string xslFullPath = @".\Schemas\ATV71\Diagnostics\Diagnostics.xsl";
            // Get xml path folder.
            string xmlFolderPath = @".\Schemas\ATV71\Diagnostics";

            // If path is relative, construct full path.
            string fullPath = kernel.GetFullAbsoluteDataPath(null, xmlFolderPath);

            // Both the data folder and the stylesheet are resolved by the kernel from relative
            // paths.
            string fullPathXsl = kernel.GetFullAbsoluteDataPath(null, xslFullPath);

            // Xml file will be created in windows' temp folder.
            string fullPathXml = Path.Combine(Path.GetTempPath(), "Diagnostics.xml");
            // The XML goes to the temp folder and the HTML to the data folder, each under a fixed
            // name, so every export or print overwrites the files of the previous one.
            string fullPathHtml = Path.Combine(fullPath, "Diagnostics.html");

            // Serialize the diagnostics data.
            Diagnostics diagnosticsData = GenerateDiagnosticsDataForExport();
            // The serialized form of Diagnostics is the input the stylesheet reads, so changes to
            // that type must keep the stylesheet in step.
            XmlSerializer serializer = new XmlSerializer(typeof(Diagnostics));
            TextWriter textWriter = new StreamWriter(fullPathXml);
            serializer.Serialize(textWriter, diagnosticsData);
            // The writer is closed before XPathDocument opens the same file, so the XML is
            // complete on disk when it is read.
            textWriter.Close();

            // Convert the xml data into html and store it into html file.
            XslTransform myXslTrans = new XslTransform();
            myXslTrans.Load(fullPathXsl);
            XPathDocument myXPathDoc = new XPathDocument(fullPathXml);
            XmlTextWriter myWriter = new XmlTextWriter(fullPathHtml, null);
            // The transform writes straight into the HTML file; the XmlUrlResolver resolves any
            // external resources the stylesheet refers to.
            myXslTrans.Transform(myXPathDoc, null, myWriter, new XmlUrlResolver());
            // The writer is closed so the HTML file is complete before it is read back below.
            myWriter.Close();

            // Read the contents from the html file.
            StreamReader htmlFile = new StreamReader(fullPathHtml);
            // The whole HTML comes back as one string for PDF conversion or printing.
            string htmlContents = htmlFile.ReadToEnd();
            htmlFile.Close();
            returnValue = htmlContents;
            return returnValue;
        }

        /// <summary>
        /// Generates a text report of the diagnostics report.
        /// </summary>
        /// <param name="diagnosticsData">Diagnostics data.</param>
        /// <param name="fileLocationToSave">File location in which we need to save the data.</param>
        private void GenerateTextReportOfDaignostics(Diagnostics diagnosticsData, string fileLocationToSave)
        {
            // Two headings give two columns of 37 characters in each row built from them.
            string[] tableHeadings = { diagnosticsData.Description_Label, diagnosticsData.Result_Label };
            // StreamWriter creates or overwrites the file, and the using block closes it even if
            // writing a section throws.
            using (TextWriter wr = new StreamWriter(fileLocationToSave))
            {
                // The title and the rule lines are 77 characters wide; two-column rows are also 77
                // and three-column rows 76.
                wr.WriteLine(AlignCentre(Resources.Diagnostcis_Title, PrintTableWidth));
                wr.WriteLine();
                wr.WriteLine(GetPrintLine('-'));
                wr.WriteLine();

                // btnIOTest.Visible is the same flag GenerateDiagnosticsDataForExport uses to fill
                // IOTest, so this section reads only data that was filled.
                if (btnIOTest.Visible) // Internal testing variable.
                {
                    wr.WriteLine(diagnosticsData.IOTest.label);
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(GetPrintRow(tableHeadings, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    // Each row pairs a description with a result, both centred in their
                    // 37-character cells.
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.TwentyFourVolt_description, diagnosticsData.IOTest.TwentyFourVolt_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.PWR_description, diagnosticsData.IOTest.PWR_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.LI1_description, diagnosticsData.IOTest.LI1_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.LI2_description, diagnosticsData.IOTest.LI2_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.LI3_description, diagnosticsData.IOTest.LI3_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.LI4_description, diagnosticsData.IOTest.LI4_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.LI5_description, diagnosticsData.IOTest.LI5_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.LI6_description, diagnosticsData.IOTest.LI6_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.R1_description, diagnosticsData.IOTest.R1_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.R2_description, diagnosticsData.IOTest.R2_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.TenVolt_description, diagnosticsData.IOTest.TenVolt_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.AI1_description, diagnosticsData.IOTest.AI1_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.AI2_description, diagnosticsData.IOTest.AI2_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.AO1_description, diagnosticsData.IOTest.AO1_result }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { diagnosticsData.IOTest.CaliberationTest_description, diagnosticsData.IOTest.CaliberationTest_result }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    // Each section ends with its overall result written as label, " : " and value
                    // on one line.
                    wr.Write(diagnosticsData.IOTest.result_label);
                    wr.Write(" : ");
                    wr.WriteLine(diagnosticsData.IOTest.result);
                    wr.WriteLine();
                    wr.WriteLine();
                }

                // Thyristor and transistor sections are written unconditionally, matching the data
                // that GenerateDiagnosticsDataForExport always fills.
                wr.WriteLine(diagnosticsData.ThyristorTest.label);
                wr.WriteLine(GetPrintLine('='));
                wr.WriteLine(GetPrintRow(tableHeadings, "|"));
                wr.WriteLine(GetPrintLine('-'));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.ThyristorTest.Thyristor1_description, diagnosticsData.ThyristorTest.Thyristor1_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.ThyristorTest.Thyristor2_description, diagnosticsData.ThyristorTest.Thyristor2_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.ThyristorTest.Thyristor3_description, diagnosticsData.ThyristorTest.Thyristor3_result }, "|"));
                wr.WriteLine(GetPrintLine('-'));
                wr.Write(diagnosticsData.ThyristorTest.result_label);
                wr.Write(" : ");
                wr.WriteLine(diagnosticsData.ThyristorTest.result);
                wr.WriteLine();
                wr.WriteLine();

                wr.WriteLine(diagnosticsData.TransistorTest.label);
                wr.WriteLine(GetPrintLine('='));
                wr.WriteLine(GetPrintRow(tableHeadings, "|"));
                wr.WriteLine(GetPrintLine('-'));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans1Open_description, diagnosticsData.TransistorTest.Trans1Open_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans1ShortCircut_description, diagnosticsData.TransistorTest.Trans1ShortCircut_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans2Open_description, diagnosticsData.TransistorTest.Trans2Open_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans2ShortCircut_description, diagnosticsData.TransistorTest.Trans2ShortCircut_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans3Open_description, diagnosticsData.TransistorTest.Trans3Open_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans3ShortCircut_description, diagnosticsData.TransistorTest.Trans3ShortCircut_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans4Open_description, diagnosticsData.TransistorTest.Trans4Open_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans4ShortCircut_description, diagnosticsData.TransistorTest.Trans4ShortCircut_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans5Open_description, diagnosticsData.TransistorTest.Trans5Open_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans5ShortCircut_description, diagnosticsData.TransistorTest.Trans5ShortCircut_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans6Open_description, diagnosticsData.TransistorTest.Trans6Open_result }, "|"));
                wr.WriteLine(GetPrintRow(new[] { diagnosticsData.TransistorTest.Trans6ShortCircut_description, diagnosticsData.TransistorTest.Trans6ShortCircut_result }, "|"));
                wr.WriteLine(GetPrintLine('-'));
                wr.Write(diagnosticsData.TransistorTest.result_label);
                wr.Write(" : ");
                wr.WriteLine(diagnosticsData.TransistorTest.result);
                wr.WriteLine();
                wr.WriteLine();

                // The remaining four sections are written only under btnIOTest.Visible; bus
                // voltage data is filled under btnBusVolt.Visible, which the Ctrl+Alt+R handler
                // sets at the same time.
                if (btnIOTest.Visible) // Internal testing variable.
                {
                    wr.WriteLine(diagnosticsData.CurrentRating.label);
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(AlignCentre(diagnosticsData.Inputs_Label, PrintTableWidth));
                    wr.WriteLine(GetPrintLine('='));
                    // Three-column tables use cells of 24 characters: (77 - 3) / 3 = 24.
                    wr.WriteLine(GetPrintRow(new[] { "Code", "Long Label", "Value" }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    // The parameter codes are fixed text in the first column; long labels and
                    // values come from the current rating data.
                    wr.WriteLine(GetPrintRow(new[] { "IPUW", diagnosticsData.CurrentRating.IPUW_longlabel, diagnosticsData.CurrentRating.IPUW_value }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { "IPVW", diagnosticsData.CurrentRating.IPVW_longlabel, diagnosticsData.CurrentRating.IPVW_value }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { "IPWW", diagnosticsData.CurrentRating.IPWW_longlabel, diagnosticsData.CurrentRating.IPWW_value }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(AlignCentre(diagnosticsData.OutPut_Label, PrintTableWidth));
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(GetPrintRow(new[] { "Code", "Long Label", "Value" }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.WriteLine(GetPrintRow(new[] { "IPUR", diagnosticsData.CurrentRating.IPUR_longlabel, diagnosticsData.CurrentRating.IPUR_value }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { "IPVR", diagnosticsData.CurrentRating.IPVR_longlabel, diagnosticsData.CurrentRating.IPVR_value }, "|"));
                    wr.WriteLine(GetPrintRow(new[] { "IPWR", diagnosticsData.CurrentRating.IPWR_longlabel, diagnosticsData.CurrentRating.IPWR_value }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.Write(diagnosticsData.CurrentRating.result_label);
                    wr.Write(" : ");
                    wr.WriteLine(diagnosticsData.CurrentRating.result);
                    wr.WriteLine();
                    wr.WriteLine();

                    wr.WriteLine(diagnosticsData.LICTest.label);
                    wr.WriteLine(GetPrintLine('='));
                    // The LIC table has only an outputs part with a single row.
                    wr.WriteLine(AlignCentre(diagnosticsData.OutPut_Label, PrintTableWidth));
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(GetPrintRow(new[] { "Code", "Long Label", "Value" }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.WriteLine(GetPrintRow(new[] { "BLIC", diagnosticsData.LICTest.BLIC_longlabel, diagnosticsData.LICTest.BLIC_value }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.Write(diagnosticsData.LICTest.result_label);
                    wr.Write(" : ");
                    wr.WriteLine(diagnosticsData.LICTest.result);
                    wr.WriteLine();
                    wr.WriteLine();

                    wr.WriteLine(diagnosticsData.BusVoltageRating.label);
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(AlignCentre(diagnosticsData.Inputs_Label, PrintTableWidth));
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(GetPrintRow(new[] { "Code", "Long Label", "Value" }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.WriteLine(GetPrintRow(new[] { "ULND", diagnosticsData.BusVoltageRating.ULND_longlabel, diagnosticsData.BusVoltageRating.ULND_value }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(AlignCentre(diagnosticsData.OutPut_Label, PrintTableWidth));
                    wr.WriteLine(GetPrintLine('='));
                    wr.WriteLine(GetPrintRow(new[] { "Code", "Long Label", "Value" }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.WriteLine(GetPrintRow(new[] { "ULN", diagnosticsData.BusVoltageRating.ULN_longlabel, diagnosticsData.BusVoltageRating.ULN_value }, "|"));
                    wr.WriteLine(GetPrintLine('-'));
                    wr.Write(diagnosticsData.BusVoltageRating.result_label);
                    wr.Write(" : ");
                    wr.WriteLine(diagnosticsData.BusVoltageRating.result);
                    wr.WriteLine();
                    wr.WriteLine();

                    // Braking resistance has no table, only its title, rule and result line.
                    wr.WriteLine(diagnosticsData.BrakingResistance.label);
                    wr.WriteLine(GetPrintLine('='));
                    wr.Write(diagnosticsData.BrakingResistance.result_label);
                    wr.Write(" : ");
                    wr.WriteLine(diagnosticsData.BrakingResistance.result);
                    wr.WriteLine();
                    wr.WriteLine();
                }
            }
        }

        /// <summary>
        /// This method returns a string whose length is equal to the width of the print paper with all characters equal to the given character
        /// argument.
        /// </summary>
        /// <param name="characterToPrint">The single character that will be part of the string</param>
        /// <returns>Print line</returns>
        private static string GetPrintLine(char characterToPrint)
        {
            // +1 unnecessarily and not using all the width becomes an issue when printed since empty
            // remainings of Print paper width in one horizontal line is utilized by next row and the texts becomes
            // rather a mess when printed.
            return new string(characterToPrint, PrintTableWidth);
        }

        /// <summary>
        /// This method returns horizontal arrangement of the columns centered with respect to Print Width and columns seperated
        /// or delimited by the string passed to the method while building the output line for print.
        /// </summary>
        /// <param name="columns">Column array to be printed.</param>
        /// <param name="delimiter">Delimter to be appened between the columns.</param>
        /// <returns>Print row.</returns>
        private static string GetPrintRow(string[] columns, string delimiter)
        {
            // Each cell leaves one character per column for delimiters: 2 columns give (77 - 2) /
            // 2 = 37, so "|" + 37 + "|" + 37 + "|" is 77 characters; 3 columns give 74 / 3 = 24, a
            // 76-character row. An empty array divides by zero.
            int columnWidth = (PrintTableWidth - columns.Length) / columns.Length;
            // The row opens with a delimiter and each cell adds its own closing one, so n columns
            // use n + 1 delimiters.
            string row = delimiter;
            foreach (var item in columns)
            {
                // AlignCentre pads or cuts every cell to columnWidth, so the row width never
                // depends on the text length.
                row += AlignCentre(item, columnWidth) + delimiter;
            }

            return row;
        }

        /// <summary>
        /// This method will return the text aligned at the centre of specified width argument passed to this method.
        /// </summary>
        /// <param name="text">Text to be aligned.</param>
        /// <param name="width">Total width</param>
        /// <returns>Text aligned to centre.</returns>
        private static string AlignCentre(string text, int width)
        {
            // If error occurs then find if Data passed to this method is null, then check if it's the Data present in **Message XML Structure**.
            text = text.Length > width ? text.Substring(0, width - 3) + "..." : text;

            // After the cut above, an 80-character text in width 77 becomes 74 characters plus
            // "...", exactly 77; an empty text returns width spaces so the cell keeps its size.
            if (String.IsNullOrEmpty(text))
            {
                return new string(' ', width);

            }
            else
            {
                // PadRight to width - (width - len) / 2, then PadLeft to width: for a 5-character
                // text in 77, (77 - 5) / 2 = 36, so PadRight(41) adds 36 trailing spaces and
                // PadLeft(77) adds 36 leading ones; with an odd gap, such as 4 characters in 77,
                // the extra space goes on the right (36 left, 37 right).
                return text.PadRight(width - (width - text.Length) / 2).PadLeft(width);
            }
        }

        /// <summary>
        /// Generates diagnostics data for export.
        /// </summary>
        /// <returns>Diagnostics object.</returns>
        private Diagnostics GenerateDiagnosticsDataForExport()
        {
            // Sections stay null unless filled below; each filled section takes its label from the
            // matching button's text.
            Diagnostics diagnostics = new Diagnostics();
            // Bus voltage rating.
            if (btnBusVolt.Visible)
            {
                // Reading these controls by index requires them to be cached;
                // PrepareForExportOrPrint creates all but the IO test, which the Ctrl+Alt+R
                // handler creates when btnIOTest becomes visible.
                DiagnosticsBusVoltageRating busVoltageRating = testControls[DiagnosticsTestType.BusVoltageRegulationTest].GetExportData() as DiagnosticsBusVoltageRating;
                busVoltageRating.label = btnBusVolt.Text;
                diagnostics.BusVoltageRating = busVoltageRating;
            }

            if (btnIOTest.Visible)
            {
                DiagnosticsIOTest IOTest = testControls[DiagnosticsTestType.IoTest].GetExportData() as DiagnosticsIOTest;
                IOTest.label = btnIOTest.Text;
                diagnostics.IOTest = IOTest;
            }

            // Thyristor and transistor data are always included, matching the unconditional
            // sections of the text report.
            DiagnosticsThyristorTest thyristorTest = testControls[DiagnosticsTestType.ThyristorsTest].GetExportData() as DiagnosticsThyristorTest;
            thyristorTest.label = btnThyristor.Text;
            diagnostics.ThyristorTest = thyristorTest;

            DiagnosticsTransistorTest transisterTest = testControls[DiagnosticsTestType.TransistorTest].GetExportData() as DiagnosticsTransistorTest;
            transisterTest.label = btnTranisitor.Text;
            diagnostics.TransistorTest = transisterTest;

            // Current rating, LIC and braking resistance are gated on btnIOTest.Visible rather
            // than on their own buttons; the key handler makes all of them visible together.
            if (btnIOTest.Visible)
            {
                DiagnosticsCurrentRating currentRating = testControls[DiagnosticsTestType.CurrentRatingTest].GetExportData() as DiagnosticsCurrentRating;
                currentRating.label = btnCurrentRate.Text;
                diagnostics.CurrentRating = currentRating;
            }

            if (btnIOTest.Visible)
            {
                DiagnosticsLICTest licTest = testControls[DiagnosticsTestType.LicTest].GetExportData() as DiagnosticsLICTest;
                licTest.label = btnLIC.Text;
                diagnostics.LICTest = licTest;
            }

            if (btnIOTest.Visible)
            {
                DiagnosticsBrakingResistance brakingResistance = testControls[DiagnosticsTestType.BrakingResistanceTest].GetExportData() as DiagnosticsBrakingResistance;
                brakingResistance.label = btnBrakingResist.Text;
                diagnostics.BrakingResistance = brakingResistance;
            }

            diagnostics.OutPut_Label = Resources.OutputsTitle;
            diagnostics.Inputs_Label = Resources.InputsTitle;

            // The state labels come from the type converter, so the report uses the same text the
            // converter gives for Error, Completed, NotLaunched and ConditionsNotMet.
            diagnostics.TestFailed_Label = testStateTypeConverter.ConvertToString(DiagnosticTestState.Error);
            diagnostics.TestPassed_Label = testStateTypeConverter.ConvertToString(DiagnosticTestState.Completed);
            diagnostics.TestNotLaunched_Label = testStateTypeConverter.ConvertToString(DiagnosticTestState.NotLaunched);
            diagnostics.CannotLaunchTest_Label = testStateTypeConverter.ConvertToString(DiagnosticTestState.ConditionsNotMet);

            // The column heading labels are stored in the data object too, and the text report
            // builds its two-column table headings from them.
            diagnostics.Result_Label = Resources.ResultTitle;
            diagnostics.Description_Label = Resources.DescriptionTitle;

            return diagnostics;
        }
    }
}
