/*
 * Supplies the shared machinery for the safety-parameter flat-grid presenters: typed readers that
 * turn configuration parameter attributes into grid and column settings, kernel lookups for the
 * device parameter model and the extra-data parameter model, and a refresh driven by the
 * applicative Synchronized state. A derived presenter such as the HVAC one builds flatGridSetting
 * from the "Columns" and "GridGeneral" configurations, calls SubscribeToSynchronizedValueChange,
 * and implements ReloadGridData and SendHMIEvenInfoMessage. Whenever Synchronized changes to
 * "YES", the callback here rebuilds the table through ReloadGridData and pushes it with
 * SendHMIEvenInfoMessage. Unparsable attribute text falls back to 0 or false rather than throwing.
 */
using System;
using System.Data;
using CommonFmkBusinessLib.FlatGrid;
using RENLAVO.SysDev.Architecture;
using FlatGridSetting = GUILibraryInterfaces.DataObjects.FlatGridModel.FlatGridSetting;
using ColumnSetting = GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnSetting;
using ColumnDisplayType = GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnDisplayType;
using GridGeneralSetting = GUILibraryInterfaces.DataObjects.FlatGridModel.GridGeneralSetting;
using FontStyle = GUILibraryInterfaces.DataObjects.FlatGridModel.FontStyle;
using AutoSizeMode = GUILibraryInterfaces.DataObjects.FlatGridModel.AutoSizeMode;
using Resizable = GUILibraryInterfaces.DataObjects.FlatGridModel.Resizable;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Model;
using UIMessagesLibrary.UISpecificMessages;

namespace ATH2xxSafetyMonitoringBusiness
{
    /// <summary>
    /// The base presenter for Safety Parameters grid.
    /// </summary>
    public abstract class SafetyParametersBaseBusinessPresenter : FlatGridBusinessPresenter
    {
        /// <summary>
        /// Device brick Path.
        /// </summary>
        private const string _DEVICE_BRICK_PATH = "ATH2xx#" + "DEV#Drive#DeviceModule.DD.Device";

        /// <summary>
        /// Extra Data brick path.
        /// </summary>
        private const string _ENVIRONMENT_PM_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        #region Protected variables and constants

        /// <summary>
        /// Grid settings.
        /// </summary>
        protected const string _GRID_GENERAL_CONFIG = "GridGeneral";
        /// <summary>
        /// Configuration names looked up by derived presenters: each parameter of "Columns" becomes
        /// one column through SetColumAttributesToModel, and the "Grid" parameter of "GridGeneral"
        /// feeds SetGridAttributesToModel.
        /// </summary>
        protected const string _GRID_COLUMN_CONFIG = "Columns";
        protected const string _GRID_PARAM = "Grid";

        /// <summary>
        ///Synchronized Value Attribute Path.
        /// </summary>
        protected const string _SYNCHRONIZED_VALUE_ATTRIB_PATH = "MDL#Environment|" + "CFG#States|" + "CFG#ApplicativeStates" + "|" +
                                 "PRM" + @"#" + "Synchronized" + "|" + "ATB#value";

        /// <summary>
        /// Parameter group path.
        /// </summary>
        protected const string _PREMITIVE_SAFETY_PARAMETER_GROUP = "MonitoringDataSources.TVMonitoring.Safety";
        /// <summary>
        /// Device-model group read by the HVAC presenter; each non-null parameter in it becomes one
        /// grid row.
        /// </summary>
        protected const string _PREMITIVE_HVAC_FUNCTION_PARAMETER_GROUP = "MonitoringDataSources.TVMonitoring.HVACFunctionNode";
        protected const string _REGISTER_SAFETY_PARAMETER_GROUP = "MonitoringDataSources.TVMonitoring.SafetyRegisterParameters";
        /// <summary>
        /// Info id carried by the event that delivers a rebuilt DataTable to the view.
        /// </summary>
        protected const string _REFRESH_DATASOURCE = "REFRESH_DATASOURCE";

        #endregion

        #region Private variables and constants

        /// <summary>
        /// Attributes of the Grid parameter Custom
        /// </summary>
        private const string _MULTI_SELECTION_ATTRIB = "MultiSelection";
        /// <summary>
        /// Attribute ids that SetGridAttributesToModel reads from the "Grid" parameter; AsString is
        /// called on each GetAttribute result without a null check, so a null result would throw
        /// NullReferenceException there.
        /// </summary>
        private const string _SELECTION_MODE_ATTRIB = "SelectionMode";
        private const string _ROW_HEADERS_VISIBLE_ATTRIB = "RowHeadersVisible";
        private const string _DEFAULT_BACKCOLOR_ATTRIB = "DefaultBackColor";
        private const string _DEFAULT_FORECOLOR_ATTRIB = "DefaultForeColor";
        private const string _DEFAULT_SELECTION_BACKCOLOR_ATTRIB = "DefaultSelectionBackColor";
        private const string _DEFAULT_SELECTION_FORECOLOR_ATTRIB = "DefaultSelectionForeColor";
        private const string _DEFAULT_FONTFAMILY_ATTRIB = "DefaultFontFamily";
        private const string _DEFAULT_FONTSIZE_ATTRIB = "DefaultFontSize";
        private const string _COLHEADER_BACKCOLOR_ATTRIB = "ColHeaderBackColor";
        private const string _COLHEADER_FORECOLOR_ATTRIB = "ColHeaderForeColor";
        private const string _COLHEADER_FONTFAMILY_ATTRIB = "ColHeaderFontFamily";
        private const string _COLHEADER_FONTSIZE_ATTRIB = "ColHeaderFontSize";
        private const string _COLHEADER_FONTSTYLE_ATTRIB = "ColHeaderFontStyle";
        private const string _ALTERNATE_BACKCOLOR_ATTRIB = "AlternateBackColor";
        private const string _OPTIMIZED_ROOT_DATASOURCE_ID_ATTRIB = "OptimizedRootDataSourceId";
        private const string _READ_ONLY_ATTRIB = "ReadOnly";

        /// <summary>
        /// Attributes of the grid columns configuration custom
        /// </summary>
        private const string _LABLE_ATTRIB = "Label";
        /// <summary>
        /// Attribute ids read from each column parameter by SetColumAttributesToModel; Label
        /// becomes the DataColumn name in the HVAC grid table.
        /// </summary>
        private const string _COLINDEX_ATTRIB = "ColIndex";
        private const string _VISIBLE_ATTRIB = "Visible";
        private const string _RESIZEABLE_ATTRIB = "Resizeable";
        private const string _COLUMN_DISPLAY_TYPE_ATTRIB = "ColumnDisplayType";
        private const string _IS_SORTABLE_ATTRIB = "IsSortable";
        private const string _AUTO_SIZE_MODE_ATTRIB = "AutoSizeMode";
        private const string _FILL_WEIGHT_ATTRIB = "FillWeight";
        private const string _WIDTH_ATTRIB = "Width";

        #endregion

        /// <summary>
        /// Contains the flat grid data.
        /// </summary>
        protected FlatGridSetting flatGridSetting;

        /// <summary>
        /// Rebuilds the grid table after synchronization and returns it; the HVAC implementation
        /// also stores it in flatGridSetting.GridData, so later settings requests see the fresh
        /// rows.
        /// </summary>
        protected abstract DataTable ReloadGridData();

        /// <summary>
        /// Sends a value to the view as an event; the base class calls it with _REFRESH_DATASOURCE
        /// and the table returned by ReloadGridData.
        /// </summary>
        protected abstract void SendHMIEvenInfoMessage(string infoId, object evenData);

        /// <summary>
        /// Resolved on every read, not cached: first the device brick at a fixed "ATH2xx#"-prefixed
        /// path (unlike ExtraDataPM, which uses kernel.DomainId), then that brick's
        /// "DeviceParameters" model. Null when there is no kernel or no device brick.
        /// </summary>
        protected IModel DeviceModel
        {
            get
            {
                IModel model = null;
                if (kernel != null)
                {
                    DeviceBrick deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(_DEVICE_BRICK_PATH);
                    if (deviceBrick != null)
                    {
                        model = deviceBrick.ParametersManager.GetModel("DeviceParameters");
                    }
                }
                return model;
            }
        }

        /// <summary>
        /// Resolved on every read by appending a path that starts with '#' to kernel.DomainId, e.g.
        /// "D1" gives "D1#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel"; the
        /// as-cast yields null if the element is missing or is not a ParametersManagerBrick.
        /// </summary>
        protected ParametersManagerBrick ExtraDataPM
        {
            get
            {
                ParametersManagerBrick extraData = null;
                if (kernel != null)
                {
                    extraData = kernel.ElementsProvider.GetElement(kernel.DomainId + _ENVIRONMENT_PM_PATH) as ParametersManagerBrick;
                }
                return extraData;
            }
        }

        /// <summary>
        /// Retrieve attribute value as UInt16.
        /// </summary>
        /// <param name="gridParameter">Grid parameter.</param>
        /// <param name="attribId">attribute id to be retrieved.</param>
        /// <returns>Attribute value as UInt16.</returns>
        public UInt16 GetUInt16AttributeValue(IParameter gridParameter, string attribId)
        {
            UInt16 atrib = 0;
            if (gridParameter != null)
            {
                // TryParse leaves atrib at 0 on failure, so "abc", "-1" or "70000" (above
                // UInt16.MaxValue, 65535) all give 0; a null parameter also gives 0.
                UInt16.TryParse(gridParameter.GetAttribute(attribId).AsString(), out atrib);
            }
            return atrib;
        }

        /// <summary>
        /// Retrieve attribute value as Int32.
        /// </summary>
        /// <param name="gridParameter">Grid parameter.</param>
        /// <param name="attribId">attribute id to be retrieved.</param>
        /// <returns>Attribute value as Int32.</returns>
        public Int32 GetInt320AttributeValue(IParameter gridParameter, string attribId)
        {
            Int32 atrib = 0;
            if (gridParameter != null)
            {
                // Same fallback as the UInt16 reader: "12" gives 12, but "1.5" gives 0 because the
                // default integer style rejects decimals, and "3000000000" gives 0 because it
                // overflows Int32.
                Int32.TryParse(gridParameter.GetAttribute(attribId).AsString(), out atrib);
            }
            return atrib;
        }

        /// <summary>
        /// Retrieve attribute value as boolean.
        /// </summary>
        /// <param name="gridParameter">Grid parameter.</param>
        /// <param name="attribId">attribute id to be retrieved.</param>
        /// <returns>Attribute value as boolean.</returns>
        public bool GetBooleanAttributeValue(IParameter gridParameter, string attribId)
        {
            bool atrib = false;
            if (gridParameter != null)
            {
                // Boolean.TryParse accepts only "True" or "False" in any case, with surrounding
                // whitespace allowed; "1" or "yes" give false, the same as a null parameter.
                Boolean.TryParse(gridParameter.GetAttribute(attribId).AsString(), out atrib);
            }
            return atrib;
        }

        /// <summary>
        /// Retrieve attribute value as Enum UInt16.
        /// </summary>
        /// <param name="gridParameter">Grid parameter.</param>
        /// <param name="attribId">attribute id to be retrieved.</param>
        /// <returns>Attribute value as Enum UInt16.</returns>
        public UInt16 GetEnumAttributeCodeValue(IParameter gridParameter, string attribId)
        {
            UInt16 atrib = 0;
            if (gridParameter != null)
            {
                // Only an EnumAttribute<UInt16> is handled; any other attribute type gives 0.
                EnumAttribute<UInt16> enumAtrib = gridParameter.GetAttribute(attribId) as EnumAttribute<UInt16>;
                if (enumAtrib != null)
                {
                    // The attribute's string is treated as an enumeration code; the enum data type
                    // maps that code to its value, and the value's text is parsed as the result.
                    // If the data type is not EnumType<UInt16>, the ?. yields null, TryParse fails
                    // and 0 is returned.
                    UInt16.TryParse(((enumAtrib.DataType as EnumType<UInt16>)?.GetValueByCode(enumAtrib.AsString()).AsString()), out atrib);
                }
            }
            return atrib;
        }

        /// <summary>
        /// Sets grid general settings attributes to the model.
        /// </summary>
        /// <param name="gridParameter">Grid parameter.</param>
        /// <returns>Grid General setting model.</returns>
        public GridGeneralSetting SetGridAttributesToModel(IParameter gridParameter)
        {
            GridGeneralSetting gridGeneralSetting = null;
            // A null parameter yields null rather than a default object, for example when the HVAC
            // presenter's Find matches no "Grid" parameter.
            if (gridParameter != null)
            {
                gridGeneralSetting = new GridGeneralSetting();
                gridGeneralSetting.MultiSelection = GetBooleanAttributeValue(gridParameter, _MULTI_SELECTION_ATTRIB);
                // Enum-typed settings receive the number behind the configured code;
                // ColHeaderFontStyle below casts that number straight to FontStyle, so the
                // configured values must follow FontStyle's numbering.
                gridGeneralSetting.SelectionMode = GetEnumAttributeCodeValue(gridParameter, _SELECTION_MODE_ATTRIB);
                gridGeneralSetting.RowHeadersVisible = GetBooleanAttributeValue(gridParameter, _ROW_HEADERS_VISIBLE_ATTRIB);
                gridGeneralSetting.DefaultBackColor = gridParameter.GetAttribute(_DEFAULT_BACKCOLOR_ATTRIB).AsString();
                gridGeneralSetting.DefaultForeColor = gridParameter.GetAttribute(_DEFAULT_FORECOLOR_ATTRIB).AsString();
                gridGeneralSetting.DefaultSelectionBackColor = gridParameter.GetAttribute(_DEFAULT_SELECTION_BACKCOLOR_ATTRIB).AsString();
                gridGeneralSetting.DefaultSelectionForeColor = gridParameter.GetAttribute(_DEFAULT_SELECTION_FORECOLOR_ATTRIB).AsString();
                gridGeneralSetting.DefaultFontFamily = gridParameter.GetAttribute(_DEFAULT_FONTFAMILY_ATTRIB).AsString();
                gridGeneralSetting.DefaultFontSize = GetUInt16AttributeValue(gridParameter, _DEFAULT_FONTSIZE_ATTRIB);
                gridGeneralSetting.ColHeaderBackColor = gridParameter.GetAttribute(_COLHEADER_BACKCOLOR_ATTRIB).AsString();
                gridGeneralSetting.ColHeaderForeColor = gridParameter.GetAttribute(_COLHEADER_FORECOLOR_ATTRIB).AsString();
                gridGeneralSetting.ColHeaderFontFamily = gridParameter.GetAttribute(_COLHEADER_FONTFAMILY_ATTRIB).AsString();
                gridGeneralSetting.ColHeaderFontSize = GetUInt16AttributeValue(gridParameter, _COLHEADER_FONTSIZE_ATTRIB);
                gridGeneralSetting.ColHeaderFontStyle = (FontStyle)GetEnumAttributeCodeValue(gridParameter, _COLHEADER_FONTSTYLE_ATTRIB);
                gridGeneralSetting.AlternateBackColor = gridParameter.GetAttribute(_ALTERNATE_BACKCOLOR_ATTRIB).AsString();
                gridGeneralSetting.ReadOnly = GetBooleanAttributeValue(gridParameter, _READ_ONLY_ATTRIB);
            }
            return gridGeneralSetting;
        }

        /// <summary>
        /// Sets the column attribute to the model.
        /// </summary>
        /// <param name="columnParameter">column parameter.</param>
        /// <returns>Column settings attribute.</returns>
        public ColumnSetting SetColumAttributesToModel(IParameter columnParameter)
        {
            // Unlike SetGridAttributesToModel there is no null check, so columnParameter must be
            // non-null. Each call returns a new ColumnSetting in which unparsable numbers are 0
            // and unparsable flags are false.
            ColumnSetting columnSetting = new ColumnSetting();
            // The HVAC presenter adds rows positionally as mnemo, long label, value, so the
            // "Columns" configuration must list its columns in that order; Label only names them.
            columnSetting.Label = columnParameter.GetAttribute(_LABLE_ATTRIB).AsString();
            columnSetting.ColIndex = GetInt320AttributeValue(columnParameter, _COLINDEX_ATTRIB);
            columnSetting.ReadOnly = GetBooleanAttributeValue(columnParameter, _READ_ONLY_ATTRIB);
            columnSetting.Visible = GetBooleanAttributeValue(columnParameter, _VISIBLE_ATTRIB);
            columnSetting.Resizeable = (Resizable)GetEnumAttributeCodeValue(columnParameter, _RESIZEABLE_ATTRIB);
            // Enum numbers are cast directly to Resizable, ColumnDisplayType and AutoSizeMode; a
            // number with no matching member is kept as an undefined enum value, not rejected.
            columnSetting.ColumnDisplayType = (ColumnDisplayType)GetEnumAttributeCodeValue(columnParameter, _COLUMN_DISPLAY_TYPE_ATTRIB);
            columnSetting.IsSortable = GetBooleanAttributeValue(columnParameter, _IS_SORTABLE_ATTRIB);
            columnSetting.AutoSizeMode = (AutoSizeMode)GetEnumAttributeCodeValue(columnParameter, _AUTO_SIZE_MODE_ATTRIB);
            columnSetting.FillWeight = GetInt320AttributeValue(columnParameter, _FILL_WEIGHT_ATTRIB);
            columnSetting.Width = GetInt320AttributeValue(columnParameter, _WIDTH_ATTRIB);
            return columnSetting;
        }

        /// <summary>
        /// Subscribe to the value change of Synchronized.
        /// </summary>
        protected void SubscribeToSynchronizedValueChange()
        {
            // ExtraDataPM performs a fresh lookup on each access. If it or the Synchronized
            // attribute cannot be resolved, no handler is attached and synchronization never
            // refreshes the grid.
            if (ExtraDataPM != null)
            {
                IAttribute synchronizedValueAttribute = ExtraDataPM.GetElement(_SYNCHRONIZED_VALUE_ATTRIB_PATH) as IAttribute;
                if (synchronizedValueAttribute != null)
                {
                    // Each call adds another handler, so calling this more than once runs the
                    // reload and send once per subscription for every change.
                    synchronizedValueAttribute.ValueChanged += SynchronizedValueAttribute_ValueChanged;
                }
            }
        }

        /// <summary>
        /// A callback for the synchronized value attribute.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="attribute">Attribute value which is changed.</param>
        protected void SynchronizedValueAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // Only the exact, case-sensitive text "YES" triggers a refresh; any other value is
            // ignored.
            if (attribute != null && attribute.AsString() == "YES")
            {
                // The reload runs before the send so that the event carries the freshly rebuilt
                // table.
                DataTable dataTable = ReloadGridData();
                SendHMIEvenInfoMessage(_REFRESH_DATASOURCE, dataTable);
            }
        }
    }
}
