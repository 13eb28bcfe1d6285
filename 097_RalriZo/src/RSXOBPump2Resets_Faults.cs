/*
 * A WinForms option-board panel shows pump fault settings in two groups, resettable and
 * non-resettable, and binds each input control to a parameter attribute path. LinkInterface binds
 * or unbinds the controls through base-class helpers and registers two configuration paths for
 * change notifications. When either of those paths changes,
 * ThreadSafeNotificationLinkedDataHasChanged reads both values, maps them with
 * _TranslatefromFlowGPUnitToFlowUnit, and writes the result to the flow-unit attribute, which the
 * low-flow level unit label is bound to. Other notifications go to the base class. The constructor
 * only builds the layout, so binding is a separate step that the caller starts with
 * LinkInterface(true).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using RsxOBFunctionalPanel;

using static GUILibraryInterfaces.Common.PropertyModel;

using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;

namespace RalriZo
{
    public class RsxOBPump2Resets_Faults : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        /// <summary>
        /// Option board name
        /// </summary>
        private const string OPTION_BOARD_NAME = "Water Solution";

        #region Paths definition

        /// <summary>
        /// Paths use the form PRM#name|ATB#Value. LinkInterface binds RESET_FLT_1 to RESET_FLT_17
        /// one to one, in numeric order, to the controls of the resettable group, from reset
        /// attempts through fill-flow protection.
        /// </summary>
        private const string RESET_FLT_1_PATH = "PRM#RESET_FLT_1|ATB#Value";
        private const string RESET_FLT_2_PATH = "PRM#RESET_FLT_2|ATB#Value";
        private const string RESET_FLT_3_PATH = "PRM#RESET_FLT_3|ATB#Value";
        private const string RESET_FLT_4_PATH = "PRM#RESET_FLT_4|ATB#Value";
        private const string RESET_FLT_5_PATH = "PRM#RESET_FLT_5|ATB#Value";
        private const string RESET_FLT_6_PATH = "PRM#RESET_FLT_6|ATB#Value";
        private const string RESET_FLT_7_PATH = "PRM#RESET_FLT_7|ATB#Value";
        private const string RESET_FLT_8_PATH = "PRM#RESET_FLT_8|ATB#Value";
        private const string RESET_FLT_9_PATH = "PRM#RESET_FLT_9|ATB#Value";
        private const string RESET_FLT_10_PATH = "PRM#RESET_FLT_10|ATB#Value";
        private const string RESET_FLT_11_PATH = "PRM#RESET_FLT_11|ATB#Value";
        private const string RESET_FLT_12_PATH = "PRM#RESET_FLT_12|ATB#Value";
        private const string RESET_FLT_13_PATH = "PRM#RESET_FLT_13|ATB#Value";
        private const string RESET_FLT_14_PATH = "PRM#RESET_FLT_14|ATB#Value";
        private const string RESET_FLT_15_PATH = "PRM#RESET_FLT_15|ATB#Value";
        private const string RESET_FLT_16_PATH = "PRM#RESET_FLT_16|ATB#Value";
        private const string RESET_FLT_17_PATH = "PRM#RESET_FLT_17|ATB#Value";

        /// <summary>
        /// NRESET_FL_1 to NRESET_FL_7 are bound in LinkInterface to the seven input controls of the
        /// non-resettable group, from cycle time through low-level delay.
        /// </summary>
        private const string NRESET_FL_1_PATH = "PRM#NRESET_FL_1|ATB#Value";
        private const string NRESET_FL_2_PATH = "PRM#NRESET_FL_2|ATB#Value";
        private const string NRESET_FL_3_PATH = "PRM#NRESET_FL_3|ATB#Value";
        private const string NRESET_FL_4_PATH = "PRM#NRESET_FL_4|ATB#Value";
        private const string NRESET_FL_5_PATH = "PRM#NRESET_FL_5|ATB#Value";
        private const string NRESET_FL_6_PATH = "PRM#NRESET_FL_6|ATB#Value";
        private const string NRESET_FL_7_PATH = "PRM#NRESET_FL_7|ATB#Value";

        /// <summary>
        /// The pressure unit path is bound to two labels, high pressure and minimum pressure. The
        /// flow unit path is bound to the low-flow unit label and is also written by the
        /// notification handler.
        /// </summary>
        private const string PRESSURE_UNIT_PATH = "PRM#PRESSURE_UNIT|ATB#Value";
        private const string FLOW_UNIT_PATH = "PRM#FLOW_UNIT|ATB#Value";


        /// <summary>
        /// These two paths are bound to no control. They are only registered for notifications, and
        /// the handler recognises them by comparing objectId against these same strings.
        /// </summary>
        private const string CONFIG_6_PATH = "PRM#CONFIG_6|ATB#Value";
        private const string SENSORS_8_PATH = "PRM#SENSORS_8|ATB#Value";
        #endregion

        #region Contrôles du designer de formulaire

        /// <summary>
        /// This container is released in Dispose, which first checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbResettablesFaults;
        private System.Windows.Forms.GroupBox gbNoResettableFaults;

        private System.Windows.Forms.Label lblResetPauseSec;
        /// <summary>
        /// Bound to PRESSURE_UNIT_PATH in LinkInterface, and it shares that path with
        /// lblMiniPressureLevelUnit.
        /// </summary>
        private System.Windows.Forms.Label lblHighPressureLevelUnit;
        private System.Windows.Forms.Label lblDecrementDelaySec;
        private System.Windows.Forms.Label lblLowFlowProtection;
        private System.Windows.Forms.Label lblLowFlowSelection;
        private System.Windows.Forms.Label lblLowFlowDelay;
        private System.Windows.Forms.Label lblLowFlowLevel;
        private System.Windows.Forms.Label lblFlowFault;
        private System.Windows.Forms.Label lblCavitationTimeSec;
        private System.Windows.Forms.Label lblCavitationTime;
        private System.Windows.Forms.Label lblCavitationSpeedHz;
        private System.Windows.Forms.Label lblCavitationSpeed;
        private System.Windows.Forms.Label lblCavitationCurrent;
        private System.Windows.Forms.Label lblCavitationFault;
        private System.Windows.Forms.Label lblHighPressureDelaySec;
        private System.Windows.Forms.Label lblHighPressureDelay;
        private System.Windows.Forms.Label lblHighPressureLevel;
        private System.Windows.Forms.Label lblHighPressureFault;
        private System.Windows.Forms.Label lblResetPause;
        private System.Windows.Forms.Label lblDecrementDelay;
        private System.Windows.Forms.Label lblResetsAttemps;
        /// <summary>
        /// The designer adds this label directly to the panel, outside both group boxes, and
        /// LinkInterface does not link it.
        /// </summary>
        private System.Windows.Forms.Label lbl_No_Expansion;

        /// <summary>
        /// Bound to RESET_FLT_1. The designer caps it at 10.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudResetAttemps;
        /// <summary>
        /// Bound to RESET_FLT_2. The designer caps it at 9999, the same limit as nudResetPause.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudDecrementDelay;
        private System.Windows.Forms.NumericUpDown nudResetPause;
        private System.Windows.Forms.ComboBox cbHighPressureFault;
        private System.Windows.Forms.ComboBox cbCavitationFault;
        private System.Windows.Forms.ComboBox cbFlowFault;
        private System.Windows.Forms.ComboBox cbFillFlowProtection;
        /// <summary>
        /// One decimal place. The increment is built as decimal(1,0,0,65536); the flags word 65536
        /// sets scale 1, so each step is 0.1, and the maximum is 32767.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudHighPressureLevel;
        /// <summary>
        /// Bound to RESET_FLT_9 with a maximum of 250. Giving it focus shows a warning message.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudCavitationSpeed;
        private System.Windows.Forms.NumericUpDown nudHighPressureDelay;
        private System.Windows.Forms.NumericUpDown nudLowFlowDelay;
        /// <summary>
        /// Two decimal places. The increment flags 131072 set scale 2, so each step is 0.01.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudLowFlowLevel;
        /// <summary>
        /// One decimal place with 0.1 steps and a maximum of 32767. Giving it focus shows a warning
        /// message.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudCavitationCurrent;
        private System.Windows.Forms.Label lblCavitationCurrentA;
        private System.Windows.Forms.NumericUpDown nudCavitationTime;
        private System.Windows.Forms.Label lblLowFlowSpeed;
        private System.Windows.Forms.Label lblLowFlowFilter;
        private System.Windows.Forms.ComboBox cbLowFlowSelection;
        /// <summary>
        /// Bound to RESET_FLT_14 with a maximum of 32767. Giving it focus shows a warning message.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudLowFlowSpeed;
        private System.Windows.Forms.Label lblLowFlowLevelUnit;
        private System.Windows.Forms.NumericUpDown nudLowFlowFilter;
        private System.Windows.Forms.Label lblLowFlowDelaySec;
        private System.Windows.Forms.Label lblLowFlowSpeedHz;
        private System.Windows.Forms.Label lblLowFlowFilterSec;

        private System.Windows.Forms.ComboBox cbLowLevel;
        private System.Windows.Forms.ComboBox cbMiniPressureFault;
        private System.Windows.Forms.NumericUpDown nudMiniPressureDelay;
        private System.Windows.Forms.NumericUpDown nudCycleTime;
        private System.Windows.Forms.NumericUpDown nudLowLevelDelay;
        private System.Windows.Forms.NumericUpDown nudCycleCount;
        private System.Windows.Forms.NumericUpDown nudMiniPressureLevel;
        private System.Windows.Forms.Label lblLowLevelDelay;
        private System.Windows.Forms.Label lblLowLevel;
        private System.Windows.Forms.Label lblMinimumPressureDelay;
        private System.Windows.Forms.Label lblMiniPressureLevel;
        private System.Windows.Forms.Label lblMiniPressureFault;
        private System.Windows.Forms.Label lblCycleCount;
        private System.Windows.Forms.Label lblCycleTime;
        private System.Windows.Forms.Label lblMiniPressureLevelUnit;
        private System.Windows.Forms.Label lblMiniPressureDelaySec;
        private System.Windows.Forms.Label lblLowLevelDelaySec;
        private System.Windows.Forms.Label lblCycleTimeSec;
        /// <summary>
        /// Each group box holds one table layout, and each control is placed by (column, row). For
        /// example, nudResetAttemps sits at column 2, row 0.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel ResettableFaultsTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel NoResettableFaultsTableLayoutPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the explicit dispose path. The base class is
            // called in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer method
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBPump2Resets_Faults));
            this.gbResettablesFaults = new System.Windows.Forms.GroupBox();
            this.ResettableFaultsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cbFillFlowProtection = new System.Windows.Forms.ComboBox();
            this.lblLowFlowProtection = new System.Windows.Forms.Label();
            this.nudLowFlowFilter = new System.Windows.Forms.NumericUpDown();
            this.lblLowFlowFilterSec = new System.Windows.Forms.Label();
            this.lblLowFlowSpeedHz = new System.Windows.Forms.Label();
            this.lblLowFlowDelaySec = new System.Windows.Forms.Label();
            this.lblLowFlowFilter = new System.Windows.Forms.Label();
            this.lblResetsAttemps = new System.Windows.Forms.Label();
            this.nudLowFlowSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudLowFlowDelay = new System.Windows.Forms.NumericUpDown();
            this.nudResetAttemps = new System.Windows.Forms.NumericUpDown();
            this.lblLowFlowDelay = new System.Windows.Forms.Label();
            this.lblDecrementDelay = new System.Windows.Forms.Label();
            this.lblDecrementDelaySec = new System.Windows.Forms.Label();
            this.lblLowFlowLevelUnit = new System.Windows.Forms.Label();
            this.lblLowFlowSpeed = new System.Windows.Forms.Label();
            this.nudDecrementDelay = new System.Windows.Forms.NumericUpDown();
            this.lblResetPause = new System.Windows.Forms.Label();
            this.cbLowFlowSelection = new System.Windows.Forms.ComboBox();
            this.lblResetPauseSec = new System.Windows.Forms.Label();
            this.nudResetPause = new System.Windows.Forms.NumericUpDown();
            this.nudLowFlowLevel = new System.Windows.Forms.NumericUpDown();
            this.lblHighPressureFault = new System.Windows.Forms.Label();
            this.lblLowFlowLevel = new System.Windows.Forms.Label();
            this.lblLowFlowSelection = new System.Windows.Forms.Label();
            this.cbHighPressureFault = new System.Windows.Forms.ComboBox();
            this.lblHighPressureLevel = new System.Windows.Forms.Label();
            this.lblHighPressureLevelUnit = new System.Windows.Forms.Label();
            this.nudHighPressureLevel = new System.Windows.Forms.NumericUpDown();
            this.lblFlowFault = new System.Windows.Forms.Label();
            this.lblHighPressureDelay = new System.Windows.Forms.Label();
            this.nudCavitationTime = new System.Windows.Forms.NumericUpDown();
            this.cbFlowFault = new System.Windows.Forms.ComboBox();
            this.lblHighPressureDelaySec = new System.Windows.Forms.Label();
            this.lblCavitationTimeSec = new System.Windows.Forms.Label();
            this.nudHighPressureDelay = new System.Windows.Forms.NumericUpDown();
            this.lblCavitationTime = new System.Windows.Forms.Label();
            this.lblCavitationFault = new System.Windows.Forms.Label();
            this.lblCavitationSpeedHz = new System.Windows.Forms.Label();
            this.cbCavitationFault = new System.Windows.Forms.ComboBox();
            this.nudCavitationSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblCavitationSpeed = new System.Windows.Forms.Label();
            this.lblCavitationCurrentA = new System.Windows.Forms.Label();
            this.lblCavitationCurrent = new System.Windows.Forms.Label();
            this.nudCavitationCurrent = new System.Windows.Forms.NumericUpDown();
            this.gbNoResettableFaults = new System.Windows.Forms.GroupBox();
            this.NoResettableFaultsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblCycleTime = new System.Windows.Forms.Label();
            this.nudLowLevelDelay = new System.Windows.Forms.NumericUpDown();
            this.lblLowLevelDelaySec = new System.Windows.Forms.Label();
            this.lblMiniPressureDelaySec = new System.Windows.Forms.Label();
            this.cbLowLevel = new System.Windows.Forms.ComboBox();
            this.lblLowLevelDelay = new System.Windows.Forms.Label();
            this.lblMiniPressureLevelUnit = new System.Windows.Forms.Label();
            this.nudMiniPressureDelay = new System.Windows.Forms.NumericUpDown();
            this.lblCycleTimeSec = new System.Windows.Forms.Label();
            this.lblLowLevel = new System.Windows.Forms.Label();
            this.nudCycleTime = new System.Windows.Forms.NumericUpDown();
            this.lblCycleCount = new System.Windows.Forms.Label();
            this.nudCycleCount = new System.Windows.Forms.NumericUpDown();
            this.nudMiniPressureLevel = new System.Windows.Forms.NumericUpDown();
            this.cbMiniPressureFault = new System.Windows.Forms.ComboBox();
            this.lblMinimumPressureDelay = new System.Windows.Forms.Label();
            this.lblMiniPressureFault = new System.Windows.Forms.Label();
            this.lblMiniPressureLevel = new System.Windows.Forms.Label();
            this.lbl_No_Expansion = new System.Windows.Forms.Label();
            this.gbResettablesFaults.SuspendLayout();
            this.ResettableFaultsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowFlowFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowFlowSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowFlowDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudResetAttemps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecrementDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudResetPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowFlowLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighPressureLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCavitationTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighPressureDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCavitationSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCavitationCurrent)).BeginInit();
            this.gbNoResettableFaults.SuspendLayout();
            this.NoResettableFaultsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowLevelDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMiniPressureDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCycleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCycleCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMiniPressureLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // gbResettablesFaults
            // 
            this.gbResettablesFaults.Controls.Add(this.ResettableFaultsTableLayoutPanel);
            resources.ApplyResources(this.gbResettablesFaults, "gbResettablesFaults");
            this.gbResettablesFaults.Name = "gbResettablesFaults";
            this.gbResettablesFaults.TabStop = false;
            // 
            // ResettableFaultsTableLayoutPanel
            // 
            resources.ApplyResources(this.ResettableFaultsTableLayoutPanel, "ResettableFaultsTableLayoutPanel");
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.cbFillFlowProtection, 2, 8);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowProtection, 0, 8);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudLowFlowFilter, 5, 7);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowFilterSec, 4, 7);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowSpeedHz, 4, 6);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowDelaySec, 1, 7);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowFilter, 3, 7);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblResetsAttemps, 0, 0);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudLowFlowSpeed, 5, 6);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudLowFlowDelay, 2, 7);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudResetAttemps, 2, 0);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowDelay, 0, 7);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblDecrementDelay, 3, 0);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblDecrementDelaySec, 4, 0);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowLevelUnit, 1, 6);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowSpeed, 3, 6);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudDecrementDelay, 5, 0);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblResetPause, 0, 1);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.cbLowFlowSelection, 5, 5);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblResetPauseSec, 1, 1);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudResetPause, 2, 1);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudLowFlowLevel, 2, 6);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblHighPressureFault, 3, 1);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowLevel, 0, 6);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowFlowSelection, 3, 5);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.cbHighPressureFault, 5, 1);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblHighPressureLevel, 0, 2);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblHighPressureLevelUnit, 1, 2);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudHighPressureLevel, 2, 2);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblFlowFault, 0, 5);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblHighPressureDelay, 3, 2);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudCavitationTime, 5, 4);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.cbFlowFault, 2, 5);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblHighPressureDelaySec, 4, 2);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblCavitationTimeSec, 4, 4);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudHighPressureDelay, 5, 2);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblCavitationTime, 3, 4);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblCavitationFault, 0, 3);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblCavitationSpeedHz, 1, 4);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.cbCavitationFault, 2, 3);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudCavitationSpeed, 2, 4);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblCavitationSpeed, 0, 4);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblCavitationCurrentA, 4, 3);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.lblCavitationCurrent, 3, 3);
            this.ResettableFaultsTableLayoutPanel.Controls.Add(this.nudCavitationCurrent, 5, 3);
            this.ResettableFaultsTableLayoutPanel.Name = "ResettableFaultsTableLayoutPanel";
            // 
            // cbFillFlowProtection
            // 
            resources.ApplyResources(this.cbFillFlowProtection, "cbFillFlowProtection");
            this.cbFillFlowProtection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFillFlowProtection.FormattingEnabled = true;
            this.cbFillFlowProtection.Name = "cbFillFlowProtection";
            // 
            // lblLowFlowProtection
            // 
            resources.ApplyResources(this.lblLowFlowProtection, "lblLowFlowProtection");
            this.lblLowFlowProtection.Name = "lblLowFlowProtection";
            // 
            // nudLowFlowFilter
            // 
            resources.ApplyResources(this.nudLowFlowFilter, "nudLowFlowFilter");
            this.nudLowFlowFilter.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudLowFlowFilter.Name = "nudLowFlowFilter";
            // 
            // lblLowFlowFilterSec
            // 
            resources.ApplyResources(this.lblLowFlowFilterSec, "lblLowFlowFilterSec");
            this.lblLowFlowFilterSec.Name = "lblLowFlowFilterSec";
            // 
            // lblLowFlowSpeedHz
            // 
            resources.ApplyResources(this.lblLowFlowSpeedHz, "lblLowFlowSpeedHz");
            this.lblLowFlowSpeedHz.Name = "lblLowFlowSpeedHz";
            // 
            // lblLowFlowDelaySec
            // 
            resources.ApplyResources(this.lblLowFlowDelaySec, "lblLowFlowDelaySec");
            this.lblLowFlowDelaySec.Name = "lblLowFlowDelaySec";
            // 
            // lblLowFlowFilter
            // 
            resources.ApplyResources(this.lblLowFlowFilter, "lblLowFlowFilter");
            this.lblLowFlowFilter.Name = "lblLowFlowFilter";
            // 
            // lblResetsAttemps
            // 
            resources.ApplyResources(this.lblResetsAttemps, "lblResetsAttemps");
            this.lblResetsAttemps.Name = "lblResetsAttemps";
            // 
            // nudLowFlowSpeed
            // 
            resources.ApplyResources(this.nudLowFlowSpeed, "nudLowFlowSpeed");
            this.nudLowFlowSpeed.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudLowFlowSpeed.Name = "nudLowFlowSpeed";
            // 
            // nudLowFlowDelay
            // 
            resources.ApplyResources(this.nudLowFlowDelay, "nudLowFlowDelay");
            this.nudLowFlowDelay.Name = "nudLowFlowDelay";
            // 
            // nudResetAttemps
            // 
            resources.ApplyResources(this.nudResetAttemps, "nudResetAttemps");
            this.nudResetAttemps.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudResetAttemps.Name = "nudResetAttemps";
            // 
            // lblLowFlowDelay
            // 
            resources.ApplyResources(this.lblLowFlowDelay, "lblLowFlowDelay");
            this.lblLowFlowDelay.Name = "lblLowFlowDelay";
            // 
            // lblDecrementDelay
            // 
            resources.ApplyResources(this.lblDecrementDelay, "lblDecrementDelay");
            this.lblDecrementDelay.Name = "lblDecrementDelay";
            // 
            // lblDecrementDelaySec
            // 
            resources.ApplyResources(this.lblDecrementDelaySec, "lblDecrementDelaySec");
            this.lblDecrementDelaySec.Name = "lblDecrementDelaySec";
            // 
            // lblLowFlowLevelUnit
            // 
            resources.ApplyResources(this.lblLowFlowLevelUnit, "lblLowFlowLevelUnit");
            this.lblLowFlowLevelUnit.Name = "lblLowFlowLevelUnit";
            // 
            // lblLowFlowSpeed
            // 
            resources.ApplyResources(this.lblLowFlowSpeed, "lblLowFlowSpeed");
            this.lblLowFlowSpeed.Name = "lblLowFlowSpeed";
            // 
            // nudDecrementDelay
            // 
            resources.ApplyResources(this.nudDecrementDelay, "nudDecrementDelay");
            this.nudDecrementDelay.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudDecrementDelay.Name = "nudDecrementDelay";
            // 
            // lblResetPause
            // 
            resources.ApplyResources(this.lblResetPause, "lblResetPause");
            this.lblResetPause.Name = "lblResetPause";
            // 
            // cbLowFlowSelection
            // 
            resources.ApplyResources(this.cbLowFlowSelection, "cbLowFlowSelection");
            this.cbLowFlowSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLowFlowSelection.FormattingEnabled = true;
            this.cbLowFlowSelection.Name = "cbLowFlowSelection";
            // 
            // lblResetPauseSec
            // 
            resources.ApplyResources(this.lblResetPauseSec, "lblResetPauseSec");
            this.lblResetPauseSec.Name = "lblResetPauseSec";
            // 
            // nudResetPause
            // 
            resources.ApplyResources(this.nudResetPause, "nudResetPause");
            this.nudResetPause.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudResetPause.Name = "nudResetPause";
            // 
            // nudLowFlowLevel
            // 
            resources.ApplyResources(this.nudLowFlowLevel, "nudLowFlowLevel");
            this.nudLowFlowLevel.DecimalPlaces = 2;
            this.nudLowFlowLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudLowFlowLevel.Name = "nudLowFlowLevel";
            // 
            // lblHighPressureFault
            // 
            resources.ApplyResources(this.lblHighPressureFault, "lblHighPressureFault");
            this.lblHighPressureFault.Name = "lblHighPressureFault";
            // 
            // lblLowFlowLevel
            // 
            resources.ApplyResources(this.lblLowFlowLevel, "lblLowFlowLevel");
            this.lblLowFlowLevel.Name = "lblLowFlowLevel";
            // 
            // lblLowFlowSelection
            // 
            resources.ApplyResources(this.lblLowFlowSelection, "lblLowFlowSelection");
            this.lblLowFlowSelection.Name = "lblLowFlowSelection";
            // 
            // cbHighPressureFault
            // 
            resources.ApplyResources(this.cbHighPressureFault, "cbHighPressureFault");
            this.cbHighPressureFault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHighPressureFault.FormattingEnabled = true;
            this.cbHighPressureFault.Name = "cbHighPressureFault";
            // 
            // lblHighPressureLevel
            // 
            resources.ApplyResources(this.lblHighPressureLevel, "lblHighPressureLevel");
            this.lblHighPressureLevel.Name = "lblHighPressureLevel";
            // 
            // lblHighPressureLevelUnit
            // 
            resources.ApplyResources(this.lblHighPressureLevelUnit, "lblHighPressureLevelUnit");
            this.lblHighPressureLevelUnit.Name = "lblHighPressureLevelUnit";
            // 
            // nudHighPressureLevel
            // 
            resources.ApplyResources(this.nudHighPressureLevel, "nudHighPressureLevel");
            this.nudHighPressureLevel.DecimalPlaces = 1;
            this.nudHighPressureLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudHighPressureLevel.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudHighPressureLevel.Name = "nudHighPressureLevel";
            // 
            // lblFlowFault
            // 
            resources.ApplyResources(this.lblFlowFault, "lblFlowFault");
            this.lblFlowFault.Name = "lblFlowFault";
            // 
            // lblHighPressureDelay
            // 
            resources.ApplyResources(this.lblHighPressureDelay, "lblHighPressureDelay");
            this.lblHighPressureDelay.Name = "lblHighPressureDelay";
            // 
            // nudCavitationTime
            // 
            resources.ApplyResources(this.nudCavitationTime, "nudCavitationTime");
            this.nudCavitationTime.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudCavitationTime.Name = "nudCavitationTime";
            // 
            // cbFlowFault
            // 
            resources.ApplyResources(this.cbFlowFault, "cbFlowFault");
            this.cbFlowFault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFlowFault.FormattingEnabled = true;
            this.cbFlowFault.Name = "cbFlowFault";
            // 
            // lblHighPressureDelaySec
            // 
            resources.ApplyResources(this.lblHighPressureDelaySec, "lblHighPressureDelaySec");
            this.lblHighPressureDelaySec.Name = "lblHighPressureDelaySec";
            // 
            // lblCavitationTimeSec
            // 
            resources.ApplyResources(this.lblCavitationTimeSec, "lblCavitationTimeSec");
            this.lblCavitationTimeSec.Name = "lblCavitationTimeSec";
            // 
            // nudHighPressureDelay
            // 
            resources.ApplyResources(this.nudHighPressureDelay, "nudHighPressureDelay");
            this.nudHighPressureDelay.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudHighPressureDelay.Name = "nudHighPressureDelay";
            // 
            // lblCavitationTime
            // 
            resources.ApplyResources(this.lblCavitationTime, "lblCavitationTime");
            this.lblCavitationTime.Name = "lblCavitationTime";
            // 
            // lblCavitationFault
            // 
            resources.ApplyResources(this.lblCavitationFault, "lblCavitationFault");
            this.lblCavitationFault.Name = "lblCavitationFault";
            // 
            // lblCavitationSpeedHz
            // 
            resources.ApplyResources(this.lblCavitationSpeedHz, "lblCavitationSpeedHz");
            this.lblCavitationSpeedHz.Name = "lblCavitationSpeedHz";
            // 
            // cbCavitationFault
            // 
            resources.ApplyResources(this.cbCavitationFault, "cbCavitationFault");
            this.cbCavitationFault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCavitationFault.FormattingEnabled = true;
            this.cbCavitationFault.Name = "cbCavitationFault";
            // 
            // nudCavitationSpeed
            // 
            resources.ApplyResources(this.nudCavitationSpeed, "nudCavitationSpeed");
            this.nudCavitationSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudCavitationSpeed.Name = "nudCavitationSpeed";
            // 
            // lblCavitationSpeed
            // 
            resources.ApplyResources(this.lblCavitationSpeed, "lblCavitationSpeed");
            this.lblCavitationSpeed.Name = "lblCavitationSpeed";
            // 
            // lblCavitationCurrentA
            // 
            resources.ApplyResources(this.lblCavitationCurrentA, "lblCavitationCurrentA");
            this.lblCavitationCurrentA.Name = "lblCavitationCurrentA";
            // 
            // lblCavitationCurrent
            // 
            resources.ApplyResources(this.lblCavitationCurrent, "lblCavitationCurrent");
            this.lblCavitationCurrent.Name = "lblCavitationCurrent";
            // 
            // nudCavitationCurrent
            // 
            resources.ApplyResources(this.nudCavitationCurrent, "nudCavitationCurrent");
            this.nudCavitationCurrent.DecimalPlaces = 1;
            this.nudCavitationCurrent.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudCavitationCurrent.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudCavitationCurrent.Name = "nudCavitationCurrent";
            // 
            // gbNoResettableFaults
            // 
            this.gbNoResettableFaults.Controls.Add(this.NoResettableFaultsTableLayoutPanel);
            resources.ApplyResources(this.gbNoResettableFaults, "gbNoResettableFaults");
            this.gbNoResettableFaults.Name = "gbNoResettableFaults";
            this.gbNoResettableFaults.TabStop = false;
            // 
            // NoResettableFaultsTableLayoutPanel
            // 
            resources.ApplyResources(this.NoResettableFaultsTableLayoutPanel, "NoResettableFaultsTableLayoutPanel");
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblCycleTime, 0, 0);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.nudLowLevelDelay, 2, 3);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowLevelDelaySec, 1, 3);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblMiniPressureDelaySec, 1, 2);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.cbLowLevel, 5, 2);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowLevelDelay, 0, 3);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblMiniPressureLevelUnit, 4, 1);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.nudMiniPressureDelay, 2, 2);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblCycleTimeSec, 1, 0);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblLowLevel, 3, 2);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.nudCycleTime, 2, 0);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblCycleCount, 3, 0);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.nudCycleCount, 5, 0);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.nudMiniPressureLevel, 5, 1);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.cbMiniPressureFault, 2, 1);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblMinimumPressureDelay, 0, 2);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblMiniPressureFault, 0, 1);
            this.NoResettableFaultsTableLayoutPanel.Controls.Add(this.lblMiniPressureLevel, 3, 1);
            this.NoResettableFaultsTableLayoutPanel.Name = "NoResettableFaultsTableLayoutPanel";
            // 
            // lblCycleTime
            // 
            resources.ApplyResources(this.lblCycleTime, "lblCycleTime");
            this.lblCycleTime.Name = "lblCycleTime";
            // 
            // nudLowLevelDelay
            // 
            resources.ApplyResources(this.nudLowLevelDelay, "nudLowLevelDelay");
            this.nudLowLevelDelay.Name = "nudLowLevelDelay";
            // 
            // lblLowLevelDelaySec
            // 
            resources.ApplyResources(this.lblLowLevelDelaySec, "lblLowLevelDelaySec");
            this.lblLowLevelDelaySec.Name = "lblLowLevelDelaySec";
            // 
            // lblMiniPressureDelaySec
            // 
            resources.ApplyResources(this.lblMiniPressureDelaySec, "lblMiniPressureDelaySec");
            this.lblMiniPressureDelaySec.Name = "lblMiniPressureDelaySec";
            // 
            // cbLowLevel
            // 
            resources.ApplyResources(this.cbLowLevel, "cbLowLevel");
            this.cbLowLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLowLevel.FormattingEnabled = true;
            this.cbLowLevel.Name = "cbLowLevel";
            // 
            // lblLowLevelDelay
            // 
            resources.ApplyResources(this.lblLowLevelDelay, "lblLowLevelDelay");
            this.lblLowLevelDelay.Name = "lblLowLevelDelay";
            // 
            // lblMiniPressureLevelUnit
            // 
            resources.ApplyResources(this.lblMiniPressureLevelUnit, "lblMiniPressureLevelUnit");
            this.lblMiniPressureLevelUnit.Name = "lblMiniPressureLevelUnit";
            // 
            // nudMiniPressureDelay
            // 
            resources.ApplyResources(this.nudMiniPressureDelay, "nudMiniPressureDelay");
            this.nudMiniPressureDelay.Name = "nudMiniPressureDelay";
            // 
            // lblCycleTimeSec
            // 
            resources.ApplyResources(this.lblCycleTimeSec, "lblCycleTimeSec");
            this.lblCycleTimeSec.Name = "lblCycleTimeSec";
            // 
            // lblLowLevel
            // 
            resources.ApplyResources(this.lblLowLevel, "lblLowLevel");
            this.lblLowLevel.Name = "lblLowLevel";
            // 
            // nudCycleTime
            // 
            resources.ApplyResources(this.nudCycleTime, "nudCycleTime");
            this.nudCycleTime.Name = "nudCycleTime";
            // 
            // lblCycleCount
            // 
            resources.ApplyResources(this.lblCycleCount, "lblCycleCount");
            this.lblCycleCount.Name = "lblCycleCount";
            // 
            // nudCycleCount
            // 
            resources.ApplyResources(this.nudCycleCount, "nudCycleCount");
            this.nudCycleCount.Name = "nudCycleCount";
            // 
            // nudMiniPressureLevel
            // 
            resources.ApplyResources(this.nudMiniPressureLevel, "nudMiniPressureLevel");
            this.nudMiniPressureLevel.Name = "nudMiniPressureLevel";
            // 
            // cbMiniPressureFault
            // 
            resources.ApplyResources(this.cbMiniPressureFault, "cbMiniPressureFault");
            this.cbMiniPressureFault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMiniPressureFault.FormattingEnabled = true;
            this.cbMiniPressureFault.Name = "cbMiniPressureFault";
            // 
            // lblMinimumPressureDelay
            // 
            resources.ApplyResources(this.lblMinimumPressureDelay, "lblMinimumPressureDelay");
            this.lblMinimumPressureDelay.Name = "lblMinimumPressureDelay";
            // 
            // lblMiniPressureFault
            // 
            resources.ApplyResources(this.lblMiniPressureFault, "lblMiniPressureFault");
            this.lblMiniPressureFault.Name = "lblMiniPressureFault";
            // 
            // lblMiniPressureLevel
            // 
            resources.ApplyResources(this.lblMiniPressureLevel, "lblMiniPressureLevel");
            this.lblMiniPressureLevel.Name = "lblMiniPressureLevel";
            // 
            // lbl_No_Expansion
            // 
            resources.ApplyResources(this.lbl_No_Expansion, "lbl_No_Expansion");
            this.lbl_No_Expansion.Name = "lbl_No_Expansion";
            // 
            // RsxOBPump2Resets_Faults
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_No_Expansion);
            this.Controls.Add(this.gbNoResettableFaults);
            this.Controls.Add(this.gbResettablesFaults);
            this.Name = "RsxOBPump2Resets_Faults";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.gbResettablesFaults.ResumeLayout(false);
            this.ResettableFaultsTableLayoutPanel.ResumeLayout(false);
            this.ResettableFaultsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowFlowFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowFlowSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowFlowDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudResetAttemps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecrementDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudResetPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowFlowLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighPressureLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCavitationTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighPressureDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCavitationSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCavitationCurrent)).EndInit();
            this.gbNoResettableFaults.ResumeLayout(false);
            this.NoResettableFaultsTableLayoutPanel.ResumeLayout(false);
            this.NoResettableFaultsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowLevelDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMiniPressureDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCycleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCycleCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMiniPressureLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Enumerations

        /// <summary>
        /// Country zone units
        /// </summary>
        public enum eCountryZoneGPUnit : int
        {
            // %Texte=Europe
            // %Ordre=21
            Europe = 0,

            // %Texte=American
            // %Ordre=22
            American = 1,
        }

        /// <summary>
        /// Flow Units
        /// </summary>
        public enum eFlowGPUnit : int
        {
            // %Texte=Per cent
            // %Ordre=1
            Per_cent = 0,

            // %Texte=kPa
            // %Ordre=2
            kPa = 1,

            // %Texte=bar
            // %Ordre=3
            bar = 2,

            // %Texte=psi
            // %Ordre=4
            psi = 3,

            // %Texte=l/s
            // %Ordre=5
            vol_per_s = 4,

            // %Texte=l/m
            // %Ordre=6
            vol_per_m = 5,

            // %Texte=l/h
            // %Ordre=7
            vol_per_h = 6,
        }

        /// <summary>
        /// Flow Units
        /// </summary>
        public enum eFlowUnit : int
        {
            // %Texte=Per cent
            // %Ordre=1
            Per_cent = 0,

            // %Texte=kPa
            // %Ordre=2
            kPa = 1,

            // %Texte=bar
            // %Ordre=3
            bar = 2,

            // %Texte=psi
            // %Ordre=4
            psi = 3,

            // %Texte=l/s
            // %Ordre=5
            l_per_s = 4,

            // %Texte=l/m
            // %Ordre=6
            l_per_m = 5,

            // %Texte=l/h
            // %Ordre=7
            l_per_h = 6,

            // %Texte=gal/s
            // %Ordre=8
            gal_per_s = 7,

            // %Texte=gal/m
            // %Ordre=9
            gal_per_m = 8,

            // %Texte=gal/h
            // %Ordre=10
            gal_per_h = 9,
        }
        #endregion

        #region Init
        /// <summary>
        /// Constructor
        /// </summary>
        public RsxOBPump2Resets_Faults()
        {
            // Only builds the controls. No parameter is linked until LinkInterface(true) runs.
            this.InitializeComponent();


        }
        #endregion

        #region Property override

        /// <summary>
        /// Option board name
        /// </summary>
        protected override string OptionBoardName
        {
            // Returns the fixed board name for the base panel to use.
            get { return OPTION_BOARD_NAME; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Link or unlink interface with attributes
        /// </summary>
        /// <param name="linkState">True for link, False for unlink</param>
        public override void LinkInterface(bool linkState)
        {
            // Set link state for all labels.
            base.LinkInterface(linkState);

            // Parameters links
            // Fault resets
            this.LinkNumericUpDown(linkState, this.nudResetAttemps, RESET_FLT_1_PATH);
            // The same linkState value drives every call, so LinkInterface(false) undoes each
            // binding made by LinkInterface(true).
            this.LinkNumericUpDown(linkState, this.nudDecrementDelay, RESET_FLT_2_PATH);
            this.LinkNumericUpDown(linkState, this.nudResetPause, RESET_FLT_3_PATH);

            // The high-pressure block starts with a ComboBox on RESET_FLT_4, followed by its level
            // and delay on the next two paths. The cavitation and flow blocks follow the same
            // pattern.
            this.LinkComboBox(linkState, this.cbHighPressureFault, RESET_FLT_4_PATH);
            this.LinkNumericUpDown(linkState, this.nudHighPressureLevel, RESET_FLT_5_PATH);
            this.LinkNumericUpDown(linkState, this.nudHighPressureDelay, RESET_FLT_6_PATH);

            this.LinkComboBox(linkState, this.cbCavitationFault, RESET_FLT_7_PATH);
            this.LinkNumericUpDown(linkState, this.nudCavitationCurrent, RESET_FLT_8_PATH);
            this.LinkNumericUpDown(linkState, this.nudCavitationSpeed, RESET_FLT_9_PATH);
            this.LinkNumericUpDown(linkState, this.nudCavitationTime, RESET_FLT_10_PATH);

            this.LinkComboBox(linkState, this.cbFlowFault, RESET_FLT_11_PATH);
            // Two ComboBoxes in a row here, on RESET_FLT_11 and RESET_FLT_12, before the numeric
            // low-flow settings.
            this.LinkComboBox(linkState, this.cbLowFlowSelection, RESET_FLT_12_PATH);
            this.LinkNumericUpDown(linkState, this.nudLowFlowLevel, RESET_FLT_13_PATH);
            this.LinkNumericUpDown(linkState, this.nudLowFlowSpeed, RESET_FLT_14_PATH);
            this.LinkNumericUpDown(linkState, this.nudLowFlowDelay, RESET_FLT_15_PATH);
            this.LinkNumericUpDown(linkState, this.nudLowFlowFilter, RESET_FLT_16_PATH);
            // The last resettable path, RESET_FLT_17, goes to a ComboBox and not a NumericUpDown.
            this.LinkComboBox(linkState, this.cbFillFlowProtection, RESET_FLT_17_PATH);

            // No resettable faults
            this.LinkNumericUpDown(linkState, this.nudCycleTime, NRESET_FL_1_PATH);
            // The non-resettable bindings mix NumericUpDowns and ComboBoxes on paths 1 to 7. Paths
            // 3 and 6 are the ComboBoxes.
            this.LinkNumericUpDown(linkState, this.nudCycleCount, NRESET_FL_2_PATH);
            this.LinkComboBox(linkState, this.cbMiniPressureFault, NRESET_FL_3_PATH);
            this.LinkNumericUpDown(linkState, this.nudMiniPressureLevel, NRESET_FL_4_PATH);
            this.LinkNumericUpDown(linkState, this.nudMiniPressureDelay, NRESET_FL_5_PATH);
            this.LinkComboBox(linkState, this.cbLowLevel, NRESET_FL_6_PATH);
            this.LinkNumericUpDown(linkState, this.nudLowLevelDelay, NRESET_FL_7_PATH);

            // Both pressure-unit labels use the same path, so one change to that attribute affects
            // both. The flow-unit label follows the value that the notification handler writes.
            this.LinkLabelControl(linkState, this.lblHighPressureLevelUnit, PRESSURE_UNIT_PATH);
            this.LinkLabelControl(linkState, this.lblLowFlowLevelUnit, FLOW_UNIT_PATH);
            this.LinkLabelControl(linkState, this.lblMiniPressureLevelUnit, PRESSURE_UNIT_PATH);



            // Registration follows the same linkState. Linking adds notifications for both
            // configuration paths, and unlinking removes both, after which the flow unit is no
            // longer recomputed.
            if (linkState == true)
            {
                // The path is passed both as the link and as its identifier, which is the string
                // the handler compares objectId against.
                RegisterLink(CONFIG_6_PATH, CONFIG_6_PATH);
                RegisterLink(SENSORS_8_PATH, SENSORS_8_PATH);
            }
            else
            {
                UnRegisterLink(CONFIG_6_PATH);
                UnRegisterLink(SENSORS_8_PATH);
            }
        }

        /// <summary>
        /// Called when a numericUpDown receives focus
        /// </summary>
        /// <param name="sender">sender or the event</param>
        /// <param name="e">Args</param>
        protected override void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            // The type check protects the casts below. A sender that is not a NumericUpDown skips
            // straight to the base call.
            if (sender is NumericUpDown)
            {
                // Only three controls (cavitation current, cavitation speed and low-flow speed)
                // show a warning. The checks are independent, and a sender matches at most one of
                // them.
                if ((NumericUpDown)sender == this.nudCavitationCurrent)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_RESET_FLT_8);
                }

                if ((NumericUpDown)sender == this.nudCavitationSpeed)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_RESET_FLT_9);
                }

                if ((NumericUpDown)sender == this.nudLowFlowSpeed)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_RESET_FLT_14);
                }

            }
            // Runs for every sender, with or without a warning.
            base.OnNumericUpDownEnter(sender, e);
        }
        /// <summary>
        /// Translate data between parameter and interface
        /// </summary>
        /// <param name="objectId">object id</param>
        /// <param name="newValue">new value</param>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // The as cast yields null for an objectId that is not a string. Null matches neither
            // path, so that notification goes to the base class.
            string attributePath = objectId as string;

            // The result depends on both values. So a change to either path triggers a full
            // recompute that reads the current value of each.
            if (attributePath == CONFIG_6_PATH || attributePath == SENSORS_8_PATH)
            {
                // Get configuration value
                string gPAttrConfig_6 = GetGlobalPath(CONFIG_6_PATH);
                string gPAttrSensors_8 = GetGlobalPath(SENSORS_8_PATH);
                // Both attributes are looked up fresh on each notification through the kernel,
                // using their global paths.
                IAttribute attrConfig_6 = ElementPath.GetAttribute(gPAttrConfig_6, this.kernel);
                IAttribute attrSensor_8 = ElementPath.GetAttribute(gPAttrSensors_8, this.kernel);
                // Convert.ToUInt16 with InvariantCulture throws OverflowException for values
                // outside 0 to 65535. The enum casts below accept any number, and the translator's
                // default branches handle values that are not defined.
                ushort configValue = Convert.ToUInt16(attrConfig_6.AsObject(), CultureInfo.InvariantCulture);
                ushort sensorsValue = Convert.ToUInt16(attrSensor_8.AsObject(), CultureInfo.InvariantCulture);



                // Update Flow displayed unit
                string gPAttrFlowUnit = GetGlobalPath(FLOW_UNIT_PATH);
                // The flow-unit attribute is the one bound to lblLowFlowLevelUnit.
                IAttribute attrFlowUnit = ElementPath.GetAttribute(gPAttrFlowUnit, this.kernel);

                // Example: config 1 (American) with sensors 5 (vol_per_m) gives gal_per_m. That
                // value is passed to ChangeFrom with this panel as the first argument.
                attrFlowUnit.ChangeFrom(this, _TranslatefromFlowGPUnitToFlowUnit((eCountryZoneGPUnit)configValue, (eFlowGPUnit)sensorsValue));
            }
            else
            {
                // Every other path keeps the standard data-to-control handling of the base class.
                base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
            }
        }

        /// <summary>
        /// Translate Countryzone+flow units from map (that countain Flow Unit +International value) to reduced one
        /// </summary>
        /// <param name="countryZoneUnitValue">country zone</param>
        /// <param name="flowGPUnitValue">flow unit from the map</param>
        /// <returns>reduced flow unit</returns>
        public static eFlowUnit _TranslatefromFlowGPUnitToFlowUnit(eCountryZoneGPUnit countryZoneUnitValue, eFlowGPUnit flowGPUnitValue)
        {
            // Every branch below assigns unitOut, so this starting value is always replaced before
            // the return.
            eFlowUnit unitOut = eFlowUnit.l_per_s;

            // Percent and pressure units map straight across to the same name. Volume units also
            // depend on the country zone, because eFlowGPUnit has no gallon entries and eFlowUnit
            // does.
            switch (flowGPUnitValue)
            {
                case eFlowGPUnit.Per_cent:
                    unitOut = eFlowUnit.Per_cent;
                    break;

                case eFlowGPUnit.kPa:
                    unitOut = eFlowUnit.kPa;
                    break;

                case eFlowGPUnit.bar:
                    unitOut = eFlowUnit.bar;
                    break;

                case eFlowGPUnit.psi:
                    unitOut = eFlowUnit.psi;
                    break;

                // Example: vol_per_m with American gives gal_per_m (8), and with Europe gives
                // l_per_m (5).
                case eFlowGPUnit.vol_per_m:
                    switch (countryZoneUnitValue)
                    {
                        case eCountryZoneGPUnit.American:
                            unitOut = eFlowUnit.gal_per_m;
                            break;

                        // Europe and any zone value outside the enum both fall to the litre unit.
                        case eCountryZoneGPUnit.Europe:
                        default:
                            unitOut = eFlowUnit.l_per_m;
                            break;
                    }
                    break;

                // The per-hour case follows the same rule: American gives gal_per_h, and anything
                // else gives l_per_h.
                case eFlowGPUnit.vol_per_h:

                    switch (countryZoneUnitValue)
                    {
                        case eCountryZoneGPUnit.American:
                            unitOut = eFlowUnit.gal_per_h;
                            break;

                        case eCountryZoneGPUnit.Europe:
                        default:
                            unitOut = eFlowUnit.l_per_h;
                            break;
                    }
                    break;
                // vol_per_s and any flow value that is not defined (for example 7 or above) share
                // this branch. With Europe, sensors 9 gives l_per_s; with American, it gives
                // gal_per_s.
                case eFlowGPUnit.vol_per_s:
                default:
                    switch (countryZoneUnitValue)
                    {
                        case eCountryZoneGPUnit.American:
                            unitOut = eFlowUnit.gal_per_s;
                            break;

                        case eCountryZoneGPUnit.Europe:
                        default:
                            unitOut = eFlowUnit.l_per_s;
                            break;
                    }
                    break;
            }
            // The returned unit depends only on the two inputs, with no instance state, which is
            // why the method can be static.
            return unitOut;


        }

        #endregion
    }
}
