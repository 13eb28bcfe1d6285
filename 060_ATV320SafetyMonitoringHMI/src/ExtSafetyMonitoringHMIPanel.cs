using System.ComponentModel;
using System.Windows.Forms;
using ATV320SafetyMonitoringHMI.GridControl;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using ExtGUILibrary.Panels.FlatGridPanel;

namespace ATV320SafetyMonitoringHMI
{
    public class ExtSafetyMonitoringHMIPanel : FunctionalPanel
    {
        private ExtSafetyMonitoringHMIPresenter _hmiPresenter;

        // Panels identifiers
        private const string _PREMITIVE_PARAMETERS_GRID_PANEL = "SafetyPremitiveParameterGridPanel";
        private const string _REGISTER_PARAMETERS_GRID_PANEL = "SafetyRegisterParameterGridPanel";
        private const string _REGISTER_BITS_GRID_PANEL = "SafetyRegisterBitRepresentationGridPanel";

        private FlatGridPanel premitiveParameterGridPanel = null;
        private FlatGridPanel registerParameterGridPanel = null;
        private RegisterBitsGridPanel registerBitsGridPanel = null;

        private bool _initializing = false;

        private IContainer components;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer1;

        /// <summary>
        /// The trailing dot is part of this prefix; the register name is appended directly after
        /// it.
        /// </summary>
        private const string _REGISTER_SAFETY_PARAMETER_GROUP_ID = "MonitoringDataSources.TVMonitoring.SafetyRegister.";

        /// <summary>
        /// This is the register assumed to be shown at start. Selecting it again does not trigger a
        /// reload.
        /// </summary>
        private string _selectedSafetyRegisterParameter = "SFFE";
        
        /// <summary>
        /// Constructor
        /// </summary>
        public ExtSafetyMonitoringHMIPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// To create HMIPresenter
        /// </summary>
        /// <param name="id"> Specifies id for HMI Presenter </param>
        /// <returns>
        /// HMIPresenter object instance
        /// </returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created only once, and later calls return the same instance
            // whatever id they pass.
            return _hmiPresenter ?? (_hmiPresenter = new ExtSafetyMonitoringHMIPresenter(id, this));
        }

        /// <summary>
        /// To build layout of panel
        /// </summary>
        /// <param name="context">Built context information</param>
        /// <remarks>
        /// This function gets called after HMIPresenter creation.
        /// </remarks>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            InitializeGridPanels();
        }

        /// <summary>
        ///  Initializes Grid panels
        /// </summary>
        private void InitializeGridPanels()
        {
            // While this flag is set, row-selection events from the register grid are ignored, so
            // building the grids does not trigger a bit reload.
            _initializing = true;
            IPanelContainer gridPanel = GetPanel(_PREMITIVE_PARAMETERS_GRID_PANEL);
            premitiveParameterGridPanel = gridPanel as PremitiveParameterGridPanel;
            if (premitiveParameterGridPanel != null)
            {
                premitiveParameterGridPanel.BuildLayout(string.Empty);
                premitiveParameterGridPanel.Dock = DockStyle.Fill;
            }
            registerParameterGridPanel = GetPanel(_REGISTER_PARAMETERS_GRID_PANEL) as RegisterParameterGridPanel;
            if (registerParameterGridPanel != null)
            {
                // The handler is attached before BuildLayout, so selections raised while the grid
                // is building reach it; the _initializing flag is what suppresses them.
                registerParameterGridPanel.OnRowSelected += RegisterParameterGridPanel_OnRowSelected;
                registerParameterGridPanel.BuildLayout(string.Empty);
                registerParameterGridPanel.Dock = DockStyle.Fill;
            }
            registerBitsGridPanel = GetPanel(_REGISTER_BITS_GRID_PANEL) as RegisterBitsGridPanel;
            if (registerBitsGridPanel != null)
            {
                registerBitsGridPanel.BuildLayout(string.Empty);
                registerBitsGridPanel.Dock = DockStyle.Fill;
            }
            // Layout is suspended while all three grids are attached to the split containers and
            // resumed once, giving one layout pass.
            this.SuspendLayout();
            this.splitContainer1.Panel1.Controls.Add(this.premitiveParameterGridPanel);
            this.splitContainer2.Panel1.Controls.Add(this.registerParameterGridPanel);
            this.splitContainer2.Panel2.Controls.Add(this.registerBitsGridPanel);
            this.ResumeLayout(performLayout: true);
            _initializing = false;
            // This runs after _initializing is cleared, so the selection loads and highlights the bits.
            if (registerParameterGridPanel != null && registerBitsGridPanel != null)
            {
                registerParameterGridPanel.SelectFirstRow();
            }
        }

        /// <summary>
        /// Event Handler for Row Selection changed event of Register Parameters DataGrid 
        /// </summary>
        private void RegisterParameterGridPanel_OnRowSelected(object sender, RowSelectedEventArgs args)
        {
            // Events are acted on only once initialization has finished and the selection data is
            // present.
            if (!_initializing && args != null && args.SelectionData != null)
            {
                DataGridViewSelectedRowCollection dataGridViewSelectedRowCollection = args.SelectionData as DataGridViewSelectedRowCollection;
                if (dataGridViewSelectedRowCollection != null && dataGridViewSelectedRowCollection.Count > 0 && dataGridViewSelectedRowCollection[0].Cells.Count > 0)
                {
                    // Column 0 holds the register name. It is appended to the group id to form the
                    // data source path, for example
                    // "MonitoringDataSources.TVMonitoring.SafetyRegister.SFFE".
                    string selectedSafetyRegisterParameter = dataGridViewSelectedRowCollection[0].Cells[0].Value.ToString();
                    // The bit rows are reloaded only when the register changes. Choosing the same
                    // register again just re-applies the highlighting.
                    if (selectedSafetyRegisterParameter != _selectedSafetyRegisterParameter)
                    {
                        _selectedSafetyRegisterParameter = selectedSafetyRegisterParameter;
                        registerBitsGridPanel.ReloadGridData(_REGISTER_SAFETY_PARAMETER_GROUP_ID + selectedSafetyRegisterParameter);
                    }
                    // Column 2 holds the register value string that is passed on for bit
                    // highlighting. This needs at least three cells, and the count check above
                    // only guarantees one.
                    string selectedParamValue = dataGridViewSelectedRowCollection[0].Cells[2].Value.ToString();
                    registerBitsGridPanel.HighlightBits(selectedParamValue);
                }
            }
        }

        /// <summary>
        /// To destroy layout of panel
        /// </summary>
        /// <remarks>
        /// This function gets called during destroying of HMIPresenter.
        /// </remarks>
        public override void DestroyLayout()
        {
            base.DestroyLayout();
        }

        /// <summary>
        /// To Unload Panel
        /// </summary>
        /// <remarks>
        /// This function gets called during unloading of panel.
        /// </remarks>
        public override void Unload()
        {
            base.Unload();
        }

        /// <summary>
        /// To execute in response to property attributes
        /// </summary>
        /// <param name="propertyName">Specifies property name </param>
        /// <param name="propertyValue"> Specifies property value </param>
        /// <remarks>
        /// This function gets called during the execution of positive sequence.
        /// </remarks>
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
        }

        /// <summary>
        /// To set controls in observer mode
        /// </summary>
        private void SetUIInObserverMode()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExtSafetyMonitoringHMIPanel));
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // ExtSafetyMonitoringHMIPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ExtSafetyMonitoringHMIPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
