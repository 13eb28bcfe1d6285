/*
 * Lets the user pick a target drive reference and firmware version for a conversion, showing only
 * references whose NCV and VCAL match the source values. SetUserData must run before BuildLayout:
 * it supplies the kernel, without which no reference file is loaded, and the NCV and VCAL values
 * used for filtering. BuildLayout resolves the XML path, deserializes it into
 * FamilyFirmWareReferenceInfoMapping, groups references by firmware and by "B" (book) or "C"
 * (compact) suffix, and binds the matching ones to the combos. The radio buttons and reference
 * combos keep selectedReference and the voltage and power labels current. ValidateDialog then
 * writes the chosen reference, firmware and family into Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using GUILibraryInterfaces;
using GUILibraryInterfaces.DialogBox;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using System.IO;
using System.Text;
using GUILibraryInterfaces.Common;

namespace ATV320SystemServices.DeviceConversion
{
    public class SetTopoConversionDialog : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
    {
        /// <summary>
        /// Relative path, resolved against the kernel's data folder in LoadReferenceInformation.
        /// </summary>
        private const string _ReferenceFilterConfigurationFilePath = "data\\TopologyFiles\\ReferenceFilterConfiguration.xml";

        /// <summary>
        /// Stays null until LoadReferences deserializes the file; PopulateDialog does nothing while
        /// it is null.
        /// </summary>
        private FamilyFirmwareReferenceInfoCollection _familyfirmWareReferenceInfoMapping;

        public FamilyFirmwareReferenceInfoCollection FamilyFirmWareReferenceInfoMapping
        {
            get { return _familyfirmWareReferenceInfoMapping; }
            
            set { _familyfirmWareReferenceInfoMapping = value; }
        }

        public string SourceNCV
        {
            // int.TryParse leaves ncvValue at 0 for null or non-numeric input, and the getter
            // returns the number's text. For example, "007" reads back as "7", and PopulateDialog
            // compares reference NCV strings against that form.
            set { int.TryParse(value, out ncvValue); }

            get { return ncvValue.ToString(); }
        }

        public string SourceVCAL
        {
            // Same parsing as SourceNCV: failed input becomes 0, and the getter returns the
            // number's text.
            set { int.TryParse(value, out vcalValue); }

            get { return vcalValue.ToString(); }
        }


        /// <summary>
        /// Both default to 0, so they read as "0" if SetUserData never assigns them.
        /// </summary>
        private int ncvValue, vcalValue;

        private IKernel kernel = null;
        /// <summary>
        /// Firmware version mapped to every reference listed under it; bound to cmbFirmware, which
        /// shows the keys.
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> firmwareAndReferences;
        /// <summary>
        /// Set by the selection handlers, null when the active combo has no item; ValidateDialog
        /// requires it to be non-null.
        /// </summary>
        private ReferenceInfo selectedReference;

        public SetTopoConversionDialog()
        {
            InitializeComponent();

            this.panelId = "SetTopoConversionDialog";

            this.DialogBoxStyle = DialogBoxStyle.None;

        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // Only a three-item array is read: a device brick supplying the kernel, then the NCV
            // and VCAL strings. Non-string items become null through "as" and parse to 0.
            if(userData != null && userData.Length == 3)
            {
                if ((userData[0] as IDeviceBrick) != null)
                {
                    this.kernel = (userData[0] as IDeviceBrick).Kernel;
                }

                this.SourceNCV = userData[1] as string;
                this.SourceVCAL = userData[2] as string;
            }
        }

        /// <summary>
        /// The order matters: the path must be resolved before deserializing, and the combos must
        /// be bound before a radio button is checked.
        /// </summary>
        public override void BuildLayout(string context)
        {
            string referenceFilterXmlInformation = this.LoadReferenceInformation();

            this.LoadReferences(referenceFilterXmlInformation);

            this.PopulateDialog();

            // Designer code leaves the button unchecked, so this raises CheckedChanged and
            // OnATV320FamilyClick takes the book combo's current item. With no book data,
            // SelectedItem is null and selectedReference stays null.
            this.rdAtv320Book.Checked = true;

            

            base.BuildLayout(context);
        }

        public override void DestroyLayout()
        {
            base.DestroyLayout();
        }

        protected override bool ValidateDialog()
        {
            bool isValidated = false;
            // Re-reads the current combo so the latest selection is validated, not only the last
            // committed one.
            this.SetSelectedReferenceInfo();
            //Family is set as default to 3.
            string selectedFamily = "3";

            // Result needs at least four slots. Without a selection, the checks fail and Result is
            // left untouched.
            if (this.Result != null && this.Result.Length >= 4 && this.selectedReference != null)
            {
                //Decide family based on the selection.
                 if (this.selectedReference.Reference.EndsWith("B"))
                 {
                     // A reference ending in "B" gives family "3"; any other reference, such as
                     // one ending in "C", gives "2".
                     selectedFamily = "3";
                 }
                else
                {
                    selectedFamily = "2";
                }

                this.Result[0] = true;
                this.Result[1] = this.selectedReference.Reference;
                // Firmware comes from the text of cmbFirmware, which the user picks separately
                // from the reference.
                this.Result[2] = this.cmbFirmware.Text;
                this.Result[3] = selectedFamily;

                isValidated = true;
            }

            // Result is already written when base validation runs, even if base validation then
            // returns false.
            return isValidated && base.ValidateDialog();
        }


        #region Private Methods

        /// <summary>
        /// Returns the absolute XML path, or an empty string when there is no kernel. For a zipped
        /// data folder, the first path returned by the extraction to isolated storage is used
        /// instead. Exceptions are swallowed, so the return value is whatever path was assigned
        /// before the failure.
        /// </summary>
        private string LoadReferenceInformation()
        {
            string referenceFilterXmlInformation = string.Empty;
            try
            {
                
                if (this.kernel != null)
                {
                    referenceFilterXmlInformation = kernel.GetFullAbsoluteDataPath(null, _ReferenceFilterConfigurationFilePath);

                    if(this.kernel != null && kernel.FilesManager.DataFolderZipped)
                    {
                        referenceFilterXmlInformation = this.kernel.FilesManager.ExtractFileToIsoLatedStorage(referenceFilterXmlInformation)[0];
                    }
                }
            }
            catch (Exception)
            {
            }

            return referenceFilterXmlInformation;
        }

        private void LoadReferences(string filePath)
        {
            // An empty path skips loading and leaves the mapping null. Deserialization errors are
            // not caught here and reach BuildLayout.
            if (filePath != string.Empty)
            {
                //Open File Stream Reader in UTF-8 encoding.
                XmlSerializer familyFirmWareReferenceInfoCollectionSerializer = new XmlSerializer(typeof(FamilyFirmwareReferenceInfoCollection));
                TextReader textReader = new StreamReader(filePath, System.Text.Encoding.UTF8);
                this.FamilyFirmWareReferenceInfoMapping = familyFirmWareReferenceInfoCollectionSerializer.Deserialize(textReader) as FamilyFirmwareReferenceInfoCollection;
                textReader.Close();
            }
        }

        /// <summary>
        /// Binds each reference combo through a BindingSource over a Dictionary, so its items are
        /// KeyValuePair&lt;string, ReferenceInfo&gt;; the selection handlers rely on this when they
        /// cast SelectedItem.
        /// </summary>
        private void PopulateDialog()
        {
            Dictionary<string, ReferenceInfo> bookReferences = null, compactReferences = null;

            if (this.FamilyFirmWareReferenceInfoMapping != null)
            {
                // Both dictionaries are still null here, so PopulateReferences creates them.
                this.PopulateReferences(ref bookReferences, ref compactReferences);

                //Bind firmware version as datasource
                this.cmbFirmware.DataSource = new BindingSource(this.firmwareAndReferences, null);
                this.cmbFirmware.DisplayMember = "Key";

                //Filter reference based on Initial NCV and VCAL values
                var atv320Book = new Dictionary<string, ReferenceInfo>();
                var atv320Compact = new Dictionary<string, ReferenceInfo>();
       
                foreach (var bookEntry in bookReferences)
                {
                    // A reference is kept only when both its NCV and VCAL strings equal the parsed
                    // source values, for example NCV "3" and VCAL "12" against SourceNCV "3" and
                    // SourceVCAL "12".
                    if(bookEntry.Value.NCV == this.SourceNCV && bookEntry.Value.VCAL == this.SourceVCAL)
                        atv320Book.Add(bookEntry.Key,bookEntry.Value);
                }

                foreach (var compactEntry in compactReferences)
                {
                    if (compactEntry.Value.NCV == this.SourceNCV && compactEntry.Value.VCAL == this.SourceVCAL)
                        atv320Compact.Add(compactEntry.Key, compactEntry.Value);
                }
                //Now bind the references
                if (atv320Book.Count > 0)
                {
                    this.cmbBookReferences.DataSource = new BindingSource(atv320Book, null);
                    this.cmbBookReferences.DisplayMember = "Key";
                    this.cmbBookReferences.ValueMember = "Value";
                }
                else
                {
                    //If no references are found to populate then hide them.
                    this.cmbBookReferences.Visible = false;
                    // An empty family disables its radio button and shows the red "no matching
                    // reference" label instead of its combo.
                    this.rdAtv320Book.Enabled = false;
                    this.lblNoBReference.Visible = true;
                }

                if (atv320Compact.Count > 0)
                {
                    this.cmbCompactReferences.DataSource = new BindingSource(atv320Compact, null);
                    this.cmbCompactReferences.DisplayMember = "Key";
                    this.cmbCompactReferences.ValueMember = "Value";
                }
                else
                {
                    //If no references are found to populate then hide them.
                    this.cmbCompactReferences.Visible = false;
                    this.rdAtv320Compact.Enabled = false;
                    this.lblNoCReeference.Visible = true;
                }
                
            }
        }

        /// <summary>
        /// When one reference appears several times, the first instance is kept. References ending
        /// in neither "B" nor "C" go only into the firmware map.
        /// </summary>
        private void PopulateReferences(ref Dictionary<string, ReferenceInfo> bookReferences, ref Dictionary<string, ReferenceInfo> compactReferences)
        {
            //In the below dictionary mapping, bind together firmware and their associated references.
            this.firmwareAndReferences = new Dictionary<string, List<ReferenceInfo>>();
            
            if (bookReferences == null)
            {
                bookReferences = new Dictionary<string, ReferenceInfo>();
            }

            if (compactReferences == null)
            {
                compactReferences = new Dictionary<string, ReferenceInfo>();
            }

            if (this.FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (var familyFirmware in this.FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    if (!this.firmwareAndReferences.ContainsKey(familyFirmware.FirmWareVersion))
                    {
                        this.firmwareAndReferences.Add(familyFirmware.FirmWareVersion, new List<ReferenceInfo>());
                    }

                    // Entries sharing a firmware version append to one list, so repeated
                    // references are listed more than once.
                    this.firmwareAndReferences[familyFirmware.FirmWareVersion].AddRange(familyFirmware.ReferenceInfoCollection);

                    //Book
                    //In the below block of code, bind together references and their associated params.
                    foreach (var reference in familyFirmware.ReferenceInfoCollection)
                    { 
                        //'B' is used to characterize all the "book" product range.
                        if (reference.Reference.EndsWith("B") && !bookReferences.ContainsKey(reference.Reference))
                        {
                            bookReferences.Add(reference.Reference, reference);
                        }
                        //'C' is used to characterize all the "compact" product range.
                        else if (reference.Reference.EndsWith("C") && !compactReferences.ContainsKey(reference.Reference))
                        {
                            compactReferences.Add(reference.Reference, reference);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wired to CheckedChanged of the book and compact buttons. It picks the active combo from
        /// the sender's Tag: "ATV320C" enables the compact combo, while "ATV320B" and any other tag
        /// enable the book combo. The other combo is disabled.
        /// </summary>
        private void OnATV320FamilyClick(object sender, EventArgs e)
        { 
            RadioButton radioButton = sender as RadioButton;
            object selectedVal = null;

            if (radioButton != null)
            {
                switch (radioButton?.Tag.ToString())
                {
                    case "ATV320B":
                        cmbCompactReferences.Enabled = false;
                        cmbBookReferences.Enabled = true;
                        selectedVal = this.cmbBookReferences.SelectedItem;
                        break;
                    case "ATV320C":
                        cmbBookReferences.Enabled = false;
                        cmbCompactReferences.Enabled = true;
                        selectedVal = this.cmbCompactReferences.SelectedItem;
                        break;
                    default:
                        cmbCompactReferences.Enabled = false;
                        cmbBookReferences.Enabled = true;
                        selectedVal = this.cmbBookReferences.SelectedItem;
                        break;
                }
            }

            if (selectedVal != null)
            {
                // This cast only holds because the combos are bound to Dictionary<string,
                // ReferenceInfo>.
                KeyValuePair<string, ReferenceInfo> selectedPair = (KeyValuePair<string, ReferenceInfo>)selectedVal;

                this.lblSelectedPower.Text = selectedPair.Value.Power;
                this.lblSelectedVoltage.Text = selectedPair.Value.Voltage;
                this.selectedReference = selectedPair.Value;
            }
            else
            {
                this.selectedReference = null;
            }
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted on both reference combos, which WinForms raises for
        /// user picks, not for programmatic changes.
        /// </summary>
        private void OnReferenceSelected(object sender, EventArgs e)
        {
            this.SetSelectedReferenceInfo();
        }

        /// <summary>
        /// Unlike OnATV320FamilyClick, this chooses the combo by which radio button is checked, not
        /// by the sender.
        /// </summary>
        private void SetSelectedReferenceInfo()
        {
            object selectedVal = null;

            // Book reads the book combo and Compact reads the compact combo; any other choice gives no selection.
            if(rdAtv320Book.Checked)
            {
                selectedVal = this.cmbBookReferences.SelectedItem;
            }
            else if (rdAtv320Compact.Checked)
            {
                selectedVal = this.cmbCompactReferences.SelectedItem;
            }

            if (selectedVal != null)
            {
                KeyValuePair<string, ReferenceInfo> selectedPair = (KeyValuePair<string, ReferenceInfo>) selectedVal;

                this.lblSelectedPower.Text = selectedPair.Value.Power;
                this.lblSelectedVoltage.Text = selectedPair.Value.Voltage;
                this.selectedReference = selectedPair.Value;
            }
            else
            {
                this.selectedReference = null;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblSelectedVoltage;
        private Label lblSelectedPower;
        /// <summary>
        /// The Tag values "ATV320B" and "ATV320C" set in InitializeComponent drive the switch in
        /// OnATV320FamilyClick.
        /// </summary>
        private RadioButton rdAtv320Book;
        private RadioButton rdAtv320Compact;
        private ComboBox cmbBookReferences;
        private ComboBox cmbCompactReferences;
        private ComboBox cmbFirmware;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label lblNoBReference;
        private Label lblNoCReeference;
        private PictureBox pictureBox3;
        private RadioButton rdAtv320W;
        private Label lblNoWReference;
        private ComboBox cmbWReferences;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed, and only when disposing is true;
            // base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            lblSelectedVoltage = new Label();
            lblSelectedPower = new Label();
            rdAtv320Book = new RadioButton();
            rdAtv320Compact = new RadioButton();
            cmbBookReferences = new ComboBox();
            cmbCompactReferences = new ComboBox();
            cmbFirmware = new ComboBox();
            pictureBox1 = new PictureBox();
            pictureBox2 = new PictureBox();
            lblNoBReference = new Label();
            lblNoCReeference = new Label();
            pictureBox3 = new PictureBox();
            rdAtv320W = new RadioButton();
            lblNoWReference = new Label();
            cmbWReferences = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(18, 130);
            label1.Name = "label1";
            label1.Size = new Size(57, 13);
            label1.TabIndex = 1;
            label1.Text = "Reference";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 163);
            label2.Name = "label2";
            label2.Size = new Size(87, 13);
            label2.TabIndex = 2;
            label2.Text = "Firmware Version";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(18, 197);
            label3.Name = "label3";
            label3.Size = new Size(78, 13);
            label3.TabIndex = 3;
            label3.Text = "Supply Voltage";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(18, 228);
            label4.Name = "label4";
            label4.Size = new Size(78, 13);
            label4.TabIndex = 4;
            label4.Text = "Nominal Power";
            // 
            // lblSelectedVoltage
            // 
            lblSelectedVoltage.AutoSize = true;
            lblSelectedVoltage.Location = new Point(126, 197);
            lblSelectedVoltage.Name = "lblSelectedVoltage";
            lblSelectedVoltage.Size = new Size(14, 13);
            lblSelectedVoltage.TabIndex = 5;
            lblSelectedVoltage.Text = "V";
            // 
            // lblSelectedPower
            // 
            lblSelectedPower.AutoSize = true;
            lblSelectedPower.Location = new Point(126, 228);
            lblSelectedPower.Name = "lblSelectedPower";
            lblSelectedPower.Size = new Size(24, 13);
            lblSelectedPower.TabIndex = 6;
            lblSelectedPower.Text = "kW";
            // 
            // rdAtv320Book
            // 
            rdAtv320Book.AutoSize = true;
            rdAtv320Book.Location = new Point(129, 89);
            rdAtv320Book.Name = "rdAtv320Book";
            rdAtv320Book.Size = new Size(92, 17);
            rdAtv320Book.TabIndex = 7;
            rdAtv320Book.TabStop = true;
            rdAtv320Book.Tag = "ATV320B";
            rdAtv320Book.Text = "ATV320 Book";
            rdAtv320Book.UseVisualStyleBackColor = true;
            rdAtv320Book.CheckedChanged += new EventHandler(OnATV320FamilyClick);
            // 
            // rdAtv320Compact
            // 
            rdAtv320Compact.AutoSize = true;
            rdAtv320Compact.Location = new Point(292, 89);
            rdAtv320Compact.Name = "rdAtv320Compact";
            rdAtv320Compact.Size = new Size(109, 17);
            rdAtv320Compact.TabIndex = 8;
            rdAtv320Compact.TabStop = true;
            rdAtv320Compact.Tag = "ATV320C";
            rdAtv320Compact.Text = "ATV320 Compact";
            rdAtv320Compact.UseVisualStyleBackColor = true;
            rdAtv320Compact.CheckedChanged += new EventHandler(OnATV320FamilyClick);
            // 
            // cmbBookReferences
            // 
            cmbBookReferences.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBookReferences.FormattingEnabled = true;
            cmbBookReferences.Location = new Point(129, 127);
            cmbBookReferences.Name = "cmbBookReferences";
            cmbBookReferences.Size = new Size(109, 21);
            cmbBookReferences.TabIndex = 9;
            cmbBookReferences.SelectionChangeCommitted += new EventHandler(OnReferenceSelected);
            // 
            // cmbCompactReferences
            // 
            cmbCompactReferences.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCompactReferences.FormattingEnabled = true;
            cmbCompactReferences.Location = new Point(292, 127);
            cmbCompactReferences.Name = "cmbCompactReferences";
            cmbCompactReferences.Size = new Size(109, 21);
            cmbCompactReferences.TabIndex = 10;
            cmbCompactReferences.SelectionChangeCommitted += new EventHandler(OnReferenceSelected);
            // 
            // cmbFirmware
            // 
            cmbFirmware.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFirmware.FormattingEnabled = true;
            cmbFirmware.Location = new Point(129, 160);
            cmbFirmware.Name = "cmbFirmware";
            cmbFirmware.Size = new Size(109, 21);
            cmbFirmware.TabIndex = 11;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.ATV320_Book;
            pictureBox1.Location = new Point(144, 16);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(75, 67);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 14;
            pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.ATV320_Compact;
            pictureBox2.Location = new Point(304, 16);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(75, 67);
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 15;
            pictureBox2.TabStop = false;
            // 
            // lblNoBReference
            // 
            lblNoBReference.AutoSize = true;
            lblNoBReference.ForeColor = Color.Red;
            lblNoBReference.Location = new Point(113, 130);
            lblNoBReference.Name = "lblNoBReference";
            lblNoBReference.Size = new Size(163, 13);
            lblNoBReference.TabIndex = 16;
            lblNoBReference.Text = "No matching reference available.";
            lblNoBReference.Visible = false;
            // 
            // lblNoCReeference
            // 
            lblNoCReeference.AutoSize = true;
            lblNoCReeference.ForeColor = Color.Red;
            lblNoCReeference.Location = new Point(289, 130);
            lblNoCReeference.Name = "lblNoCReeference";
            lblNoCReeference.Size = new Size(163, 13);
            lblNoCReeference.TabIndex = 17;
            lblNoCReeference.Text = "No matching reference available.";
            lblNoCReeference.Visible = false;
            // 
            // pictureBox3
            // 
            pictureBox3.Image = Properties.Resources.ATV320Vario;
            pictureBox3.Location = new Point(464, 16);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(75, 67);
            pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox3.TabIndex = 18;
            pictureBox3.TabStop = false;
            // 
            // rdAtv320W
            // 
            rdAtv320W.AutoSize = true;
            rdAtv320W.Location = new Point(455, 89);
            rdAtv320W.Name = "rdAtv320W";
            rdAtv320W.Size = new Size(82, 17);
            rdAtv320W.TabIndex = 19;
            rdAtv320W.TabStop = true;
            rdAtv320W.Tag = "ATV320W";
            rdAtv320W.Text = "ATV320 W*";
            rdAtv320W.UseVisualStyleBackColor = true;
            // 
            // lblNoWReference
            // 
            lblNoWReference.AutoSize = true;
            lblNoWReference.ForeColor = Color.Red;
            lblNoWReference.Location = new Point(461, 130);
            lblNoWReference.Name = "lblNoWReference";
            lblNoWReference.Size = new Size(163, 13);
            lblNoWReference.TabIndex = 21;
            lblNoWReference.Text = "No matching reference available.";
            lblNoWReference.Visible = false;
            // 
            // cmbWReferences
            // 
            cmbWReferences.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbWReferences.FormattingEnabled = true;
            cmbWReferences.Location = new Point(464, 127);
            cmbWReferences.Name = "cmbWReferences";
            cmbWReferences.Size = new Size(109, 21);
            cmbWReferences.TabIndex = 20;
            // 
            // SetTopoConversionDialog
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.White;
            Controls.Add(lblNoWReference);
            Controls.Add(cmbWReferences);
            Controls.Add(rdAtv320W);
            Controls.Add(pictureBox3);
            Controls.Add(lblNoCReeference);
            Controls.Add(lblNoBReference);
            Controls.Add(pictureBox2);
            Controls.Add(pictureBox1);
            Controls.Add(cmbFirmware);
            Controls.Add(cmbCompactReferences);
            Controls.Add(rdAtv320Book);
            Controls.Add(cmbBookReferences);
            Controls.Add(rdAtv320Compact);
            Controls.Add(lblSelectedPower);
            Controls.Add(lblSelectedVoltage);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Name = "SetTopoConversionDialog";
            PSBackColor.AttributeName = "";
            PSBackColor.AttributeType = "";
            PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            PSVisible.AttributeName = "";
            PSVisible.AttributeType = "";
            PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            PSWidgetIdentifer.AttributeName = "";
            PSWidgetIdentifer.AttributeType = "";
            PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            Size = new Size(626, 306);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(label2, 0);
            Controls.SetChildIndex(label3, 0);
            Controls.SetChildIndex(label4, 0);
            Controls.SetChildIndex(lblSelectedVoltage, 0);
            Controls.SetChildIndex(lblSelectedPower, 0);
            Controls.SetChildIndex(rdAtv320Compact, 0);
            Controls.SetChildIndex(cmbBookReferences, 0);
            Controls.SetChildIndex(rdAtv320Book, 0);
            Controls.SetChildIndex(cmbCompactReferences, 0);
            Controls.SetChildIndex(cmbFirmware, 0);
            Controls.SetChildIndex(pictureBox1, 0);
            Controls.SetChildIndex(pictureBox2, 0);
            Controls.SetChildIndex(lblNoBReference, 0);
            Controls.SetChildIndex(lblNoCReeference, 0);
            Controls.SetChildIndex(pictureBox3, 0);
            Controls.SetChildIndex(rdAtv320W, 0);
            Controls.SetChildIndex(cmbWReferences, 0);
            Controls.SetChildIndex(lblNoWReference, 0);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #endregion
    }
}
