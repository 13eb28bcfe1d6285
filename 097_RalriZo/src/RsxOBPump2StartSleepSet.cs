/*
 * Binds the start-set and sleep-set controls of a panel for the "Water Solution" option board to
 * parameter paths, and shows status-bar warnings when some numeric fields are entered.
 * LinkInterface runs the base linking first, then passes each control with its path and the
 * caller's linkState to a base helper chosen by control type. OnNumericUpDownEnter matches the
 * sender against specific fields, sets a warning text from the resources, then always hands the
 * event to the base class. The controls used here are created in InitializeComponent, which the
 * constructor runs.
 */
using System;
using System.Windows.Forms;
using GUILibraryInterfaces;
using GUILibraryInterfaces.Common;
using RsxOBFunctionalPanel;

namespace RalriZo
{
    public partial class RsxOBPump2StartSleepSet : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        /// <summary>
        /// Nom de l'Option Board
        /// </summary>
        private const string OPTION_BOARD_NAME = "Water Solution";

        /// <summary>
        /// Name of the quantities linked to the interfaces
        /// </summary>
        private const string PRESSURE_UNIT_PATH = "PRM#PRESSURE_UNIT|ATB#Value";
        /// <summary>
        /// Only lblSleepFlowUnit uses the flow unit path, while PRESSURE_UNIT_PATH is shared by
        /// both pressure unit labels.
        /// </summary>
        private const string FLOW_UNIT_PATH = "PRM#FLOW_UNIT|ATB#Value";
        /// <summary>
        /// In LinkInterface, numbers 1 to 7 go in order to nudStartPesssure, nudStartDelay,
        /// nudPipeFillPressure, nudPipeFillSpeed, nudPipeFillLimit, nudSetpointRamp and
        /// nudManualSpeed.
        /// </summary>
        private const string STARTSET_1_PATH = "PRM#START_SET_1|ATB#Value";
        private const string STARTSET_2_PATH = "PRM#START_SET_2|ATB#Value";
        private const string STARTSET_3_PATH = "PRM#START_SET_3|ATB#Value";
        private const string STARTSET_4_PATH = "PRM#START_SET_4|ATB#Value";
        private const string STARTSET_5_PATH = "PRM#START_SET_5|ATB#Value";
        private const string STARTSET_6_PATH = "PRM#START_SET_6|ATB#Value";
        private const string STARTSET_7_PATH = "PRM#START_SET_7|ATB#Value";

        /// <summary>
        /// Numbers 1 to 11 follow the sleep-set order in LinkInterface; numbers 5 and 6 are the two
        /// combo boxes and the rest are numeric fields.
        /// </summary>
        private const string SLEEP_SET_1_PATH = "PRM#SLEEP_SET_1|ATB#Value";
        private const string SLEEP_SET_2_PATH = "PRM#SLEEP_SET_2|ATB#Value";
        private const string SLEEP_SET_3_PATH = "PRM#SLEEP_SET_3|ATB#Value";
        private const string SLEEP_SET_4_PATH = "PRM#SLEEP_SET_4|ATB#Value";
        private const string SLEEP_SET_5_PATH = "PRM#SLEEP_SET_5|ATB#Value";
        private const string SLEEP_SET_6_PATH = "PRM#SLEEP_SET_6|ATB#Value";
        private const string SLEEP_SET_7_PATH = "PRM#SLEEP_SET_7|ATB#Value";
        private const string SLEEP_SET_8_PATH = "PRM#SLEEP_SET_8|ATB#Value";
        private const string SLEEP_SET_9_PATH = "PRM#SLEEP_SET_9|ATB#Value";
        private const string SLEEP_SET_10_PATH = "PRM#SLEEP_SET_10|ATB#Value";
        private const string SLEEP_SET_11_PATH = "PRM#SLEEP_SET_11|ATB#Value";

        #region Constructor
        /// <summary>
        /// Constructeur
        /// </summary>
        public RsxOBPump2StartSleepSet()
        {
            // Must run before LinkInterface or OnNumericUpDownEnter, since both read the control
            // fields that this call assigns.
            InitializeComponent();
        }
        #endregion

        #region Members
        
        /// <summary>
        /// Nom de l'Option Board
        /// </summary>
        protected override string OptionBoardName
        {
            // Returns the fixed board name, so every instance reports the same option board.
            get { return OPTION_BOARD_NAME; }
        }

        #endregion

        #region Liaison interface

        /// <summary>
        /// Link the UC to the attribute board
        /// </summary>
        /// <param name="linkState"></param>
        public override void LinkInterface(bool linkState)
        {
            // The base linking runs first, before any control of this panel is linked or unlinked.
            base.LinkInterface(linkState);
            //Start set group
            base.LinkNumericUpDown(linkState, nudStartPesssure, STARTSET_1_PATH);
            base.LinkNumericUpDown(linkState, nudStartDelay, STARTSET_2_PATH);
            base.LinkNumericUpDown(linkState, nudPipeFillPressure, STARTSET_3_PATH);
            base.LinkNumericUpDown(linkState, nudPipeFillSpeed, STARTSET_4_PATH);
            base.LinkNumericUpDown(linkState, nudPipeFillLimit, STARTSET_5_PATH);
            base.LinkNumericUpDown(linkState, nudSetpointRamp, STARTSET_6_PATH);
            base.LinkNumericUpDown(linkState, nudManualSpeed, STARTSET_7_PATH);
            // Both pressure unit labels are linked to the same path, so they show the same unit
            // text.
            LinkLabelControl(linkState, lblStartPressureUnit, PRESSURE_UNIT_PATH);
            LinkLabelControl(linkState, lblPipeFillPressureUnit, PRESSURE_UNIT_PATH);
            
            //Sleep set group
            base.LinkNumericUpDown(linkState, nudSleepDelay, SLEEP_SET_1_PATH);
            base.LinkNumericUpDown(linkState, nudSleepSpeed, SLEEP_SET_2_PATH);
            base.LinkNumericUpDown(linkState, nudSleepFlow, SLEEP_SET_3_PATH);
            base.LinkNumericUpDown(linkState, nudSleepCurrent, SLEEP_SET_4_PATH);
            // The two combo boxes go through LinkComboBox instead of LinkNumericUpDown; numbers 5
            // and 6 of the sleep set are the only ones not tied to a numeric field.
            LinkComboBox(linkState, cbFlowSwitchSleep, SLEEP_SET_5_PATH);
            LinkComboBox(linkState, cbAdvancedSleep, SLEEP_SET_6_PATH);
            base.LinkNumericUpDown(linkState, nudAdvancedCheckSleep, SLEEP_SET_7_PATH);
            base.LinkNumericUpDown(linkState, nudAdvancedTestTime, SLEEP_SET_8_PATH);
            base.LinkNumericUpDown(linkState, nudAdvancedSpeed, SLEEP_SET_9_PATH);
            base.LinkNumericUpDown(linkState, nudSleepBoostSpeed, SLEEP_SET_10_PATH);
            base.LinkNumericUpDown(linkState, nudSleepBoostTime, SLEEP_SET_11_PATH);
            LinkLabelControl(linkState, lblSleepFlowUnit, FLOW_UNIT_PATH);
        }

        /// <summary>
        /// Provide the behaviour for updating UC upon Notification received
        /// See base member for more detail.
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="newValue"></param>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Only forwards to the base class, so notifications are handled exactly as the base
            // handles them.
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }

        #endregion

        #region warning messages
        /// <summary>
        /// Event to display a warning message when the numeric up down is entered.
        /// </summary>
        /// <param name="sender">the object that is raised this event</param>
        /// <param name="e">Returns System.EventArgs.Empty. Pass this unchanged to the base class.</param>
        protected override void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            // The type check comes before every cast, so a sender of another type sets no warning
            // but still reaches the base call.
            if (sender is NumericUpDown)
            {
                // Start Set
                if ((NumericUpDown)sender == nudStartPesssure)
                {
                    // The resource suffix matches the path number, for example START_SET_1 goes
                    // with nudStartPesssure, which is linked to STARTSET_1_PATH.
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_START_SET_1);
                }
                if ((NumericUpDown)sender == nudPipeFillPressure)
                {
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_START_SET_3);
                }
                if ((NumericUpDown)sender == nudPipeFillSpeed)
                {
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_START_SET_4);
                }
                if ((NumericUpDown)sender == nudManualSpeed)
                {
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_START_SET_7);
                }
                // Sleep set
                if ((NumericUpDown)sender == nudSleepSpeed)
                {
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_SLEEP_SET_2);
                }
                if ((NumericUpDown)sender == nudSleepCurrent)
                {
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_SLEEP_SET_4);
                }
                if ((NumericUpDown)sender == nudAdvancedCheckSleep)
                {
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_SLEEP_SET_7);
                }
                if ((NumericUpDown)sender == nudAdvancedSpeed)
                {
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_SLEEP_SET_9);
                }
                if ((NumericUpDown)sender == nudSleepBoostSpeed)
                {
                    SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_SLEEP_SET_10);
                }
            }

            // Runs for every sender, after any warning has been set.
            base.OnNumericUpDownEnter(sender, e);
        }

        #endregion
    }
}
