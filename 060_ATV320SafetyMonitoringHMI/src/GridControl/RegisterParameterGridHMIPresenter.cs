/*
 * Presenter for the register-parameter grid: it fetches the grid settings synchronously and pushes
 * refreshed tables into its panel. An event with a REFRESH_DATASOURCE id and a value makes the
 * panel reload from that value. The base class then processes every event. The parent panel
 * listens for row selection on this grid to drive the register-bits grid.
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
    public class RegisterParameterGridHMIPresenter : FlatGridHmiPresenter
    {
        private RegisterParameterGridPanel _hmiPanel = null;

        private const string _REFRESH_DATASOURCE = "REFRESH_DATASOURCE";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        /// <param name="panel"></param>
        public RegisterParameterGridHMIPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            _hmiPanel = panel as RegisterParameterGridPanel;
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

        /// <summary>Handles the External events sent from DataBridge to UI</summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (int count = 0; count < eventMessages.Length; count++)
            {
                EventInfo ev = eventMessages[count] as EventInfo;

                // Events with another id, or without a value, are left to the base class alone.
                if (ev != null && ev.InfoId == _REFRESH_DATASOURCE && ev.Value != null)
                {
                    // A value that is not a DataTable becomes null here and is still passed to the
                    // panel.
                    DataTable dataTable = ev.Value as DataTable;
                    //reload data
                    _hmiPanel.ReloadGridData(dataTable);
                }
            }
            // This runs after the loop, so the base class sees all events, including refresh
            // events already handled above.
            base.SetMessagesFromExternal(eventMessages);
        }

    }
}
