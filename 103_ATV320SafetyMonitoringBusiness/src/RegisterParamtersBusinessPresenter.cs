using ArchitectureLayer;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System.Collections.Generic;
using System.Data;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV320SafetyMonitoringBusiness
{
    /// <summary>
    /// 
    /// Class that defines the business logic for "Register Parameters Monitoring" Panel.
    /// </summary>
    public class RegisterParamtersBusinessPresenter : SafetyParametersBaseBusinessPresenter
    {
        /// <summary>
        /// These names are read as attribute names on each parameter, not as grid column labels.
        /// The Value name is also where the change handler is detached on release.
        /// </summary>
        private const string _MNEMO_COL_NAME = "Mnemo";
        private const string _LONG_LABEL_COL_NAME = "LongLabel";
        private const string _VALUE_COL_NAME = "Value";
        private const string _SELECTED_SAFETY_PARAMETER_ATTRIB = "SelectedSafetyParameter";
        private const string _PANEL_ID = "SafetyRegisterParameterGridPanel";

        //Actual parameter from the group (Assigned only at filling the grid)
        private List<IParameter> _parameters;

        //Selected safety register parameter in the monitoring view
        IAttribute selectedSafetyRegisterParameterAttrib;



        /// <summary>
        /// 
        /// Initialize the presenter
        /// </summary>
        /// <param name="panelId"></param>
        /// <returns></returns>
        public override bool InitializePresenter(string panelId)
        {
            return base.InitializePresenter(panelId);
        }

        /// <summary>
        /// 
        /// Release the presenter
        /// </summary>
        /// <returns></returns>
        public override bool ReleasePresenter()
        {
            // _parameters stays null until the grid has been filled once, so a panel that never
            // loaded has nothing to detach.
            if (_parameters != null)
            {
                // Detaches the refresh handler from each cached parameter's Value attribute, so
                // later value changes no longer rebuild the grid.
                _parameters.ForEach(p => p.GetAttribute(_VALUE_COL_NAME).ValueChanged -= RegisterParamtersBusinessPresenter_ValueChanged);
            }
            return true;
        }

        /// <summary>
        /// Treats the requests received from the HMI.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {


            UiResponseMessage response = null;

            // Matching is by exact type, so any other request gets a null response.
            if (request.GetType() == typeof(GetFlatGridSettingsRequest))
            {
                response = new GetFlatGridSettingsResponse(this.panelId);
                ((GetFlatGridSettingsResponse)response).FlatGridSettings = flatGridSetting;
            }
            else if (request.GetType() == typeof(SetInfoRqst))
            {
                SetInfoRqst setInfoRqst = (SetInfoRqst)request;
                if (setInfoRqst.InfoId == UIMessageDefs.SetInfo.SafetyRegisterParamterSelectionHasChanged)
                {
                    // The selection comes as an object array and only a one-element array is
                    // accepted. A null value, a non-array value or any other length leaves the
                    // response null.
                    object infoValues = setInfoRqst.Value as object[];
                    if (infoValues != null && ((object[])infoValues).Length == 1)
                    {
                        response = new SetInfoRsp(this.panelId);
                        // This presenter is passed as the source of the change.
                        selectedSafetyRegisterParameterAttrib.ChangeFrom(this, ((object[])infoValues)[0]);
                        ((SetInfoRsp)response).Success = true;
                    }
                }
            }
            // Null when the request type or info id is not handled here.
            return response;
        }



        /// <summary>
        /// 
        /// Initiates to load the configuration of "Register Parameters Monitoring" Panel.
        /// </summary>
        /// <param name="model"></param>
        public override void LoadConfiguration(IModel model)
        {
            // A null model leaves the grid settings untouched and skips base loading.
            if (model != null)
            {
                // Populate FlatGridModel with "Grid" configuration data, "grid column setting" and "grid model's data" from AN.
                PopulateFlatGridDataToModel(model);

                //Subscribe to synchronized values change
                SubscribeToSynchronizedValueChange();

                // Called last, after the grid settings are built and the value subscription is
                // made.
                base.LoadConfiguration(model);
            }
        }

        /// <summary>
        /// 
        /// Method that populates the FlatGridModel with "Grid" configuration data, "grid data" and column settings from AN.
        /// </summary>
        /// <param name="model"></param>
        private void PopulateFlatGridDataToModel(IModel model)
        {
            // Each load replaces the previous grid setting object rather than updating it.
            flatGridSetting = new FlatGridSetting();
            flatGridSetting.GeneralSetting = GetGridGeneralSettings(model);
            // Column settings must be set before the grid data, because GetGridData builds its
            // DataTable columns from them. This first fill passes true; refreshes and reloads pass
            // false.
            flatGridSetting.ColumnsSettings = GetGridColumnSettings(model);

            // Get grid data from Actual device with specific data path. i ParameterPath

            // here we have to subscribe to Value attribute change.
            flatGridSetting.GridData = GetGridData(_REGISTER_SAFETY_PARAMETER_GROUP, true);
        }


        /// <summary>
        /// 
        /// Gets the grid settings for grid columns.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private IList<ColumnSetting> GetGridColumnSettings(IModel model)
        {
            // Stays empty when the model is null.
            IList<ColumnSetting> columnSettings = new List<ColumnSetting>();
            if (model != null)
            {
                //Iterate each parameter to get the attributes as ColumnSettings
                (model.GetConfiguration(_GRID_COLUMN_CONFIG).GetParameters() as List<IParameter>).ForEach(p => columnSettings.Add(SetColumAttributesToModel(p)));
            }
            return columnSettings;
        }

        /// <summary>
        /// 
        /// Gets the general settings for Grid. 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private GridGeneralSetting GetGridGeneralSettings(IModel model)
        {
            GridGeneralSetting gridGeneralSetting = new GridGeneralSetting();
            if (model != null)
            {
                //Find GridAttribute in Grid Configuration and set to FlatGridModel "GridGeneralSetting".
                IParameter gridParameter = (model.GetConfiguration(_GRID_GENERAL_CONFIG).GetParameters() as List<IParameter>).Find(p => p.Id == _GRID_PARAM);
                // Find returns null when no parameter has the _GRID_PARAM id, and that null is
                // passed on as is.
                gridGeneralSetting = SetGridAttributesToModel(gridParameter);
            }
            return gridGeneralSetting;
        }


        /// <summary>
        /// 
        /// Gets the GridData from specified Data path with value.
        /// </summary>
        /// <param name="dataSourcePath"></param>
        /// <param name="subscribeValueChange"></param>
        /// <returns></returns>
        private DataTable GetGridData(string dataSourcePath, bool subscribeValueChange)
        {
            DataTable gridData = new DataTable();

            //Add columns based on GridColumn configurations
            ((List<ColumnSetting>)flatGridSetting.ColumnsSettings).ForEach(c => gridData.Columns.Add(new DataColumn(c.Label)));

            //Get Parameters from DataSourceGroup
            IGroup dataSourceGroup = DeviceModel.GetGroup(dataSourcePath);

            //Cache parameter
            _parameters = dataSourceGroup.GetParameters() as List<IParameter>;
            // Values go into each row by position: mnemonic, long label, then bit string. The
            // first three column settings must follow that order. _parameters is replaced on every
            // fill.
            _parameters.ForEach(p => gridData.Rows.Add(
                new object[]
                {
                    p.GetAttribute(_MNEMO_COL_NAME).AsString(),
                    p.GetAttribute(_LONG_LABEL_COL_NAME).AsString(),
                    GetBitString(p, subscribeValueChange)
                }));


            return gridData;
        }


        private string GetValueAttribute(IParameter p, bool subscribeValueChange)
        {
            // Returns an empty string when the parameter or its Value attribute is missing.
            string valueStr = "";
            if (p != null)
            {

                IExtendedAttribute valueAttribute = p.GetAttribute(_VALUE_COL_NAME);
                if (valueAttribute != null)
                {
                    valueStr = valueAttribute.AsString();
                }
            }

            return valueStr;
        }

        /// <summary>
        /// The register's value as its 16 bits, most significant first, in groups of four
        /// ("0000.0000.0000.0101"), the form the bits grid highlights from.
        /// </summary>
        private string GetBitString(IParameter p, bool subscribeValueChange)
        {
            if (p != null && subscribeValueChange)
            {
                p.GetAttribute(_VALUE_COL_NAME).ValueChanged += RegisterParamtersBusinessPresenter_ValueChanged;
            }
            string bits = System.Convert.ToString(GetUInt16AttributeValue(p, _VALUE_COL_NAME), 2).PadLeft(16, '0');
            return bits.Substring(0, 4) + "." + bits.Substring(4, 4) + "." + bits.Substring(8, 4) + "." + bits.Substring(12, 4);
        }

        /// <summary>
        /// Any cached parameter's value change rebuilds the whole grid, not just the changed row.
        /// </summary>
        private void RegisterParamtersBusinessPresenter_ValueChanged(object sender, IAttribute attribute)
        {
            RefreshDataSource();
        }

        /// <summary>
        /// Populate new grid data and send message to HMI to refresh.
        /// </summary>
        private void RefreshDataSource()
        {
            DataTable gridData = new DataTable();
            // Passing false keeps the refresh on this path.
            flatGridSetting.GridData = gridData = GetGridData(_REGISTER_SAFETY_PARAMETER_GROUP, false);

            //Send HMI EventInfo to refresh grid data.
            SendHMIEvenInfoMessage(_REFRESH_DATASOURCE, gridData);
        }


        /// <summary>
        /// 
        /// Reloads the Grid data from ReadOnly AN.
        /// </summary>
        /// <returns></returns>
        protected override DataTable ReloadGridData()
        {
            // Storing the table keeps later grid-settings requests in step with the reloaded data.
            return flatGridSetting.GridData = GetGridData(_REGISTER_SAFETY_PARAMETER_GROUP, false);
        }
        /// <summary>
        /// 
        /// Sends Panel HMI Events information 
        /// </summary>
        /// <param name="infoId"></param>
        /// <param name="evenData"></param>
        protected override void SendHMIEvenInfoMessage(string infoId, object evenData)
        {
            // Events are addressed with the fixed _PANEL_ID, while responses use this.panelId.
            EventInfo eventInfo = new EventInfo(_PANEL_ID)
            {
                InfoId = _REFRESH_DATASOURCE,
                Value = evenData
            };
            //Notifies/Sends HMI events.
            base.NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
        }


    }
}
