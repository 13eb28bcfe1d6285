/*
 * Shows one parameter group as a three-column grid (mnemonic, long label, value) and keeps it
 * current. LoadConfiguration builds the FlatGridSetting once. General settings and columns come
 * from the model's configurations, and rows come from the device group named by
 * _PREMITIVE_SAFETY_PARAMETER_GROUP. During that first build each parameter's Value attribute gets
 * a ValueChanged handler, and every later change rebuilds the whole table without subscribing
 * again and pushes it to the panel as a refresh event. A GetFlatGridSettingsRequest returns the
 * cached settings, and ReleasePresenter detaches the handlers from the list held in _parameters.
 */
using System.Collections.Generic;
using System.Data;
using GUILibraryInterfaces.DataObjects;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using KernelInterfaces.Techno;
using ParametersManager.Tools;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace ATH2xxSafetyMonitoringBusiness
{
    public class PremitiveParamtersBusinessPresenter : SafetyParametersBaseBusinessPresenter
    {
        private const string _MNEMO_COL_NAME = "Mnemo";
        private const string _LONG_LABEL_COL_NAME = "LongLabel";
        private const string _VALUE_COL_NAME = "Value";
        /// <summary>
        /// Source id for the refresh events built in SendHMIEvenInfoMessage; responses to requests
        /// use the base panelId instead.
        /// </summary>
        private const string _PANEL_ID = "SafetyPremitiveParameterGridPanel";

        /// <summary>
        /// Parameters of the group last read by GetGridData; the list is replaced on every rebuild
        /// that finds the group.
        /// </summary>
        private List<IParameter> _parameters;

        #region Overriden methods

        public override bool InitializePresenter(string panelId_m)
        {
            return base.InitializePresenter(panelId_m);
        }

        public override bool ReleasePresenter()
        {
            if (_parameters != null)
            {
                // This detaches from whatever list _parameters holds now. A parameter without a
                // Value attribute was never subscribed and is skipped.
                _parameters.ForEach(p =>
                {
                    var valueAttribute = p?.GetAttribute(_VALUE_COL_NAME);
                    if (valueAttribute != null)
                    {
                        valueAttribute.ValueChanged -= PremitiveParamtersBusinessPresenter_ValueChanged;
                    }
                });
            }
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage responseMessage = null;
            // The request type must match exactly, so a subclass of GetFlatGridSettingsRequest is
            // not answered, and any other request returns null.
            if (request.GetType() == typeof(GetFlatGridSettingsRequest))
            {
                responseMessage = new GetFlatGridSettingsResponse(panelId);
                ((GetFlatGridSettingsResponse)responseMessage).FlatGridSettings = flatGridSetting;
            }
            return responseMessage;
        }

        public override void LoadConfiguration(IModel model)
        {
            if (model != null)
            {
                // Settings and rows are built before the base class loads the model; with a null
                // model none of this runs and flatGridSetting keeps its previous value.
                PopulateFlatGridDataToModel(model);
                SubscribeToSynchronizedValueChange();
                base.LoadConfiguration(model);
            }
        }

        #endregion

        #region Private methods

        #region PopulateFlatGridModel

        //Method to Configure and populate Flat Grid data
        private void PopulateFlatGridDataToModel(IModel model)
        {
            flatGridSetting = new FlatGridSetting();
            flatGridSetting.GeneralSetting = GetGridGeneralSettings(model);
            // Columns must be set before GetGridData, which takes the DataTable columns from them;
            // passing true makes this first build the one that subscribes to value changes.
            flatGridSetting.ColumnsSettings = GetGridColumnSettings(model);
            flatGridSetting.GridData = GetGridData(_PREMITIVE_SAFETY_PARAMETER_GROUP, true);
        }

        //Method to retrieve Columns settings      
        private IList<ColumnSetting> GetGridColumnSettings(IModel model)
        {
            IList<ColumnSetting> columnSettings = new List<ColumnSetting>();
            // Expects the column configuration to exist and to return a List<IParameter>; each
            // parameter becomes one ColumnSetting, in list order.
            if (model != null)
            {
                (model.GetConfiguration(_GRID_COLUMN_CONFIG).GetParameters() as List<IParameter>).ForEach(p => { columnSettings.Add(SetColumAttributesToModel(p)); });
            }

            return columnSettings;
        }

        //Method to retrieve general settings      
        private GridGeneralSetting GetGridGeneralSettings(IModel model)
        {
            GridGeneralSetting gridGeneralSetting = new GridGeneralSetting();
            if (model != null)
            {

                // Find returns null when no parameter has the _GRID_PARAM id, and
                // SetGridAttributesToModel then receives that null.
                IParameter param = (model.GetConfiguration(_GRID_GENERAL_CONFIG).GetParameters() as List<IParameter>).Find(p => p.Id == _GRID_PARAM);

                gridGeneralSetting = SetGridAttributesToModel(param);
            }

            return gridGeneralSetting;
        }

        //Method to retrieve Grid data      
        private DataTable GetGridData(string dataSourcePath, bool subscribeValueChange)
        {
            var gridData = new DataTable();

            // Columns are named from the settings' labels, in order; without settings the table
            // has no columns.
            if (flatGridSetting?.ColumnsSettings != null)
            {
                ((List<ColumnSetting>)flatGridSetting.ColumnsSettings).ForEach(c =>
                {
                    gridData.Columns.Add(new DataColumn(c.Label));
                });
            }

            var parameters = DeviceModel?.GetGroup(dataSourcePath);
            if (parameters != null)
            {
                // When the group lookup fails, this assignment is skipped and the rows come from
                // the list kept by an earlier call.
                _parameters = parameters.GetParameters() as List<IParameter>;
            }
            if (_parameters != null)
            {
                _parameters.ForEach(p =>
                {
                    if (p != null)
                    {
                        // Values fill columns by position (mnemonic, long label, value), so the
                        // column configuration needs at least three columns; a missing Mnemo or
                        // LongLabel attribute puts null in that cell.
                        gridData.Rows.Add(new[] {
                            ((IAttribute)p.GetAttribute(_MNEMO_COL_NAME))?.AsString(),
                            ((IAttribute)p.GetAttribute(_LONG_LABEL_COL_NAME))?.AsString(),
                            GetValueAttribute(p, subscribeValueChange)
                        });
                    }
                });
            }

            return gridData;
        }

        private string GetValueAttribute(IParameter p, bool subscribeValueChange)
        {
            // A parameter without a Value attribute shows an empty string and is never subscribed.
            string result = "";
            if (p != null)
            {
                var valueAttribute = p.GetAttribute(_VALUE_COL_NAME);
                if (valueAttribute != null)
                {
                    if (subscribeValueChange)
                    {
                        // Only the first build passes true; if refreshes also subscribed, each
                        // change would attach another handler and later changes would rebuild the
                        // grid several times.
                        valueAttribute.ValueChanged += PremitiveParamtersBusinessPresenter_ValueChanged;
                    }
                    result = valueAttribute.AsString();
                }
            }
            return result;
        }

        private void PremitiveParamtersBusinessPresenter_ValueChanged(object sender, IAttribute attribute)
        {
            // A change to any single value rebuilds the whole table, not just one cell.
            RefreshDataSource();
        }

        private void RefreshDataSource()
        {
            var gridData = new DataTable();
            // Passing false keeps one handler per attribute; the new table also replaces the
            // cached GridData that later settings requests return.
            flatGridSetting.GridData = gridData = GetGridData(_PREMITIVE_SAFETY_PARAMETER_GROUP, false);
            SendHMIEvenInfoMessage(_REFRESH_DATASOURCE, gridData);
        }
        #endregion
        #region UpdateModel
        protected override DataTable ReloadGridData()
        {
            // Rebuilds from the device model instead of returning the cached table, and stores the
            // result as the new GridData.
            return flatGridSetting.GridData = GetGridData(_PREMITIVE_SAFETY_PARAMETER_GROUP, false);
        }

        protected override void SendHMIEvenInfoMessage(string infoId, object evenData)
        {
            // The event carries the complete rebuilt DataTable as its Value, tagged with this
            // presenter's _PANEL_ID.
            EventInfo data = new EventInfo(_PANEL_ID)
            {
                InfoId = _REFRESH_DATASOURCE,
                Value = evenData
            };
            NotifyHMIEventOccured(data);
        }

        #endregion

        #endregion

    }
}
