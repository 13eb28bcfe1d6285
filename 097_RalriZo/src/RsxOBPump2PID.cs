/*
 * Builds a Windows Forms panel of PID settings and binds each editor to a parameter path through
 * link helpers inherited from the base panel. The constructor calls InitializeComponent to create
 * the controls and lay them out in an eleven-row table inside a group box. Only after that can
 * LinkInterface pass each control, with its path, to LinkComboBox, LinkNumericUpDown or
 * LinkLabelControl. Dispose releases the component container before the base class disposes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalriZo
{
    public class RsxOBPump2PID : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        #region constants
        /// <summary>
        /// Supplied to the base panel through the OptionBoardName override.
        /// </summary>
        private const string OPTION_BOARD_NAME = "Water Solution";

        /// <summary>
        /// PID_1 to PID_11 map one-to-one onto the editors in LinkInterface, in the same order as
        /// table rows 0 to 10.
        /// </summary>
        private const string PID_1_PATH = "PRM#PID_1|ATB#Value";
        private const string PID_2_PATH = "PRM#PID_2|ATB#Value";
        private const string PID_3_PATH = "PRM#PID_3|ATB#Value";
        private const string PID_4_PATH = "PRM#PID_4|ATB#Value";
        private const string PID_5_PATH = "PRM#PID_5|ATB#Value";
        private const string PID_6_PATH = "PRM#PID_6|ATB#Value";
        private const string PID_7_PATH = "PRM#PID_7|ATB#Value";
        private const string PID_8_PATH = "PRM#PID_8|ATB#Value";
        private const string PID_9_PATH = "PRM#PID_9|ATB#Value";
        private const string PID_10_PATH = "PRM#PID_10|ATB#Value";
        private const string PID_11_PATH = "PRM#PID_11|ATB#Value";

        /// <summary>
        /// Bound to lblPIDRefMAxUnit, the label in column 1 of row 1 beside the reference-maximum
        /// editor.
        /// </summary>
        private const string PRESSURE_UNIT_PATH = "PRM#PRESSURE_UNIT|ATB#Value";

        #endregion
        #region protected methods

        protected override string OptionBoardName
        {
            get
            {
                return OPTION_BOARD_NAME;
            }
        }
        #endregion

        #region public methods

        public RsxOBPump2PID()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the same linkState to every helper, so all eleven editors and the unit label
        /// switch together. The fields must already exist, so this relies on the constructor having
        /// run InitializeComponent.
        /// </summary>
        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);

            // PID
            base.LinkComboBox(linkState, cbPIDRef, global::RalriZo.RsxOBPump2PID.PID_1_PATH);
            // PID_1, PID_3 and PID_11 go to combo boxes, and the other eight paths go to numeric
            // editors.
            base.LinkNumericUpDown(linkState, nudPIDRefMax, global::RalriZo.RsxOBPump2PID.PID_2_PATH);
            base.LinkComboBox(linkState, cbPIDFeedback, global::RalriZo.RsxOBPump2PID.PID_3_PATH);
            base.LinkNumericUpDown(linkState, nudPIDGain, global::RalriZo.RsxOBPump2PID.PID_4_PATH);
            base.LinkNumericUpDown(linkState, nudPIDIntegral, global::RalriZo.RsxOBPump2PID.PID_5_PATH);
            base.LinkNumericUpDown(linkState, nudPidDerivative, global::RalriZo.RsxOBPump2PID.PID_6_PATH);
            base.LinkNumericUpDown(linkState, nudPIDAcc, global::RalriZo.RsxOBPump2PID.PID_7_PATH);
            base.LinkNumericUpDown(linkState, nudPIDDec, global::RalriZo.RsxOBPump2PID.PID_8_PATH);
            base.LinkNumericUpDown(linkState, nudStartAccRate, global::RalriZo.RsxOBPump2PID.PID_9_PATH);
            base.LinkNumericUpDown(linkState, nudStopDecRate, global::RalriZo.RsxOBPump2PID.PID_10_PATH);
            base.LinkComboBox(linkState, cbAlternativeRef, global::RalriZo.RsxOBPump2PID.PID_11_PATH);

            // PID units
            base.LinkLabelControl(linkState, this.lblPIDRefMAxUnit, global::RalriZo.RsxOBPump2PID.PRESSURE_UNIT_PATH);
        }

        /// <summary>
        /// Disposes components only when disposing is true and the container exists. The base
        /// Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// BeginInit and SuspendLayout keep ranges and layout from being applied piecemeal until
        /// EndInit and ResumeLayout. Each decimal array holds the scale in its fourth element. For
        /// example, 131072 gives scale 2 (Increment 0.01) and 65536 gives scale 1 (Increment 0.1).
        /// Reference max is 32767 at scale 1, or 3276.7. Acceleration and deceleration limits are
        /// 9999 at scale 1, or 999.9. The sign bit on the gain Minimum makes it -100.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBPump2PID));
            this.lbl_No_Expansion = new System.Windows.Forms.Label();
            this.lblPIDREference = new System.Windows.Forms.Label();
            this.lblPIDRefMax = new System.Windows.Forms.Label();
            this.lblPIDFeedback = new System.Windows.Forms.Label();
            this.lblPIDGain = new System.Windows.Forms.Label();
            this.lblPIDIntegral = new System.Windows.Forms.Label();
            this.lblPIDDerivative = new System.Windows.Forms.Label();
            this.lblPIDAcceleration = new System.Windows.Forms.Label();
            this.lblPIDDeceleration = new System.Windows.Forms.Label();
            this.lblStartAccRamp = new System.Windows.Forms.Label();
            this.lblStopDecRate = new System.Windows.Forms.Label();
            this.PIDAlternRef = new System.Windows.Forms.Label();
            this.lblStartAccRateSec = new System.Windows.Forms.Label();
            this.lblPIDDecSec = new System.Windows.Forms.Label();
            this.lblPIDAccSec = new System.Windows.Forms.Label();
            this.lblPIDDerivSec = new System.Windows.Forms.Label();
            this.lblPIDIntegralSec = new System.Windows.Forms.Label();
            this.lblPIDGainX = new System.Windows.Forms.Label();
            this.lblPIDRefMAxUnit = new System.Windows.Forms.Label();
            this.lblStopDecRateSec = new System.Windows.Forms.Label();
            this.cbPIDRef = new System.Windows.Forms.ComboBox();
            this.cbPIDFeedback = new System.Windows.Forms.ComboBox();
            this.cbAlternativeRef = new System.Windows.Forms.ComboBox();
            this.nudPIDIntegral = new System.Windows.Forms.NumericUpDown();
            this.nudPIDGain = new System.Windows.Forms.NumericUpDown();
            this.nudPIDRefMax = new System.Windows.Forms.NumericUpDown();
            this.nudPidDerivative = new System.Windows.Forms.NumericUpDown();
            this.nudStartAccRate = new System.Windows.Forms.NumericUpDown();
            this.nudPIDDec = new System.Windows.Forms.NumericUpDown();
            this.nudPIDAcc = new System.Windows.Forms.NumericUpDown();
            this.nudStopDecRate = new System.Windows.Forms.NumericUpDown();
            this.gbPID = new System.Windows.Forms.GroupBox();
            this.PIDTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDIntegral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDRefMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPidDerivative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartAccRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDAcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopDecRate)).BeginInit();
            this.gbPID.SuspendLayout();
            this.PIDTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_No_Expansion
            // 
            resources.ApplyResources(this.lbl_No_Expansion, "lbl_No_Expansion");
            this.lbl_No_Expansion.Name = "lbl_No_Expansion";
            // 
            // lblPIDREference
            // 
            resources.ApplyResources(this.lblPIDREference, "lblPIDREference");
            this.lblPIDREference.Name = "lblPIDREference";
            // 
            // lblPIDRefMax
            // 
            resources.ApplyResources(this.lblPIDRefMax, "lblPIDRefMax");
            this.lblPIDRefMax.Name = "lblPIDRefMax";
            // 
            // lblPIDFeedback
            // 
            resources.ApplyResources(this.lblPIDFeedback, "lblPIDFeedback");
            this.lblPIDFeedback.Name = "lblPIDFeedback";
            // 
            // lblPIDGain
            // 
            resources.ApplyResources(this.lblPIDGain, "lblPIDGain");
            this.lblPIDGain.Name = "lblPIDGain";
            // 
            // lblPIDIntegral
            // 
            resources.ApplyResources(this.lblPIDIntegral, "lblPIDIntegral");
            this.lblPIDIntegral.Name = "lblPIDIntegral";
            // 
            // lblPIDDerivative
            // 
            resources.ApplyResources(this.lblPIDDerivative, "lblPIDDerivative");
            this.lblPIDDerivative.Name = "lblPIDDerivative";
            // 
            // lblPIDAcceleration
            // 
            resources.ApplyResources(this.lblPIDAcceleration, "lblPIDAcceleration");
            this.lblPIDAcceleration.Name = "lblPIDAcceleration";
            // 
            // lblPIDDeceleration
            // 
            resources.ApplyResources(this.lblPIDDeceleration, "lblPIDDeceleration");
            this.lblPIDDeceleration.Name = "lblPIDDeceleration";
            // 
            // lblStartAccRamp
            // 
            resources.ApplyResources(this.lblStartAccRamp, "lblStartAccRamp");
            this.lblStartAccRamp.Name = "lblStartAccRamp";
            // 
            // lblStopDecRate
            // 
            resources.ApplyResources(this.lblStopDecRate, "lblStopDecRate");
            this.lblStopDecRate.Name = "lblStopDecRate";
            // 
            // PIDAlternRef
            // 
            resources.ApplyResources(this.PIDAlternRef, "PIDAlternRef");
            this.PIDAlternRef.Name = "PIDAlternRef";
            // 
            // lblStartAccRateSec
            // 
            resources.ApplyResources(this.lblStartAccRateSec, "lblStartAccRateSec");
            this.lblStartAccRateSec.Name = "lblStartAccRateSec";
            // 
            // lblPIDDecSec
            // 
            resources.ApplyResources(this.lblPIDDecSec, "lblPIDDecSec");
            this.lblPIDDecSec.Name = "lblPIDDecSec";
            // 
            // lblPIDAccSec
            // 
            resources.ApplyResources(this.lblPIDAccSec, "lblPIDAccSec");
            this.lblPIDAccSec.Name = "lblPIDAccSec";
            // 
            // lblPIDDerivSec
            // 
            resources.ApplyResources(this.lblPIDDerivSec, "lblPIDDerivSec");
            this.lblPIDDerivSec.Name = "lblPIDDerivSec";
            // 
            // lblPIDIntegralSec
            // 
            resources.ApplyResources(this.lblPIDIntegralSec, "lblPIDIntegralSec");
            this.lblPIDIntegralSec.Name = "lblPIDIntegralSec";
            // 
            // lblPIDGainX
            // 
            resources.ApplyResources(this.lblPIDGainX, "lblPIDGainX");
            this.lblPIDGainX.Name = "lblPIDGainX";
            // 
            // lblPIDRefMAxUnit
            // 
            resources.ApplyResources(this.lblPIDRefMAxUnit, "lblPIDRefMAxUnit");
            this.lblPIDRefMAxUnit.Name = "lblPIDRefMAxUnit";
            // 
            // lblStopDecRateSec
            // 
            resources.ApplyResources(this.lblStopDecRateSec, "lblStopDecRateSec");
            this.lblStopDecRateSec.Name = "lblStopDecRateSec";
            // 
            // cbPIDRef
            // 
            resources.ApplyResources(this.cbPIDRef, "cbPIDRef");
            this.cbPIDRef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPIDRef.FormattingEnabled = true;
            this.cbPIDRef.Name = "cbPIDRef";
            // 
            // cbPIDFeedback
            // 
            resources.ApplyResources(this.cbPIDFeedback, "cbPIDFeedback");
            this.cbPIDFeedback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPIDFeedback.FormattingEnabled = true;
            this.cbPIDFeedback.Name = "cbPIDFeedback";
            // 
            // cbAlternativeRef
            // 
            resources.ApplyResources(this.cbAlternativeRef, "cbAlternativeRef");
            this.cbAlternativeRef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlternativeRef.FormattingEnabled = true;
            this.cbAlternativeRef.Name = "cbAlternativeRef";
            // 
            // nudPIDIntegral
            // 
            resources.ApplyResources(this.nudPIDIntegral, "nudPIDIntegral");
            this.nudPIDIntegral.DecimalPlaces = 2;
            this.nudPIDIntegral.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudPIDIntegral.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPIDIntegral.Name = "nudPIDIntegral";
            // 
            // nudPIDGain
            // 
            resources.ApplyResources(this.nudPIDGain, "nudPIDGain");
            this.nudPIDGain.DecimalPlaces = 2;
            this.nudPIDGain.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudPIDGain.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudPIDGain.Name = "nudPIDGain";
            // 
            // nudPIDRefMax
            // 
            resources.ApplyResources(this.nudPIDRefMax, "nudPIDRefMax");
            this.nudPIDRefMax.DecimalPlaces = 1;
            this.nudPIDRefMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPIDRefMax.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            65536});
            this.nudPIDRefMax.Name = "nudPIDRefMax";
            // 
            // nudPidDerivative
            // 
            resources.ApplyResources(this.nudPidDerivative, "nudPidDerivative");
            this.nudPidDerivative.DecimalPlaces = 1;
            this.nudPidDerivative.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPidDerivative.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPidDerivative.Name = "nudPidDerivative";
            // 
            // nudStartAccRate
            // 
            resources.ApplyResources(this.nudStartAccRate, "nudStartAccRate");
            this.nudStartAccRate.DecimalPlaces = 1;
            this.nudStartAccRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudStartAccRate.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudStartAccRate.Name = "nudStartAccRate";
            // 
            // nudPIDDec
            // 
            resources.ApplyResources(this.nudPIDDec, "nudPIDDec");
            this.nudPIDDec.DecimalPlaces = 1;
            this.nudPIDDec.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPIDDec.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudPIDDec.Name = "nudPIDDec";
            // 
            // nudPIDAcc
            // 
            resources.ApplyResources(this.nudPIDAcc, "nudPIDAcc");
            this.nudPIDAcc.DecimalPlaces = 1;
            this.nudPIDAcc.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPIDAcc.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudPIDAcc.Name = "nudPIDAcc";
            // 
            // nudStopDecRate
            // 
            resources.ApplyResources(this.nudStopDecRate, "nudStopDecRate");
            this.nudStopDecRate.DecimalPlaces = 1;
            this.nudStopDecRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudStopDecRate.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.nudStopDecRate.Name = "nudStopDecRate";
            // 
            // gbPID
            // 
            this.gbPID.Controls.Add(this.PIDTableLayoutPanel);
            resources.ApplyResources(this.gbPID, "gbPID");
            this.gbPID.Name = "gbPID";
            this.gbPID.TabStop = false;
            // 
            // PIDTableLayoutPanel
            // 
            resources.ApplyResources(this.PIDTableLayoutPanel, "PIDTableLayoutPanel");
            this.PIDTableLayoutPanel.Controls.Add(this.cbAlternativeRef, 2, 10);
            this.PIDTableLayoutPanel.Controls.Add(this.nudStopDecRate, 2, 9);
            this.PIDTableLayoutPanel.Controls.Add(this.PIDAlternRef, 0, 10);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDREference, 0, 0);
            this.PIDTableLayoutPanel.Controls.Add(this.nudStartAccRate, 2, 8);
            this.PIDTableLayoutPanel.Controls.Add(this.lblStopDecRateSec, 1, 9);
            this.PIDTableLayoutPanel.Controls.Add(this.nudPIDDec, 2, 7);
            this.PIDTableLayoutPanel.Controls.Add(this.nudPIDAcc, 2, 6);
            this.PIDTableLayoutPanel.Controls.Add(this.lblStopDecRate, 0, 9);
            this.PIDTableLayoutPanel.Controls.Add(this.cbPIDRef, 2, 0);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDRefMax, 0, 1);
            this.PIDTableLayoutPanel.Controls.Add(this.lblStartAccRateSec, 1, 8);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDRefMAxUnit, 1, 1);
            this.PIDTableLayoutPanel.Controls.Add(this.nudPidDerivative, 2, 5);
            this.PIDTableLayoutPanel.Controls.Add(this.lblStartAccRamp, 0, 8);
            this.PIDTableLayoutPanel.Controls.Add(this.nudPIDRefMax, 2, 1);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDDecSec, 1, 7);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDFeedback, 0, 2);
            this.PIDTableLayoutPanel.Controls.Add(this.nudPIDIntegral, 2, 4);
            this.PIDTableLayoutPanel.Controls.Add(this.nudPIDGain, 2, 3);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDDeceleration, 0, 7);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDAccSec, 1, 6);
            this.PIDTableLayoutPanel.Controls.Add(this.cbPIDFeedback, 2, 2);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDGain, 0, 3);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDGainX, 1, 3);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDDerivSec, 1, 5);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDAcceleration, 0, 6);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDIntegral, 0, 4);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDIntegralSec, 1, 4);
            this.PIDTableLayoutPanel.Controls.Add(this.lblPIDDerivative, 0, 5);
            this.PIDTableLayoutPanel.Name = "PIDTableLayoutPanel";
            // 
            // RsxOBPump2PID
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPID);
            this.Controls.Add(this.lbl_No_Expansion);
            this.Name = "RsxOBPump2PID";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NOT_USED;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NOT_USED;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NOT_USED;
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDIntegral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDRefMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPidDerivative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartAccRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIDAcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopDecRate)).EndInit();
            this.gbPID.ResumeLayout(false);
            this.PIDTableLayoutPanel.ResumeLayout(false);
            this.PIDTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Checked for null in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbl_No_Expansion;
        private System.Windows.Forms.Label lblPIDREference;
        private System.Windows.Forms.Label lblPIDRefMax;
        private System.Windows.Forms.Label lblPIDFeedback;
        private System.Windows.Forms.Label lblPIDGain;
        private System.Windows.Forms.Label lblPIDIntegral;
        private System.Windows.Forms.Label lblPIDDerivative;
        private System.Windows.Forms.Label lblPIDAcceleration;
        private System.Windows.Forms.Label lblPIDDeceleration;
        private System.Windows.Forms.Label lblStartAccRamp;
        private System.Windows.Forms.Label lblStopDecRate;
        private System.Windows.Forms.Label PIDAlternRef;
        private System.Windows.Forms.Label lblStartAccRateSec;
        private System.Windows.Forms.Label lblPIDDecSec;
        private System.Windows.Forms.Label lblPIDAccSec;
        private System.Windows.Forms.Label lblPIDDerivSec;
        private System.Windows.Forms.Label lblPIDIntegralSec;
        private System.Windows.Forms.Label lblPIDGainX;
        private System.Windows.Forms.Label lblPIDRefMAxUnit;
        private System.Windows.Forms.Label lblStopDecRateSec;
        /// <summary>
        /// Set to DropDownList, so only listed entries can be chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox cbPIDRef;
        private System.Windows.Forms.ComboBox cbPIDFeedback;
        private System.Windows.Forms.ComboBox cbAlternativeRef;
        private System.Windows.Forms.NumericUpDown nudPIDIntegral;
        private System.Windows.Forms.NumericUpDown nudPIDGain;
        private System.Windows.Forms.NumericUpDown nudPIDRefMax;
        private System.Windows.Forms.NumericUpDown nudPidDerivative;
        private System.Windows.Forms.NumericUpDown nudStartAccRate;
        private System.Windows.Forms.NumericUpDown nudPIDDec;
        private System.Windows.Forms.NumericUpDown nudPIDAcc;
        private System.Windows.Forms.NumericUpDown nudStopDecRate;

        /// <summary>
        /// Hosts PIDTableLayoutPanel, whose columns hold caption (0), unit label (1) and editor
        /// (2).
        /// </summary>
        private System.Windows.Forms.GroupBox gbPID;
        private System.Windows.Forms.TableLayoutPanel PIDTableLayoutPanel;
    }
}
