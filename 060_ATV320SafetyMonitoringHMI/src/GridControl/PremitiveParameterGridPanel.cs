using System.ComponentModel;
using System.Windows.Forms;
using ExtGUILibrary.Panels.FlatGridPanel;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using System.Drawing;
using System.Data;

namespace ATV320SafetyMonitoringHMI.GridControl
{
    public class PremitiveParameterGridPanel : FlatGridPanel
    {
        // Presenter is a member of panel
        private PremitiveParamterGridHMIPresenter _hmiPresenter;

        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public PremitiveParameterGridPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates layout of flat grid panel.
        /// </summary>
        /// <param name="context">context contains values of properties defined in io.xml</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
        }

        /// <note>Refer BaseClassContainer.PanelContainer</note>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // A new presenter replaces the old one on every call, and it is also set as the
            // panel's PanelPresenter.
            _hmiPresenter = new PremitiveParamterGridHMIPresenter(id, this);
            this.PanelPresenter = _hmiPresenter;
            return _hmiPresenter;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PremitiveParameterGridPanel));
            this.SuspendLayout();
            // 
            // PremitiveParameterGridPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PremitiveParameterGridPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.ResumeLayout(false);
        }

    }
}

namespace ATV320SafetyMonitoringHMI.GridControl
{
    /// <summary>
    /// Flat Grid HMI Presenter.
    /// </summary>
    public class PremitiveParamterGridHMIPresenter : FlatGridHmiPresenter
    {
        private const string _REFRESH_DATASOURCE = "REFRESH_DATASOURCE";
        private PremitiveParameterGridPanel _hmiPanel = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        /// <param name="panel"></param>
        public PremitiveParamterGridHMIPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            _hmiPanel = panel as PremitiveParameterGridPanel;
        }

        /// <summary>
        /// Sends a request to get the grid settings of flat grid
        /// </summary>
        /// <returns>
        /// FlatGridSetting
        /// </returns>
        public override FlatGridSetting GetGridSettings()
        {
            FlatGridSetting gridSetting = new FlatGridSetting();
            UiRequestMessage[] requestMessages = new UiRequestMessage[] { new GetFlatGridSettingsRequest(panelId) };
            UiResponseMessage[] responseMessages = SendRequestsSync(requestMessages);
            if (responseMessages != null && responseMessages.Length > 0)
            {
                // The direct cast throws if the first response is a different message type. A
                // non-FlatGridSetting payload makes the result null rather than the default.
                gridSetting = ((GetFlatGridSettingsResponse)responseMessages[0]).FlatGridSettings as FlatGridSetting;
            }
            return gridSetting;
        }

        /// <summary>Handles the External events sent from DataBridge to UI</summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Every REFRESH_DATASOURCE event reloads the grid, so several in one batch reload it
            // several times, in order. The messages are then still passed to the base class.
            for (int count = 0; count < eventMessages.Length; count++)
            {
                EventInfo ev = eventMessages[count] as EventInfo;

                if (ev != null && ev.InfoId == _REFRESH_DATASOURCE && ev.Value != null)
                {
                    // A value that is not a DataTable reaches ReloadGridData as null.
                    DataTable dataTable = ev.Value as DataTable;
                    //reload data
                    _hmiPanel.ReloadGridData(dataTable);
                }

            }
            base.SetMessagesFromExternal(eventMessages);
        }

    }
}
