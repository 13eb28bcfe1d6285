/*
 * Presenter for the register-bits grid: it asks the bridge synchronously for the grid settings
 * and, on demand, for the rows of one data source. RegisterBitsGridPanel.ReloadGridData calls
 * GetOnlyGridData with a path and shows the DataTable it returns. Asynchronous replies are
 * dropped.
 */
using System.Data;
using ExtGUILibrary.Panels.FlatGridPanel;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV320SafetyMonitoringHMI.GridControl
{
    /// <summary>
    /// Flat Grid HMI Presenter.
    /// </summary>
    public class RegisterBitsGridHMIPresenter : FlatGridHmiPresenter
    {
        private RegisterBitsGridPanel _hmiPanel = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        /// <param name="panel"></param>
        public RegisterBitsGridHMIPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            _hmiPanel = panel as RegisterBitsGridPanel;
        }

        /// <summary>
        /// Asynchronous responses are discarded; every request in this class goes through
        /// SendRequestsSync.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            // ignore
        }

        /// <summary>
        /// Sends a request to get the grid settings of flat grid
        /// </summary>
        /// <returns>
        /// FlatGridSetting
        /// </returns>
        public override FlatGridSetting GetGridSettings()
        {
            // Default settings are returned when the response array is null or empty.
            FlatGridSetting gridSetting = new FlatGridSetting();
            UiRequestMessage[] requestMessages = new UiRequestMessage[] { new GetFlatGridSettingsRequest(panelId) };
            UiResponseMessage[] responseMessages = SendRequestsSync(requestMessages);
            if (responseMessages != null && responseMessages.Length > 0)
            {
                gridSetting = ((GetFlatGridSettingsResponse)responseMessages[0]).FlatGridSettings as FlatGridSetting;
            }
            return gridSetting;
        }

        /// <summary>
        /// Fetches only the rows for one data source path. An empty or null response array yields
        /// an empty table, while a reply whose data is not a DataTable yields null through the
        /// as-cast.
        /// </summary>
        internal DataTable GetOnlyGridData(string dataSourcePath)
        {
            DataTable gridData = new DataTable();
            // The path travels as DataSourceId, for example
            // "MonitoringDataSources.TVMonitoring.SafetyRegister.SFFE" when the parent panel
            // selects that register.
            UiRequestMessage[] requestMessages = new UiRequestMessage[] { new GetFlatGridDataRequest(panelId) { DataSourceId = dataSourcePath } };
            UiResponseMessage[] responseMessages = SendRequestsSync(requestMessages);
            if (responseMessages != null && responseMessages.Length > 0)
            {
                gridData = ((GetFlatGridDataResponse)responseMessages[0]).FlatGridData as DataTable;
            }
            return gridData;
        }

    }
}
