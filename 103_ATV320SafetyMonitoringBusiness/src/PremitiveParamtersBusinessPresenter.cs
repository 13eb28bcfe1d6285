using System.Collections.Generic;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using System.Data;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;

namespace ATV320SafetyMonitoringBusiness
{
    /// <summary>
    /// Grid of primitive safety parameters. Rows are mnemonic, long label and current value, and
    /// the presenter listens to each value so it can push a refreshed table.
    /// </summary>
    public class PremitiveParamtersBusinessPresenter : SafetyParametersBaseBusinessPresenter
    {
        const string _MNEMO_COL_NAME = "Mnemo";
        const string _LONG_LABEL_COL_NAME = "LongLabel";
        const string _VALUE_COL_NAME = "Value";
        const string _PANEL_ID = "SafetyPremitiveParameterGridPanel";

        /// <summary>
        /// Holds the parameters from the most recent GetGridData call. ReleasePresenter
        /// unsubscribes from these, and a refresh reassigns the field.
        /// </summary>
        List<IParameter> _parameters;

        #region bisuness Presentere implementation

        public override bool InitializePresenter(string panelId)
        {
            return base.InitializePresenter(panelId);
        }

        public override bool ReleasePresenter()
        {
            if (_parameters != null)
            {
                // A parameter without a Value attribute was never subscribed by GetValueAttribute
                // and is skipped.
                _parameters.ForEach(p =>
                {
                    IExtendedAttribute attrbute = p.GetAttribute(_VALUE_COL_NAME);
                    if (attrbute != null)
                    {
                        attrbute.ValueChanged -= new IAttributeValueChangedHandler(PremitiveParamtersBusinessPresenter_ValueChanged);
                    }
                });
            }
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            // Uses exact type equality, so subclasses of the request type are not answered and get
            // null.
            if (request.GetType() == typeof(GetFlatGridSettingsRequest))
            {
                response = new GetFlatGridSettingsResponse(this.panelId);
                (response as GetFlatGridSettingsResponse).FlatGridSettings = this.flatGridSetting;
            }

            return response;
        }

        public override void LoadConfiguration(IModel model)
        {
            // Populate Model to global shared object
            if (model != null)
            {
                // The grid must be built before subscribing, because a synchronization event
                // reloads the grid through flatGridSetting.
                PopulateFlatGridDataToModel(model);
                this.SubscribeToSynchronizedValueChange();
                base.LoadConfiguration(model);
            }
        }
        #endregion    

        /// <summary>
        /// This method populate the data to flat grid model from parameters
        /// </summary>
        /// <param name="model"></param>
        private void PopulateFlatGridDataToModel(IModel model)
        {
            // Column settings must be assigned before GetGridData, which builds the DataTable
            // columns from them.
            flatGridSetting = new FlatGridSetting();

            flatGridSetting.GeneralSetting = GetGridGeneralSettings(model);

            flatGridSetting.ColumnsSettings = GetGridColumnSettings(model);

            flatGridSetting.GridData = GetGridData(_PREMITIVE_SAFETY_PARAMETER_GROUP, true);
        }

        /// <summary>
        /// This method fetch the column seeting from model where reamins as configuration
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private IList<ColumnSetting> GetGridColumnSettings(IModel model)
        {
            IList<ColumnSetting> columnSettings = new List<ColumnSetting>();

            if (model != null)
            {
                // Assumes the configuration exists and returns a List<IParameter>. A null
                // configuration, or any other collection type, throws.
                List<IParameter> columnParameters = model.GetConfiguration(_GRID_COLUMN_CONFIG).GetParameters() as List<IParameter>;

                columnParameters.ForEach(p => 
                { 
                   
                    columnSettings.Add(SetColumAttributesToModel(p)); 
                    
                });
            }

            return columnSettings;
        }


        /// <summary>
        /// This method fetch the grid settings from model where settings remains as configuartion
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private GridGeneralSetting GetGridGeneralSettings(IModel model)
        {
            GridGeneralSetting gridGeneralSetting = new GridGeneralSetting(); 

            if(model != null)
            {
                // Find returns null when no parameter has the id "Grid", and
                // SetGridAttributesToModel then returns null instead of defaults.
                IParameter gridParameter = (model.GetConfiguration(_GRID_GENERAL_CONFIG).GetParameters() as List<IParameter>)
                                            .Find(p => { return p.Id == _GRID_PARAM; });

                 gridGeneralSetting = SetGridAttributesToModel(gridParameter);                          
            }

            return gridGeneralSetting;
        }


        /// <summary>
        /// This method populate gridata table from datasource path passed
        /// </summary>
        /// <param name="dataSourcePath"></param>
        /// <returns></returns>
        private DataTable GetGridData(string dataSourcePath, bool subscribeValueChange)
        {
            DataTable gridData = new DataTable();

            ((List<ColumnSetting>)flatGridSetting.ColumnsSettings).ForEach(c => gridData.Columns.Add(new DataColumn(c.Label)));

            // DeviceModel and the group are not null-checked, so a missing drive brick or group
            // throws.
            IGroup group = this.DeviceModel.GetGroup(dataSourcePath);

            this._parameters = group.GetParameters() as List<IParameter>;
           
            this._parameters.ForEach(p => gridData.Rows.Add(new object[] {  p.GetAttribute(_MNEMO_COL_NAME).AsString(),
                                                                            p.GetAttribute(_LONG_LABEL_COL_NAME).AsString(), 
                                                                            this.GetValueAttribute(p, subscribeValueChange)
                                                                         })
                                                                         ); 
            
            return gridData;
        }

        private string GetValueAttribute(IParameter p, bool subscribeValueChange)
        {
            string value = "";
            if (p != null)
            {
                IExtendedAttribute attrbute = p.GetAttribute(_VALUE_COL_NAME);

                if (attrbute != null)
                {
                    // Subscribes only on the first build. Refreshes pass false, so no duplicate
                    // handlers are added.
                    if (subscribeValueChange)
                    {
                        // To update data at UI when value change interested in refreshDataSource belongs to premitive parameters only.
                        attrbute.ValueChanged += new IAttributeValueChangedHandler(PremitiveParamtersBusinessPresenter_ValueChanged); 
                    }
                    value = attrbute.AsString();
                }

            }

            return value;
        }

        /// <summary>
        /// Receiving notification if value of attribute changes in its parameter and notifiying to employed UI so that UI can refresh 
        /// data in datasource to update value if applicable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        void PremitiveParamtersBusinessPresenter_ValueChanged(object sender, IAttribute attribute)
        {
            RefreshDataSource();
        }

        /// <summary>
        /// This method is called to notify employed UI views following the same business that
        /// it is required to refresh its data.
        /// </summary>
        void RefreshDataSource()
        {
            DataTable _flatGridData =  new DataTable();

            // The rebuild replaces _parameters with a new list, while the handlers stay attached
            // to the parameters first subscribed.
            flatGridSetting.GridData = _flatGridData = GetGridData(_PREMITIVE_SAFETY_PARAMETER_GROUP, false);
            
            // Sending infoid=REFRESH_DATASOURCE and eventData = datatable to UI to update
            this.SendHMIEvenInfoMessage(_REFRESH_DATASOURCE, _flatGridData);
        }

        /// <summary>
        /// override to fetch the recent datasource to update UI grid when it notify.
        /// </summary>
        /// <returns></returns>
        protected override System.Data.DataTable ReloadGridData()
        {
            return this.flatGridSetting.GridData = GetGridData(_PREMITIVE_SAFETY_PARAMETER_GROUP, false);
        }


        /// <summary>
        /// Specific implementation notifing UI that employed UI in business presenter instance 
        /// gets notification this notification will be processed in implemnt method in UI.
        /// </summary>
        /// <param name="infoId"></param>
        /// <param name="evenData"></param>
        protected override void SendHMIEvenInfoMessage(string infoId, object evenData)
        {
            // The infoId argument is ignored, and REFRESH_DATASOURCE is always sent for this panel
            // id rather than this.panelId.
            EventInfo message = new EventInfo(_PANEL_ID);
            message.InfoId = _REFRESH_DATASOURCE;
            message.Value = evenData;

            this.NotifyHMIEventOccured(new UiEventMessage[] { message });
        }

    }
}
