using System;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Architecture;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using RENLAVO.SysDev.Architecture;
using System.Data;

namespace ATV320SafetyMonitoringBusiness
{
    /// <summary>
    /// Base for the safety grid presenters. It reads grid and column layout from configuration
    /// attributes, looks up the device and extra-data parameter bricks, and reloads the grid when
    /// the device reports it is synchronized.
    /// </summary>
    public abstract class SafetyParametersBaseBusinessPresenter : CommonFmkBusinessLib.FlatGrid.FlatGridBusinessPresenter
    {
        /// <summary>
        /// Brick containing related to device, generaly config and the parameters
        /// </summary>
        private const string _DEVICE_BRICK_PATH = "ATV320#DEV#Drive#DeviceModule.DD.Device";

        /// <summary>
        /// Brick containing HMI configs and the HMI parameter values
        /// </summary>
        private const string _ENVIRONMENT_PM_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        /// <summary>
        /// Configuration group for general settings for the grig
        /// </summary>
        protected const string _GRID_GENERAL_CONFIG = "GridGeneral";

        /// <summary>
        /// Configuration group for Column settings for grid
        /// </summary>
        protected const string _GRID_COLUMN_CONFIG = "Columns";

        /// <summary>
        /// Paramter group for grid settings
        /// </summary>
        protected const string _GRID_PARAM = "Grid";

        /// <summary>
        /// Attributes path to listen synchronized value change
        /// </summary>
        protected const string _SYNCHRONIZED_VALUE_ATTRIB_PATH ="MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// path to premitive safety parameters
        /// </summary>
        protected const string _PREMITIVE_SAFETY_PARAMETER_GROUP = "MonitoringDataSources.TVMonitoring.Safety";

        /// <summary>
        /// path to register safety parameters
        /// </summary>
        protected const string _REGISTER_SAFETY_PARAMETER_GROUP = "MonitoringDataSources.TVMonitoring.SafetyRegisterParameters";

        /// <summary>
        /// Refresh data source event
        /// </summary>
        protected const string _REFRESH_DATASOURCE = "REFRESH_DATASOURCE";

        #region Config Attribute ID's
        
        private const string _MULTI_SELECTION_ATTRIB = "MultiSelection";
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
        private const string _LABLE_ATTRIB = "Label";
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
        /// Instance shared by all clients
        /// </summary>
        protected FlatGridSetting flatGridSetting;

        #region Properties
        /// <summary>
        /// Property to fetch device model to read safety parameter values
        /// </summary>
        protected IModel DeviceModel
        {
            get
            {
                IModel iModel = null;

                // Each access looks the brick up again and returns null when there is no kernel or
                // no drive brick, so callers must handle null.
                if (kernel != null)
                {
                    // Unlike ExtraDataPM, this path is absolute and is not prefixed with
                    // kernel.DomainId.
                    IDeviceBrick drive = kernel.ElementsProvider.GetElement<DeviceBrick>(_DEVICE_BRICK_PATH);

                    if (drive != null)
                    {
                        iModel = drive.ParametersManager.GetModel("DeviceParameters");
                    }
                }

                return iModel;
            }
        }

        /// <summary>
        /// Parameter model to read HMI additional info like synchronized parameter , user level info etc.
        /// </summary>
        protected ParametersManager.Architecture.ParametersManagerBrick ExtraDataPM
        {
            // Each access performs a new lookup, so repeated reads in one method repeat the
            // search.
            get
            {
                ParametersManagerBrick extraDataPM = null;

                if (kernel != null)
                {
                    // The path constant starts with "#", so appending it to DomainId gives
                    // "<domain>#SystemDeviceModule#...". Because of the "as" cast, a brick of
                    // another type gives null.
                    extraDataPM = kernel.ElementsProvider.GetElement(kernel.DomainId + _ENVIRONMENT_PM_PATH) as ParametersManagerBrick;
                }

                return extraDataPM;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// this method returns converted value for UInt16 type attribute.
        /// </summary>
        /// <param name="gridParameter"></param>
        /// <param name="attribId"></param>
        /// <returns></returns>
        public ushort GetUInt16AttributeValue(IParameter gridParameter, string attribId)
        {
            ushort retVal = 0;
            if (gridParameter != null)
            {
                ushort.TryParse(gridParameter.GetAttribute(attribId).AsString(), out retVal);
            }

            return retVal;
        }

        /// <summary>
        /// this method return converted value for Integer32 attribute type.
        /// </summary>
        /// <param name="gridParameter"></param>
        /// <param name="attribId"></param>
        /// <returns></returns>
        public int GetInt320AttributeValue(IParameter gridParameter, string attribId)
        {
            int retVal = 0;
            if (gridParameter != null)
            {
                Int32.TryParse(gridParameter.GetAttribute(attribId).AsString(), out retVal);
            }
            return retVal;
        }

        /// <summary>
        /// this method returns converted value for boolean type attribute.
        /// </summary>
        /// <param name="gridParameter"></param>
        /// <param name="attribId"></param>
        /// <returns></returns>
        public bool GetBooleanAttributeValue(IParameter gridParameter, string attribId)
        {
            bool retVal = false;
            if (gridParameter != null)
            {
                Boolean.TryParse(gridParameter.GetAttribute(attribId).AsString(), out retVal);
            }
            return retVal;
        }

        /// <summary>
        /// this method returns converted value for Enum type attribute.
        /// </summary>
        /// <param name="gridParameter"></param>
        /// <param name="attribId"></param>
        /// <returns></returns>
        public ushort GetEnumAttributeCodeValue(IParameter gridParameter, string attribId)
        {
            ushort retVal = 0;

            if (gridParameter != null)
            {
                EnumAttribute<ushort> enumAttrib = gridParameter.GetAttribute(attribId) as EnumAttribute<ushort>;

                if (enumAttrib != null)
                {
                    UInt16.TryParse((enumAttrib.DataType as ParametersManager.Descriptors.DataTypes.Enums.EnumType<ushort>)
                                        ?.GetValueByCode(enumAttrib.AsString()).AsString(), out retVal); 
                }
            }

            return retVal;
        }

        /// <summary>
        /// This method populate grid seting data through attributes fetched from parameter mananger
        /// </summary>
        /// <param name="gridParameter"></param>
        /// <returns></returns>
        public GridGeneralSetting SetGridAttributesToModel(IParameter gridParameter)
        {
            GridGeneralSetting gridGeneralSetting = null;

            if (gridParameter != null)
            {
                gridGeneralSetting = new GridGeneralSetting();

                gridGeneralSetting.MultiSelection = GetBooleanAttributeValue(gridParameter, _MULTI_SELECTION_ATTRIB);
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
                // The parsed enum value is cast straight to FontStyle, so the configuration must
                // use that enum's numeric values.
                gridGeneralSetting.ColHeaderFontStyle = (FontStyle)GetEnumAttributeCodeValue(gridParameter, _COLHEADER_FONTSTYLE_ATTRIB);
                gridGeneralSetting.AlternateBackColor = gridParameter.GetAttribute(_ALTERNATE_BACKCOLOR_ATTRIB).AsString();
                gridGeneralSetting.ReadOnly = GetBooleanAttributeValue(gridParameter, _READ_ONLY_ATTRIB);
            }

            return gridGeneralSetting;
        }

        /// <summary>
        /// This method populate column setting data through attributes fetched from parameter mananger
        /// </summary>
        /// <param name="columnParameter"></param>
        /// <returns></returns>
        public ColumnSetting SetColumAttributesToModel(IParameter columnParameter)
        {
            ColumnSetting colGeneralSetting = new ColumnSetting();
            colGeneralSetting.Label = columnParameter.GetAttribute(_LABLE_ATTRIB).AsString();
            colGeneralSetting.ColIndex = GetInt320AttributeValue(columnParameter, _COLINDEX_ATTRIB);
            
            colGeneralSetting.ReadOnly = GetBooleanAttributeValue(columnParameter, _READ_ONLY_ATTRIB);
            colGeneralSetting.Visible = GetBooleanAttributeValue(columnParameter, _VISIBLE_ATTRIB);
            // These casts keep the parsed number unchecked, so undefined codes pass through as
            // enum values no member matches.
            colGeneralSetting.Resizeable = (GUILibraryInterfaces.DataObjects.FlatGridModel.Resizable)GetEnumAttributeCodeValue(columnParameter, _RESIZEABLE_ATTRIB);
            colGeneralSetting.ColumnDisplayType = (GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnDisplayType)GetEnumAttributeCodeValue(columnParameter, _COLUMN_DISPLAY_TYPE_ATTRIB);
            colGeneralSetting.IsSortable = GetBooleanAttributeValue(columnParameter, _IS_SORTABLE_ATTRIB);
            colGeneralSetting.AutoSizeMode = (GUILibraryInterfaces.DataObjects.FlatGridModel.AutoSizeMode)GetEnumAttributeCodeValue(columnParameter, _AUTO_SIZE_MODE_ATTRIB);
            colGeneralSetting.FillWeight = GetInt320AttributeValue(columnParameter, _FILL_WEIGHT_ATTRIB);
            colGeneralSetting.Width = GetInt320AttributeValue(columnParameter, _WIDTH_ATTRIB);

            return colGeneralSetting;
        }
        #endregion
        
        #region SubFunctions Helping Noitify HMI For Refresh Data

        /// <summary>
        /// Subscribe to value chnaged attribute of synchronized value to notify UI to refresh data
        /// </summary>
        protected void SubscribeToSynchronizedValueChange()
        {
            if (ExtraDataPM != null)
            {
                // ExtraDataPM is resolved a second time here, so the brick is looked up twice.
                IAttribute synchronizedAttribute = ExtraDataPM.GetElement(_SYNCHRONIZED_VALUE_ATTRIB_PATH) as IAttribute;

                if (synchronizedAttribute != null)
                {
                    synchronizedAttribute.ValueChanged += new IAttributeValueChangedHandler(SynchronizedValueAttribute_ValueChanged);
                } 
            }
        }

        /// <summary>
        /// Synchronized value attribute value has changes subscribed in loal device so 
        /// reload the grid data and notify HMI to update data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        protected void SynchronizedValueAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // The check is an exact, case-sensitive match on "YES", so transitions to any other
            // value are ignored.
            if (attribute != null && attribute.AsString() == "YES")
            {
                DataTable _flatGridData = ReloadGridData();
                // Sending infoid=REFRESH_DATASOURCE and eventData = datatable to UI to update
                SendHMIEvenInfoMessage(_REFRESH_DATASOURCE, _flatGridData);
            }
        }

        /// <summary>
        /// Need to implement for datasource reload from current brick 
        /// becuse data can be diffrent for each type of grid in specific implemntations
        /// </summary>
        /// <returns></returns>
        protected abstract DataTable ReloadGridData();

        /// <summary>
        /// This method is called to notify UI that some data to be refreshed
        /// </summary>
        /// <param name="infoId"></param>
        /// <param name="evenData"></param>
        protected abstract void SendHMIEvenInfoMessage(string infoId, object evenData);
        
        #endregion
    }
}
