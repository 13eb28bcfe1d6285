/*
 * Shows a port list as a grid of rows (port name, data type, virtual number, device parameter),
 * lets the user edit one row or every row, and hands the outcome back through Result[0] while
 * writing parameter choices into the device's RAM configuration. SetUserData unpacks the caller's
 * arguments, fills the grid through VirtPortElementToRow, computes the next free discrete and
 * analog numbers, records the numbers present at open time and loads the candidate parameter
 * lists. Clicking a Parameter cell fills the tree with candidates; double-click or Enter copies
 * the selected nodes into the cell as " | "-joined text, and the type combo resets number and
 * parameter when the type changes. ValidateDialog checks empty, duplicate, already-used and
 * out-of-range numbers, then ValidateParameterValues writes the cells into parameters; the shared
 * result flag decides whether CloseDialogBox really closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using AtvLogicDataProject.Config;
using AtvLogicDataProject.FunctionBlocks;
using AtvLogicMain.Properties;

using DD.FM;
using DD.FM.Architecture;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;

using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

using Syncfusion.Windows.Forms.Tools;

namespace AtvLogicMain.Hmi.Config
{
    /// <summary>
    /// Class that represents a Virtual Port Configuration dialog box
    /// </summary>
    public class ConfVirtualPort : PSDialogBoxStandard
    {
        /// <summary>
        /// Value that indicated if the current window is for input ports or for output ports
        /// </summary>
        private bool isInput;

        /// <summary>
        /// Read in SetUserData and handed back unchanged through Result[0] on cancel;
        /// RowToVirtPortElement also copies FbTypeName from the element at the same index, so grid
        /// rows and ListPortConfig entries must stay in the same order.
        /// </summary>
        private ConfVirtualPortData confport; //used to represent the confport data argument that is send to the dialogbox

        /// <summary>
        /// Supplies the NBDiscreteInputs, NBAnalogInputs, NBDiscreteOutputs and NBAnalogOutputs
        /// limits used when searching for the next free virtual number.
        /// </summary>
        private TargetParameters targetParameters;

        /// <summary>
        /// Set in SetUserData only when a configuration was passed; every error message of the
        /// dialog is shown through it.
        /// </summary>
        private FunctionsManagerBrick functionManager;

        /// <summary>
        /// Computed once by UpdateNextPossibleAnalogAndDescretePortNumbers and written into the
        /// Number cell when a row's type is switched to Discrete in the combo box.
        /// </summary>
        private int nextDescretePortVirtualNumber; //used to keep track of the next available descrete virtual port number

        /// <summary>
        /// Same as the discrete counterpart, written into the Number cell when a row's type is
        /// switched to Analogic.
        /// </summary>
        private int nextAnalogPortVirtualNumber; //used to keep track of the next available analog virtual port number

        /// <summary>
        /// Created in SetUserData, attached to each combo editing control in
        /// dataGrid_EditingControlShowing and set to null by UnregisterEvents.
        /// </summary>
        private EventHandler comboBoxSelecteDelegate; //Used to keep reference to the event handler

        /// <summary>
        /// the position where the new port should be added
        /// </summary>
        private int indexwork = -1;

        /// <summary>
        /// Number passed by the caller for the edited rows; shown in their Number cell and put back
        /// when the combo returns to the row's original type.
        /// </summary>
        private int portNumberValue;

        /// <summary>
        /// Data type text of the current row when the dialog opened; CellClick and the combo
        /// handler compare against it to detect a row returning to its original type.
        /// </summary>
        private string selectedDataType = Resources.NotImplemented;

        /// <summary>
        /// Numbers already taken per port kind, supplied by the caller as userData[5];
        /// IsPortIdAllowed and the forward skip in UpdateNextPossibleAnalogAndDescretePortNumbers
        /// consult it, the latter indexing all four kinds directly.
        /// </summary>
        private Dictionary<FunctionBlockParamType, List<int>> usedPorts;
        /// <summary>
        /// Numbers present in the grid at open time, per kind; CheckPortsValidity skips the
        /// usedPorts test for these, so a row keeping its own existing number is not refused as
        /// already used.
        /// </summary>
        private Dictionary<FunctionBlockParamType, List<int>> oldUsedPorts;

        /// <summary>
        /// Displayed allowed values of the IL01 Value attribute; these are the choices offered in
        /// the tree for a discrete input row.
        /// </summary>
        private IList<string> discreteInputParameterValues;

        /// <summary>
        /// "Id : Label" strings of every parameter whose allowed values contain OL01; these are the
        /// parameters a discrete output row can drive.
        /// </summary>
        private IList<string> discreteOutputParametersValues;

        /// <summary>
        /// Displayed allowed values of the IA01 Value attribute, offered for analog input rows.
        /// </summary>
        private IList<string> analogInputParameterValues;

        /// <summary>
        /// "Id : Label" strings of every parameter whose allowed values contain OA01, offered for
        /// analog output rows.
        /// </summary>
        private IList<string> analogOutputParametersValues;

        /// <summary>
        /// Fetched once in GetAvailableParameters and reused; every parameter read and write of the
        /// dialog goes through it.
        /// </summary>
        private IConfiguration ramConfiguration;

        /// <summary>
        /// Last text committed to the current row's Parameter cell; CellClick and the combo handler
        /// put it back when the row returns to its original type.
        /// </summary>
        private string currentParameterValue;

        /// <summary>
        /// Parameter cell text of the current row at open time; for output rows
        /// ValidateParameterValues resets each parameter listed here that the new text no longer
        /// contains.
        /// </summary>
        private string oldParameterValue;

        /// <summary>
        /// Search text of the previous Find Next; a different text starts a new search in
        /// SearchTree.
        /// </summary>
        private string lastSearchedItem;

        /// <summary>
        /// Nodes matching the current search text, in tree order.
        /// </summary>
        private List<TreeNodeAdv> searchItems;

        /// <summary>
        /// Position in searchItems of the next match to show; SearchTree wraps it to 0 after the
        /// last match.
        /// </summary>
        private int lastSearchedItemIndex;

        /// <summary>
        /// Text colour that marks output parameters already assigned to other rows;
        /// parametersTreeViewAdv_BeforeSelect refuses nodes with this colour.
        /// </summary>
        private Color SelectedNodeColor = Color.Gray;

        /// <summary>
        /// Last item committed in the type combo; the Parameter cell is cleared only when a new
        /// commit differs from it.
        /// </summary>
        private string oldComboboxSelectedItem = Resources.NotImplemented;

        /// <summary>
        /// Matches the Name given to the Parameter column in InitializeComponent, so cells can be
        /// looked up by this name.
        /// </summary>
        private const string ParameterColumnName = "Parameter";

        /// <summary>
        /// Outcome of the last ValidateDialog; CloseDialogBox closes only while it is true, and
        /// BeforeClosing and CancelOrCloseDialog set it back to true.
        /// </summary>
        private bool result = true;

        private IContainer components;

        private DataGridView dataGrid;

        private Label lblSearch;

        private TextBox txtSearchBox;

        private Button btnFindNext;

        private TreeViewAdv parametersTreeViewAdv;

        /// <summary>
        /// Columns are added in the order Ports, Virtual, Number, Parameter, so the code indexes
        /// Cells[0] to Cells[3] and looks cells up by these Names interchangeably.
        /// </summary>
        private DataGridViewTextBoxColumn Ports;

        /// <summary>
        /// Its items are filled in the constructor as Discrete, Analogic, NotImplemented; the code
        /// relies on Items[0], Items[1] and Items[2] holding them in that order.
        /// </summary>
        private DataGridViewComboBoxColumn Virtual;

        private DataGridViewTextBoxColumn Number;

        private DataGridViewTextBoxColumn Parameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfVirtualPort" /> class.
        /// </summary>
        public ConfVirtualPort()
        {
            this.InitializeComponent();

            // InitializeComponent sets a fixed title, so the localized header texts and title are
            // applied afterwards.
            this.Ports.HeaderText = Resources.ConfVirtualPortPort;
            this.Virtual.HeaderText = Resources.ConfVirtualPortDataType;
            this.Number.HeaderText = Resources.ConfVirtualPortVirtualNumber;
            this.Title = Resources.ConfVirtualPortTitle;
            this.Parameter.HeaderText = Resources.ConfVirtualPortParameter;

            this.Dock = DockStyle.Fill;

            // The order added here defines the Items indexes 0, 1 and 2 that VirtPortElementToRow,
            // RowToVirtPortElement and DetermineFBType compare against.
            this.Virtual.Items.Clear();
            this.Virtual.Items.AddRange(
                new object[] { 
                    Resources.Discrete, 
                    Resources.Analogic, 
                    Resources.NotImplemented });

            // All four kinds are created up front so PopulateUsedVirtualPortIds can clear them and
            // CheckPortsValidity can index them without key checks.
            this.oldUsedPorts = new Dictionary<FunctionBlockParamType, List<int>>();
            oldUsedPorts.Add(FunctionBlockParamType.AnalogInput, new List<int>());
            oldUsedPorts.Add(FunctionBlockParamType.AnalogOutput, new List<int>());
            oldUsedPorts.Add(FunctionBlockParamType.DiscreteInput, new List<int>());
            oldUsedPorts.Add(FunctionBlockParamType.DiscreteOutput, new List<int>());

            // Row positions double as indexes into ListPortConfig and give the port names, so
            // sorting is switched off for every column, including Virtual, which
            // InitializeComponent had set to automatic sorting.
            foreach (DataGridViewColumn column in this.dataGrid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Method that sets the user data for the dialog bow.
        /// </summary>
        /// <param name="userData">The user data</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // Reset first so that a missing or non-int userData[3] leaves 0 instead of the value
            // from an earlier call.
            this.portNumberValue = 0;

            //IMPORTANT: the order of element must be respsected
            if (userData[0] is int) { this.indexwork = (int)userData[0]; } //the index of the element to work on in the confport list.
            if (userData[1] is bool) { this.isInput = (bool)userData[1]; } //indicates if the ports are input ports
            if (userData[2] is ConfVirtualPortData) { this.confport = userData[2] as ConfVirtualPortData; } //the existing configuration
            if (userData[3] is int) { this.portNumberValue = (int)userData[3]; } //the port number
            // Needed later for the port number limits in
            // UpdateNextPossibleAnalogAndDescretePortNumbers.
            if (userData[4] is TargetParameters) { this.targetParameters = (TargetParameters)userData[4]; }
            // Cast with as: anything other than the expected dictionary leaves usedPorts null,
            // while the next-number search indexes it directly when a configuration was passed.
            this.usedPorts = userData[5] as Dictionary<FunctionBlockParamType, List<int>>;

            // Rows from an earlier call are removed before the new configuration is shown.
            this.dataGrid.Rows.Clear(); //clearing the entries from the datagridview

            if (this.confport != null)
            {
                // All rows are created at once so VirtPortElementToRow can address Rows[i]
                // directly.
                this.dataGrid.Rows.Add(this.confport.ListPortConfig.Count);
                for (int i = 0; i < this.confport.ListPortConfig.Count; i++)
                {
                    // Editable rows get the caller's port number, or the element's own Description
                    // when that number is -1; with indexwork -1 every row is editable, otherwise
                    // only row indexwork is and the rest become read-only with their stored
                    // numbers.
                    if (i == indexwork || indexwork == -1)
                    {
                        this.VirtPortElementToRow(this.confport.ListPortConfig[i], true, i, portNumberValue);

                    }
                    else
                    {
                        this.VirtPortElementToRow(this.confport.ListPortConfig[i], false, i, -1);
                    }
                }

                // Result[0] starts as the unchanged input so that closing without a successful
                // validation returns the original data.
                if (indexwork == -1)
                {
                    this.Result[0] = this.confport;
                }
                else
                {

                    this.Result[0] = this.confport.ListPortConfig[indexwork];
                }

                // The first FunctionsManagerBrick the kernel provides is kept for showing error
                // dialogs.
                this.functionManager = this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>()[0];

                // With indexwork at -1 (edit all rows) the first row is made current.
                this.dataGrid.CurrentCell = this.dataGrid.Rows[indexwork == -1 ? 0 : indexwork].Cells[1];
                // The starting type text is remembered to recognise later when the combo returns
                // to it.
                this.selectedDataType = this.dataGrid.CurrentCell.Value.ToString();

                // Works from confport, not from the grid, and needs targetParameters and usedPorts
                // already set.
                this.UpdateNextPossibleAnalogAndDescretePortNumbers(this.confport);

                // Hooks every editing control the grid shows so the combo handler can be attached
                // to it.
                this.dataGrid.EditingControlShowing += this.dataGrid_EditingControlShowing;
                // Kept in a field so the same delegate instance can be removed before being added
                // again in dataGrid_EditingControlShowing.
                this.comboBoxSelecteDelegate = new EventHandler(this.comboBox_SelectionChangeCommitted);
            }

            //populate usedVirtualPortIds table
            this.PopulateUsedVirtualPortIds();
            // Must precede SetIOPortParameters, which needs ramConfiguration and the output
            // parameter lists loaded here.
            this.GetAvailableParameters();
            // Fills each Parameter cell from the current device parameters.
            this.SetIOPortParameters();

            // Both values start as the current row's Parameter text; oldParameterValue then stays
            // fixed as the baseline for ValidateParameterValues.
            DataGridViewCell cell = this.dataGrid.CurrentRow.Cells[ParameterColumnName];
            if (cell.Value != null)
            {
                this.currentParameterValue = cell.Value.ToString();
                this.oldParameterValue = cell.Value.ToString();
            }

            // An input row shows one parameter value, so the tree allows a single selection; an
            // output row can list several parameters joined by " | ", so several nodes on one
            // level can be selected.
            this.parametersTreeViewAdv.SelectionMode = isInput ? TreeSelectionMode.Single : TreeSelectionMode.MultiSelectSameLevel;
            // A fresh call clears any failure left from an earlier validation.
            this.result = true;
        }

        /// <summary>
        /// Method that validate the data inserted by the user in the dialog box.
        /// </summary>
        /// <returns>True if the data inserted is valid</returns>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Int32.TryParse(System.String,System.Int32@)", Justification = "It is not mandatory check the validty of converting a string to an integer")]
        protected override bool ValidateDialog()
        {
            // The base result is not used; only the checks below decide.
            base.ValidateDialog();

            // A Number cell without a value stops validation at once with the invalid id message.
            if (this.CheckEmptyCells())
            {
                MsgConf messageConf = new MsgConf(MsgIco.eError, MsgStyle.eStandard, MsgBt.eRetryCnlIgn, string.Format(CultureInfo.InvariantCulture, Resources.ErrorMessageTitle));
                List<string> arguments = new List<string>();
                arguments.Add(string.Format(CultureInfo.InvariantCulture, Resources.VirtualPortIdInvalid));

                this.functionManager.DisplayMessageDialogBox(messageConf, arguments);

                this.result = false;
                return result;
            }

            // Covers duplicate numbers and numbers already used elsewhere; any false result shows
            // the SameNumberUsedTwice message, whichever of the two checks failed.
            this.result = this.CheckPortsValidity();

            if (this.result)
            {
                // In all-rows mode a new configuration is built from every row; the range checks
                // below run only in single-row mode.
                if (indexwork == -1)
                {
                    ConfVirtualPortData tempConf = new ConfVirtualPortData();
                    for (int i = 0; i < this.dataGrid.Rows.Count; i++)
                    {
                        VirtPortElement element = this.RowToVirtPortElement(i);
                        tempConf.ListPortConfig.Add(element);
                    }
                    this.Result[0] = tempConf;
                }
                else
                {
                    // Only the edited row is converted and checked.
                    VirtPortElement virtPortElement = this.RowToVirtPortElement(indexwork);

                    //Description holds the Port Number
                    int descriptionIntValue;
                    // RowToVirtPortElement writes the number as an integer string, so the parse
                    // normally succeeds; a text that does not parse skips both range checks.
                    if (int.TryParse(virtPortElement.Description, out descriptionIntValue))
                    {
                        // Zero or negative numbers are refused for Discrete and Analog rows;
                        // NotImplemented rows always carry 0 and pass this check.
                        if (descriptionIntValue <= 0)
                        {
                            if (virtPortElement.VirtualPortType == VirtPortType.Discrete ||
                                virtPortElement.VirtualPortType == VirtPortType.Analog)
                            {
                                MsgConf messageConf = new MsgConf(MsgIco.eError, MsgStyle.eStandard, MsgBt.eRetryCnlIgn, string.Format(CultureInfo.InvariantCulture, Resources.ErrorMessageTitle));
                                List<string> arguments = new List<string>();
                                arguments.Add(string.Format(CultureInfo.InvariantCulture, Resources.VirtualPortIdInvalid));

                                this.functionManager.DisplayMessageDialogBox(messageConf, arguments);

                                this.result = false;
                                return false;
                            }
                        }

                        // Numbers of 11 or more are refused for every type: 10 passes, 11 shows
                        // the exceeded message and keeps the dialog open.
                        if (descriptionIntValue >= 11)
                        {
                            MsgConf messageConf = new MsgConf(MsgIco.eError, MsgStyle.eStandard, MsgBt.eRetryCnlIgn, string.Format(CultureInfo.InvariantCulture, Resources.ErrorMessageTitle));
                            List<string> arguments = new List<string>();
                            arguments.Add(string.Format(CultureInfo.InvariantCulture, Resources.VirtualPortExceededMessage));

                            this.functionManager.DisplayMessageDialogBox(messageConf, arguments);

                            this.result = false;
                            return false;
                        }
                    }

                    // Only reached when the number passed both range checks.
                    this.Result[0] = virtPortElement;
                }
                // Handlers are detached once the port checks pass, before the parameter values are
                // written.
                this.UnregisterEvents();
            }
            else
            {
                MsgConf messageConf = new MsgConf(MsgIco.eError, MsgStyle.eStandard, MsgBt.eRetryCnlIgn, string.Format(CultureInfo.InvariantCulture, Resources.ErrorMessageTitle));
                List<string> arguments = new List<string>();
                arguments.Add(string.Format(CultureInfo.InvariantCulture, Resources.SameNumberUsedTwice));

                this.functionManager.DisplayMessageDialogBox(messageConf, arguments);
            }

            // Parameters are written only after all port checks passed; a failure here still sets
            // result false and so keeps the dialog open.
            if (this.result)
            {
                this.result = this.ValidateParameterValues();
            }

            return this.result;
        }

        /// <summary>
        /// Closes the dialog box form
        /// </summary>
        protected override void CloseDialogBox()
        {
            // A failed validation keeps the dialog open so the user can correct the grid.
            if (result)
            {
                base.CloseDialogBox();
            }
        }

        /// <summary>
        /// Method called before closing the dialog box
        /// </summary>
        /// <returns>The result of the base implementation</returns>
        public override bool BeforeClosing()
        {
            // Clears a failure from an earlier validation so it cannot block this close.
            this.result = true;
            return base.BeforeClosing();
        }

        /// <summary>
        /// Cancels the dialog and closes it
        /// </summary>
        protected override void CancelOrCloseDialog()
        {
            // Reset first so base.CancelOrCloseDialog, which may route through CloseDialogBox, is
            // not blocked by an earlier failed validation.
            this.result = true;
            base.CancelOrCloseDialog();

            // The grid edits are discarded: Result[0] goes back to the input configuration, or to
            // the element at indexwork in single-row mode.
            if (this.indexwork == -1)
            {
                this.Result[0] = confport;
            }
            else
            {
                this.Result[0] = confport.ListPortConfig[indexwork];
            }

            // Detaches the same handlers as a successful validation.
            this.UnregisterEvents();
        }

        /// <summary>
        /// Builds the dialog box layout.
        /// </summary>
        /// <param name="context">User information</param>
        public override void BuildLayout(string context)
        {
            // Adds nothing to the base layout.
            base.BuildLayout(context);
        }

        /// <summary>
        /// Gets the available parameters
        /// </summary>
        private void GetAvailableParameters()
        {
            // The configuration is looked up once, through a path built from the kernel's domain
            // id, and reused on later calls.
            if (this.ramConfiguration == null)
            {
                this.ramConfiguration = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(this.kernel.DomainId + "#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters").GetConfiguration("RAM");
            }

            // For inputs the tree lists the values a port's own parameter can take, read from the
            // IL01 and IA01 Value attributes.
            IParameter discreteInput01 = this.ramConfiguration.GetParameter("IL01");
            this.discreteInputParameterValues = GetPossibleValuesOfEditionAttribute(discreteInput01.GetAttribute("Value"));

            IParameter analogInput01 = this.ramConfiguration.GetParameter("IA01");
            this.analogInputParameterValues = GetPossibleValuesOfEditionAttribute(analogInput01.GetAttribute("Value"));

            // Reset so each call rebuilds the output lists; they stay null when no parameter has
            // any allowed value.
            this.discreteOutputParametersValues = null;
            this.analogOutputParametersValues = null;

            // For outputs the tree lists the parameters that can take the port as their value, so
            // every parameter of the configuration is scanned.
            foreach (IParameter p in this.ramConfiguration.GetParameters())
            {
                List<string> allowedValues = GetPossibleValuesOfEditionAttribute(p.GetAttribute("Value"));
                if (allowedValues != null && allowedValues.Count > 0)
                {
                    if (this.discreteOutputParametersValues == null)
                    {
                        this.discreteOutputParametersValues = new List<string>();
                    }

                    if (this.analogOutputParametersValues == null)
                    {
                        this.analogOutputParametersValues = new List<string>();
                    }

                    // A parameter is an output target if "OL01" or "OA01" is among its allowed
                    // values. The Contains test compares against the displayed "Id : Label" form,
                    // so each parameter is listed once.
                    if (allowedValues.Contains("OL01") && !this.discreteOutputParametersValues.Contains(GetParameterShortLabelString(p)))
                    {
                        this.discreteOutputParametersValues.Add(GetParameterShortLabelString(p));
                    }

                    if (allowedValues.Contains("OA01") && !this.analogOutputParametersValues.Contains(GetParameterShortLabelString(p)))
                    {
                        this.analogOutputParametersValues.Add(GetParameterShortLabelString(p));
                    }
                }
            }

            // The tree is emptied and searching disabled until a Parameter cell is clicked.
            this.ToggleParameterSelectionTree(false);
            this.btnFindNext.Enabled = false;
        }

        /// <summary>
        /// Method that gets the shortlabel for a parameter
        /// </summary>
        /// <param name="parameter">The parameter</param>
        /// <returns>The short label string for a parameter</returns>
        private static string GetParameterShortLabelString(IParameter parameter)
        {
            // Builds "Id : ShortLabel" when a short label exists, for example id P1 and label L
            // give "P1 : L"; otherwise the bare id. GetParameterId splits on " : " to get the id
            // back.
            IExtendedAttribute shortLabel = parameter.GetAttribute("ShortLabel");
            string value;
            if (shortLabel != null && !string.IsNullOrEmpty(shortLabel.AsString()))
            {
                value = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameter.Id, shortLabel.AsString());
            }
            else
            {
                value = parameter.Id;
            }

            return value;
        }

        /// <summary>
        /// Method that gets the list with possible values for an edit attribute
        /// </summary>
        /// <param name="editAttribute">The attribute</param>
        /// <returns>A list with all the possible values for a parameter</returns>
        private static List<string> GetPossibleValuesOfEditionAttribute(IAttribute editAttribute)
        {
            //IMPORTANT : the indexes in combo used as the values
            //are composed by two digits. For example : I1 = I01
            List<string> values = new List<string>();

            // A missing attribute or range gives an empty list, never null.
            if (editAttribute != null && editAttribute.Range != null)
            {
                // Only set ranges contribute values; other range kinds among the allowed values
                // are ignored.
                foreach (IValueRange allowedValue in editAttribute.Range.AllowedValues)
                {
                    ISetRange setRange = allowedValue as ISetRange;
                    if (setRange != null)
                    {
                        foreach (object value in setRange.Values)
                        {
                            values.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }

                // Forbidden set values are taken out again; List.Remove drops only the first
                // occurrence of each.
                foreach (IValueRange forbiddenValue in editAttribute.Range.ForbiddenValues)
                {
                    ISetRange setRange = forbiddenValue as ISetRange;
                    if (setRange != null)
                    {
                        foreach (object value in setRange.Values)
                        {
                            values.Remove(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }

                // For enumerable attributes each code is replaced by its displayed text, keeping
                // the order, so callers receive displayed values rather than codes.
                IEnumerableAttribute attribute = editAttribute as IEnumerableAttribute;
                if (attribute != null)
                {
                    List<string> idList = values;
                    values = new List<string>(idList.Count);
                    foreach (string id in idList)
                    {
                        values.Add(attribute.GetDisplayedValueFromCode(id));
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Sets the parameter currently configured for Input/Output ports
        /// </summary>
        private void SetIOPortParameters()
        {
            // NotImplemented rows keep whatever their Parameter cell already holds.
            foreach (DataGridViewRow row in this.dataGrid.Rows)
            {
                if (!string.Equals(row.Cells["Virtual"].Value.ToString(), Resources.NotImplemented))
                {
                    string portNumber = row.Cells["Number"].Value.ToString();
                    string portType = row.Cells["Virtual"].Value.ToString();
                    // The number is padded to two digits, for example "3" becomes "03", giving ids
                    // such as IL03 or OA03.
                    string index = int.Parse(portNumber, CultureInfo.InvariantCulture).ToString("D2");

                    // An input port is its own parameter, so its displayed value is shown
                    // directly.
                    if (isInput)
                    {
                        string parameterId = string.Empty;
                        if (string.Equals(portType, Resources.Discrete))
                        {
                            parameterId = string.Format("IL{0}", index);
                        }
                        else if (string.Equals(portType, Resources.Analogic))
                        {
                            parameterId = string.Format("IA{0}", index);
                        }

                        // When no parameter has that id the cell is left as it was.
                        IParameter parameter = this.ramConfiguration.GetParameter(parameterId);
                        if (parameter != null)
                        {
                            row.Cells["Parameter"].Value = parameter.GetAttribute("DisplayedValue").AsString();
                        }
                    }
                    else
                    {
                        // An output port is shown as the list of parameters whose value is this
                        // port, found by GenerateCellValue.
                        if (string.Equals(portType, Resources.Discrete))
                        {
                            string parameterId = string.Format("OL{0}", index);
                            this.GenerateCellValue(this.discreteOutputParametersValues, parameterId, row);
                        }
                        else if (string.Equals(portType, Resources.Analogic))
                        {
                            string parameterId = string.Format("OA{0}", index);
                            this.GenerateCellValue(this.analogOutputParametersValues, parameterId, row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method that generates the value for DataGridView cell.
        /// </summary>
        /// <param name="parameterValues">A collection with the parameters list as displayed in the tree view</param>
        /// <param name="parameterId">Parameter Id</param>
        /// <param name="row">The row for which the value is generated</param>
        private void GenerateCellValue(IList<string> parameterValues, string parameterId, DataGridViewRow row)
        {
            // Cleared first so a port that no parameter points to ends with an empty cell.
            DataGridViewCell cell = row.Cells["Parameter"];
            cell.Value = null;
            foreach (string paramValue in parameterValues)
            {
                // Each candidate "Id : Label" text is reduced to its id, for example "P1 : L" to
                // "P1", and matches when that parameter's Value equals the port id such as "OL03".
                IParameter param = this.ramConfiguration.GetParameter(GetParameterId(paramValue));
                if (param != null && string.Equals(parameterId, param.GetAttribute("Value").AsString()))
                {
                    if (cell.Value == null)
                    {
                        cell.Value = paramValue;
                    }
                    else
                    {
                        // Matches are joined in list order, so candidates A then B give "A | B".
                        cell.Value = string.Format("{0} | {1}", cell.Value, paramValue);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the current parameter value
        /// </summary>
        private void SetCurrentParameterValue()
        {
            // Moves the tree selection to the nodes named in the current row's Parameter cell; an
            // empty cell leaves the tree untouched.
            DataGridViewCell cell = this.dataGrid.CurrentRow.Cells["Parameter"];
            if (cell.Value != null)
            {
                this.parametersTreeViewAdv.SelectedNodes.Clear();
                if (this.isInput)
                {
                    // Input rows: the first node whose text equals the cell exactly is selected
                    // and scrolled into view.
                    foreach (TreeNodeAdv node in this.parametersTreeViewAdv.Nodes)
                    {
                        if (string.Equals(cell.Value.ToString(), node.Text))
                        {
                            this.parametersTreeViewAdv.SelectedNode = node;
                            this.parametersTreeViewAdv.ActiveNode = node;
                            this.parametersTreeViewAdv.ActiveNode.TreeView.EnsureVisible(this.parametersTreeViewAdv.ActiveNode);
                            break;
                        }
                    }
                }
                else
                {
                    // Output rows: the cell is split on " | " and every node matching a part is
                    // selected; the last match found becomes the active node.
                    IList<string> values = GetParameterValues(cell.Value.ToString());
                    List<TreeNodeAdv> nodes = new List<TreeNodeAdv>(values.Count);
                    foreach (TreeNodeAdv node in this.parametersTreeViewAdv.Nodes)
                    {
                        if (values.Contains(node.Text))
                        {
                            nodes.Add(node);
                            this.parametersTreeViewAdv.SelectedNodes.Add(node);
                            this.parametersTreeViewAdv.ActiveNode = node;
                            this.parametersTreeViewAdv.ActiveNode.TreeView.EnsureVisible(this.parametersTreeViewAdv.ActiveNode);
                        }
                    }
                }

                // Focus moves to the tree so the keyboard handlers of the tree apply next.
                this.parametersTreeViewAdv.Focus();
            }
        }

        /// <summary>
        /// Populates the tree view nodes with the specified values
        /// </summary>
        /// <param name="items">Items that should be displayed in the tree view</param>
        private void PopulateTreeViewNodes(IList<string> items)
        {
            // Adds one root-level node per string, in list order and without removing duplicates,
            // after whatever nodes the tree already holds.
            foreach (string item in items)
            {
                TreeNodeAdv tna = new TreeNodeAdv(item);
                this.parametersTreeViewAdv.Nodes.Add(tna);
            }
        }

        /// <summary>
        /// Mark currently used parameters
        /// </summary>
        private void MarkUsedOutputParameters()
        {
            // Gathers the parameter texts of every implemented row, split on " | " and trimmed.
            List<string> values = new List<string>(this.parametersTreeViewAdv.Nodes.Count);
            foreach (DataGridViewRow row in this.dataGrid.Rows)
            {
                if (!object.Equals(row.Cells["Virtual"].Value, Resources.NotImplemented))
                {
                    DataGridViewCell cell = row.Cells["Parameter"];
                    if (cell.Value != null)
                    {
                        foreach (string value in GetParameterValues(cell.Value.ToString()))
                        {
                            values.Add(value.Trim());
                        }
                    }
                }
            }

            // The current row's own values are taken out again, one occurrence each, so its
            // present choices stay selectable.
            DataGridViewCell defaultCell = this.dataGrid.CurrentRow.Cells["Parameter"];
            if (defaultCell.Value != null)
            {
                foreach (string value in GetParameterValues(defaultCell.Value.ToString()))
                {
                    values.Remove(value.Trim());
                }
            }

            // Only output parameters are greyed; input rows may show the same value.
            if (!isInput)
            {
                foreach (TreeNodeAdv node in this.parametersTreeViewAdv.Nodes)
                {
                    if (values.Contains(node.Text))
                    {
                        // Grey nodes are later refused by parametersTreeViewAdv_BeforeSelect.
                        node.TextColor = this.SelectedNodeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the search operation inside the treeview
        /// </summary>
        private void SearchTree()
        {
            // Nothing happens without nodes or without search text.
            if (this.parametersTreeViewAdv.Nodes.Count > 0 && !string.IsNullOrEmpty(this.txtSearchBox.Text))
            {
                // A new search text rebuilds the match list with a case-insensitive substring test
                // and jumps to the first match.
                if (string.IsNullOrEmpty(this.lastSearchedItem) || !string.Equals(this.txtSearchBox.Text, this.lastSearchedItem))
                {
                    if (this.searchItems == null)
                    {
                        this.searchItems = new List<TreeNodeAdv>(this.parametersTreeViewAdv.Nodes.Count);
                    }
                    else
                    {
                        this.searchItems.Clear();
                    }

                    foreach (TreeNodeAdv node in this.parametersTreeViewAdv.Nodes)
                    {
                        if (node.Text.ToUpperInvariant().Contains(this.txtSearchBox.Text.ToUpperInvariant()))
                        {
                            this.searchItems.Add(node);
                        }
                    }

                    if (this.searchItems.Count > 0)
                    {
                        this.parametersTreeViewAdv.ActiveNode = this.searchItems[0];
                        this.parametersTreeViewAdv.ActiveNode.TreeView.EnsureVisible(this.parametersTreeViewAdv.ActiveNode);
                        // The index moves past the first match, so the next Find Next shows the
                        // second one.
                        this.lastSearchedItemIndex++;
                        this.txtSearchBox.ForeColor = Color.Black;
                    }
                    else
                    {
                        // Red text signals that nothing matched.
                        this.txtSearchBox.ForeColor = Color.Red;
                    }

                    this.lastSearchedItem = this.txtSearchBox.Text;
                }
                else if (this.searchItems.Count > 0 && this.lastSearchedItemIndex < this.searchItems.Count)
                {
                    this.parametersTreeViewAdv.ActiveNode = this.searchItems[this.lastSearchedItemIndex++];
                    this.parametersTreeViewAdv.ActiveNode.TreeView.EnsureVisible(this.parametersTreeViewAdv.ActiveNode);
                }
                else
                {
                    // Otherwise the position starts over from the first match.
                    this.lastSearchedItemIndex = 0;
                }

                // Wraps after the last match; with three matches the calls show matches 0, 1 and
                // 2, after which the index returns to 0.
                if (this.searchItems != null && this.lastSearchedItemIndex == this.searchItems.Count)
                {
                    this.lastSearchedItemIndex = 0;
                }
            }
        }

        /// <summary>
        /// Method that toggle the visible state for the parameter selection controls
        /// </summary>
        /// <param name="enabled">Determines if the controls should be visible</param>
        private void ToggleParameterSelectionTree(bool enabled)
        {
            // Hiding empties the tree and clears the search text, which raises TextChanged and so
            // disables Find Next when text was present; showing only enables the search box.
            if (!enabled)
            {
                this.parametersTreeViewAdv.Nodes.Clear();
                this.txtSearchBox.Clear();
            }

            this.txtSearchBox.Enabled = enabled;
        }

        /// <summary>
        /// Event handler for dataGrid cell click event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event argument</param>
        private void dataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView senderDataGrid = sender as DataGridView;
            if (senderDataGrid != null)
            {
                string type = senderDataGrid.CurrentRow.Cells["Virtual"].Value.ToString();
                // The tree opens only for implemented, editable rows and only when the Parameter
                // column is clicked.
                if (!string.Equals(type, Resources.NotImplemented)
                    && !senderDataGrid.CurrentRow.ReadOnly
                    && senderDataGrid.CurrentCell.ColumnIndex == senderDataGrid.Columns["Parameter"].Index)
                {
                    this.ToggleParameterSelectionTree(true);
                    this.txtSearchBox.ForeColor = Color.Black;
                    // The candidate list depends on both the row type and whether the dialog
                    // handles inputs or outputs.
                    if (string.Equals(type, Resources.Discrete))
                    {
                        if (isInput)
                        {
                            this.PopulateTreeViewNodes(this.discreteInputParameterValues);
                        }
                        else
                        {
                            this.PopulateTreeViewNodes(this.discreteOutputParametersValues);
                        }
                    }
                    else if (string.Equals(type, Resources.Analogic))
                    {
                        if (isInput)
                        {
                            this.PopulateTreeViewNodes(this.analogInputParameterValues);
                        }
                        else
                        {
                            this.PopulateTreeViewNodes(this.analogOutputParametersValues);
                        }
                    }

                    // When the row keeps its original type, the last chosen value is put back into
                    // the cell before the tree is rebuilt, so the matching nodes can be selected again.
                    if (string.Equals(type, this.selectedDataType))
                    {
                        senderDataGrid.CurrentCell.Value = this.currentParameterValue;
                    }
                    // Other rows' output parameters are greyed before the nodes matching this cell
                    // are selected.
                    this.MarkUsedOutputParameters();
                    this.SetCurrentParameterValue();

                    return;
                }

                // Any other click hides the tree and disables Find Next.
                this.ToggleParameterSelectionTree(false);
                this.btnFindNext.Enabled = false;
            }
        }

        /// <summary>
        /// Event handler for btnFindNext click event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event argument</param>
        private void btnFindNext_Click(object sender, EventArgs e)
        {
            // Same search as pressing Enter in the search box.
            this.SearchTree();
        }

        /// <summary>
        /// Event handler for txt box text changed event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void txtSearchBox_TextChanged(object sender, EventArgs e)
        {
            TextBox senderTextBox = sender as TextBox;
            if (senderTextBox != null)
            {
                // Restores the normal colour after a search that found nothing.
                senderTextBox.ForeColor = Color.Black;
                // Text made only of blanks leaves Find Next disabled.
                if (!string.IsNullOrEmpty(senderTextBox.Text.Trim()))
                {
                    this.btnFindNext.Enabled = true;
                }
                else
                {
                    this.btnFindNext.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Event handler for before select event for tree 
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="args">Event argument</param>
        private void parametersTreeViewAdv_BeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            // Output rows only: the whole selection is cancelled when any node has children or is
            // grey; input selections are never cancelled.
            if (!isInput)
            {
                foreach (TreeNodeAdv node in args.SelectedNodes)
                {
                    if (node.HasChildren || node.TextColor == SelectedNodeColor)
                    {
                        args.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for parameter tree view double click event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void parametersTreeViewAdv_DoubleClick(object sender, EventArgs e)
        {
            // A double-click without any selected node leaves the cell unchanged.
            if (this.parametersTreeViewAdv.Nodes.Count > 0 && this.parametersTreeViewAdv.SelectedNodes != null
                && this.parametersTreeViewAdv.SelectedNodes.Count > 0)
            {
                // The cell's previous text is remembered before the cell is rebuilt from the
                // selection.
                DataGridViewCell cell = this.dataGrid.CurrentRow.Cells["Parameter"];
                if (cell.Value != null)
                {
                    this.currentParameterValue = cell.Value.ToString();
                }

                // Cleared so the loop below can tell the first node from the later ones.
                cell.Value = null;
                foreach (TreeNodeAdv node in this.parametersTreeViewAdv.SelectedNodes)
                {
                    if (cell.Value == null)
                    {
                        cell.Value = node.Text;
                    }
                    else
                    {
                        // Each further node is put in front, so nodes enumerated as A then B give
                        // "B | A".
                        cell.Value = string.Format("{0} | {1}", node.Text, cell.Value);
                    }
                }

                // An empty result keeps the text saved above as the remembered value.
                if (cell.Value != null)
                {
                    this.currentParameterValue = cell.Value.ToString();
                }

                // The tree is hidden once a choice is committed.
                this.ToggleParameterSelectionTree(false);
            }
        }

        /// <summary>
        /// Event handler for txt search box key down event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void txtSearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the Find Next button.
            if (e.KeyData == Keys.Return)
            {
                this.SearchTree();
            }
        }

        /// <summary>
        /// Event handler for tree leave event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event argument</param>
        private void parametersTreeViewAdv_Leave(object sender, EventArgs e)
        {
            // When focus leaves, the first selected node is made active and scrolled into view
            // again.
            if (this.parametersTreeViewAdv.SelectedNodes != null && this.parametersTreeViewAdv.SelectedNodes.Count > 0)
            {
                this.parametersTreeViewAdv.ActiveNode = this.parametersTreeViewAdv.SelectedNodes[0];
                this.parametersTreeViewAdv.ActiveNode.TreeView.EnsureVisible(this.parametersTreeViewAdv.ActiveNode);
            }
        }

        /// <summary>
        /// Handles the key down event for the data grid
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">The arguments</param>
        private void dataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the current row's parameter, read-only rows included; the remembered
            // value is reset only for editable rows.
            if (e.KeyData == Keys.Delete)
            {
                DataGridViewCell cell = this.dataGrid.CurrentRow.Cells["Parameter"];
                cell.Value = null;
                if (!this.dataGrid.CurrentRow.ReadOnly)
                {
                    this.currentParameterValue = null;
                }

                // The tree is hidden after clearing.
                this.ToggleParameterSelectionTree(false);
            }
        }

        /// <summary>
        /// Handles key down event for parameter tree
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event argument</param>
        private void parametersTreeViewAdv_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears both the current row's parameter and the remembered value.
            if (e.KeyData == Keys.Delete)
            {
                DataGridViewCell cell = this.dataGrid.CurrentRow.Cells["Parameter"];
                cell.Value = null;
                this.currentParameterValue = null;
                this.ToggleParameterSelectionTree(false);
            }
            else if (e.KeyData == Keys.Return)
            {
                // Enter joins the selected nodes in selection order, for example A then B gives "A
                // | B"; with no selection the cell becomes an empty string, not null.
                string returnValue = string.Empty;
                foreach (TreeNodeAdv node in this.parametersTreeViewAdv.SelectedNodes)
                {
                    if (string.IsNullOrEmpty(returnValue))
                    {
                        returnValue = node.Text;
                    }
                    else
                    {
                        returnValue = string.Format("{0} | {1}", returnValue, node.Text);
                    }
                }

                // Written to the cell and remembered, then the tree is hidden.
                this.dataGrid.CurrentRow.Cells["Parameter"].Value = returnValue;
                this.currentParameterValue = returnValue;
                this.ToggleParameterSelectionTree(false);
            }
        }

        /// <summary>
        /// Attaches the event handler to the combo box control
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event argument</param>
        private void dataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid may reuse the same combo editing control, so removing before adding keeps
            // exactly one subscription of the stored delegate.
            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox != null)
            {
                comboBox.SelectionChangeCommitted -= this.comboBoxSelecteDelegate;
                comboBox.SelectionChangeCommitted += this.comboBoxSelecteDelegate;
            }
        }

        /// <summary>
        /// Event handler for combo box selection changed event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event argument</param>
        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            // Only reacts to the type column (index 1) and to a real selection.
            if (combo != null && combo.SelectedIndex != -1 && this.dataGrid.CurrentCell.ColumnIndex == 1)
            {
                string currentComboboxSelectedItem = combo.SelectedItem.ToString();

                // Changing the type hides the tree, whose candidate list depends on the type.
                this.ToggleParameterSelectionTree(false);
                this.btnFindNext.Enabled = false;

                DataGridViewCell parameterValueCell = this.dataGrid.CurrentRow.Cells["Parameter"];
                // The parameter is cleared only when the committed item differs from the previous
                // commit.
                if (!string.Equals(this.oldComboboxSelectedItem, currentComboboxSelectedItem))
                {
                    parameterValueCell.Value = null;
                }

                this.oldComboboxSelectedItem = currentComboboxSelectedItem;

                // Returning to the row's original, implemented type restores its original number
                // and the last committed parameter.
                if (this.selectedDataType == currentComboboxSelectedItem && currentComboboxSelectedItem != this.Virtual.Items[2].ToString())
                {
                    //case where the element that we are editing is returning to the its original value.
                    this.dataGrid.CurrentRow.Cells[2].Value = this.portNumberValue;

                    //restore parameter value cell
                    parameterValueCell.Value = this.currentParameterValue;
                }
                else
                {
                    // NotImplemented gets number 0 and no parameter, the values
                    // VirtPortElementToRow gives such rows.
                    if (currentComboboxSelectedItem == this.Virtual.Items[2].ToString())
                    {
                        this.dataGrid.CurrentRow.Cells[2].Value = 0;
                        parameterValueCell.Value = null;
                    }
                    else if (currentComboboxSelectedItem == this.Virtual.Items[0].ToString())
                    {
                        // The precomputed next free number is used and not advanced, so every row
                        // switched to Discrete gets the same number and CheckPortsValidity then
                        // reports them as duplicates.
                        this.dataGrid.CurrentRow.Cells[2].Value = this.nextDescretePortVirtualNumber;
                    }
                    else if (currentComboboxSelectedItem == this.Virtual.Items[1].ToString())
                    {
                        this.dataGrid.CurrentRow.Cells[2].Value = this.nextAnalogPortVirtualNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the next analog and descrete port virtual numbers
        /// </summary>
        /// <param name="confport">VirtPortElements containing port information</param>
        private void UpdateNextPossibleAnalogAndDescretePortNumbers(ConfVirtualPortData confport)
        {
            // Numbers are collected per type from the configuration passed in, not from the grid.
            List<int> descretePorts = new List<int>();
            List<int> analogPorts = new List<int>();

            for (int i = 0; i < confport.ListPortConfig.Count; i++)
            {
                int nextPortNumber;
                if (confport.ListPortConfig[i].VirtualPortType == VirtPortType.Discrete)
                {
                    // A Description that does not parse adds 0 to the list.
                    int.TryParse(confport.ListPortConfig[i].Description, out nextPortNumber);
                    descretePorts.Add(nextPortNumber);
                }
                else if (confport.ListPortConfig[i].VirtualPortType == VirtPortType.Analog)
                {
                    int.TryParse(confport.ListPortConfig[i].Description, out nextPortNumber);
                    analogPorts.Add(nextPortNumber);
                }
            }

            // Inputs use the input limits, outputs the output limits.
            if (isInput)
            {
                // Takes the lowest number from 1 up to the limit missing from this list; numbers
                // {1, 2, 4} with limit 6 give 3. If every number is present, the field keeps its
                // earlier value.
                for (int i = 1; i <= this.targetParameters.NBDiscreteInputs; i++)
                {
                    if (!descretePorts.Contains(i))
                    {
                        this.nextDescretePortVirtualNumber = i;
                        break;
                    }
                }

                for (int i = 1; i <= this.targetParameters.NBAnalogInputs; i++)
                {
                    if (!analogPorts.Contains(i))
                    {
                        this.nextAnalogPortVirtualNumber = i;
                        break;
                    }
                }

                // Then skips forward past numbers in usedPorts: from 3, with 3 used and 4 free, it
                // ends at 4. When the limit itself is used it can end one above the limit.
                while (this.usedPorts[FunctionBlockParamType.DiscreteInput].Contains(this.nextDescretePortVirtualNumber))
                {
                    if (this.nextDescretePortVirtualNumber <= this.targetParameters.NBDiscreteInputs)
                    {
                        this.nextDescretePortVirtualNumber += 1;
                    }
                    else
                    {
                        break;
                    }
                }

                while (this.usedPorts[FunctionBlockParamType.AnalogInput].Contains(this.nextAnalogPortVirtualNumber))
                {
                    if (this.nextAnalogPortVirtualNumber <= this.targetParameters.NBAnalogInputs)
                    {
                        this.nextAnalogPortVirtualNumber += 1;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                for (int i = 1; i <= this.targetParameters.NBDiscreteOutputs; i++)
                {
                    if (!descretePorts.Contains(i))
                    {
                        this.nextDescretePortVirtualNumber = i;
                        break;
                    }
                }

                for (int i = 1; i <= this.targetParameters.NBAnalogOutputs; i++)
                {
                    if (!analogPorts.Contains(i))
                    {
                        this.nextAnalogPortVirtualNumber = i;
                        break;
                    }
                }

                while (this.usedPorts[FunctionBlockParamType.DiscreteOutput].Contains(this.nextDescretePortVirtualNumber))
                {
                    if (this.nextDescretePortVirtualNumber <= this.targetParameters.NBDiscreteOutputs)
                    {
                        this.nextDescretePortVirtualNumber += 1;
                    }
                    else
                    {
                        break;
                    }
                }

                // Same forward skip as above, written as a single loop condition.
                while (this.usedPorts[FunctionBlockParamType.AnalogOutput].Contains(this.nextAnalogPortVirtualNumber)
                    && this.nextAnalogPortVirtualNumber <= this.targetParameters.NBAnalogOutputs)
                {
                    this.nextAnalogPortVirtualNumber += 1;
                }
            }
        }

        /// <summary>
        /// unregister events
        /// </summary>
        private void UnregisterEvents()
        {
            // Called after a successful port validation and on cancel.
            this.dataGrid.EditingControlShowing -= this.dataGrid_EditingControlShowing;
            this.comboBoxSelecteDelegate = null;
        }

        /// <summary>
        /// Transforms a VirtPortElement (model) in a table row
        /// </summary>
        /// <param name="portElement">a single element of the virtual port configuration list</param>
        /// <param name="isIndex">is the element the target of the current editing </param>
        /// <param name="dataGridPosition">the position in the dialogBox</param>
        /// <param name="portNumberValue">The port number, or -1 to take it from the element</param>
        /// see SetUserData
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Int32.TryParse(System.String,System.Int32@)", Justification = "It is not mandatory check the validty of converting a string to an integer")]
        private void VirtPortElementToRow(VirtPortElement portElement, bool isIndex, int dataGridPosition, int portNumberValue)
        {
            try
            {
                if (isInput)
                {
                    // Names the port by direction letter and 1-based row, so row 0 becomes "I1" or
                    // "O1"; DetermineFBType later reads the first letter.
                    this.dataGrid.Rows[dataGridPosition].Cells[0].Value = "I" + (dataGridPosition + 1).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    this.dataGrid.Rows[dataGridPosition].Cells[0].Value = "O" + (dataGridPosition + 1).ToString(CultureInfo.InvariantCulture);
                }

                // Maps the element's type to the matching combo item; any other type shows
                // NotImplemented.
                switch (portElement.VirtualPortType)
                {
                    case VirtPortType.Discrete:
                        this.dataGrid.Rows[dataGridPosition].Cells[1].Value = this.Virtual.Items[0];
                        break;

                    case VirtPortType.Analog:
                        this.dataGrid.Rows[dataGridPosition].Cells[1].Value = this.Virtual.Items[1];
                        break;

                    default:
                        this.dataGrid.Rows[dataGridPosition].Cells[1].Value = this.Virtual.Items[2]; // NonImplemented
                        break;
                }

                // -1 means the number is taken from the element's Description; a Description that
                // does not parse gives 0.
                if (portNumberValue == -1)
                {
                    int.TryParse(portElement.Description, out portNumberValue);
                }

                this.dataGrid.Rows[dataGridPosition].Cells[2].Value = portNumberValue;

                // NotImplemented rows always show 0, whatever number was passed.
                if (portElement.VirtualPortType == VirtPortType.NotImplemented)
                {
                    this.dataGrid.Rows[dataGridPosition].Cells[2].Value = 0;
                }

                // The edited row becomes editable with its type cell selected; every other row is
                // read-only and grey.
                if (isIndex)
                {
                    this.dataGrid.Rows[dataGridPosition].ReadOnly = false;
                    this.dataGrid.Rows[dataGridPosition].Cells[1].Selected = true;
                }
                else
                {
                    //make it readonly!
                    this.dataGrid.Rows[dataGridPosition].ReadOnly = true;
                    this.dataGrid.Rows[dataGridPosition].DefaultCellStyle.BackColor = Color.LightGray;
                    this.dataGrid.Rows[dataGridPosition].Selected = false;
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Transforms a dataGrid row into a VirtPortElement
        /// </summary>
        /// <param name="dataGridPosition">The position of the row in the table</param>
        /// <returns>a VirtPortElement containing the data stored in the dialogbox row with the same number and type</returns>
        /// see VirtPortElementToRow
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Int32.TryParse(System.String,System.Int32@)", Justification = "It is not mandatory check the validty of converting a string to an integer")]
        private VirtPortElement RowToVirtPortElement(int dataGridPosition)
        {
            VirtPortElement virtPortElement = new VirtPortElement();
            try
            {
                // FbTypeName is not shown in the grid, so it is copied from the element at the
                // same index.
                virtPortElement.FbTypeName = this.confport.ListPortConfig[dataGridPosition].FbTypeName;

                // The type is chosen by comparing the cell text with the combo items; unknown text
                // becomes NotImplemented.
                if (this.dataGrid.Rows[dataGridPosition].Cells[1].Value.ToString() == this.Virtual.Items[0].ToString())
                {
                    virtPortElement.VirtualPortType = VirtPortType.Discrete;
                }
                else if (this.dataGrid.Rows[dataGridPosition].Cells[1].Value.ToString() == this.Virtual.Items[1].ToString())
                {
                    virtPortElement.VirtualPortType = VirtPortType.Analog;
                }
                else if (this.dataGrid.Rows[dataGridPosition].Cells[1].Value.ToString() == this.Virtual.Items[2].ToString())
                {
                    virtPortElement.VirtualPortType = VirtPortType.NotImplemented;
                }
                else
                {
                    virtPortElement.VirtualPortType = VirtPortType.NotImplemented;
                }

                int receiveValue;
                // The number is stored as an integer string; text that does not parse is stored as
                // "0".
                int.TryParse(this.dataGrid.Rows[dataGridPosition].Cells[2].Value.ToString(), out receiveValue);
                virtPortElement.Description = receiveValue.ToString();
            }
            catch (IndexOutOfRangeException)
            {
                // On this exception the original element at indexwork is returned instead of the
                // partly built one.
                virtPortElement = this.confport.ListPortConfig[this.indexwork];
            }
            catch (NullReferenceException)
            {
                // A null cell value leaves the element with Description "0" and any fields already
                // set.
                virtPortElement.Description = 0.ToString();
            }

            return virtPortElement;
        }

        /// <summary>
        /// Validates if one or more rows are empty
        /// </summary>
        /// <returns>True if one of more rows are empty</returns>
        private bool CheckEmptyCells()
        {
            // Only the Number column is checked; the first null value makes the result true.
            bool result = false;
            foreach (DataGridViewRow row in this.dataGrid.Rows)
            {
                if (row.Cells[2].Value == null)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks that the ports configurated are not using the same port number
        /// </summary>
        /// <returns>False if there are ports with the same port number</returns>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Int32.TryParse(System.String,System.Int32@)", Justification = "It is not mandatory check the validty of converting a string to an integer")]
        private bool CheckPortsValidity()
        {
            // Two rows conflict when they have the same type text and the same number text, for
            // example two Discrete rows numbered 3; NotImplemented rows are never compared.
            bool tableUnique = true;
            for (int target = 0; target < this.dataGrid.Rows.Count; target++)
            {
                if (this.dataGrid.Rows[target].Cells[1].Value.ToString() != this.Virtual.Items[2].ToString())
                {
                    for (int source = target + 1; source < this.dataGrid.Rows.Count; source++)
                    {
                        if (this.dataGrid.Rows[target].Cells[1].Value.ToString() == this.dataGrid.Rows[source].Cells[1].Value.ToString()
                            && this.dataGrid.Rows[target].Cells[2].Value.ToString() == this.dataGrid.Rows[source].Cells[2].Value.ToString())
                        {
                            tableUnique = false;
                            break;
                        }
                    }
                }

                if (!tableUnique)
                {
                    break;
                }
            }

            // Every implemented row whose number was not present at open time is then checked
            // against usedPorts; the loop stops at the first refused number.
            for (int row = 0; row < this.dataGrid.Rows.Count; row++)
            {
                string portName = this.dataGrid.Rows[row].Cells[0].Value.ToString();
                string portType = this.dataGrid.Rows[row].Cells[1].Value.ToString();

                FunctionBlockParamType fb = this.DetermineFBType(portName, portType);

                int value;
                if (fb != FunctionBlockParamType.NotAssigned && this.dataGrid.Rows[row].Cells[2].Value != null && int.TryParse(this.dataGrid.Rows[row].Cells[2].Value.ToString(), out value))
                {
                    if (!oldUsedPorts[fb].Contains(value))
                    {
                        tableUnique = this.IsPortIdAllowed(fb, value);

                        if (!tableUnique)
                        {
                            break;
                        }
                    }
                }
            }

            return tableUnique;
        }

        /// <summary>
        /// Determines the function block types
        /// </summary>
        /// <param name="portName">The name of the port</param>
        /// <param name="portType">The type of the port</param>
        /// <returns>the type of the function block</returns>
        private FunctionBlockParamType DetermineFBType(string portName, string portType)
        {
            // Combines the port name's first letter with the type: "O2" with Analogic gives
            // AnalogOutput, while NotImplemented or another letter gives NotAssigned.
            FunctionBlockParamType fb = FunctionBlockParamType.NotAssigned;

            //if it is input
            if (portName[0] == 'I')
            {
                if (string.Equals(portType, this.Virtual.Items[0].ToString()))
                {
                    fb = FunctionBlockParamType.DiscreteInput;
                }
                else if (string.Equals(portType, this.Virtual.Items[1].ToString()))
                {
                    fb = FunctionBlockParamType.AnalogInput;
                }
            }
            else if (portName[0] == 'O')
            {
                if (string.Equals(portType, this.Virtual.Items[0].ToString()))
                {
                    fb = FunctionBlockParamType.DiscreteOutput;
                }
                else if (string.Equals(portType, this.Virtual.Items[1].ToString()))
                {
                    fb = FunctionBlockParamType.AnalogOutput;
                }
            }
            return fb;
        }

        /// <summary>
        /// Determines if the port Id is allowed for a specific function block type
        /// </summary>
        /// <param name="functionBlockType">The function block type</param>
        /// <param name="proposedPortId">The proposed port Id</param>
        /// <returns>True if the port Id is not already used</returns>
        private bool IsPortIdAllowed(FunctionBlockParamType functionBlockType, int proposedPortId)
        {
            bool tableUnique = true;
            // A kind missing from usedPorts accepts every number.
            if (this.usedPorts.ContainsKey(functionBlockType))
            {
                tableUnique = !this.usedPorts[functionBlockType].Contains(proposedPortId);
            }

            return tableUnique;
        }

        /// <summary>
        /// Populates the usedVirtualPortIds
        /// </summary>
        private void PopulateUsedVirtualPortIds()
        {
            // Cleared so repeated SetUserData calls do not keep numbers from an earlier
            // configuration.
            this.oldUsedPorts[FunctionBlockParamType.AnalogInput].Clear();
            this.oldUsedPorts[FunctionBlockParamType.AnalogOutput].Clear();
            this.oldUsedPorts[FunctionBlockParamType.DiscreteInput].Clear();
            this.oldUsedPorts[FunctionBlockParamType.DiscreteOutput].Clear();

            // Records the numbers in the grid as filled by SetUserData, which calls this after the
            // rows are built.
            for (int row = 0; row < this.dataGrid.Rows.Count; row++)
            {
                string portName = this.dataGrid.Rows[row].Cells[0].Value.ToString();
                string portType = this.dataGrid.Rows[row].Cells[1].Value.ToString();

                FunctionBlockParamType fb = this.DetermineFBType(portName, portType);

                int value;
                if (fb != FunctionBlockParamType.NotAssigned && int.TryParse(this.dataGrid.Rows[row].Cells[2].Value.ToString(), out value))
                {
                    oldUsedPorts[fb].Add(value);
                }
            }
        }

        /// <summary>
        /// Method that validates the values for the parameters.
        /// </summary>
        /// <returns>True if the parameters were updated correctly</returns>
        private bool ValidateParameterValues()
        {
            // Rows that are NotImplemented, read-only or without a number count as success; the
            // loop stops at the first failing row.
            bool result = false;
            foreach (DataGridViewRow row in this.dataGrid.Rows)
            {
                if (!string.Equals(row.Cells["Virtual"].Value.ToString(), Resources.NotImplemented)
                    && !row.ReadOnly
                    && row.Cells["Number"].Value != null)
                {
                    string portNumber = row.Cells["Number"].Value.ToString();
                    string parameterValue = row.Cells[ParameterColumnName].Value == null ? string.Empty : row.Cells[ParameterColumnName].Value.ToString();
                    string portType = row.Cells["Virtual"].Value.ToString();
                    // The two-digit index builds ids such as IL03 or OL03, as in
                    // SetIOPortParameters.
                    string index = int.Parse(portNumber, CultureInfo.InvariantCulture).ToString("D2");

                    // Input rows write the cell text into the port's own parameter; an empty text
                    // resets it through UpdateParameterValue.
                    if (isInput)
                    {
                        string parameterId = string.Empty;
                        if (string.Equals(portType, Resources.Discrete))
                        {
                            parameterId = string.Format("IL{0}", index);
                        }
                        else if (string.Equals(portType, Resources.Analogic))
                        {
                            parameterId = string.Format("IA{0}", index);
                        }

                        if (!string.IsNullOrEmpty(parameterId))
                        {
                            result = this.UpdateParameterValue(parameterId, parameterValue);
                        }
                        else if (string.IsNullOrEmpty(parameterId))
                        {
                            result = true;
                        }
                        else
                        {
                            MsgConf messageConf = new MsgConf(MsgIco.eError, MsgStyle.eStandard, MsgBt.eRetryCnlIgn, string.Format(CultureInfo.InvariantCulture, Resources.ErrorMessageTitle));
                            List<string> arguments = new List<string>();
                            arguments.Add(string.Format(CultureInfo.InvariantCulture, Resources.InvalidInputPortParameterMessage));

                            this.functionManager.DisplayMessageDialogBox(messageConf, arguments);

                            result = false;
                        }
                    }
                    else
                    {
                        // Output rows compare the opening text with the new text: old "A : x | B :
                        // y" and new "B : y" reset A and then point B at the port.
                        IList<string> oldValues = GetParameterValues(this.oldParameterValue);
                        IList<string> newValues = GetParameterValues(parameterValue);
                        foreach (string oldValue in oldValues)
                        {
                            if (!newValues.Contains(oldValue))
                            {
                                string presetAgainId = GetParameterId(oldValue);
                                result = this.UpdateParameterValue(presetAgainId, string.Empty);
                            }
                        }

                        // Each chosen parameter gets the port id, such as OL03, as its value; the
                        // loop stops at the first failure.
                        foreach (string newValue in newValues)
                        {
                            string newParameterId = GetParameterId(newValue);

                            if (!string.IsNullOrEmpty(newParameterId))
                            {
                                string parameterValueNew = string.Empty;
                                if (string.Equals(portType, Resources.Discrete))
                                {
                                    parameterValueNew = string.Format("OL{0}", index);
                                }
                                else if (string.Equals(portType, Resources.Analogic))
                                {
                                    parameterValueNew = string.Format("OA{0}", index);
                                }

                                result = this.UpdateParameterValue(newParameterId, parameterValueNew);
                            }
                            else if (string.IsNullOrEmpty(parameterValue))
                            {
                                result = true;
                            }
                            else
                            {
                                MsgConf messageConf = new MsgConf(MsgIco.eError, MsgStyle.eStandard, MsgBt.eRetryCnlIgn, string.Format(CultureInfo.InvariantCulture, Resources.ErrorMessageTitle));
                                List<string> arguments = new List<string>();
                                arguments.Add(string.Format(CultureInfo.InvariantCulture, Resources.InvalidOutputPortParameterMessage));

                                this.functionManager.DisplayMessageDialogBox(messageConf, arguments);
                                result = false;
                            }

                            if (!result)
                            {
                                break;
                            }
                        }

                        // An empty cell resets every parameter listed at open time.
                        if (string.IsNullOrEmpty(parameterValue))
                        {
                            if (oldValues.Count == 0)
                            {
                                result = true;
                            }
                            else
                            {
                                foreach (string oldValue in oldValues)
                                {
                                    string presetAgainId = GetParameterId(oldValue);
                                    if (!string.IsNullOrEmpty(presetAgainId))
                                    {
                                        result = this.UpdateParameterValue(presetAgainId, parameterValue);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    result = true;
                }

                if (!result)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Method that gets a collection of parameter values from a parameter value
        /// </summary>
        /// <param name="parameterValue">The parameter value</param>
        /// <returns>A collection of parameter values</returns>
        private static IList<string> GetParameterValues(string parameterValue)
        {
            // Null or empty text gives an empty list.
            if (string.IsNullOrEmpty(parameterValue))
            {
                return new List<string>(1);
            }

            // Splits on " | ", so "A | B" gives A and B; empty parts are dropped.
            return new List<string>(parameterValue.Split(new string[] { " | " }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Method that gets the parameter id from a string representing a parameter value
        /// </summary>
        /// <param name="parameterValue">Parameter value</param>
        /// <returns>The parameter id</returns>
        private static string GetParameterId(string parameterValue)
        {
            // Takes the text before the first " : ", so "P1 : L" gives "P1"; text without " : " is
            // returned whole and empty input gives an empty string.
            string id = string.Empty;
            if (!string.IsNullOrEmpty(parameterValue))
            {
                string[] splittedString = parameterValue.Split(new string[] { " : " }, StringSplitOptions.RemoveEmptyEntries);
                if (splittedString.Length > 0)
                {
                    id = splittedString[0];
                }
            }

            return id;
        }

        /// <summary>
        /// Method that updates the parameter value
        /// </summary>
        /// <param name="parameterId">The parameter id</param>
        /// <param name="newValue">The new value</param>
        /// <returns>True when update is succesfull, otherwise False</returns>
        private bool UpdateParameterValue(string parameterId, string newValue)
        {
            // False when the id is empty, no configuration is loaded or no parameter has that id.
            bool result = false;

            if (!string.IsNullOrEmpty(parameterId) && this.ramConfiguration != null)
            {
                IParameter parameter = this.ramConfiguration.GetParameter(parameterId);
                if (parameter != null)
                {
                    IExtendedAttribute attribute = parameter.GetAttribute("Value");
                    // An empty value resets the parameter to the first displayed allowed value
                    // left after forbidden values are removed.
                    if (string.IsNullOrEmpty(newValue))
                    {
                        List<string> possibleNotImplentedValues = GetPossibleValuesOfEditionAttribute(attribute);
                        result = attribute.ChangeFromDisplayedString(this, possibleNotImplentedValues[0]);
                    }
                    else if (!string.Equals(attribute.AsDisplayedValue(), newValue))
                    {
                        // Written only when the displayed value differs; an equal value counts as
                        // success without a write.
                        result = attribute.ChangeFromDisplayedString(this, newValue);
                    }
                    else
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Releases the resources used by the dialog box
        /// </summary>
        /// <param name="disposing">True to release the managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before the base releases the rest.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the dialog box
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfVirtualPort));
            TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new TreeNodeAdvStyleInfo();
            this.dataGrid = new DataGridView();
            this.Ports = new DataGridViewTextBoxColumn();
            this.Virtual = new DataGridViewComboBoxColumn();
            this.Number = new DataGridViewTextBoxColumn();
            this.Parameter = new DataGridViewTextBoxColumn();
            this.lblSearch = new Label();
            this.txtSearchBox = new TextBox();
            this.btnFindNext = new Button();
            this.parametersTreeViewAdv = new TreeViewAdv();
            ((ISupportInitialize)this.dataGrid).BeginInit();
            ((ISupportInitialize)this.parametersTreeViewAdv).BeginInit();
            this.SuspendLayout();

            // dataGrid
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.BorderStyle = BorderStyle.None;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] { this.Ports, this.Virtual, this.Number, this.Parameter });
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            this.dataGrid.KeyDown += new KeyEventHandler(this.dataGrid_KeyDown);

            // Ports
            this.Ports.FillWeight = 60F;
            this.Ports.Frozen = true;
            resources.ApplyResources(this.Ports, "Ports");
            this.Ports.Name = "Ports";
            this.Ports.ReadOnly = true;
            this.Ports.Resizable = DataGridViewTriState.False;

            // Virtual
            this.Virtual.FillWeight = 140F;
            this.Virtual.Frozen = true;
            resources.ApplyResources(this.Virtual, "Virtual");
            this.Virtual.Name = "Virtual";
            this.Virtual.Resizable = DataGridViewTriState.True;
            this.Virtual.SortMode = DataGridViewColumnSortMode.Automatic;

            // Number
            this.Number.Frozen = true;
            resources.ApplyResources(this.Number, "Number");
            this.Number.Name = "Number";
            this.Number.Resizable = DataGridViewTriState.True;

            // Parameter
            this.Parameter.FillWeight = 200F;
            this.Parameter.Frozen = true;
            resources.ApplyResources(this.Parameter, "Parameter");
            this.Parameter.Name = "Parameter";
            this.Parameter.ReadOnly = true;
            this.Parameter.Resizable = DataGridViewTriState.False;

            // lblSearch
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.Name = "lblSearch";

            // txtSearchBox
            resources.ApplyResources(this.txtSearchBox, "txtSearchBox");
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.TextChanged += new EventHandler(this.txtSearchBox_TextChanged);
            this.txtSearchBox.KeyDown += new KeyEventHandler(this.txtSearchBox_KeyDown);

            // btnFindNext
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Image = Resources.find_next;
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new EventHandler(this.btnFindNext_Click);

            // parametersTreeViewAdv
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.parametersTreeViewAdv.BaseStylePairs.AddRange(new StyleNamePair[] { new StyleNamePair("Standard", treeNodeAdvStyleInfo1) });
            this.parametersTreeViewAdv.BorderColor = SystemColors.GrayText;
            this.parametersTreeViewAdv.BorderStyle = BorderStyle.FixedSingle;
            this.parametersTreeViewAdv.HelpTextControl.BorderStyle = BorderStyle.FixedSingle;
            this.parametersTreeViewAdv.HelpTextControl.Location = (Point)resources.GetObject("parametersTreeViewAdv.HelpTextControl.Location");
            this.parametersTreeViewAdv.HelpTextControl.Name = "helpText";
            this.parametersTreeViewAdv.HelpTextControl.Size = (Size)resources.GetObject("parametersTreeViewAdv.HelpTextControl.Size");
            this.parametersTreeViewAdv.HelpTextControl.TabIndex = (int)resources.GetObject("parametersTreeViewAdv.HelpTextControl.TabIndex");
            this.parametersTreeViewAdv.HelpTextControl.Text = resources.GetString("parametersTreeViewAdv.HelpTextControl.Text");
            resources.ApplyResources(this.parametersTreeViewAdv, "parametersTreeViewAdv");
            this.parametersTreeViewAdv.Name = "parametersTreeViewAdv";
            this.parametersTreeViewAdv.ToolTipControl.BackColor = SystemColors.Info;
            this.parametersTreeViewAdv.ToolTipControl.BorderStyle = BorderStyle.FixedSingle;
            this.parametersTreeViewAdv.ToolTipControl.Location = (Point)resources.GetObject("parametersTreeViewAdv.ToolTipControl.Location");
            this.parametersTreeViewAdv.ToolTipControl.Name = "toolTip";
            this.parametersTreeViewAdv.ToolTipControl.Size = (Size)resources.GetObject("parametersTreeViewAdv.ToolTipControl.Size");
            this.parametersTreeViewAdv.ToolTipControl.TabIndex = (int)resources.GetObject("parametersTreeViewAdv.ToolTipControl.TabIndex");
            this.parametersTreeViewAdv.ToolTipControl.Text = resources.GetString("parametersTreeViewAdv.ToolTipControl.Text");
            this.parametersTreeViewAdv.Leave += new EventHandler(this.parametersTreeViewAdv_Leave);
            this.parametersTreeViewAdv.KeyDown += new KeyEventHandler(this.parametersTreeViewAdv_KeyDown);
            this.parametersTreeViewAdv.BeforeSelect += new TreeNodeAdvBeforeSelectEventHandler(this.parametersTreeViewAdv_BeforeSelect);
            this.parametersTreeViewAdv.DoubleClick += new EventHandler(this.parametersTreeViewAdv_DoubleClick);

            // ConfVirtualPort
            resources.ApplyResources(this, "$this");
            this.AutoScroll = true;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.parametersTreeViewAdv);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.txtSearchBox);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.dataGrid);
            this.DialogBoxStyle = DialogBoxStyle.OkCancel;
            this.Name = "ConfVirtualPort";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = OperationValue.None;
            this.Title = "Virtual Port Configuration";
            this.Controls.SetChildIndex(this.dataGrid, 0);
            this.Controls.SetChildIndex(this.lblSearch, 0);
            this.Controls.SetChildIndex(this.txtSearchBox, 0);
            this.Controls.SetChildIndex(this.btnFindNext, 0);
            this.Controls.SetChildIndex(this.parametersTreeViewAdv, 0);
            ((ISupportInitialize)this.dataGrid).EndInit();
            ((ISupportInitialize)this.parametersTreeViewAdv).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
