/*
 * Lists the parameters of a fixed register group as a two-column grid of code and long label.
 * LoadConfiguration builds the FlatGridSetting once from the model's general and column
 * configurations plus that group. A GetFlatGridSettingsRequest returns those cached settings. A
 * GetFlatGridDataRequest builds a fresh table from whatever group path the request names, without
 * touching the cache. Nothing here subscribes to value changes, so a table only reflects new
 * values when it is rebuilt on request.
 */
using System.Collections.Generic;
using System.Data;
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
    public class RegistBitsBusinessPresenter : SafetyParametersBaseBusinessPresenter
    {
        /// <summary>
        /// Group path read for the initial grid data; a GetFlatGridDataRequest can name other
        /// paths.
        /// </summary>
        private const string _REGISTER_SAFETY_PARAMETER_GROUP = "MonitoringDataSources.TVMonitoring.SafetyRegister.SFFE";
        /// <summary>
        /// Attribute read for the first column of each row.
        /// </summary>
        private const string _MNEMO_COL_NAME = "Code";
        private const string _LONG_LABEL_COL_NAME = "LongLabel";
        private const string _SELECTED_SAFETY_PARAMETER_ATTRIB = "SelectedSafetyParameter";

        #region Overriden methods

        public override bool InitializePresenter(string panelId_m)
        {
            return base.InitializePresenter(panelId_m);
        }

        public override bool ReleasePresenter()
        {
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage responseMessage = null;
            var requestType = request.GetType();

            // The request type must match exactly, so requests of any other type, including
            // subclasses, get null.
            if (requestType == typeof(GetFlatGridSettingsRequest))
            {
                responseMessage = new GetFlatGridSettingsResponse(panelId);
                ((GetFlatGridSettingsResponse)responseMessage).FlatGridSettings = flatGridSetting;
            }
            else if (requestType == typeof(GetFlatGridDataRequest))
            {
                var getGridRequest = (GetFlatGridDataRequest)request;
                var dataSourceId = getGridRequest.DataSourceId;
                // The requested path goes straight to the device model; the table is returned but
                // not stored in flatGridSetting.
                var gridData = GetGridData(dataSourceId, false);
                responseMessage = new GetFlatGridDataResponse(panelId);
                ((GetFlatGridDataResponse)responseMessage).FlatGridData = gridData;
            }
            return responseMessage;
        }

        public override void LoadConfiguration(IModel model)
        {
            if (model != null)
            {
                PopulateFlatGridDataToModel(model);
                // The grid is built before the base class loads the model; a null model skips both
                // steps.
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
            // Columns must be set first, because GetGridData builds no data at all when there are
            // none.
            flatGridSetting.ColumnsSettings = GetGridColumnSettings(model);
            flatGridSetting.GridData = GetGridData();
        }

        //Method to retrieve Grid data      
        private DataTable GetGridData()
        {
            // Used by the initial build to read the fixed register group.
            return GetGridData(_REGISTER_SAFETY_PARAMETER_GROUP, false);
        }

        //Method to retrieve Columns settings      
        private IList<ColumnSetting> GetGridColumnSettings(IModel model)
        {
            IList<ColumnSetting> columnSettings = new List<ColumnSetting>();
            if (model != null)
            {
                var config = model.GetConfiguration(_GRID_COLUMN_CONFIG);
                // Each level is checked, so a missing configuration, a non-List result or an empty
                // list each give an empty column list.
                if (config != null)
                {
                    var parameters = config.GetParameters() as List<IParameter>;
                    if (parameters != null && parameters.Count > 0)
                    {
                        parameters.ForEach(p => { columnSettings.Add(SetColumAttributesToModel(p)); });
                    }
                }
            }

            return columnSettings;
        }

        //Method to retrieve general settings      
        private GridGeneralSetting GetGridGeneralSettings(IModel model)
        {
            GridGeneralSetting gridGeneralSetting = new GridGeneralSetting();
            if (model != null)
            {
                var config = model.GetConfiguration(_GRID_GENERAL_CONFIG);
                if (config != null)
                {
                    var parameters = config.GetParameters() as List<IParameter>;
                    if (parameters != null && parameters.Count > 0)
                    {
                        // Find gives null when no parameter has the _GRID_PARAM id, and that null
                        // then goes to SetGridAttributesToModel.
                        IParameter param = parameters.Find(p => p.Id == _GRID_PARAM);
                        gridGeneralSetting = SetGridAttributesToModel(param);
                    }
                }
            }

            return gridGeneralSetting;
        }

        //Method to retrieve Grid data      
        private DataTable GetGridData(string dataSourcePath, bool subscribeValueChange)
        {
            var gridData = new DataTable();

            // Without at least one column setting the result is an empty table with no columns,
            // and the device model is not read.
            if (flatGridSetting != null && flatGridSetting.ColumnsSettings != null && flatGridSetting.ColumnsSettings.Count > 0)
            {
                ((List<ColumnSetting>)flatGridSetting.ColumnsSettings).ForEach(c =>
                {
                    gridData.Columns.Add(new DataColumn(c.Label));
                });
                // DeviceModel must be set once columns exist; an unknown group gives a table with
                // columns but no rows.
                var parameters = DeviceModel.GetGroup(dataSourcePath);
                if (parameters != null)
                {
                    var listParams = parameters.GetParameters() as List<IParameter>;
                    if (listParams != null && listParams.Count > 0)
                    {
                        listParams.ForEach(p =>
                        {
                            // The two values fill the first two columns by position; every
                            // parameter must carry Code and LongLabel attributes, since AsString
                            // is called on them directly.
                            gridData.Rows.Add(new[] {
                                p.GetAttribute(_MNEMO_COL_NAME).AsString(),
                                p.GetAttribute(_LONG_LABEL_COL_NAME).AsString(),
                            });
                        });
                    }
                }
            }

            return gridData;
        }
 
        #endregion
        #region UpdateModel
        protected override DataTable ReloadGridData()
        {
            DataTable gridData = new DataTable();
            if (flatGridSetting != null)
            {
                // Returns the table cached at load time rather than reading the device model
                // again; an empty table is returned when no settings exist.
                gridData = flatGridSetting.GridData;
            }
            return gridData;
        }

        protected override void SendHMIEvenInfoMessage(string infoId, object evenData)
        {
        }

        #endregion

        #endregion

    }
}
