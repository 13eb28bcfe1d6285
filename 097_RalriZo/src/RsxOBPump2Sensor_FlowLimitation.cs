/*
 * Shows a pump-2 option-board panel whose controls are bound, through the base panel's link
 * helpers, to sensor and flow-limitation parameters and to unit labels. LinkInterface registers or
 * unregisters all of these bindings in one pass. The flow-unit combo is handled separately: it is
 * fed by a plain string list that FillComboValuesList rebuilds from the CONFIG_6 parameter. That
 * list is rebuilt at link time, when a CONFIG_6 change is notified, and each time the user enters
 * the combo, and the selected index is kept across each rebuild. Entering some controls also posts
 * a warning in the status bar before the base handler runs.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using static GUILibraryInterfaces.Common.PropertyModel;

using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

using RsxOBFunctionalPanel;
#endregion

namespace RalriZo
{
    public class RsxOBPump2Sensor_FlowLimitation : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        #region Constants
        private const string OPTION_BOARD_NAME         = "Water Solution";
        /// <summary>
        /// SENSORS_1 to SENSORS_11 are bound in order to rows 0 to 10 of the sensor grid, for
        /// example SENSORS_1 to nudOutTransMax in row 0 and SENSORS_8 to cbFlowUnits in row 7.
        /// </summary>
        private const string SENSORS_1_PATH            = "PRM#SENSORS_1|ATB#Value";
        private const string SENSORS_2_PATH            = "PRM#SENSORS_2|ATB#Value";
        private const string SENSORS_3_PATH            = "PRM#SENSORS_3|ATB#Value";
        private const string SENSORS_4_PATH            = "PRM#SENSORS_4|ATB#Value";
        private const string SENSORS_5_PATH            = "PRM#SENSORS_5|ATB#Value";
        private const string SENSORS_6_PATH            = "PRM#SENSORS_6|ATB#Value";
        private const string SENSORS_7_PATH            = "PRM#SENSORS_7|ATB#Value";
        private const string SENSORS_8_PATH            = "PRM#SENSORS_8|ATB#Value";
        private const string SENSORS_9_PATH            = "PRM#SENSORS_9|ATB#Value";
        private const string SENSORS_10_PATH           = "PRM#SENSORS_10|ATB#Value";
        private const string SENSORS_11_PATH           = "PRM#SENSORS_11|ATB#Value";

        /// <summary>
        /// Unit paths feed only read-out labels; the pressure and temperature units are each shown
        /// by two labels, and the flow unit by three.
        /// </summary>
        private const string PRESSURE_UNIT_PATH        = "PRM#PRESSURE_UNIT|ATB#Value";
        private const string FLOW_UNIT_PATH            = "PRM#FLOW_UNIT|ATB#Value";
        private const string VOLUME_UNIT_PATH          = "PRM#VOLUME_UNIT|ATB#Value";
        private const string TEMPERATURE_UNIT_PATH     = "PRM#TEMPERATURE_UNIT|ATB#Value";

        /// <summary>
        /// FLOW_LMT_1 to FLOW_LMT_4 match rows 0 to 3 of the flow-limitation grid: activation
        /// combo, limit, reset and ramp.
        /// </summary>
        private const string FLOW_LMT_1                = "PRM#FLOW_LMT_1|ATB#Value";
        private const string FLOW_LMT_2                = "PRM#FLOW_LMT_2|ATB#Value";
        private const string FLOW_LMT_3                = "PRM#FLOW_LMT_3|ATB#Value";
        private const string FLOW_LMT_4                = "PRM#FLOW_LMT_4|ATB#Value";
        /// <summary>
        /// CONFIG_6 is not shown by any control; its value selects which flow units cbFlowUnits
        /// offers.
        /// </summary>
        private const string CONFIG_6_PATH             = "PRM#CONFIG_6|ATB#Value";

        /// <summary>
        /// FillComboValuesList compares CONFIG_6 against this value; a value of 0 picks the
        /// litre-based flow units.
        /// </summary>
        private const ushort IEC    = 0;
        private const ushort IMP    = 0;
        #endregion
        #region Objects
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbl_No_Expansion;

        private System.Windows.Forms.GroupBox gbSensors;
        private System.Windows.Forms.Label lblTempTranMax;
        private System.Windows.Forms.Label lblTempmin;
        private System.Windows.Forms.Label lblFlowFilter;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Label lblPulseVolume;
        private System.Windows.Forms.Label lblFlowUnits;
        private System.Windows.Forms.Label lblFlowAnaInTrans;
        private System.Windows.Forms.Label lblFlowSource;
        private System.Windows.Forms.Label lblPressureUnits;
        private System.Windows.Forms.Label lblInletMax;
        private System.Windows.Forms.Label lblOutletTransMax;
        private System.Windows.Forms.GroupBox gbFlowLimitation;
        private System.Windows.Forms.Label lblTempTranMaxUnit;
        private System.Windows.Forms.Label lblTempTranMinUnit;
        private System.Windows.Forms.Label lblVolUnit;
        private System.Windows.Forms.Label lblFlwAnaINTranUnit;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblFlowFilterSec;
        private System.Windows.Forms.Label lblInTranMaxUnit;
        private System.Windows.Forms.Label lblOutTranMaxUnit;
        private System.Windows.Forms.ComboBox cbPressureUnits;
        private System.Windows.Forms.ComboBox cbFlowUnits;
        private System.Windows.Forms.ComboBox cbFlowSource;
        private System.Windows.Forms.NumericUpDown nudFlowAnaInTrans;
        private System.Windows.Forms.NumericUpDown nudTempTransMax;
        private System.Windows.Forms.NumericUpDown nudTempTransMin;
        private System.Windows.Forms.NumericUpDown nudInTransMax;
        private System.Windows.Forms.NumericUpDown nudFlowFilter;
        private System.Windows.Forms.NumericUpDown nudVolume;
        private System.Windows.Forms.NumericUpDown nudPulsePerVol;
        private System.Windows.Forms.NumericUpDown nudOutTransMax;
        private System.Windows.Forms.ComboBox cbActivateLim;
        private System.Windows.Forms.Label lblFlowLimRamp;
        private System.Windows.Forms.NumericUpDown nudFlowLimRamp;
        private System.Windows.Forms.Label lblFlowLimReset;
        private System.Windows.Forms.NumericUpDown nudFlowLimReset;
        private System.Windows.Forms.Label lblActivateLim;
        private System.Windows.Forms.NumericUpDown nudFlowLim;
        private System.Windows.Forms.Label lblFlowLim;
        private System.Windows.Forms.Label lblFlowLimRampSec;
        private System.Windows.Forms.Label lblFlowLimResetUnit;
        private System.Windows.Forms.Label lblFlowLimUnit;
        private System.Windows.Forms.TableLayoutPanel SensorsTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel FlowLimitationTableLayoutPanel;
        /// <summary>
        /// Single list instance used as the DataSource of cbFlowUnits; it is cleared and refilled
        /// in place, never replaced, so the binding stays attached to it.
        /// </summary>
        private List<String> comboValuesList;
        /// <summary>
        /// Holds the flow-unit combo, its list and the CurrencyManager used to refresh the combo
        /// after the list is rebuilt.
        /// </summary>
        private ComboData comboDataSensors8;
        /// <summary>
        /// Recreated on every LinkInterface call, whether linking or unlinking.
        /// </summary>
        private ComboIdentifier comboIdentifierSensors8;
        #endregion
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Designer layout. NumericUpDown limits use the decimal(int[]) form: a last element of
        /// 65536 means one decimal place and 131072 means two. So the in/out pressure boxes step by
        /// 0.1 up to 32767, the analog-flow and pulse boxes step by 0.01 up to 65535, and
        /// nudTempTransMin runs from -32767 to 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBPump2Sensor_FlowLimitation));
            this.lbl_No_Expansion = new System.Windows.Forms.Label();
            this.gbSensors = new System.Windows.Forms.GroupBox();
            this.SensorsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblOutletTransMax = new System.Windows.Forms.Label();
            this.nudTempTransMax = new System.Windows.Forms.NumericUpDown();
            this.cbFlowUnits = new System.Windows.Forms.ComboBox();
            this.lblTempTranMaxUnit = new System.Windows.Forms.Label();
            this.nudTempTransMin = new System.Windows.Forms.NumericUpDown();
            this.lblTempTranMax = new System.Windows.Forms.Label();
            this.cbPressureUnits = new System.Windows.Forms.ComboBox();
            this.nudFlowFilter = new System.Windows.Forms.NumericUpDown();
            this.lblTempTranMinUnit = new System.Windows.Forms.Label();
            this.nudFlowAnaInTrans = new System.Windows.Forms.NumericUpDown();
            this.cbFlowSource = new System.Windows.Forms.ComboBox();
            this.lblTempmin = new System.Windows.Forms.Label();
            this.lblOutTranMaxUnit = new System.Windows.Forms.Label();
            this.lblFlowFilterSec = new System.Windows.Forms.Label();
            this.nudVolume = new System.Windows.Forms.NumericUpDown();
            this.nudOutTransMax = new System.Windows.Forms.NumericUpDown();
            this.nudPulsePerVol = new System.Windows.Forms.NumericUpDown();
            this.lblFlowFilter = new System.Windows.Forms.Label();
            this.lblInletMax = new System.Windows.Forms.Label();
            this.lblVolUnit = new System.Windows.Forms.Label();
            this.lblInTranMaxUnit = new System.Windows.Forms.Label();
            this.lblFlowUnits = new System.Windows.Forms.Label();
            this.nudInTransMax = new System.Windows.Forms.NumericUpDown();
            this.lblPressureUnits = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblFlwAnaINTranUnit = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblFlowSource = new System.Windows.Forms.Label();
            this.lblFlowAnaInTrans = new System.Windows.Forms.Label();
            this.lblPulseVolume = new System.Windows.Forms.Label();
            this.gbFlowLimitation = new System.Windows.Forms.GroupBox();
            this.FlowLimitationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblActivateLim = new System.Windows.Forms.Label();
            this.nudFlowLimRamp = new System.Windows.Forms.NumericUpDown();
            this.lblFlowLimRampSec = new System.Windows.Forms.Label();
            this.cbActivateLim = new System.Windows.Forms.ComboBox();
            this.lblFlowLimRamp = new System.Windows.Forms.Label();
            this.lblFlowLimResetUnit = new System.Windows.Forms.Label();
            this.lblFlowLim = new System.Windows.Forms.Label();
            this.nudFlowLimReset = new System.Windows.Forms.NumericUpDown();
            this.lblFlowLimUnit = new System.Windows.Forms.Label();
            this.nudFlowLim = new System.Windows.Forms.NumericUpDown();
            this.lblFlowLimReset = new System.Windows.Forms.Label();
            this.gbSensors.SuspendLayout();
            this.SensorsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempTransMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempTransMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowAnaInTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutTransMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPulsePerVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInTransMax)).BeginInit();
            this.gbFlowLimitation.SuspendLayout();
            this.FlowLimitationTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowLimRamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowLimReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowLim)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_No_Expansion
            // 
            resources.ApplyResources(this.lbl_No_Expansion, "lbl_No_Expansion");
            this.lbl_No_Expansion.Name = "lbl_No_Expansion";
            // 
            // gbSensors
            // 
            this.gbSensors.Controls.Add(this.SensorsTableLayoutPanel);
            resources.ApplyResources(this.gbSensors, "gbSensors");
            this.gbSensors.Name = "gbSensors";
            this.gbSensors.TabStop = false;
            // 
            // SensorsTableLayoutPanel
            // 
            resources.ApplyResources(this.SensorsTableLayoutPanel, "SensorsTableLayoutPanel");
            this.SensorsTableLayoutPanel.Controls.Add(this.lblOutletTransMax, 0, 0);
            this.SensorsTableLayoutPanel.Controls.Add(this.nudTempTransMax, 2, 10);
            this.SensorsTableLayoutPanel.Controls.Add(this.cbFlowUnits, 2, 7);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblTempTranMaxUnit, 1, 10);
            this.SensorsTableLayoutPanel.Controls.Add(this.nudTempTransMin, 2, 9);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblTempTranMax, 0, 10);
            this.SensorsTableLayoutPanel.Controls.Add(this.cbPressureUnits, 2, 2);
            this.SensorsTableLayoutPanel.Controls.Add(this.nudFlowFilter, 2, 8);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblTempTranMinUnit, 1, 9);
            this.SensorsTableLayoutPanel.Controls.Add(this.nudFlowAnaInTrans, 2, 4);
            this.SensorsTableLayoutPanel.Controls.Add(this.cbFlowSource, 2, 3);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblTempmin, 0, 9);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblOutTranMaxUnit, 1, 0);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblFlowFilterSec, 1, 8);
            this.SensorsTableLayoutPanel.Controls.Add(this.nudVolume, 2, 6);
            this.SensorsTableLayoutPanel.Controls.Add(this.nudOutTransMax, 2, 0);
            this.SensorsTableLayoutPanel.Controls.Add(this.nudPulsePerVol, 2, 5);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblFlowFilter, 0, 8);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblInletMax, 0, 1);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblVolUnit, 1, 6);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblInTranMaxUnit, 1, 1);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblFlowUnits, 0, 7);
            this.SensorsTableLayoutPanel.Controls.Add(this.nudInTransMax, 2, 1);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblPressureUnits, 0, 2);
            this.SensorsTableLayoutPanel.Controls.Add(this.label17, 1, 5);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblFlwAnaINTranUnit, 1, 4);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblVolume, 0, 6);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblFlowSource, 0, 3);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblFlowAnaInTrans, 0, 4);
            this.SensorsTableLayoutPanel.Controls.Add(this.lblPulseVolume, 0, 5);
            this.SensorsTableLayoutPanel.Name = "SensorsTableLayoutPanel";
            // 
            // lblOutletTransMax
            // 
            resources.ApplyResources(this.lblOutletTransMax, "lblOutletTransMax");
            this.lblOutletTransMax.Name = "lblOutletTransMax";
            // 
            // nudTempTransMax
            // 
            resources.ApplyResources(this.nudTempTransMax, "nudTempTransMax");
            this.nudTempTransMax.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudTempTransMax.Name = "nudTempTransMax";
            // 
            // cbFlowUnits
            // 
            resources.ApplyResources(this.cbFlowUnits, "cbFlowUnits");
            this.cbFlowUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFlowUnits.FormattingEnabled = true;
            this.cbFlowUnits.Name = "cbFlowUnits";
            // 
            // lblTempTranMaxUnit
            // 
            resources.ApplyResources(this.lblTempTranMaxUnit, "lblTempTranMaxUnit");
            this.lblTempTranMaxUnit.Name = "lblTempTranMaxUnit";
            // 
            // nudTempTransMin
            // 
            resources.ApplyResources(this.nudTempTransMin, "nudTempTransMin");
            this.nudTempTransMin.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTempTransMin.Minimum = new decimal(new int[] {
            32767,
            0,
            0,
            -2147483648});
            this.nudTempTransMin.Name = "nudTempTransMin";
            // 
            // lblTempTranMax
            // 
            resources.ApplyResources(this.lblTempTranMax, "lblTempTranMax");
            this.lblTempTranMax.Name = "lblTempTranMax";
            // 
            // cbPressureUnits
            // 
            resources.ApplyResources(this.cbPressureUnits, "cbPressureUnits");
            this.cbPressureUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPressureUnits.FormattingEnabled = true;
            this.cbPressureUnits.Name = "cbPressureUnits";
            // 
            // nudFlowFilter
            // 
            resources.ApplyResources(this.nudFlowFilter, "nudFlowFilter");
            this.nudFlowFilter.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudFlowFilter.Name = "nudFlowFilter";
            // 
            // lblTempTranMinUnit
            // 
            resources.ApplyResources(this.lblTempTranMinUnit, "lblTempTranMinUnit");
            this.lblTempTranMinUnit.Name = "lblTempTranMinUnit";
            // 
            // nudFlowAnaInTrans
            // 
            resources.ApplyResources(this.nudFlowAnaInTrans, "nudFlowAnaInTrans");
            this.nudFlowAnaInTrans.DecimalPlaces = 2;
            this.nudFlowAnaInTrans.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudFlowAnaInTrans.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudFlowAnaInTrans.Name = "nudFlowAnaInTrans";
            // 
            // cbFlowSource
            // 
            resources.ApplyResources(this.cbFlowSource, "cbFlowSource");
            this.cbFlowSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFlowSource.FormattingEnabled = true;
            this.cbFlowSource.Name = "cbFlowSource";
            // 
            // lblTempmin
            // 
            resources.ApplyResources(this.lblTempmin, "lblTempmin");
            this.lblTempmin.Name = "lblTempmin";
            // 
            // lblOutTranMaxUnit
            // 
            resources.ApplyResources(this.lblOutTranMaxUnit, "lblOutTranMaxUnit");
            this.lblOutTranMaxUnit.Name = "lblOutTranMaxUnit";
            // 
            // lblFlowFilterSec
            // 
            resources.ApplyResources(this.lblFlowFilterSec, "lblFlowFilterSec");
            this.lblFlowFilterSec.Name = "lblFlowFilterSec";
            // 
            // nudVolume
            // 
            resources.ApplyResources(this.nudVolume, "nudVolume");
            this.nudVolume.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudVolume.Name = "nudVolume";
            // 
            // nudOutTransMax
            // 
            resources.ApplyResources(this.nudOutTransMax, "nudOutTransMax");
            this.nudOutTransMax.DecimalPlaces = 1;
            this.nudOutTransMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudOutTransMax.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudOutTransMax.Name = "nudOutTransMax";
            // 
            // nudPulsePerVol
            // 
            resources.ApplyResources(this.nudPulsePerVol, "nudPulsePerVol");
            this.nudPulsePerVol.DecimalPlaces = 2;
            this.nudPulsePerVol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudPulsePerVol.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPulsePerVol.Name = "nudPulsePerVol";
            // 
            // lblFlowFilter
            // 
            resources.ApplyResources(this.lblFlowFilter, "lblFlowFilter");
            this.lblFlowFilter.Name = "lblFlowFilter";
            // 
            // lblInletMax
            // 
            resources.ApplyResources(this.lblInletMax, "lblInletMax");
            this.lblInletMax.Name = "lblInletMax";
            // 
            // lblVolUnit
            // 
            resources.ApplyResources(this.lblVolUnit, "lblVolUnit");
            this.lblVolUnit.Name = "lblVolUnit";
            // 
            // lblInTranMaxUnit
            // 
            resources.ApplyResources(this.lblInTranMaxUnit, "lblInTranMaxUnit");
            this.lblInTranMaxUnit.Name = "lblInTranMaxUnit";
            // 
            // lblFlowUnits
            // 
            resources.ApplyResources(this.lblFlowUnits, "lblFlowUnits");
            this.lblFlowUnits.Name = "lblFlowUnits";
            // 
            // nudInTransMax
            // 
            resources.ApplyResources(this.nudInTransMax, "nudInTransMax");
            this.nudInTransMax.DecimalPlaces = 1;
            this.nudInTransMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudInTransMax.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudInTransMax.Name = "nudInTransMax";
            // 
            // lblPressureUnits
            // 
            resources.ApplyResources(this.lblPressureUnits, "lblPressureUnits");
            this.lblPressureUnits.Name = "lblPressureUnits";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // lblFlwAnaINTranUnit
            // 
            resources.ApplyResources(this.lblFlwAnaINTranUnit, "lblFlwAnaINTranUnit");
            this.lblFlwAnaINTranUnit.Name = "lblFlwAnaINTranUnit";
            // 
            // lblVolume
            // 
            resources.ApplyResources(this.lblVolume, "lblVolume");
            this.lblVolume.Name = "lblVolume";
            // 
            // lblFlowSource
            // 
            resources.ApplyResources(this.lblFlowSource, "lblFlowSource");
            this.lblFlowSource.Name = "lblFlowSource";
            // 
            // lblFlowAnaInTrans
            // 
            resources.ApplyResources(this.lblFlowAnaInTrans, "lblFlowAnaInTrans");
            this.lblFlowAnaInTrans.Name = "lblFlowAnaInTrans";
            // 
            // lblPulseVolume
            // 
            resources.ApplyResources(this.lblPulseVolume, "lblPulseVolume");
            this.lblPulseVolume.Name = "lblPulseVolume";
            // 
            // gbFlowLimitation
            // 
            this.gbFlowLimitation.Controls.Add(this.FlowLimitationTableLayoutPanel);
            resources.ApplyResources(this.gbFlowLimitation, "gbFlowLimitation");
            this.gbFlowLimitation.Name = "gbFlowLimitation";
            this.gbFlowLimitation.TabStop = false;
            // 
            // FlowLimitationTableLayoutPanel
            // 
            resources.ApplyResources(this.FlowLimitationTableLayoutPanel, "FlowLimitationTableLayoutPanel");
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.lblActivateLim, 0, 0);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.nudFlowLimRamp, 2, 3);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.lblFlowLimRampSec, 1, 3);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.cbActivateLim, 2, 0);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.lblFlowLimRamp, 0, 3);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.lblFlowLimResetUnit, 1, 2);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.lblFlowLim, 0, 1);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.nudFlowLimReset, 2, 2);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.lblFlowLimUnit, 1, 1);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.nudFlowLim, 2, 1);
            this.FlowLimitationTableLayoutPanel.Controls.Add(this.lblFlowLimReset, 0, 2);
            this.FlowLimitationTableLayoutPanel.Name = "FlowLimitationTableLayoutPanel";
            // 
            // lblActivateLim
            // 
            resources.ApplyResources(this.lblActivateLim, "lblActivateLim");
            this.lblActivateLim.Name = "lblActivateLim";
            // 
            // nudFlowLimRamp
            // 
            resources.ApplyResources(this.nudFlowLimRamp, "nudFlowLimRamp");
            this.nudFlowLimRamp.Name = "nudFlowLimRamp";
            // 
            // lblFlowLimRampSec
            // 
            resources.ApplyResources(this.lblFlowLimRampSec, "lblFlowLimRampSec");
            this.lblFlowLimRampSec.Name = "lblFlowLimRampSec";
            // 
            // cbActivateLim
            // 
            resources.ApplyResources(this.cbActivateLim, "cbActivateLim");
            this.cbActivateLim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbActivateLim.FormattingEnabled = true;
            this.cbActivateLim.Name = "cbActivateLim";
            // 
            // lblFlowLimRamp
            // 
            resources.ApplyResources(this.lblFlowLimRamp, "lblFlowLimRamp");
            this.lblFlowLimRamp.Name = "lblFlowLimRamp";
            // 
            // lblFlowLimResetUnit
            // 
            resources.ApplyResources(this.lblFlowLimResetUnit, "lblFlowLimResetUnit");
            this.lblFlowLimResetUnit.Name = "lblFlowLimResetUnit";
            // 
            // lblFlowLim
            // 
            resources.ApplyResources(this.lblFlowLim, "lblFlowLim");
            this.lblFlowLim.Name = "lblFlowLim";
            // 
            // nudFlowLimReset
            // 
            resources.ApplyResources(this.nudFlowLimReset, "nudFlowLimReset");
            this.nudFlowLimReset.Name = "nudFlowLimReset";
            // 
            // lblFlowLimUnit
            // 
            resources.ApplyResources(this.lblFlowLimUnit, "lblFlowLimUnit");
            this.lblFlowLimUnit.Name = "lblFlowLimUnit";
            // 
            // nudFlowLim
            // 
            resources.ApplyResources(this.nudFlowLim, "nudFlowLim");
            this.nudFlowLim.Name = "nudFlowLim";
            // 
            // lblFlowLimReset
            // 
            resources.ApplyResources(this.lblFlowLimReset, "lblFlowLimReset");
            this.lblFlowLimReset.Name = "lblFlowLimReset";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbFlowLimitation);
            this.Controls.Add(this.gbSensors);
            this.Controls.Add(this.lbl_No_Expansion);
            this.Name = "RsxOBPump2Sensor_FlowLimitation";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.gbSensors.ResumeLayout(false);
            this.SensorsTableLayoutPanel.ResumeLayout(false);
            this.SensorsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempTransMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempTransMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowAnaInTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutTransMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPulsePerVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInTransMax)).EndInit();
            this.gbFlowLimitation.ResumeLayout(false);
            this.FlowLimitationTableLayoutPanel.ResumeLayout(false);
            this.FlowLimitationTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowLimRamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowLimReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowLim)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public RsxOBPump2Sensor_FlowLimitation()
        {
            InitializeComponent();

            // The list must exist before it is bound. List<string> raises no change events, so the
            // CurrencyManager taken here is later refreshed by hand after each rebuild.
            comboValuesList = new List<String>();
            cbFlowUnits.DataSource = comboValuesList;
            comboDataSensors8 = new ComboData(cbFlowUnits, comboValuesList, (CurrencyManager)this.cbFlowUnits.BindingContext[comboValuesList]);
        }

        /// <summary>
        /// Reads CONFIG_6 and then refills the shared list with 7 entries: four common units
        /// (percent, kPa, bar, PSI) followed by three flow units. A CONFIG_6 of 0 gives l/s, l/min
        /// and l/h; any other value gives g/s, gpm and g/h. Convert.ToUInt16 throws if the value is
        /// outside 0 to 65535 or cannot be converted. The returned reference is the same bound
        /// list.
        /// </summary>
        private List<string> FillComboValuesList()
        {
            // Read CONFIG_6
            string configPath = GetGlobalPath(CONFIG_6_PATH);
            // Unlike the registered link, this read goes through GetGlobalPath before the
            // attribute is looked up.
            IAttribute attrCONFIG_6 = ElementPath.GetAttribute(configPath, kernel);
            ushort CONFIG_6_value = Convert.ToUInt16(attrCONFIG_6.AsObject(), CultureInfo.InvariantCulture);

            // Clearing first keeps the list from growing past 7 entries when the method runs
            // repeatedly.
            comboValuesList.Clear();
            // PERCENT
            comboValuesList.Add(Resources.CommonUnit_Percent);

            // PASCAL
            comboValuesList.Add(Resources.CommonUnit_kPA);

            // BAR
            comboValuesList.Add(Resources.CommonUnitBar);

            // PSI
            comboValuesList.Add(Resources.CommonUnitPSI);

            // Only the last three entries depend on CONFIG_6, so indices 0 to 3 keep the same
            // meaning whichever unit system is active.
            if(CONFIG_6_value == IEC)
            {
                // l/s
                comboValuesList.Add(Resources.IECUnit_LS);

                // l/min
                comboValuesList.Add(Resources.IECUnit_LM);

                // l/h
                comboValuesList.Add(Resources.IECUnit_LH);
            }
            else
            {
                // g/s
                comboValuesList.Add(Resources.IMPUnit_GS);

                // gpm
                comboValuesList.Add(Resources.IMPUnit_GM);

                // g/h
                comboValuesList.Add(Resources.IMPUnit_GH);
            }

            return comboValuesList;
        }
        #endregion

        #region Properties
        protected override string OptionBoardName
        {
            get { return OPTION_BOARD_NAME; }
        }
        #endregion

        #region Interface
        /// <summary>
        /// Called with true to bind and false to unbind. Each helper receives linkState, so one
        /// method handles both directions with the same control and path pairs.
        /// </summary>
        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);

            //SENSORS
            base.LinkNumericUpDown(linkState, nudOutTransMax, SENSORS_1_PATH);
            base.LinkNumericUpDown(linkState, nudInTransMax, SENSORS_2_PATH);
            LinkComboBox(linkState, cbPressureUnits, SENSORS_3_PATH);
            LinkComboBox(linkState, cbFlowSource, SENSORS_4_PATH);
            base.LinkNumericUpDown(linkState, nudFlowAnaInTrans, SENSORS_5_PATH);
            base.LinkNumericUpDown(linkState, nudPulsePerVol, SENSORS_6_PATH);
            base.LinkNumericUpDown(linkState, nudVolume, SENSORS_7_PATH);
            // The flow-unit combo is linked through LinkComboIdentifier rather than LinkComboBox,
            // because its items come from the rebuilt list.
            comboIdentifierSensors8 = new ComboIdentifier(cbFlowUnits, SENSORS_8_PATH);
            LinkComboIdentifier(linkState, comboIdentifierSensors8);
            base.LinkNumericUpDown(linkState, nudFlowFilter, SENSORS_9_PATH);
            base.LinkNumericUpDown(linkState, nudTempTransMin, SENSORS_10_PATH);
            base.LinkNumericUpDown(linkState, nudTempTransMax, SENSORS_11_PATH);

            LinkLabelControl(linkState, lblOutTranMaxUnit, PRESSURE_UNIT_PATH);
            LinkLabelControl(linkState, lblInTranMaxUnit, PRESSURE_UNIT_PATH);
            LinkLabelControl(linkState, lblFlwAnaINTranUnit, FLOW_UNIT_PATH);
            LinkLabelControl(linkState, lblVolUnit, VOLUME_UNIT_PATH);
            LinkLabelControl(linkState, lblTempTranMinUnit, TEMPERATURE_UNIT_PATH);
            LinkLabelControl(linkState, lblTempTranMaxUnit, TEMPERATURE_UNIT_PATH);

            //FLOW LIMITATION
            LinkComboBox(linkState, cbActivateLim, FLOW_LMT_1);
            base.LinkNumericUpDown(linkState, nudFlowLim, FLOW_LMT_2);
            base.LinkNumericUpDown(linkState, nudFlowLimReset, FLOW_LMT_3);
            base.LinkNumericUpDown(linkState, nudFlowLimRamp, FLOW_LMT_4);  
          
            LinkLabelControl(linkState, lblFlowLimUnit, FLOW_UNIT_PATH);
            LinkLabelControl(linkState, lblFlowLimResetUnit, FLOW_UNIT_PATH);

            //CONFIG_6
            if (linkState)
                RegisterLink(CONFIG_6_PATH, CONFIG_6_PATH);
            else
                UnRegisterLink(CONFIG_6_PATH);

        }

        /// <summary>
        /// Unsubscribing with newly created delegates works because delegate equality compares
        /// target and method, so the handlers added at link time are removed.
        /// </summary>
        private void LinkComboIdentifier(bool linkState, ComboIdentifier comboIdentifier)
        {
            if (linkState) //Registration
            {
                comboIdentifier.combo.SelectedIndexChanged += new System.EventHandler(this.OnComboSelectedIndexChanged);
                comboIdentifier.combo.Enter += new System.EventHandler(this.OnComboEnter);
                comboIdentifier.combo.Leave += new System.EventHandler(this.OnControlLeave);

                // The list is filled and the CurrencyManager refreshed before RegisterLink, so the
                // combo already has its entries when the link is registered.
                if (comboIdentifier.combo == cbFlowUnits)
                {
                    FillComboValuesList();
                    comboDataSensors8.currencyManager.Refresh();
                }

                // Registration always uses SENSORS_8_PATH, whatever path the identifier was built
                // with.
                RegisterLink(comboIdentifier.combo, SENSORS_8_PATH);
            }
            else
            {
                comboIdentifier.combo.SelectedIndexChanged -= new System.EventHandler(this.OnComboSelectedIndexChanged);
                comboIdentifier.combo.Enter -= new System.EventHandler(this.OnComboEnter);
                comboIdentifier.combo.Leave -= new System.EventHandler(this.OnControlLeave);
                UnRegisterLink(comboIdentifier.combo);
            }
        }

        /// <summary>
        /// Any other linked value is passed to the base class. A CONFIG_6 change rebuilds the
        /// flow-unit list and restores the previous index rather than the previous text. For
        /// example, index 5 (l/min) becomes index 5 (gpm) when CONFIG_6 changes from 0 to a
        /// non-zero value.
        /// </summary>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            string strObjectId = objectId as string;
            if (strObjectId == CONFIG_6_PATH)
            {

                // Prise en compte de la modif de l'unité
                int position = 0;
                position = comboDataSensors8.combo.SelectedIndex;
                // FillComboValuesList clears the list as well; the list is empty before the
                // CurrencyManager refresh in either case.
                comboDataSensors8.list.Clear();
                FillComboValuesList();
                comboDataSensors8.currencyManager.Refresh();
                // The position is set after Refresh, because the refresh makes the manager re-read
                // the rebuilt list.
                comboDataSensors8.currencyManager.Position = position;
            }
            else
                base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }
        #endregion

        #region Data Binding

        /// <summary>
        /// The status bar is cleared first, so only the flow-limit and limit-reset boxes leave a
        /// warning showing; entering any other box clears the warning.
        /// </summary>
        protected override void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            //Warning
            SetWarningStatusBarMessage(string.Empty);
            {
                if (sender is NumericUpDown)
                {

                    if ((NumericUpDown)sender == this.nudFlowLim)
                        SetWarningStatusBarMessage(Resources.WARNING_PUMP2_FLOW_LMT_2);

                    if ((NumericUpDown)sender == this.nudFlowLimReset)
                        SetWarningStatusBarMessage(Resources.WARNING_PUMP2_FLOW_LMT_3);
                }
            }

            //Report
            base.OnNumericUpDownEnter(sender, e);
        }

        /// <summary>
        /// Unlike OnNumericUpDownEnter, this handler does not clear the status bar, so entering a
        /// combo without its own warning leaves the previous message in place.
        /// </summary>
        protected override void OnComboEnter(object sender, EventArgs e)
        {
            int position = 0;

            //Warning
            if (sender is ComboBox)
            {
                if ((ComboBox)sender == this.cbPressureUnits)
                    SetWarningStatusBarMessage(Resources.WARNING_PUMP2_SENSORS_3);

                // The flow-unit list is rebuilt on every entry, with the same save, refill,
                // refresh and restore steps as the CONFIG_6 notification, so the choices follow
                // the current CONFIG_6 value.
                if ((ComboBox)sender == this.cbFlowUnits)
                {
                    position = comboDataSensors8.combo.SelectedIndex;
                    comboDataSensors8.list.Clear();
                    FillComboValuesList();
                    comboDataSensors8.currencyManager.Refresh();
                    comboDataSensors8.currencyManager.Position = position;

                    SetWarningStatusBarMessage(Resources.WARNING_PUMP2_SENSORS_8);
                }
            }
            
            //Report
            base.OnComboEnter(sender, e);
        }

        /// <summary>
        /// Returns the text the flow-unit combo currently displays, which is an entry of the last
        /// rebuilt list, not a stored parameter value.
        /// </summary>
        public string GetSensors8DisplayValue()
        {
            return this.cbFlowUnits.Text;
        }
        #endregion
    }
}
