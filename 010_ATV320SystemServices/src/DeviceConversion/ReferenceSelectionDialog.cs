/*
 * Shows a dialog where the user picks a target ATV320 reference and firmware version for a given
 * source device reference. SetUserData must run before BuildLayout. It stores the kernel, the
 * AtvReferences helper and the source reference, which BuildLayout then uses to locate the
 * reference filter XML, deserialize it and fill the controls. The deserialized collection is split
 * into book, compact and IP-protection dictionaries keyed by reference, and each is narrowed to
 * the first key that starts with the mapped comparison reference. Radio button and combo events
 * keep selectedReference current, and ValidateDialog copies it with the firmware text into Result
 * when OK is pressed.
 */
namespace ATV320SystemServices.DeviceConversion
{
    using ArchitectureLayer.Architecture;
    using RENLAVO.SysDev.Architecture;
    using GUILibraryInterfaces.DialogBox;
    using GUIManager;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Dialog class to show device information, like reference ,firmware,power etc.,
    /// </summary>
    public class ReferenceSelectionDialog : PSDialogBoxStandard
    {
        /// <summary>
        /// ReferenceFilterConfiguration file path
        /// </summary>
        private const string _ReferenceFilterConfigurationFilePath = "data\\TopologyFiles\\ReferenceFilterConfiguration.xml";

        /// <summary>
        /// Mapping for FamilyFirmwareReferenceInfo
        /// </summary>
        private FamilyFirmwareReferenceInfoCollection _familyfirmWareReferenceInfoMapping;

        /// <summary>
        /// Gets or sets FamilyFirmware WareReferenceInfo Mapping
        /// </summary>
        public FamilyFirmwareReferenceInfoCollection FamilyFirmWareReferenceInfoMapping
        {
            // Null until LoadReferences deserializes the configuration file; PopulateDialog and
            // PopulateReferences skip all reference work while it is null.
            get { return _familyfirmWareReferenceInfoMapping; }
            set { _familyfirmWareReferenceInfoMapping = value; }
        }

        /// <summary>
        /// To store kernel instance.
        /// </summary>
        private IKernel kernel;

        /// <summary>
        /// Device reference
        /// </summary>
        private AtvReferences atvReferences;

        /// <summary>
        /// List of firmware and references in configuration file
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> firmwareAndReferences;

        /// <summary>
        /// Selected reference info
        /// </summary>
        private ReferenceInfo selectedReference;

        /// <summary>
        /// Source reference device
        /// </summary>
        private string sourceReference = string.Empty;

        /// <summary>
        /// Initializes a new instance of the ReferenceSelectionDialog class.
        /// </summary>
        public ReferenceSelectionDialog()
            : base()
        {
            this.InitializeComponent();
            // The panel identifier and the OK/Cancel style are fixed here, before any user data
            // arrives.
            this.panelId = ConversionConstants.Atv320TopoPanelId;
            this.DialogBoxStyle = DialogBoxStyle.OK_CANCEL;
        }

        /// <summary>
        /// Set user data
        /// </summary>
        /// <param name="userData">user data values</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // With fewer than three items, kernel, atvReferences and sourceReference keep their
            // defaults, so BuildLayout finds no file path and the dialog shows only an empty
            // source label.
            if (userData != null && userData.Length > 2)
            {
                // Expected order is the device brick (only its kernel is kept), then the
                // AtvReferences helper, then the source reference string; an item of the wrong
                // type becomes null through the as casts.
                IDeviceBrick deviceBric = userData[0] as IDeviceBrick;
                if (deviceBric != null)
                {
                    this.kernel = deviceBric.Kernel;
                }

                this.atvReferences = userData[1] as AtvReferences;
                this.sourceReference = userData[2] as string;
            }
        }

        /// <summary>
        /// Implements the widget physical presentation.
        /// </summary>
        /// <param name="context">The context of usage.</param>
        public override void BuildLayout(string context)
        {
            // The order matters: the file path is needed to deserialize the mapping, and the
            // mapping must exist before the controls are filled; base.BuildLayout runs last, after
            // the controls hold their data.
            string filePath = this.LoadReferenceInformation();
            this.LoadReferences(filePath);
            this.PopulateDialog();
            base.BuildLayout(context);
        }

        /// <summary>
        /// Ends PS display by destroying its building blocks.
        /// </summary>
        public override void DestroyLayout()
        {
            base.DestroyLayout();
        }

        /// <summary>
        /// Validates the dialog box.
        /// </summary>
        /// <returns>True if no error occurs during OK processing.</returns>
        protected override bool ValidateDialog()
        {
            bool returnVal = false;
            // The selection is re-read here from the checked radio button and its combo, so Result
            // reflects the current controls even if an event left selectedReference stale.
            this.SetSelectedReferenceInfo();
            // OK is rejected, and Result left untouched, when Result has fewer than three slots or
            // no reference is selected, for example when all three radio buttons are disabled.
            if (this.Result != null && Result.Length >= 3 && this.selectedReference != null)
            {
                Result[0] = true;
                Result[1] = this.selectedReference.Reference;
                // The firmware is taken as the displayed text, which is the dictionary key bound
                // to this combo in PopulateDialog.
                Result[2] = this.cmbFirmware.Text;
                returnVal = true;
            }

            return returnVal && base.ValidateDialog();
        }

        /// <summary>
        /// Load reference information
        /// </summary>
        /// <returns>file path</returns>
        private string LoadReferenceInformation()
        {
            string filePath = string.Empty;
            // Any exception from path resolution or extraction is swallowed; if extraction throws,
            // the path resolved before it is returned, and if resolution throws, the empty string
            // is returned.
            try
            {
                if (this.kernel != null)
                {
                    filePath = this.kernel.GetFullAbsoluteDataPath(null, _ReferenceFilterConfigurationFilePath);
                    // When the data folder is zipped, the file is extracted to isolated storage
                    // and the first returned path replaces the resolved one.
                    if (this.kernel != null && this.kernel.FilesManager.DataFolderZipped)
                    {
                        filePath = this.kernel.FilesManager.ExtractFileToIsoLatedStorage(filePath)[0];
                    }
                }
            }
            catch (Exception)
            {
            }

            return filePath;
        }

        /// <summary>
        /// Load references
        /// </summary>
        /// <param name="filePath">file path</param>
        private void LoadReferences(string filePath)
        {
            // An empty path, as returned when no kernel was supplied, leaves the mapping property
            // unchanged.
            if (filePath != string.Empty)
            {
                XmlSerializer xmlFormat = new XmlSerializer(typeof(FamilyFirmwareReferenceInfoCollection));

                // To read file using FileStream
                TextReader txtReader = new StreamReader(filePath, Encoding.UTF8);

                // The as cast yields null if the root object is not a
                // FamilyFirmwareReferenceInfoCollection.
                FamilyFirmWareReferenceInfoMapping = xmlFormat.Deserialize(txtReader) as FamilyFirmwareReferenceInfoCollection;

                // Closes the reader.
                txtReader.Close();
            }
        }

        /// <summary>
        /// Populate dialog
        /// </summary>
        private void PopulateDialog()
        {
            // The source label is set even when no mapping was loaded.
            this.lblSourceRefDevice.Text = this.sourceReference;
            Dictionary<string, ReferenceInfo> bookReferences = null;
            Dictionary<string, ReferenceInfo> compactReferences = null;
            Dictionary<string, ReferenceInfo> atv31References = null;
            if (this.FamilyFirmWareReferenceInfoMapping != null)
            {
                // The three dictionaries start as null and are created inside PopulateReferences
                // through the ref parameters; that call also rebuilds firmwareAndReferences.
                this.PopulateReferences(ref bookReferences, ref compactReferences, ref atv31References);
                // Binding a dictionary through BindingSource makes each combo item a KeyValuePair,
                // so DisplayMember Key shows the firmware version.
                this.cmbFirmware.DataSource = new BindingSource(this.firmwareAndReferences, null);
                this.cmbFirmware.DisplayMember = "Key";

                Dictionary<string, ReferenceInfo> selectedBookReferences = new Dictionary<string, ReferenceInfo>();
                Dictionary<string, ReferenceInfo> selectedCompactReferences = new Dictionary<string, ReferenceInfo>();
                Dictionary<string, ReferenceInfo> selectedAtv31References = new Dictionary<string, ReferenceInfo>();
                if (this.atvReferences != null)
                {
                    // The helper maps the source reference to a comparison prefix; a null or empty
                    // prefix leaves all three selected dictionaries empty, which hides every
                    // reference combo below.
                    string selectedComparisonReference = this.atvReferences.GetMappingATVDevice(this.sourceReference);

                    // Select only reference lines using this model.
                    if (!string.IsNullOrEmpty(selectedComparisonReference))
                    {
                        if (!this.atvReferences.IsATV31Reference)
                        {
                            // Only the first enumerated key starting with the prefix is kept, so
                            // each list ends with at most one entry; with prefix P and book keys
                            // P1B then P2B, only P1B is offered.
                            foreach (KeyValuePair<string, ReferenceInfo> keyValue in bookReferences)
                            {
                                if (keyValue.Key.StartsWith(selectedComparisonReference, StringComparison.CurrentCulture))
                                {
                                    selectedBookReferences.Add(keyValue.Key, keyValue.Value);
                                    break;
                                }
                            }

                            foreach (KeyValuePair<string, ReferenceInfo> keyValue in compactReferences)
                            {
                                if (keyValue.Key.StartsWith(selectedComparisonReference, StringComparison.CurrentCulture))
                                {
                                    selectedCompactReferences.Add(keyValue.Key, keyValue.Value);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // In the IP-protection case the second firmware entry is preselected;
                            // the firmware combo is later disabled when a match is found, locking
                            // this choice.
                            this.cmbFirmware.SelectedIndex = 1;
                            foreach (KeyValuePair<string, ReferenceInfo> keyValue in atv31References)
                            {
                                if (keyValue.Key.StartsWith(selectedComparisonReference, StringComparison.CurrentCulture))
                                {
                                    selectedAtv31References.Add(keyValue.Key, keyValue.Value);
                                    break;
                                }
                            }
                        }
                    }
                }

                // A list without a match hides its combo, disables its radio button and shows the
                // red no-match label instead.
                if (selectedBookReferences.Count > 0)
                {
                    this.cmbBookReferences.DataSource = new BindingSource(selectedBookReferences, null);
                    this.cmbBookReferences.DisplayMember = "Key";
                    this.cmbBookReferences.ValueMember = "Value";
                }
                else
                {
                    this.cmbBookReferences.Visible = false;
                    this.rdAtv320Book.Enabled = false;
                    this.lblNoBReference.Visible = true;
                }

                if (selectedCompactReferences.Count > 0)
                {
                    this.cmbCompactReferences.DataSource = new BindingSource(selectedCompactReferences, null);
                    this.cmbCompactReferences.DisplayMember = "Key";
                    this.cmbCompactReferences.ValueMember = "Value";
                }
                else
                {
                    this.cmbCompactReferences.Visible = false;
                    this.rdAtv320Compact.Enabled = false;
                    this.lblNoCReeference.Visible = true;
                }

                // Checking a radio button raises CheckedChanged, which runs OnATV320FamilyClick
                // and sets selectedReference from that button's combo; book wins when both book
                // and compact have a match.
                if (selectedBookReferences.Count > 0)
                {
                    this.rdAtv320Book.Checked = true;
                }
                else if (selectedCompactReferences.Count > 0)
                {
                    this.rdAtv320Compact.Checked = true;
                }

                // This list is filled only on the ATV31 path, where the book and compact lists
                // stay empty, so the IP-protection option and the book and compact options are
                // never offered together.
                if (selectedAtv31References.Count > 0)
                {
                    this.cmbWReferences.DataSource = new BindingSource(selectedAtv31References, null);
                    this.cmbWReferences.DisplayMember = "Key";
                    this.cmbWReferences.ValueMember = "Value";
                    this.rdAtv320Vario.Checked = true;
                    this.cmbFirmware.Enabled = false;
                }
                else
                {
                    this.cmbWReferences.Visible = false;
                    this.rdAtv320Vario.Enabled = false;
                    this.lblNoWReeference.Visible = true;
                }
            }
        }

        /// <summary>
        /// Populates the references.
        /// </summary>
        /// <param name="bookReferences">The book references.</param>
        /// <param name="compactReferences">The compact references.</param>
        /// <param name="atv31References">The IP protection references.</param>
        private void PopulateReferences(ref Dictionary<string, ReferenceInfo> bookReferences, ref Dictionary<string, ReferenceInfo> compactReferences, ref Dictionary<string, ReferenceInfo> atv31References)
        {
            // Rebuilt on every call, so a repeated layout does not accumulate firmware versions
            // from an earlier one.
            this.firmwareAndReferences = new Dictionary<string, List<ReferenceInfo>>();
            // Callers may pass existing dictionaries to extend; null ones are replaced through the
            // ref parameters.
            if (bookReferences == null)
            {
                bookReferences = new Dictionary<string, ReferenceInfo>();
            }

            if (compactReferences == null)
            {
                compactReferences = new Dictionary<string, ReferenceInfo>();
            }

            if (atv31References == null)
            {
                atv31References = new Dictionary<string, ReferenceInfo>();
            }

            if (this.FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo info in this.FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    // Several entries with the same firmware version share one list, with their
                    // references appended in file order.
                    if (!this.firmwareAndReferences.ContainsKey(info.FirmWareVersion))
                    {
                        this.firmwareAndReferences.Add(info.FirmWareVersion, new List<ReferenceInfo>());
                    }

                    this.firmwareAndReferences[info.FirmWareVersion].AddRange(info.ReferenceInfoCollection);

                    foreach (ReferenceInfo item in info.ReferenceInfoCollection)
                    {
                        // The reference dictionaries are keyed by reference text and keep only the
                        // first occurrence across all firmware versions.
                        if (!this.atvReferences.IsATV31Reference)
                        {
                            // Outside the ATV31 case the trailing letter decides the family: a
                            // reference ending in B goes to book, one ending in C goes to compact,
                            // and any other reference is left out of both.
                            if (item.Reference.EndsWith("B") && !bookReferences.ContainsKey(item.Reference))
                            {
                                bookReferences.Add(item.Reference, item);
                            }
                            else if (item.Reference.EndsWith("C") && !compactReferences.ContainsKey(item.Reference))
                            {
                                compactReferences.Add(item.Reference, item);
                            }
                        }
                        else
                        {
                            // In the ATV31 case every non-empty reference goes into one
                            // dictionary, whatever its suffix.
                            if (!string.IsNullOrEmpty(item.Reference) && !atv31References.ContainsKey(item.Reference))
                            {
                                atv31References.Add(item.Reference, item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when [at v320 family click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnATV320FamilyClick(object sender, EventArgs e)
        {
            // Wired to CheckedChanged of all three radio buttons, so it runs both when a button is
            // checked and when it is unchecked; selectedReference reflects whichever call came
            // last, which is why ValidateDialog re-reads it.
            RadioButton clickedButton = sender as RadioButton;
            object selectedItem = null;
            if (clickedButton != null)
            {
                // The Tag strings set in InitializeComponent choose the family; the ATV320W case
                // disables both other combos, while the book and compact cases leave the
                // IP-protection combo as it is.
                switch (clickedButton.Tag.ToString())
                {
                    case "ATV320B":
                        this.cmbCompactReferences.Enabled = false;
                        this.cmbBookReferences.Enabled = true;
                        selectedItem = this.cmbBookReferences.SelectedItem;
                        break;
                    case "ATV320C":
                        this.cmbBookReferences.Enabled = false;
                        this.cmbCompactReferences.Enabled = true;
                        selectedItem = this.cmbCompactReferences.SelectedItem;
                        break;
                    case "ATV320W":
                        this.cmbBookReferences.Enabled = false;
                        this.cmbCompactReferences.Enabled = false;
                        this.cmbWReferences.Enabled = true;
                        selectedItem = this.cmbWReferences.SelectedItem;
                        break;
                    default:
                        this.cmbCompactReferences.Enabled = false;
                        this.cmbBookReferences.Enabled = true;
                        selectedItem = this.cmbBookReferences.SelectedItem;
                        break;
                }
            }

            if (selectedItem != null)
            {
                // Items come from a BindingSource over a Dictionary, so the unboxing cast to
                // KeyValuePair matches.
                KeyValuePair<string, ReferenceInfo> pair = (KeyValuePair<string, ReferenceInfo>)selectedItem;
                this.lblSelectedPower.Text = pair.Value.Power;
                this.lblSelectedVoltage.Text = pair.Value.Voltage;
                this.selectedReference = pair.Value;
            }
            else
            {
                // Clearing the selection leaves the power and voltage labels showing their
                // previous values.
                this.selectedReference = null;
            }
        }

        /// <summary>
        /// Called when [reference selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnReferenceSelected(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires for user changes in a reference combo, not for the
            // data binding done in PopulateDialog.
            this.SetSelectedReferenceInfo();
        }

        /// <summary>
        /// Sets the selected reference information.
        /// </summary>
        private void SetSelectedReferenceInfo()
        {
            object selectedItem = null;
            // Unlike OnATV320FamilyClick, this reads the Checked state directly, so it gives the
            // same result regardless of event order; with no button checked, selectedReference
            // becomes null.
            if (this.rdAtv320Book.Checked)
            {
                selectedItem = this.cmbBookReferences.SelectedItem;
            }
            else if (this.rdAtv320Compact.Checked)
            {
                selectedItem = this.cmbCompactReferences.SelectedItem;
            }
            else if (this.rdAtv320Vario.Checked)
            {
                selectedItem = this.cmbWReferences.SelectedItem;
            }

            if (selectedItem != null)
            {
                KeyValuePair<string, ReferenceInfo> pair = (KeyValuePair<string, ReferenceInfo>)selectedItem;
                this.lblSelectedPower.Text = pair.Value.Power;
                this.lblSelectedVoltage.Text = pair.Value.Voltage;
                this.selectedReference = pair.Value;
            }
            else
            {
                this.selectedReference = null;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblReference = new System.Windows.Forms.Label();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.lblSupplyVolt = new System.Windows.Forms.Label();
            this.lblNominalPower = new System.Windows.Forms.Label();
            this.lblSelectedVoltage = new System.Windows.Forms.Label();
            this.lblSelectedPower = new System.Windows.Forms.Label();
            this.rdAtv320Book = new System.Windows.Forms.RadioButton();
            this.rdAtv320Compact = new System.Windows.Forms.RadioButton();
            this.cmbBookReferences = new System.Windows.Forms.ComboBox();
            this.cmbCompactReferences = new System.Windows.Forms.ComboBox();
            this.cmbFirmware = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblNoBReference = new System.Windows.Forms.Label();
            this.lblNoCReeference = new System.Windows.Forms.Label();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lblSourceRefDevice = new System.Windows.Forms.Label();
            this.lblDividerTop = new System.Windows.Forms.Label();
            this.lblDividerMiddle = new System.Windows.Forms.Label();
            this.pictureBoxVario = new System.Windows.Forms.PictureBox();
            this.rdAtv320Vario = new System.Windows.Forms.RadioButton();
            this.lblNoWReeference = new System.Windows.Forms.Label();
            this.cmbWReferences = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVario)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.Location = new System.Drawing.Point(18, 145);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(57, 13);
            this.lblReference.TabIndex = 1;
            this.lblReference.Text = "Reference";
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(18, 189);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(87, 13);
            this.lblFirmware.TabIndex = 2;
            this.lblFirmware.Text = "Firmware Version";
            // 
            // lblSupplyVolt
            // 
            this.lblSupplyVolt.AutoSize = true;
            this.lblSupplyVolt.Location = new System.Drawing.Point(300, 189);
            this.lblSupplyVolt.Name = "lblSupplyVolt";
            this.lblSupplyVolt.Size = new System.Drawing.Size(78, 13);
            this.lblSupplyVolt.TabIndex = 3;
            this.lblSupplyVolt.Text = "Supply Voltage";
            // 
            // lblNominalPower
            // 
            this.lblNominalPower.AutoSize = true;
            this.lblNominalPower.Location = new System.Drawing.Point(18, 223);
            this.lblNominalPower.Name = "lblNominalPower";
            this.lblNominalPower.Size = new System.Drawing.Size(78, 13);
            this.lblNominalPower.TabIndex = 4;
            this.lblNominalPower.Text = "Nominal Power";
            // 
            // lblSelectedVoltage
            // 
            this.lblSelectedVoltage.AutoSize = true;
            this.lblSelectedVoltage.Location = new System.Drawing.Point(411, 189);
            this.lblSelectedVoltage.Name = "lblSelectedVoltage";
            this.lblSelectedVoltage.Size = new System.Drawing.Size(14, 13);
            this.lblSelectedVoltage.TabIndex = 5;
            this.lblSelectedVoltage.Text = "V";
            // 
            // lblSelectedPower
            // 
            this.lblSelectedPower.AutoSize = true;
            this.lblSelectedPower.Location = new System.Drawing.Point(142, 223);
            this.lblSelectedPower.Name = "lblSelectedPower";
            this.lblSelectedPower.Size = new System.Drawing.Size(24, 13);
            this.lblSelectedPower.TabIndex = 6;
            this.lblSelectedPower.Text = "kW";
            // 
            // rdAtv320Book
            // 
            this.rdAtv320Book.AutoSize = true;
            this.rdAtv320Book.Location = new System.Drawing.Point(142, 110);
            this.rdAtv320Book.Name = "rdAtv320Book";
            this.rdAtv320Book.Size = new System.Drawing.Size(92, 17);
            this.rdAtv320Book.TabIndex = 7;
            this.rdAtv320Book.TabStop = true;
            this.rdAtv320Book.Tag = "ATV320B";
            this.rdAtv320Book.Text = "ATV320 Book";
            this.rdAtv320Book.UseVisualStyleBackColor = true;
            this.rdAtv320Book.CheckedChanged += new System.EventHandler(this.OnATV320FamilyClick);
            // 
            // rdAtv320Compact
            // 
            this.rdAtv320Compact.AutoSize = true;
            this.rdAtv320Compact.Location = new System.Drawing.Point(300, 110);
            this.rdAtv320Compact.Name = "rdAtv320Compact";
            this.rdAtv320Compact.Size = new System.Drawing.Size(109, 17);
            this.rdAtv320Compact.TabIndex = 8;
            this.rdAtv320Compact.TabStop = true;
            this.rdAtv320Compact.Tag = "ATV320C";
            this.rdAtv320Compact.Text = "ATV320 Compact";
            this.rdAtv320Compact.UseVisualStyleBackColor = true;
            this.rdAtv320Compact.CheckedChanged += new System.EventHandler(this.OnATV320FamilyClick);
            // 
            // cmbBookReferences
            // 
            this.cmbBookReferences.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBookReferences.FormattingEnabled = true;
            this.cmbBookReferences.Location = new System.Drawing.Point(142, 142);
            this.cmbBookReferences.Name = "cmbBookReferences";
            this.cmbBookReferences.Size = new System.Drawing.Size(126, 21);
            this.cmbBookReferences.TabIndex = 9;
            this.cmbBookReferences.SelectionChangeCommitted += new System.EventHandler(this.OnReferenceSelected);
            // 
            // cmbCompactReferences
            // 
            this.cmbCompactReferences.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompactReferences.FormattingEnabled = true;
            this.cmbCompactReferences.Location = new System.Drawing.Point(300, 142);
            this.cmbCompactReferences.Name = "cmbCompactReferences";
            this.cmbCompactReferences.Size = new System.Drawing.Size(126, 21);
            this.cmbCompactReferences.TabIndex = 10;
            this.cmbCompactReferences.SelectionChangeCommitted += new System.EventHandler(this.OnReferenceSelected);
            // 
            // cmbFirmware
            // 
            this.cmbFirmware.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirmware.FormattingEnabled = true;
            this.cmbFirmware.Location = new System.Drawing.Point(142, 186);
            this.cmbFirmware.Name = "cmbFirmware";
            this.cmbFirmware.Size = new System.Drawing.Size(124, 21);
            this.cmbFirmware.TabIndex = 11;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ATV320SystemServices.Properties.Resources.ATV320_Book;
            this.pictureBox1.Location = new System.Drawing.Point(142, 37);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(75, 67);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::ATV320SystemServices.Properties.Resources.ATV320_Compact;
            this.pictureBox2.Location = new System.Drawing.Point(300, 37);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(75, 67);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 15;
            this.pictureBox2.TabStop = false;
            // 
            // lblNoBReference
            // 
            this.lblNoBReference.AutoSize = true;
            this.lblNoBReference.ForeColor = System.Drawing.Color.Red;
            this.lblNoBReference.Location = new System.Drawing.Point(126, 145);
            this.lblNoBReference.Name = "lblNoBReference";
            this.lblNoBReference.Size = new System.Drawing.Size(115, 13);
            this.lblNoBReference.TabIndex = 16;
            this.lblNoBReference.Text = "No matching reference";
            this.lblNoBReference.Visible = false;
            // 
            // lblNoCReeference
            // 
            this.lblNoCReeference.AutoSize = true;
            this.lblNoCReeference.ForeColor = System.Drawing.Color.Red;
            this.lblNoCReeference.Location = new System.Drawing.Point(297, 145);
            this.lblNoCReeference.Name = "lblNoCReeference";
            this.lblNoCReeference.Size = new System.Drawing.Size(115, 13);
            this.lblNoCReeference.TabIndex = 17;
            this.lblNoCReeference.Text = "No matching reference";
            this.lblNoCReeference.Visible = false;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(18, 6);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(41, 13);
            this.lblSource.TabIndex = 18;
            this.lblSource.Text = "Source";
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(18, 67);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(38, 13);
            this.lblTarget.TabIndex = 19;
            this.lblTarget.Text = "Target";
            // 
            // lblSourceRefDevice
            // 
            this.lblSourceRefDevice.AutoSize = true;
            this.lblSourceRefDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSourceRefDevice.Location = new System.Drawing.Point(142, 7);
            this.lblSourceRefDevice.Name = "lblSourceRefDevice";
            this.lblSourceRefDevice.Size = new System.Drawing.Size(0, 13);
            this.lblSourceRefDevice.TabIndex = 18;
            // 
            // lblDividerTop
            // 
            this.lblDividerTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDividerTop.Location = new System.Drawing.Point(1, 20);
            this.lblDividerTop.Name = "lblDividerTop";
            this.lblDividerTop.Size = new System.Drawing.Size(581, 10);
            this.lblDividerTop.TabIndex = 20;
            // 
            // lblDividerMiddle
            // 
            this.lblDividerMiddle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDividerMiddle.Location = new System.Drawing.Point(0, 173);
            this.lblDividerMiddle.Name = "lblDividerMiddle";
            this.lblDividerMiddle.Size = new System.Drawing.Size(581, 2);
            this.lblDividerMiddle.TabIndex = 21;
            // 
            // pictureBoxVario
            // 
            this.pictureBoxVario.Image = global::ATV320SystemServices.Properties.Resources.ATV320Vario;
            this.pictureBoxVario.Location = new System.Drawing.Point(458, 37);
            this.pictureBoxVario.Name = "pictureBoxVario";
            this.pictureBoxVario.Size = new System.Drawing.Size(75, 67);
            this.pictureBoxVario.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxVario.TabIndex = 22;
            this.pictureBoxVario.TabStop = false;
            // 
            // rdAtv320Vario
            // 
            this.rdAtv320Vario.AutoSize = true;
            this.rdAtv320Vario.Location = new System.Drawing.Point(458, 110);
            this.rdAtv320Vario.Name = "rdAtv320Vario";
            this.rdAtv320Vario.Size = new System.Drawing.Size(127, 17);
            this.rdAtv320Vario.TabIndex = 23;
            this.rdAtv320Vario.TabStop = true;
            this.rdAtv320Vario.Tag = "ATV320W";
            this.rdAtv320Vario.Text = "ATV320 IP protection";
            this.rdAtv320Vario.UseVisualStyleBackColor = true;
            this.rdAtv320Vario.CheckedChanged += new System.EventHandler(this.OnATV320FamilyClick);
            // 
            // lblNoWReeference
            // 
            this.lblNoWReeference.AutoSize = true;
            this.lblNoWReeference.ForeColor = System.Drawing.Color.Red;
            this.lblNoWReeference.Location = new System.Drawing.Point(452, 145);
            this.lblNoWReeference.Name = "lblNoWReeference";
            this.lblNoWReeference.Size = new System.Drawing.Size(115, 13);
            this.lblNoWReeference.TabIndex = 25;
            this.lblNoWReeference.Text = "No matching reference";
            this.lblNoWReeference.Visible = false;
            // 
            // cmbWReferences
            // 
            this.cmbWReferences.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWReferences.FormattingEnabled = true;
            this.cmbWReferences.Location = new System.Drawing.Point(455, 142);
            this.cmbWReferences.Name = "cmbWReferences";
            this.cmbWReferences.Size = new System.Drawing.Size(126, 21);
            this.cmbWReferences.TabIndex = 24;
            this.cmbWReferences.SelectionChangeCommitted += new System.EventHandler(this.OnReferenceSelected);
            // 
            // ReferenceSelectionDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblNoWReeference);
            this.Controls.Add(this.cmbWReferences);
            this.Controls.Add(this.rdAtv320Vario);
            this.Controls.Add(this.pictureBoxVario);
            this.Controls.Add(this.lblDividerMiddle);
            this.Controls.Add(this.lblDividerTop);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lblSourceRefDevice);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.lblNoCReeference);
            this.Controls.Add(this.lblNoBReference);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmbFirmware);
            this.Controls.Add(this.cmbCompactReferences);
            this.Controls.Add(this.rdAtv320Book);
            this.Controls.Add(this.cmbBookReferences);
            this.Controls.Add(this.rdAtv320Compact);
            this.Controls.Add(this.lblSelectedPower);
            this.Controls.Add(this.lblSelectedVoltage);
            this.Controls.Add(this.lblNominalPower);
            this.Controls.Add(this.lblSupplyVolt);
            this.Controls.Add(this.lblFirmware);
            this.Controls.Add(this.lblReference);
            this.Name = "ReferenceSelectionDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(608, 300);
            this.Controls.SetChildIndex(this.lblReference, 0);
            this.Controls.SetChildIndex(this.lblFirmware, 0);
            this.Controls.SetChildIndex(this.lblSupplyVolt, 0);
            this.Controls.SetChildIndex(this.lblNominalPower, 0);
            this.Controls.SetChildIndex(this.lblSelectedVoltage, 0);
            this.Controls.SetChildIndex(this.lblSelectedPower, 0);
            this.Controls.SetChildIndex(this.rdAtv320Compact, 0);
            this.Controls.SetChildIndex(this.cmbBookReferences, 0);
            this.Controls.SetChildIndex(this.rdAtv320Book, 0);
            this.Controls.SetChildIndex(this.cmbCompactReferences, 0);
            this.Controls.SetChildIndex(this.cmbFirmware, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.pictureBox2, 0);
            this.Controls.SetChildIndex(this.lblNoBReference, 0);
            this.Controls.SetChildIndex(this.lblNoCReeference, 0);
            this.Controls.SetChildIndex(this.lblSource, 0);
            this.Controls.SetChildIndex(this.lblSourceRefDevice, 0);
            this.Controls.SetChildIndex(this.lblTarget, 0);
            this.Controls.SetChildIndex(this.lblDividerTop, 0);
            this.Controls.SetChildIndex(this.lblDividerMiddle, 0);
            this.Controls.SetChildIndex(this.pictureBoxVario, 0);
            this.Controls.SetChildIndex(this.rdAtv320Vario, 0);
            this.Controls.SetChildIndex(this.cmbWReferences, 0);
            this.Controls.SetChildIndex(this.lblNoWReeference, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVario)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label lblReference;

        private Label lblFirmware;

        private Label lblSupplyVolt;

        private Label lblNominalPower;

        private Label lblSelectedVoltage;

        private Label lblSelectedPower;

        private RadioButton rdAtv320Book;

        private RadioButton rdAtv320Compact;

        private IContainer components;

        private ComboBox cmbBookReferences;

        private ComboBox cmbCompactReferences;

        /// <summary>
        /// Bound to firmwareAndReferences; its text is returned as Result[2] when OK is accepted.
        /// </summary>
        private ComboBox cmbFirmware;

        private PictureBox pictureBox1;

        private PictureBox pictureBox2;

        /// <summary>
        /// Shown in place of cmbBookReferences when no book reference matches the source.
        /// </summary>
        private Label lblNoBReference;

        /// <summary>
        /// Shown in place of cmbCompactReferences when no compact reference matches the source.
        /// </summary>
        private Label lblNoCReeference;

        private System.Windows.Forms.Label lblSource;

        private System.Windows.Forms.Label lblTarget;

        /// <summary>
        /// Displays the source reference string passed as the third user data item.
        /// </summary>
        private System.Windows.Forms.Label lblSourceRefDevice;

        private System.Windows.Forms.Label lblDividerTop;

        private System.Windows.Forms.Label lblDividerMiddle;

        private System.Windows.Forms.PictureBox pictureBoxVario;

        private System.Windows.Forms.RadioButton rdAtv320Vario;

        /// <summary>
        /// Shown in place of cmbWReferences when no IP-protection reference matches, which includes
        /// every non-ATV31 case.
        /// </summary>
        private System.Windows.Forms.Label lblNoWReeference;

        /// <summary>
        /// Holds the single matching IP-protection reference and supplies the selection while
        /// rdAtv320Vario is checked.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbWReferences;
        #endregion
    }
}
