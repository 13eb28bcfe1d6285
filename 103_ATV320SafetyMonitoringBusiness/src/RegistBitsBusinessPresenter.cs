using System.Collections.Generic;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;
using System.Data;

namespace ATV320SafetyMonitoringBusiness
{
    /// <summary>
    /// Grid of safety register bits, with code and long label only. It has no value column, no
    /// value subscriptions and no synchronization subscription.
    /// </summary>
    public class RegistBitsBusinessPresenter : SafetyParametersBaseBusinessPresenter
    {

        /// <summary>
        /// Hides the base constant with the SFFE register group path, so code in this class reads
        /// this path, not the base one.
        /// </summary>
        private new const string _REGISTER_SAFETY_PARAMETER_GROUP = "MonitoringDataSources.TVMonitoring.SafetyRegister.SFFE";
        const string _MNEMO_COL_NAME = "Code";
        const string _LONG_LABEL_COL_NAME = "LongLabel";
        const string _SELECTED_SAFETY_PARAMETER_ATTRIB = "SelectedSafetyParameter";

        #region BusinessPresenter Implementation

        /// <summary>
        /// Creation of the business instance. No opened panel is known at this point.
        /// </summary>
        /// <param name="panelId">Identifier that is used to launch the functional presenter. Till now it is the same as business view panel id.</param>
        /// <returns></returns>
        public override bool InitializePresenter(string panelId)
        {
            return base.InitializePresenter(panelId);
        }

        /// <summary>
        /// Releases the business instance before deletion.
        /// </summary>
        /// <returns></returns>
        public override bool ReleasePresenter()
        {
            return true;
        }

        /// <summary>
        /// Handles a coherency treatment request from a business view.
        /// </summary>
        /// <param name="request">The Ui Request message that has to be treated.</param>
        /// <returns>response message or null if no response is required.</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            // Exact type checks, so any other request type returns null.
            if (request.GetType() == typeof(GetFlatGridSettingsRequest))
            {
                response = new GetFlatGridSettingsResponse(this.panelId);
                (response as GetFlatGridSettingsResponse).FlatGridSettings = this.flatGridSetting;
            }
            else if (request.GetType() == typeof(GetFlatGridDataRequest))
            {
                // The caller chooses the group path, and the table is rebuilt on every request
                // instead of using the cached GridData.
                string dataSourceId = (request as GetFlatGridDataRequest).DataSourceId;

                response = new GetFlatGridDataResponse(this.panelId);
                (response as GetFlatGridDataResponse).FlatGridData = GetGridData(dataSourceId, false);
            }

            return response;
        }

        /// <summary>
        /// Initializes the business element based on the information stored in the model
        /// </summary>
        /// <param name="model">Configuration or Parameter model</param>
        public override void LoadConfiguration(IModel model)
        {
            if (model != null)
            {
                PopulateFlatGridDataToModel(model);
                base.LoadConfiguration(model);
            }
        }

        #endregion
        /// <summary>
        /// REgiter safety parameters presenter constructor
        /// </summary>
        public RegistBitsBusinessPresenter()
        {

        }
        /// <summary>
        /// This method populate the data to flat grid model from parameters
        /// </summary>
        /// <param name="model"></param>
        private void PopulateFlatGridDataToModel(IModel model)
        {
            flatGridSetting = new FlatGridSetting();

            flatGridSetting.GeneralSetting = GetGridGeneralSettings(model);

            flatGridSetting.ColumnsSettings = GetGridColumnSettings(model);

            flatGridSetting.GridData = GetGridData();
        }
        /// <summary>
        /// This private method populate the datasource for grid from model at register making it mostly not dependent on groups.
        /// </summary>
        /// <returns></returns>
        private DataTable GetGridData()
        {
            return GetGridData(_REGISTER_SAFETY_PARAMETER_GROUP, false);
        }

        /// <summary>
        /// Populate columns settings to model from configuration at HMI .
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private IList<ColumnSetting> GetGridColumnSettings(IModel model)
        {
            IList<ColumnSetting> columnSettings = new List<ColumnSetting>();

            if (model != null)
            {

                IConfiguration _columnConfg = model.GetConfiguration(_GRID_COLUMN_CONFIG);

                if (_columnConfg != null)
                {
                    // Non-List results fail the "as" cast, and then no columns are produced.
                    List<IParameter> _columnParameters = _columnConfg.GetParameters() as List<IParameter>;

                    if (_columnParameters != null && _columnParameters.Count > 0)
                    {
                        _columnParameters.ForEach(p => columnSettings.Add(this.SetColumAttributesToModel(p)));
                    }
                }
            }

            return columnSettings; 

        }

        /// <summary>
        /// Method to populate grid general settings to model from configuration at HMI menot
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private GridGeneralSetting GetGridGeneralSettings(IModel model)
        {
            GridGeneralSetting gridGeneralSetting = new GridGeneralSetting();

            if (model != null)
            {

                IConfiguration _gridGeneralConfg = model.GetConfiguration(_GRID_GENERAL_CONFIG);

                if (_gridGeneralConfg != null)
                {
                    List<IParameter> gridGeneralConfgParams = _gridGeneralConfg.GetParameters() as List<IParameter>;

                    if (gridGeneralConfgParams != null && gridGeneralConfgParams.Count > 0)
                    {
                        // Find can return null here, which makes GeneralSetting null rather than a
                        // default instance.
                        IParameter gridParameter = gridGeneralConfgParams.Find(p => { return p.Id == _GRID_PARAM; });

                        gridGeneralSetting = SetGridAttributesToModel(gridParameter);
                    }
                }
            }

            return gridGeneralSetting; 

        }

        /// <summary>
        /// This method populate gridata table from datasource path passed
        /// </summary>
        /// <param name="dataSourcePath"></param>
        /// <returns></returns>
        private DataTable GetGridData(string dataSourcePath,bool subscribeValueChange)
        {
            DataTable gridData = new DataTable();

            // With no column settings the result is an empty table with no columns, so a call
            // before LoadConfiguration returns empty.
            if (flatGridSetting != null && flatGridSetting.ColumnsSettings != null && flatGridSetting.ColumnsSettings.Count > 0)
            {
                ((List<ColumnSetting>)flatGridSetting.ColumnsSettings).ForEach(c => gridData.Columns.Add(new DataColumn(c.Label)));

                // DeviceModel is not null-checked, so a missing drive brick throws here.
                IGroup group = this.DeviceModel.GetGroup(dataSourcePath);

                if (group != null)
                {
                    List<IParameter> _parameters = group.GetParameters() as List<IParameter>;
                    if (_parameters != null && _parameters.Count > 0)
                    {
                        // Only two values are supplied per row, filling the first two columns. Any
                        // further configured columns stay empty.
                        _parameters.ForEach(p => gridData.Rows.Add(new object[] { p.GetAttribute(_MNEMO_COL_NAME).AsString(),
                                                                                        p.GetAttribute(_LONG_LABEL_COL_NAME).AsString()
                                                                                     })
                                                                                     ); 
                    }
                }
            }

            return gridData;
        }


        // regestring presenter never gets called for refresh.
        protected override System.Data.DataTable ReloadGridData()
        {
            
            DataTable __flatGridData = new DataTable();

            if (flatGridSetting != null)
            {
                __flatGridData = flatGridSetting.GridData;
            }

            return __flatGridData;

        }


        // REgister safety parameters never gets called for refresh so keeping the implemntation empty.
        protected override void SendHMIEvenInfoMessage(string infoId, object evenData)
        {

        }
    }
}
