/*
 * Lets the operator pick a drive reference from a dictionary the caller supplies, and shows that
 * reference's supply voltage and nominal power next to a given firmware version. SetUserData binds
 * the dictionary to the combo box and takes the selection made at binding time. Each later
 * operator choice goes through the same TakeSelectedReference path, which updates the labels and
 * the IP version field. On validation the dialog fills three results: a true flag, a fixed baud
 * rate of 2 and the IP version string, which is "IP2x" unless a taken reference had a non-null IP.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using ATV320SystemServices.DeviceConversion;
using System;

namespace ATH2xxSystemServices.src.Loader
{
    /// <summary>
    /// Customization of Book / Compact and reference
    /// </summary>
    public class SetTopoBookOrCompact : PSDialogBoxStandard
    {
        /// <summary>
        /// Model expected.
        /// </summary>
        private const string _Model = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp";
        private IContainer components;
        private GroupBox grpReferenceDetails;
        private ComboBox cmbReference;
        private Label lblSupplyVoltageValue;
        private Label lblFirmwareVersionValue;
        private Label lblFirmwareVersion;
        private Label lblNominalPowerValue;
        private Label lblNominalPower;
        private Label lblSupplyVoltage;
        private Label lblReference;
        private bool isBookSelected = true;
        private string ipVersionValue = "IP2x";
        /// <summary>
        /// Selected references list
        /// </summary>
        private Dictionary<string, ReferenceInfo> selectedReference = new Dictionary<string, ReferenceInfo>();

        public SetTopoBookOrCompact()
        {
            // InitializeComponent must run first, because SetUserData and the handlers use the
            // controls it creates.
            InitializeComponent();
            this.panelId = "SetTopoBookOrCompact";
            this.DialogBoxStyle = DialogBoxStyle.AlignedOnContent;
        }

        public override void SetUserData(params object[] userData)
        {
            // Index 1 holds the reference dictionary and the optional index 2 the firmware
            // version; all entries are still passed on to the base class.
            if (userData != null && userData.Length > 0)
            {
                // Populate the reference dropdown
                IDictionary<string, ReferenceInfo> boBookReferences = (userData[1]) as IDictionary<string, ReferenceInfo>;

                // Without a third entry the firmware label keeps its designer text "FVal".
                if (userData.Length > 2)
                {
                    lblFirmwareVersionValue.Text = userData[2].ToString();
                }
                if (boBookReferences != null)
                {
                    // Wrapping the dictionary in a BindingSource lets the combo box list its
                    // KeyValuePair entries, showing each key and carrying the ReferenceInfo as the
                    // value.
                    cmbReference.DataSource = new BindingSource(boBookReferences, null);
                    cmbReference.DisplayMember = "Key";
                    cmbReference.ValueMember = "Value";

                    TakeSelectedReference();
                }
                // To Invoke the underlying operations
                base.SetUserData(userData);
            }
        }

        protected override bool ValidateDialog()
        {
            // Setting the default baudrate as 2
            short defaultBaudrate = 2;
            this.Result[0] = true;
            this.Result[1] = defaultBaudrate;
            // This stays "IP2x" unless the selected reference has an IP that is not null.
            this.Result[2] = ipVersionValue;

            return base.ValidateDialog();
        }

        /// <summary>
        /// Handler for reference value change
        /// </summary>
        private void cmbReference_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on a change made by the operator, so the
            // reference selected at binding time is taken in SetUserData.
            TakeSelectedReference();
        }

        /// <summary>
        /// Shows the voltage and power of the selected reference, takes its IP version and adds it
        /// to the selected references.
        /// </summary>
        private void TakeSelectedReference()
        {
            // SelectedItem holds a boxed KeyValuePair, so the cast to a nullable gives null when
            // nothing is selected, for example with an empty dictionary.
            var item = cmbReference.SelectedItem as
                    KeyValuePair<string, ReferenceInfo>?;
            if (item != null)
            {
                var data = (KeyValuePair<string, ReferenceInfo>)item;
                lblSupplyVoltageValue.Text = data.Value.Voltage;
                lblNominalPowerValue.Text = data.Value.Power;
                // A null IP leaves the previous value in place, so picking reference A with IP
                // "IP55" and then B with a null IP still returns "IP55".
                if (data.Value.IP != null)
                {
                    this.ipVersionValue = data.Value.IP.ToString();
                }

                // Check for the reference availability in the selected reference list and add them, if not available
                if (!this.selectedReference.ContainsKey(data.Key))
                {
                    // Each key is stored only once, so a reselected reference keeps the
                    // ReferenceInfo from its first selection.
                    this.selectedReference.Add(data.Key, data.Value);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is non-null, and InitializeComponent here never
            // assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo box uses DropDownList style, so only the bound references can be chosen, and
        /// its SelectionChangeCommitted event is wired to the handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpReferenceDetails = new System.Windows.Forms.GroupBox();
            this.cmbReference = new System.Windows.Forms.ComboBox();
            this.lblSupplyVoltageValue = new System.Windows.Forms.Label();
            this.lblFirmwareVersionValue = new System.Windows.Forms.Label();
            this.lblFirmwareVersion = new System.Windows.Forms.Label();
            this.lblNominalPowerValue = new System.Windows.Forms.Label();
            this.lblNominalPower = new System.Windows.Forms.Label();
            this.lblSupplyVoltage = new System.Windows.Forms.Label();
            this.lblReference = new System.Windows.Forms.Label();
            this.grpReferenceDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpReferenceDetails
            // 
            this.grpReferenceDetails.BackColor = System.Drawing.Color.White;
            this.grpReferenceDetails.Controls.Add(this.cmbReference);
            this.grpReferenceDetails.Controls.Add(this.lblSupplyVoltageValue);
            this.grpReferenceDetails.Controls.Add(this.lblFirmwareVersionValue);
            this.grpReferenceDetails.Controls.Add(this.lblFirmwareVersion);
            this.grpReferenceDetails.Controls.Add(this.lblNominalPowerValue);
            this.grpReferenceDetails.Controls.Add(this.lblNominalPower);
            this.grpReferenceDetails.Controls.Add(this.lblSupplyVoltage);
            this.grpReferenceDetails.Controls.Add(this.lblReference);
            this.grpReferenceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpReferenceDetails.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpReferenceDetails.ForeColor = System.Drawing.Color.Green;
            this.grpReferenceDetails.Location = new System.Drawing.Point(0, 0);
            this.grpReferenceDetails.Name = "grpReferenceDetails";
            this.grpReferenceDetails.Size = new System.Drawing.Size(437, 190);
            this.grpReferenceDetails.TabIndex = 2;
            this.grpReferenceDetails.TabStop = false;
            this.grpReferenceDetails.Text = "Reference Details";
            // 
            // cmbReference
            // 
            this.cmbReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReference.FormattingEnabled = true;
            this.cmbReference.Location = new System.Drawing.Point(155, 34);
            this.cmbReference.Name = "cmbReference";
            this.cmbReference.Size = new System.Drawing.Size(269, 23);
            this.cmbReference.TabIndex = 5;
            this.cmbReference.SelectionChangeCommitted += new System.EventHandler(this.cmbReference_SelectionChangeCommitted);
            //
            // lblSupplyVoltageValue
            // 
            this.lblSupplyVoltageValue.AutoSize = true;
            this.lblSupplyVoltageValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSupplyVoltageValue.Location = new System.Drawing.Point(295, 114);
            this.lblSupplyVoltageValue.Name = "lblSupplyVoltageValue";
            this.lblSupplyVoltageValue.Size = new System.Drawing.Size(32, 15);
            this.lblSupplyVoltageValue.TabIndex = 7;
            this.lblSupplyVoltageValue.Text = "SVal";
            // 
            // lblFirmwareVersionValue
            // 
            this.lblFirmwareVersionValue.AutoSize = true;
            this.lblFirmwareVersionValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblFirmwareVersionValue.Location = new System.Drawing.Point(295, 78);
            this.lblFirmwareVersionValue.Name = "lblFirmwareVersionValue";
            this.lblFirmwareVersionValue.Size = new System.Drawing.Size(30, 15);
            this.lblFirmwareVersionValue.TabIndex = 11;
            this.lblFirmwareVersionValue.Text = "FVal";
            // 
            // lblFirmwareVersion
            // 
            this.lblFirmwareVersion.AutoSize = true;
            this.lblFirmwareVersion.ForeColor = System.Drawing.Color.Green;
            this.lblFirmwareVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblFirmwareVersion.Location = new System.Drawing.Point(23, 78);
            this.lblFirmwareVersion.Name = "lblFirmwareVersion";
            this.lblFirmwareVersion.Size = new System.Drawing.Size(107, 15);
            this.lblFirmwareVersion.TabIndex = 10;
            this.lblFirmwareVersion.Text = "Firmware Version";
            // 
            // lblNominalPowerValue
            // 
            this.lblNominalPowerValue.AutoSize = true;
            this.lblNominalPowerValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNominalPowerValue.Location = new System.Drawing.Point(293, 148);
            this.lblNominalPowerValue.Name = "lblNominalPowerValue";
            this.lblNominalPowerValue.Size = new System.Drawing.Size(40, 15);
            this.lblNominalPowerValue.TabIndex = 8;
            this.lblNominalPowerValue.Text = "NPVal";
            // 
            // lblNominalPower
            // 
            this.lblNominalPower.AutoSize = true;
            this.lblNominalPower.ForeColor = System.Drawing.Color.Green;
            this.lblNominalPower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNominalPower.Location = new System.Drawing.Point(22, 148);
            this.lblNominalPower.Name = "lblNominalPower";
            this.lblNominalPower.Size = new System.Drawing.Size(93, 15);
            this.lblNominalPower.TabIndex = 3;
            this.lblNominalPower.Text = "Nominal Power";
            // 
            // lblSupplyVoltage
            // 
            this.lblSupplyVoltage.AutoSize = true;
            this.lblSupplyVoltage.ForeColor = System.Drawing.Color.Green;
            this.lblSupplyVoltage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSupplyVoltage.Location = new System.Drawing.Point(22, 114);
            this.lblSupplyVoltage.Name = "lblSupplyVoltage";
            this.lblSupplyVoltage.Size = new System.Drawing.Size(90, 15);
            this.lblSupplyVoltage.TabIndex = 2;
            this.lblSupplyVoltage.Text = "Supply Voltage";
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.ForeColor = System.Drawing.Color.Green;
            this.lblReference.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblReference.Location = new System.Drawing.Point(22, 37);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(66, 15);
            this.lblReference.TabIndex = 0;
            this.lblReference.Text = "Reference";
            // 
            // SetTopoBookOrCompact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpReferenceDetails);
            this.Name = "SetTopoBookOrCompact";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.Size = new System.Drawing.Size(437, 240);
            this.Controls.SetChildIndex(this.grpReferenceDetails, 0);
            this.grpReferenceDetails.ResumeLayout(false);
            this.grpReferenceDetails.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
