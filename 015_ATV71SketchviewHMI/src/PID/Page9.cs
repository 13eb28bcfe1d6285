/*
 * Shows the PID regulator's ramp and predictive speed reference settings as a Sketchview page,
 * with four value controls linked to ACC, DEC, PSR and FPI. OnSetContext sets the title and
 * description, binds the page's controls while layoutBuilt is false, and then tags each value
 * control with the ramp group's caption. Clicking the diagram image or its enlarge label opens the
 * PID diagram dialog.
 */
#region Copyright and Imports

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ATV71SketchviewHMI.Properties;
using KernelInterfaces;
using ATV71SketchviewHMI.Shared;
using HMIDeviceLibrary;
using ATV71SketchviewCommon;
using ATV71SketchviewHMIControls;

#endregion

namespace ATV71SketchviewHMI.PID
{
    public partial class Page9 : Sketchview
    {
        #region Constructor

        public Page9()
        {
            // Only builds the controls; binding parameters and handlers waits for OnSetContext.
            InitializeComponent();
        }

        #endregion Constructor

        #region Form Events and Functions

        /// <summary>
        /// Handles onSetContext for the Page
        /// </summary>
        public override void OnSetContext(string context)
        {
            base.OnSetContext(context);
            Title = Resources.PID_RegulatorSettings;
            Description = Resources.PID_Page9Description;
            // This class never sets layoutBuilt, so whether binding repeats on later calls depends
            // on the base class.
            if (!layoutBuilt)
            {
                BindLinkedParameterNames(Controls);
                BindEventHanders(Controls);
                PopulateSketchViewControlsList(Controls);
            }

            // Runs on every call, so the group names follow the group box caption applied from
            // resources.
            accSketchviewUserControl.GroupName = grpRampSettings.Text;
            decSketchviewUserControl.GroupName = grpRampSettings.Text;
            fpiSketchviewUserControl.GroupName = grpRampSettings.Text;
            psrSketchviewUserControl.GroupName = grpRampSettings.Text;
        }

        /// <summary>
        /// Handles the OnSetActive function for the Page
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        public override void OnSetActive(CancelEventArgs e)
        {
            //This in required to have the transparent background work on this label.
            lblRampSettingsInfo.Select();

            base.OnSetActive(e);
        }

        /// <summary>
        /// Handles PID Diagram Clicks
        /// </summary>
        private void OnPIDDiagramClick(object sender, EventArgs e)
        {
            // lblEnlargeImage and pnlPIDDiagram both route here, and the argument opens the dialog
            // at its Predictive section.
            DisplayComplexDialog("ATV71SketchviewPIDDiagramDialogId"
                , new object[] {PID_DiagramSection.Predictive});
        }

        #endregion Form Events and Functions
    }
}
