using System;
using System.Collections.Generic;
using System.Data;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Value;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;
using FlatGridSetting = GUILibraryInterfaces.DataObjects.FlatGridModel.FlatGridSetting;

namespace ATH2xxSafetyMonitoringBusiness
{
    /// <summary>
    /// The presenter for Safety monitoring grid.
    /// </summary>
    public class HVACfunctionParamtersBusinessPresenter : SafetyParametersBaseBusinessPresenter
    {
        /// <summary>
        /// These attribute ids are read from each device parameter to fill the mnemonic, long label
        /// and value cells, in that order.
        /// </summary>
        private const string _MNEMO_COL_NAME = "Mnemo";
        private const string _LONG_LABEL_COL_NAME = "LongLabel";
        private const string _VALUE_COL_NAME = "Value";
        private const string _PANEL_ID = "HVACFunctionParameterGridPanel";

        /// <summary>
        /// Parameter List.
        /// </summary>
        private List<IParameter> _parameters;

        /// <summary>
        /// Initializes the presenter.
        /// </summary>
        /// <param name="panelId_m">panel Id</param>
        /// <returns>true if initialize succeeds, false otherwise</returns>
        public override bool InitializePresenter(string panelId_m)
        {
            return base.InitializePresenter(panelId_m);
        }

        /// <summary>
        /// Release instanciated objects.
        /// </summary>
        /// <returns>true if release succeeds, false otherwise.</returns>
        public override bool ReleasePresenter()
        {
            if (_parameters != null)
            {
                // Removes the ValueChanged handlers added on the first grid load. The list is the
                // one from the last successful group lookup.
                _parameters.ForEach(p =>
                {
                    IExtendedAttribute dataValue = p?.GetAttribute(_VALUE_COL_NAME);
                    if (dataValue != null)
                    {
                        dataValue.ValueChanged -= HVACfunctionParamtersBusinessPresenter_ValueChanged;
                    }
                });
            }
            return true;
        }

        /// <summary>
        /// Do specific treatment for a request.
        /// </summary>
        /// <param name="request">request to handle</param>
        /// <returns>Response message</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage resp = null;

            // The type must match exactly, so a subclass of GetFlatGridSettingsRequest is not
            // answered and gets null.
            if (request.GetType() == typeof(GetFlatGridSettingsRequest))
            {
                resp = new GetFlatGridSettingsResponse(panelId) { FlatGridSettings = flatGridSetting };
            }

            return resp;
        }

        /// <summary>
        /// Load business presenter configuration.
        /// </summary>
        /// <param name="model">Configuration Model.</param>
        public override void LoadConfiguration(IModel model)
        {
            if (model != null)
            {
                // The grid must be built before the synchronization handler is attached, because
                // that handler reloads from flatGridSetting.
                PopulateFlatGridDataToModel(model);
                SubscribeToSynchronizedValueChange();
                base.LoadConfiguration(model);
            }
        }

        /// <summary>
        /// Populates flat grid data to the model.
        /// </summary>
        /// <param name="model">Configuration Model.</param>
        private void PopulateFlatGridDataToModel(IModel model)
        {
            // The order matters: ColumnsSettings must be set before GetGridData, which creates one
            // DataTable column per configured column.
            flatGridSetting = new FlatGridSetting();
            flatGridSetting.GeneralSetting = GetGridGeneralSettings(model);
            flatGridSetting.ColumnsSettings = GetGridColumnSettings(model);
            flatGridSetting.GridData = GetGridData(_PREMITIVE_HVAC_FUNCTION_PARAMETER_GROUP, true);
        }

        /// <summary>
        /// Gets GridColumn setting.
        /// </summary>
        /// <param name="model">Configuration Model.</param>
        /// <returns>List of all column setting.</returns>
        private IList<ColumnSetting> GetGridColumnSettings(IModel model)
        {
            IList<ColumnSetting> columnSettings = new List<ColumnSetting>();
            if (model != null)
            {
                (model.GetConfiguration(_GRID_COLUMN_CONFIG).GetParameters() as List<IParameter>).ForEach(p => columnSettings.Add(SetColumAttributesToModel(p)));
            }
            return columnSettings;
        }

        /// <summary>
        /// Gets grid general setting.
        /// </summary>
        /// <param name="model">Configuration Model.</param>
        /// <returns>Grid general setting.</returns>
        private GridGeneralSetting GetGridGeneralSettings(IModel model)
        {
            GridGeneralSetting gridGeneralSetting = new GridGeneralSetting();
            if (model != null)
            {
                // If no parameter with id "Grid" exists, Find returns null and the general setting
                // becomes null, not the default instance.
                IParameter param = (model.GetConfiguration(_GRID_GENERAL_CONFIG).GetParameters() as List<IParameter>).Find((p) => p.Id == _GRID_PARAM);
                gridGeneralSetting = SetGridAttributesToModel(param);
            }
            return gridGeneralSetting;
        }

        /// <summary>
        /// Method used to get the Grid data from given data source Path
        /// </summary>
        /// <param name="dataSourcePath">Data Path</param>
        /// <returns>Return the grid data</returns>
        private DataTable GetGridData(string dataSourcePath, bool subscribeValueChange)
        {
            DataTable gridData = new DataTable();
            // Columns are named after their labels, so two columns with the same label make
            // Columns.Add throw.
            if (flatGridSetting?.ColumnsSettings != null)
            {
                ((List<ColumnSetting>)flatGridSetting.ColumnsSettings).ForEach(c => gridData.Columns.Add(new DataColumn(c.Label)));
            }

            // DeviceModel is resolved again on each call. When the kernel, the brick or the group
            // is missing, _parameters keeps the list from the previous load.
            IGroup group = DeviceModel?.GetGroup(dataSourcePath);

            if (group != null)
            {
                _parameters = group.GetParameters() as List<IParameter>;
            }

            if (_parameters != null)
            {
                _parameters.ForEach(p =>
                {
                    if (p != null)
                    {
                        // Rows.Add is positional: mnemonic, long label, value. At least three
                        // columns must be configured, or DataTable throws because the row has more
                        // values than columns.
                        gridData.Rows.Add(p.GetAttribute(_MNEMO_COL_NAME)?.AsString(), p.GetAttribute(_LONG_LABEL_COL_NAME)?.AsString(), GetValueAttribute(p, subscribeValueChange));
                    }
                });
            }
            return gridData;
        }

        /// <summary>
        /// Gets value attribute of a parameter.
        /// </summary>
        /// <param name="p">parameter.</param>
        /// <param name="subscribeValueChange">boolean value wether to subscribe value change method.</param>
        /// <returns>Value which is converted to value string.</returns>
        private string GetValueAttribute(IParameter p, bool subscribeValueChange)
        {
            string value = "";
            if (p != null)
            {
                IExtendedAttribute dataValue = p.GetAttribute(_VALUE_COL_NAME);
                if (dataValue != null)
                {
                    // Only the first load subscribes. Refreshes pass false so the same handler is
                    // not added again each time the table is rebuilt.
                    if (subscribeValueChange)
                    {
                        dataValue.ValueChanged += HVACfunctionParamtersBusinessPresenter_ValueChanged;
                    }
                    value = dataValue.AsString();
                }
            }
            return value;
        }

        /// <summary>
        /// Trigger event when any value changes.
        /// </summary>
        /// <param name="sender">sender of the event.</param>
        /// <param name="attribute">Attribute which is changed.</param>
        private void HVACfunctionParamtersBusinessPresenter_ValueChanged(object sender, IAttribute attribute)
        {
            // Any single value change rebuilds the whole table, not just the changed row.
            RefreshDataSource();
        }

        /// <summary>
        /// Method is used to reload or refresh the datasource.
        /// </summary>
        private void RefreshDataSource()
        {
            DataTable dataTable = new DataTable();
            // Replacing GridData means later GetFlatGridSettings requests return the refreshed
            // rows, not the initial ones.
            flatGridSetting.GridData = dataTable = GetGridData(_PREMITIVE_HVAC_FUNCTION_PARAMETER_GROUP, false);
            SendHMIEvenInfoMessage(_REFRESH_DATASOURCE, dataTable);
        }

        /// <summary>
        /// Re-load grid data when synchronization is done.
        /// </summary>
        /// <returns>Report the grid data.</returns>
        protected override DataTable ReloadGridData()
        {
            return flatGridSetting.GridData = GetGridData(_PREMITIVE_HVAC_FUNCTION_PARAMETER_GROUP, false);
        }

        /// <summary>
        /// Send HMI event message back to the HMI View.
        /// </summary>
        /// <param name="infoId">Info if for value change.</param>
        /// <param name="evenData">event data that need to be sent.</param>
        protected override void SendHMIEvenInfoMessage(string infoId, object evenData)
        {
            // Events go to the fixed grid panel id, not to the panelId given at initialization.
            EventInfo eventInfo = new EventInfo(_PANEL_ID) { InfoId = _REFRESH_DATASOURCE, Value = evenData };
            NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
        }
    }
}
