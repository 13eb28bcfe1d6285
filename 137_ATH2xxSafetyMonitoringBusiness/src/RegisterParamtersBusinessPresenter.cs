/*
 * Shows a register group as a grid of mnemonic, long label and register value, with the value
 * written out as dotted 16-bit binary. It also relays the user's row selection back into the
 * model. LoadConfiguration builds the FlatGridSetting from the model's configurations and the
 * group in _REGISTER_SAFETY_PARAMETER_GROUP, and subscribes to each parameter's Value attribute
 * during that first build. Each later value change rebuilds the whole table without subscribing
 * again and sends it as a refresh event. A SetInfoRqst carrying the selection-changed id writes
 * its single value through selectedSafetyRegisterParameterAttrib, and ReleasePresenter detaches
 * the value handlers.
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
    public partial class RegisterParamtersBusinessPresenter : SafetyParametersBaseBusinessPresenter
    {

        private const string _MNEMO_COL_NAME = "Mnemo";
        private const string _LONG_LABEL_COL_NAME = "LongLabel";
        private const string _VALUE_COL_NAME = "Value";
        private const string _SELECTED_SAFETY_PARAMETER_ATTRIB = "SelectedSafetyParameter";
        /// <summary>
        /// Source id for refresh events; responses to requests use the base panelId instead.
        /// </summary>
        private const string _PANEL_ID = "SafetyRegisterParameterGridPanel";

        /// <summary>
        /// Parameters of the group last read; each rebuild replaces the list, and ReleasePresenter
        /// unsubscribes from the list held at that moment.
        /// </summary>
        private List<IParameter> _parameters;
        private IAttribute selectedSafetyRegisterParameterAttrib;

        #region Overriden methods

        public override bool InitializePresenter(string panelId_m)
        {
            return base.InitializePresenter(panelId_m);
        }

        public override bool ReleasePresenter()
        {
            // Every parameter in the list must have a Value attribute, because the handler is
            // removed from it directly.
            if (_parameters != null)
            {
                _parameters.ForEach(
                    p => p.GetAttribute(_VALUE_COL_NAME).ValueChanged -= RegisterParamtersBusinessPresenter_ValueChanged);
            }
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage responseMessage = null;
            var requestType = request.GetType();

            if (requestType == typeof(GetFlatGridSettingsRequest))
            {
                responseMessage = new GetFlatGridSettingsResponse(panelId);
                ((GetFlatGridSettingsResponse)responseMessage).FlatGridSettings = flatGridSetting;
            }

            else if (requestType == typeof(SetInfoRqst))
            {
                var infoRqtPattern = (SetInfoRqst)request;
                // Only the selection-changed info id is handled; any other id, or a Value that is
                // not a one-element object array, leaves the response null.
                if (infoRqtPattern.InfoId == UIMessageDefs.SetInfo.SafetyRegisterParamterSelectionHasChanged)
                {
                    var param = infoRqtPattern.Value as object[];
                    // For a Value of new object[] { x }, x goes to ChangeFrom with this presenter
                    // as the source, and the reply reports Success.
                    if (param is object[] && param.Length == 1)
                    {
                        responseMessage = new SetInfoRsp(panelId);
                        selectedSafetyRegisterParameterAttrib.ChangeFrom(this, param[0]);
                        ((SetInfoRsp)responseMessage).Success = true;
                    }
                }
            }

            return responseMessage;
        }

        public override void LoadConfiguration(IModel model)
        {
            if (model != null)
            {
                // Settings and rows are built before the base class loads the model; with a null
                // model nothing happens.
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
            // ColumnsSettings must be assigned before GetGridData, which casts and iterates it
            // directly; passing true makes this first build subscribe to value changes.
            flatGridSetting.ColumnsSettings = GetGridColumnSettings(model);
            flatGridSetting.GridData = GetGridData(_REGISTER_SAFETY_PARAMETER_GROUP, true);
        }

        //Method to retrieve Columns settings      
        private IList<ColumnSetting> GetGridColumnSettings(IModel model)
        {
            IList<ColumnSetting> columnSettings = new List<ColumnSetting>();
            // Expects the column configuration to exist and to return a List<IParameter>; each
            // parameter yields one ColumnSetting, in order.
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

                // Find gives null if no parameter has the _GRID_PARAM id, and
                // SetGridAttributesToModel receives that null.
                IParameter param = (model.GetConfiguration(_GRID_GENERAL_CONFIG).GetParameters() as List<IParameter>).Find(p => p.Id == _GRID_PARAM);

                gridGeneralSetting = SetGridAttributesToModel(param);
            }

            return gridGeneralSetting;
        }

        //Method to retrieve Grid data      
        private DataTable GetGridData(string dataSourcePath, bool subscribeValueChange)
        {
            var gridData = new DataTable();

            ((List<ColumnSetting>)flatGridSetting.ColumnsSettings).ForEach(c =>
            {
                gridData.Columns.Add(new DataColumn(c.Label));
            });

            // A missing device model or group returns a table with columns but no rows, and
            // _parameters keeps its previous list.
            var parameters = DeviceModel?.GetGroup(dataSourcePath);
            if (parameters == null)
            {
                return gridData;
            }
            _parameters = parameters.GetParameters() as List<IParameter>;
            if (_parameters != null)
            {
                _parameters.ForEach(p =>
                {
                    // Values fill columns by position, so three columns are needed; each parameter
                    // must carry Mnemo, LongLabel and Value attributes.
                    gridData.Rows.Add(new[] {
                        p.GetAttribute(_MNEMO_COL_NAME).AsString(),
                        p.GetAttribute(_LONG_LABEL_COL_NAME).AsString(),
                        GetBitString(p, subscribeValueChange)
                    });
                });
            }

            return gridData;
        }
        #endregion
        private string GetValueAttribute(IParameter p, bool subscribeValueChange)
        {
            string result = "";
            if (p != null)
            {
                var valueAttribute = p.GetAttribute(_VALUE_COL_NAME);
                if (valueAttribute != null)
                {
                    result = valueAttribute.AsString();
                }
            }

            return result;
        }

        /// <summary>
        /// The register's value as its 16 bits, most significant first, in groups of four
        /// ("0000.0000.0000.0101"), the form the bits grid highlights from.
        /// </summary>
        private string GetBitString(IParameter p, bool subscribeValueChange)
        {
            if (p != null && subscribeValueChange)
            {
                // Subscribes only during the first build; refreshes pass false, so each attribute
                // keeps one handler and one change triggers one rebuild.
                p.GetAttribute(_VALUE_COL_NAME).ValueChanged += RegisterParamtersBusinessPresenter_ValueChanged;
            }
            // The value is written in base 2 and padded to 16 digits; 41921 (0xA3C1) gives
            // 1010001111000001, which then becomes 1010.0011.1100.0001.
            string bits = System.Convert.ToString(GetUInt16AttributeValue(p, _VALUE_COL_NAME), 2).PadLeft(16, '0');
            return bits.Substring(0, 4) + "." + bits.Substring(4, 4) + "." + bits.Substring(8, 4) + "." + bits.Substring(12, 4);
        }

        private void RegisterParamtersBusinessPresenter_ValueChanged(object sender, IAttribute attribute)
        {
            // A change to any register rebuilds the full table.
            RefreshDataSource();
        }

        private void RefreshDataSource()
        {
            var gridData = new DataTable();
            // The rebuilt table also replaces the cached GridData, so a later
            // GetFlatGridSettingsRequest returns current values.
            flatGridSetting.GridData = gridData = GetGridData(_REGISTER_SAFETY_PARAMETER_GROUP, false);
            SendHMIEvenInfoMessage(_REFRESH_DATASOURCE, gridData);
        }
        #region UpdateModel
        protected override DataTable ReloadGridData()
        {
            // Reads the device model again instead of returning the cached table, and caches the
            // result.
            return flatGridSetting.GridData = GetGridData(_REGISTER_SAFETY_PARAMETER_GROUP, false);
        }

        protected override void SendHMIEvenInfoMessage(string infoId, object evenData)
        {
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
