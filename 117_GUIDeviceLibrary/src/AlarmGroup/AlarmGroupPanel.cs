using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ExtGUILibrary.Panels;
using ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping;
using GUILibraryInterfaces.UIPresenter;
using ParametersManager.Architecture;
using ArchitectureLayer.Architecture;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using System.Text;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Model;

namespace GUIDeviceLibrary.AlarmGroup
{
    /****************************************************************************/
    /**COMMENT: Alarm group panel.                                             **/
    /****************************************************************************/
    public partial class AlarmGroupPanel : GridPanel
    {
        /// <summary>
        /// Property name sent by the HMI to enable or disable the whole panel.
        /// </summary>
        private const string _EDITING_MODE = "EDITING_MODE";
        /// <summary>
        /// Keyed by parameter path "groupPath|PRM#localId". The key is matched against a cell's row
        /// id to colour data rows.
        /// </summary>
        private Dictionary<string, IExtendedAttribute> triggerAttributes = new Dictionary<string, IExtendedAttribute>();
        /// <summary>
        /// Keyed by attribute name of the WarningStatus parameter. The key is matched against
        /// column setting ids to colour column headers.
        /// </summary>
        private Dictionary<string, IExtendedAttribute> warningStatusAttributes = new Dictionary<string, IExtendedAttribute>();

        /// <summary>
        /// False until the first model subscription. It tells UpdatePropertyValue whether old
        /// handlers must be removed first.
        /// </summary>
        private bool initializationDone;

        private IModel devicePM;

        private string alarmGridPath;

        private const string CONDITION_TRIGGER_ATB_NAME = "ConditionTrigger";
        private const string WARNING_STATUS_PARAMETER = "WarningStatus";

        #region Constructors.
        /// <summary>
        /// AlarmGroupPanel constructor
        /// </summary>
        public AlarmGroupPanel() : base()
        {
            InitializeComponent();
            // Styles are computed on every cell query, so the trigger state is read live rather
            // than cached.
            this.Grid.QueryCellStyleInfo += Grid_QueryCellStyleInfo;
        }
        #endregion

        #region Public methods.
        /// <summary>
        /// Unload the panel
        /// </summary>
        public override void Unload()
        {
            // Handlers are detached before the dictionaries are cleared and nulled, because
            // UnsubscribeTriggers walks those dictionaries.
            this.Grid.QueryCellStyleInfo -= Grid_QueryCellStyleInfo;

            UnsubscribeTriggers();

            initializationDone = false;
            triggerAttributes.Clear();
            warningStatusAttributes.Clear();

            triggerAttributes = null;
            warningStatusAttributes = null;

            this.devicePM = null;

            base.Unload();
        }


        /// <summary>
        /// Called by Ihm to set the value of one property of the panel
        /// </summary>
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);

            // EDITING_MODE property
            if (propertyName == _EDITING_MODE)
            {
                // propertyValue must be a bool for this property, or the cast throws.
                this.Enabled = (bool)propertyValue;
            }
        }

        /// <summary>Update the value of a property given its name.</summary>
        public override bool UpdatePropertyValue(string propertyName, object propertyValue)
        {
            if (propertyName == "DATA_SOURCE_PMPORT_MODELID")
            {
                // The value must be a KeyValuePair of port and model id, or the cast throws.
                KeyValuePair<IParametersManagerPort, string> pv = (KeyValuePair<IParametersManagerPort, string>)(propertyValue);

                if (pv.Key != null && !String.IsNullOrEmpty(pv.Value))
                {
                    this.devicePM = pv.Key.GetModel(pv.Value);

                    // Don't do it first time because WarningStatus parameter will be empty.
                    if (initializationDone)
                        UnsubscribeTriggers();

                    // Dictionary.Add throws on duplicate keys, so the dictionaries must be empty
                    // before subscribing. Unsubscribing first ensures that on every later model
                    // change.
                    SubscribeTriggers(this.devicePM);

                    initializationDone = true;
                }
            }

            bool value = base.UpdatePropertyValue(propertyName, propertyValue);

            if (propertyName == "DATA_SOURCE_DATASET")
            {
                // Runs after the base update has applied the dataset. The WarningStatus row is not
                // shown as a row; its bits colour the column headers instead.
                this.Grid.HideRow(WARNING_STATUS_PARAMETER);
                this.Grid.TableOptions.AllowSortColumns = false;
            }

            return value;
        }
        #endregion

        #region Protected methods.
        /// <summary>
        /// Called to subscribe triggers.
        /// </summary>
        /// <param name="devicePM">Device parameter model to find triggers.</param>
        virtual protected void SubscribeTriggers(IModel devicePM)
        {
            // The grid's root data source id must name a group in the model. The result is used
            // without a null check.
            IGroup alarmGroup = devicePM.GetGroup(this.Grid.GridSetting.OptimizedRootDataSourceId);
            this.alarmGridPath = alarmGroup.Path;

            foreach (KeyValuePair<string, IParameter> parameterItem in alarmGroup.GetParametersByLocalId())
            {
                BooleanAttribute ConditionTriggerAttribute = parameterItem.Value.GetAttribute(CONDITION_TRIGGER_ATB_NAME) as BooleanAttribute;

                if (ConditionTriggerAttribute != null)
                {
                    // Builds the same format the grid uses as row id. For example, group path "G"
                    // and local id "P1" give "G|PRM#P1".
                    StringBuilder parameterConditionTriggerPath = new StringBuilder();
                    parameterConditionTriggerPath.Append(alarmGroup.Path);
                    parameterConditionTriggerPath.Append("|");
                    parameterConditionTriggerPath.Append("PRM");
                    parameterConditionTriggerPath.Append("#");
                    parameterConditionTriggerPath.Append(parameterItem.Key);

                    // Only parameters carrying a BooleanAttribute named ConditionTrigger are
                    // tracked.
                    ConditionTriggerAttribute.ValueChanged += OnTrigger_ValueChanged;

                    this.triggerAttributes.Add(parameterConditionTriggerPath.ToString(), ConditionTriggerAttribute);
                }
            }            

            // The group must contain a WarningStatus parameter. Each of its attributes is one
            // warning bit.
            Dictionary<string, IExtendedAttribute> warningStatusBitAttributes = alarmGroup.GetParameter(WARNING_STATUS_PARAMETER).GetAttributes();

            if (warningStatusBitAttributes != null)
            {
                foreach (KeyValuePair<string, IExtendedAttribute> warningStatusBitItem in warningStatusBitAttributes)
                {
                    this.warningStatusAttributes.Add(warningStatusBitItem.Key, warningStatusBitItem.Value);
                    // Warning bits and triggers share one handler, which repaints the grid.
                    warningStatusBitItem.Value.ValueChanged += OnTrigger_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Called to unsubscribe triggers.
        /// </summary>
        virtual protected void UnsubscribeTriggers()
        {
            foreach (KeyValuePair<string, IExtendedAttribute> pair in this.triggerAttributes)
            {
                pair.Value.ValueChanged -= OnTrigger_ValueChanged;
            }

            this.triggerAttributes.Clear();

            foreach (KeyValuePair<string, IExtendedAttribute> pair in this.warningStatusAttributes)
            {
                pair.Value.ValueChanged -= OnTrigger_ValueChanged;
            }

            this.warningStatusAttributes.Clear();
        }

        /// <summary>
        /// When grid is queried for cell styles calcule condition if any condition for the given cell style is met.
        /// </summary>
        /// <param name="sender">Sender cell.</param>
        /// <param name="e">Cell parameters.</param>
        virtual protected void Grid_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                CellDescriptor descriptor = this.Grid.GetCell(e.TableCellIdentity);

                // Data cells
                if (descriptor != null)
                {
                    // Special cells.
                    if (this.triggerAttributes.ContainsKey(descriptor.RowId))
                    {
                        // The row is shown in red bold while its trigger is true.
                        UpdateStyle(this.triggerAttributes[descriptor.RowId].AsBoolean(), e.Style);
                    }
                }
                // Column Headers
                else
                {
                    // If column header is within the binary status range.
                    if (IsWarningStatusColumnHeader(e.TableCellIdentity) && e.TableCellIdentity.ColIndex-1 >= 0 && e.TableCellIdentity.ColIndex - 1 < this.Grid.GridSetting.ColumnSettings.Count)
                    {
                        // ColIndex is one higher than the ColumnSettings index, and the checks
                        // above keep ColIndex-1 within range. For example, ColIndex 3 reads
                        // ColumnSettings[2].
                        string columnId = this.Grid.GridSetting.ColumnSettings[e.TableCellIdentity.ColIndex - 1].Id;

                        // If column is the corresponding warning status column header.
                        if (this.warningStatusAttributes.ContainsKey(columnId))
                        {
                            UpdateStyle(this.warningStatusAttributes[columnId].AsBoolean(), e.Style);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Called to determine if current column header belongs to the warning status bits range.
        /// </summary>
        /// <param name="cell">The cell identitity.</param>
        /// <returns>True for warning column headers, false otherwise.</returns>
        virtual protected bool IsWarningStatusColumnHeader(GridTableCellStyleInfoIdentity cell)
        {
            bool isWarningStatusColumnHeader = false;

            // The header is row 1, and the warning bits are taken to be the last N columns, where
            // N is the number of warning attributes. For example, 10 columns and 4 bits accept
            // ColIndex 6 to 10.
            if (cell.RowIndex == 1 &&
                cell.ColIndex >= this.Grid.GridSetting.ColumnSettings.Count - this.warningStatusAttributes.Count &&
                cell.ColIndex <= this.Grid.GridSetting.ColumnSettings.Count)
            {
                isWarningStatusColumnHeader = true;
            }

            return isWarningStatusColumnHeader;
        }

        /// <summary>
        /// Called to update the cell style.
        /// </summary>
        /// <param name="state">Condition state.</param>
        /// <param name="style">Cell style.</param>
        virtual protected void UpdateStyle(bool state, GridTableCellStyleInfo style)
        {
            // Both branches set colour and font, so a cell returns to normal when its condition
            // clears.
            if (state)
            {
                style.TextColor = Color.Red;
                style.Font.FontStyle = FontStyle.Bold;
            }
            else
            {
                style.TextColor = Color.Black;
                style.Font.FontStyle = FontStyle.Regular;
            }
        }

        /// <summary>
        /// Called when any trigger has been modified.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="attribute">Modified attribute.</param>
        virtual protected void OnTrigger_ValueChanged(object sender, IAttribute attribute)
        {
            // The grid has a bug that causes it to not repaint if not all colors of cells in the same row are the same.
            // To workaround this problem, grid is repainted when any trigger has modified the state.
            this.Grid.Visible = false;
            this.Grid.Refresh();
            this.Grid.Visible = true;
        }
        #endregion
    }
}
