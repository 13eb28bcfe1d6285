using System;
using System.Collections.Generic;

//Designing tools classes
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using HMIDeviceLibrary.Wizard;
using DD.FM;
using DD.FM.Architecture;

namespace ATV71SketchviewHMI
{
    public partial class HomeScreen : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        #region "SketchView Components found by default in the ATV61 sketchview_impl csproj file"
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region "SketchView Methods to check in the ATV61 sketchview_impl csproj file"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region "SketchView Methods to adapt into the HomeScreen.Designer.cs file"
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        #endregion
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeScreen));
            this.panelApplicationFunctions = new System.Windows.Forms.Panel();
            this.grpFunctions = new System.Windows.Forms.GroupBox();
            this.btnCatchOnTheFly = new System.Windows.Forms.Button();
            this.lblCatchOnTheFly = new System.Windows.Forms.Label();
            this.lblParameterSwitching = new System.Windows.Forms.Label();
            this.btnParameterSwitching = new System.Windows.Forms.Button();
            this.btnPID = new System.Windows.Forms.Button();
            this.btnPresetSpeed = new System.Windows.Forms.Button();
            this.lblIOAssignment = new System.Windows.Forms.Label();
            this.lblPresetSpeed = new System.Windows.Forms.Label();
            this.lblPlusMinusSpeed = new System.Windows.Forms.Label();
            this.lblPID = new System.Windows.Forms.Label();
            this.lblBrakingControl = new System.Windows.Forms.Label();
            this.btnIOAssignment = new System.Windows.Forms.Button();
            this.btnPlusMinusSpeed = new System.Windows.Forms.Button();
            this.btnBrakingControl = new System.Windows.Forms.Button();
            this.grpApplications = new System.Windows.Forms.GroupBox();
            this.lblTexttileMachines = new System.Windows.Forms.Label();
            this.btnTextileMachines = new System.Windows.Forms.Button();
            this.lblProcessMachines = new System.Windows.Forms.Label();
            this.btnProcessMachines = new System.Windows.Forms.Button();
            this.lblWoodMachines = new System.Windows.Forms.Label();
            this.btnWoodMachines = new System.Windows.Forms.Button();
            this.lblMaterialHandling = new System.Windows.Forms.Label();
            this.lblPackaging = new System.Windows.Forms.Label();
            this.lblHoisting = new System.Windows.Forms.Label();
            this.btnMaterialHandling = new System.Windows.Forms.Button();
            this.btnPackaging = new System.Windows.Forms.Button();
            this.btnHoisting = new System.Windows.Forms.Button();
            this.panelApplicationFunctions.SuspendLayout();
            this.grpFunctions.SuspendLayout();
            this.grpApplications.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelApplicationFunctions
            // 
            resources.ApplyResources(this.panelApplicationFunctions, "panelApplicationFunctions");
            this.panelApplicationFunctions.BackColor = System.Drawing.Color.White;
            this.panelApplicationFunctions.Controls.Add(this.grpFunctions);
            this.panelApplicationFunctions.Controls.Add(this.grpApplications);
            this.panelApplicationFunctions.Name = "panelApplicationFunctions";
            // 
            // grpFunctions
            // 
            this.grpFunctions.Controls.Add(this.btnCatchOnTheFly);
            this.grpFunctions.Controls.Add(this.lblCatchOnTheFly);
            this.grpFunctions.Controls.Add(this.lblParameterSwitching);
            this.grpFunctions.Controls.Add(this.btnParameterSwitching);
            this.grpFunctions.Controls.Add(this.btnPID);
            this.grpFunctions.Controls.Add(this.btnPresetSpeed);
            this.grpFunctions.Controls.Add(this.lblIOAssignment);
            this.grpFunctions.Controls.Add(this.lblPresetSpeed);
            this.grpFunctions.Controls.Add(this.lblPlusMinusSpeed);
            this.grpFunctions.Controls.Add(this.lblPID);
            this.grpFunctions.Controls.Add(this.lblBrakingControl);
            this.grpFunctions.Controls.Add(this.btnIOAssignment);
            this.grpFunctions.Controls.Add(this.btnPlusMinusSpeed);
            this.grpFunctions.Controls.Add(this.btnBrakingControl);
            resources.ApplyResources(this.grpFunctions, "grpFunctions");
            this.grpFunctions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.grpFunctions.Name = "grpFunctions";
            this.grpFunctions.TabStop = false;
            // 
            // btnCatchOnTheFly
            // 
            this.btnCatchOnTheFly.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.Catch_on_the_fly_Icon;
            resources.ApplyResources(this.btnCatchOnTheFly, "btnCatchOnTheFly");
            this.btnCatchOnTheFly.Name = "btnCatchOnTheFly";
            this.btnCatchOnTheFly.UseVisualStyleBackColor = true;
            this.btnCatchOnTheFly.Click += new System.EventHandler(this.btnCatchOnTheFly_Click);
            // 
            // lblCatchOnTheFly
            // 
            resources.ApplyResources(this.lblCatchOnTheFly, "lblCatchOnTheFly");
            this.lblCatchOnTheFly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.lblCatchOnTheFly.Name = "lblCatchOnTheFly";
            // 
            // lblParameterSwitching
            // 
            resources.ApplyResources(this.lblParameterSwitching, "lblParameterSwitching");
            this.lblParameterSwitching.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.lblParameterSwitching.Name = "lblParameterSwitching";
            // 
            // btnParameterSwitching
            // 
            this.btnParameterSwitching.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.ParameterSwitching_Enabled;
            resources.ApplyResources(this.btnParameterSwitching, "btnParameterSwitching");
            this.btnParameterSwitching.Name = "btnParameterSwitching";
            this.btnParameterSwitching.UseVisualStyleBackColor = true;
            this.btnParameterSwitching.Click += new System.EventHandler(this.btnParameterSwitching_Click);
            // 
            // btnPID
            // 
            this.btnPID.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.PID_Enabled1;
            resources.ApplyResources(this.btnPID, "btnPID");
            this.btnPID.Name = "btnPID";
            this.btnPID.UseVisualStyleBackColor = true;
            this.btnPID.Click += new System.EventHandler(this.btnPID_Click);
            // 
            // btnPresetSpeed
            // 
            this.btnPresetSpeed.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.PresetSpeed_Enabled;
            resources.ApplyResources(this.btnPresetSpeed, "btnPresetSpeed");
            this.btnPresetSpeed.Name = "btnPresetSpeed";
            this.btnPresetSpeed.UseVisualStyleBackColor = true;
            this.btnPresetSpeed.Click += new System.EventHandler(this.btnPresetSpeed_Click);
            // 
            // lblIOAssignment
            // 
            resources.ApplyResources(this.lblIOAssignment, "lblIOAssignment");
            this.lblIOAssignment.ForeColor = System.Drawing.Color.Gray;
            this.lblIOAssignment.Name = "lblIOAssignment";
            // 
            // lblPresetSpeed
            // 
            resources.ApplyResources(this.lblPresetSpeed, "lblPresetSpeed");
            this.lblPresetSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.lblPresetSpeed.Name = "lblPresetSpeed";
            // 
            // lblPlusMinusSpeed
            // 
            resources.ApplyResources(this.lblPlusMinusSpeed, "lblPlusMinusSpeed");
            this.lblPlusMinusSpeed.ForeColor = System.Drawing.Color.Gray;
            this.lblPlusMinusSpeed.Name = "lblPlusMinusSpeed";
            // 
            // lblPID
            // 
            resources.ApplyResources(this.lblPID, "lblPID");
            this.lblPID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.lblPID.Name = "lblPID";
            // 
            // lblBrakingControl
            // 
            resources.ApplyResources(this.lblBrakingControl, "lblBrakingControl");
            this.lblBrakingControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.lblBrakingControl.Name = "lblBrakingControl";
            // 
            // btnIOAssignment
            // 
            this.btnIOAssignment.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.IO_Assign_Disabled;
            resources.ApplyResources(this.btnIOAssignment, "btnIOAssignment");
            this.btnIOAssignment.Name = "btnIOAssignment";
            this.btnIOAssignment.UseVisualStyleBackColor = true;
            // 
            // btnPlusMinusSpeed
            // 
            this.btnPlusMinusSpeed.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.PresetSpeed_Disabled;
            resources.ApplyResources(this.btnPlusMinusSpeed, "btnPlusMinusSpeed");
            this.btnPlusMinusSpeed.Name = "btnPlusMinusSpeed";
            this.btnPlusMinusSpeed.UseVisualStyleBackColor = true;
            // 
            // btnBrakingControl
            // 
            this.btnBrakingControl.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.Braking_Enabled;
            resources.ApplyResources(this.btnBrakingControl, "btnBrakingControl");
            this.btnBrakingControl.Name = "btnBrakingControl";
            this.btnBrakingControl.UseVisualStyleBackColor = true;
            this.btnBrakingControl.Click += new System.EventHandler(this.btnBrakingControl_Click);
            // 
            // grpApplications
            // 
            this.grpApplications.Controls.Add(this.lblTexttileMachines);
            this.grpApplications.Controls.Add(this.btnTextileMachines);
            this.grpApplications.Controls.Add(this.lblProcessMachines);
            this.grpApplications.Controls.Add(this.btnProcessMachines);
            this.grpApplications.Controls.Add(this.lblWoodMachines);
            this.grpApplications.Controls.Add(this.btnWoodMachines);
            this.grpApplications.Controls.Add(this.lblMaterialHandling);
            this.grpApplications.Controls.Add(this.lblPackaging);
            this.grpApplications.Controls.Add(this.lblHoisting);
            this.grpApplications.Controls.Add(this.btnMaterialHandling);
            this.grpApplications.Controls.Add(this.btnPackaging);
            this.grpApplications.Controls.Add(this.btnHoisting);
            resources.ApplyResources(this.grpApplications, "grpApplications");
            this.grpApplications.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.grpApplications.Name = "grpApplications";
            this.grpApplications.TabStop = false;
            // 
            // lblTexttileMachines
            // 
            resources.ApplyResources(this.lblTexttileMachines, "lblTexttileMachines");
            this.lblTexttileMachines.ForeColor = System.Drawing.Color.Gray;
            this.lblTexttileMachines.Name = "lblTexttileMachines";
            // 
            // btnTextileMachines
            // 
            this.btnTextileMachines.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.Textiles_Disabled;
            resources.ApplyResources(this.btnTextileMachines, "btnTextileMachines");
            this.btnTextileMachines.Name = "btnTextileMachines";
            this.btnTextileMachines.UseVisualStyleBackColor = true;
            // 
            // lblProcessMachines
            // 
            resources.ApplyResources(this.lblProcessMachines, "lblProcessMachines");
            this.lblProcessMachines.ForeColor = System.Drawing.Color.Gray;
            this.lblProcessMachines.Name = "lblProcessMachines";
            // 
            // btnProcessMachines
            // 
            this.btnProcessMachines.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.ProcessMach_Disabled;
            resources.ApplyResources(this.btnProcessMachines, "btnProcessMachines");
            this.btnProcessMachines.Name = "btnProcessMachines";
            this.btnProcessMachines.UseVisualStyleBackColor = true;
            // 
            // lblWoodMachines
            // 
            resources.ApplyResources(this.lblWoodMachines, "lblWoodMachines");
            this.lblWoodMachines.ForeColor = System.Drawing.Color.Gray;
            this.lblWoodMachines.Name = "lblWoodMachines";
            // 
            // btnWoodMachines
            // 
            this.btnWoodMachines.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.WoodMachine_Disabled;
            resources.ApplyResources(this.btnWoodMachines, "btnWoodMachines");
            this.btnWoodMachines.Name = "btnWoodMachines";
            this.btnWoodMachines.UseVisualStyleBackColor = true;
            // 
            // lblMaterialHandling
            // 
            resources.ApplyResources(this.lblMaterialHandling, "lblMaterialHandling");
            this.lblMaterialHandling.ForeColor = System.Drawing.Color.Gray;
            this.lblMaterialHandling.Name = "lblMaterialHandling";
            // 
            // lblPackaging
            // 
            resources.ApplyResources(this.lblPackaging, "lblPackaging");
            this.lblPackaging.ForeColor = System.Drawing.Color.Gray;
            this.lblPackaging.Name = "lblPackaging";
            // 
            // lblHoisting
            // 
            resources.ApplyResources(this.lblHoisting, "lblHoisting");
            this.lblHoisting.Name = "lblHoisting";
            // 
            // btnMaterialHandling
            // 
            this.btnMaterialHandling.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.MaterialHandling_Disabled;
            resources.ApplyResources(this.btnMaterialHandling, "btnMaterialHandling");
            this.btnMaterialHandling.Name = "btnMaterialHandling";
            this.btnMaterialHandling.UseVisualStyleBackColor = true;
            // 
            // btnPackaging
            // 
            this.btnPackaging.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.Packaging_Disabled;
            resources.ApplyResources(this.btnPackaging, "btnPackaging");
            this.btnPackaging.Name = "btnPackaging";
            this.btnPackaging.UseVisualStyleBackColor = true;
            // 
            // btnHoisting
            // 
            this.btnHoisting.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.Hoisting_Enabled;
            resources.ApplyResources(this.btnHoisting, "btnHoisting");
            this.btnHoisting.Name = "btnHoisting";
            this.btnHoisting.UseVisualStyleBackColor = true;
            this.btnHoisting.Click += new System.EventHandler(this.btnHoisting_Click);
            // 
            // HomeScreen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelApplicationFunctions);
            this.Name = "HomeScreen";
            // 
            // PSBackColor
            // 
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            // 
            // PSVisible
            // 
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            // 
            // PSWidgetIdentifer
            // 
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.panelApplicationFunctions.ResumeLayout(false);
            this.grpFunctions.ResumeLayout(false);
            this.grpApplications.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panelApplicationFunctions;
        private System.Windows.Forms.GroupBox grpFunctions;
        private System.Windows.Forms.Label lblIOAssignment;
        private System.Windows.Forms.Label lblPresetSpeed;
        private System.Windows.Forms.Label lblPlusMinusSpeed;
        private System.Windows.Forms.Label lblPID;
        private System.Windows.Forms.Label lblBrakingControl;
        private System.Windows.Forms.Button btnIOAssignment;
        private System.Windows.Forms.Button btnPlusMinusSpeed;
        private System.Windows.Forms.Button btnBrakingControl;
        private System.Windows.Forms.GroupBox grpApplications;
        private System.Windows.Forms.Label lblMaterialHandling;
        private System.Windows.Forms.Label lblPackaging;
        private System.Windows.Forms.Label lblHoisting;
        private System.Windows.Forms.Button btnMaterialHandling;
        private System.Windows.Forms.Button btnPackaging;
        private System.Windows.Forms.Button btnHoisting;
        private System.Windows.Forms.Button btnPresetSpeed;
        private System.Windows.Forms.Button btnPID;
        private System.Windows.Forms.Label lblWoodMachines;
        private System.Windows.Forms.Button btnWoodMachines;
        private System.Windows.Forms.Label lblTexttileMachines;
        private System.Windows.Forms.Button btnTextileMachines;
        private System.Windows.Forms.Label lblProcessMachines;
        private System.Windows.Forms.Button btnProcessMachines;
        private System.Windows.Forms.Label lblParameterSwitching;
        private System.Windows.Forms.Button btnParameterSwitching;
        private System.Windows.Forms.Button btnCatchOnTheFly;
        private System.Windows.Forms.Label lblCatchOnTheFly;

        private readonly Panel wizardPanel = new Panel();        
        public HomeScreen()
        {
            InitializeComponent();
            //Create a new panel to load the wizards into
            Controls.Add(wizardPanel);
        }

        #region "Wizard methods"
        private void wizard_WizardFinish(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //detach the finish event of wizard
            Wizard wizard = sender as Wizard;
            if (wizard != null)
            {
                wizard.WizardFinish -= new CancelEventHandler(wizard_WizardFinish);
                wizard.DestroyLayout();
                wizard.Unload();
            }
            wizardPanel.Controls.Clear();
            wizardPanel.Visible = false;
        }

        private void btnHoisting_Click(object sender, EventArgs e)
        {
            StartWizard("HoistingWizard", ATV71SketchviewHMI.Properties.Resources.Hoisting_White);
        }

        private void btnPID_Click(object sender, EventArgs e)
        {
            StartWizard("PIDWizard", ATV71SketchviewHMI.Properties.Resources.PID_Icon);
        }

        private void btnPresetSpeed_Click(object sender, EventArgs e)
        {
            StartWizard("PresetSpeedWizard", ATV71SketchviewHMI.Properties.Resources.PresetSpeed_Icon);
        }

        private void btnBrakingControl_Click(object sender, EventArgs e)
        {
            StartWizard("BrakingControlWizard", ATV71SketchviewHMI.Properties.Resources.BrakingControl_Icon);
        }

        private void btnParameterSwitching_Click(object sender, EventArgs e)
        {
            StartWizard("ParameterSwitchingWizard", ATV71SketchviewHMI.Properties.Resources.ParameterSwitching_White);
        }

        /// <summary>
        /// Common method to invoke wizard fuctionality
        /// </summary>
        /// <param name="context"></param>
        /// <param name="icon"></param>
        private void StartWizard(string context, Image icon)
        {
            Wizard wizard = this.GetPanel(context) as Wizard;

            #region "Begin:Catch On the Fly - NOT supported in ATV71(Mantis id: 11918)"

            if (context == "CatchOnTheFlyWizard" && wizard == null)
            {
                FunctionsManagerBrick fmb = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");

                MsgConf msgconf = new MsgConf(MsgIco.icoWar,
                                                 MsgStyle.styCancel,
                                                 MsgBt.btnCancel, Properties.Resources.MacroConfiguration);
                System.Collections.Generic.List<string> message = new System.Collections.Generic.List<string>();
                message.Add("Catchon the fly is not supported for this firmware version");
                fmb.DisplayMessageDialogBox(msgconf, message);
            }
            #endregion
            else
            {
                wizard.Dock = DockStyle.Fill;
                wizardPanel.Dock = DockStyle.Fill;

                // Load the wizards into the panel
                this.wizardPanel.Controls.Add(wizard);

                wizard.WizardFinish += new CancelEventHandler(wizard_WizardFinish);
                this.wizardPanel.Visible = true;
                this.wizardPanel.BringToFront();
                this.SendToBack();
                wizard.ShowWizard();

                //Change icon for each wizard page
                foreach (WizardPage wizardPage in wizard.Pages)
                {
                    wizardPage.Image = icon;
                }
            }
        }
        #endregion

        #region "Begin: CatchOnTheFly - NOT supported in ATV71(Mantis id: 11918)"
        private void btnCatchOnTheFly_Click(object sender, EventArgs e)
        {
            StartWizard("CatchOnTheFlyWizard", ATV71SketchviewHMI.Properties.Resources.PresetSpeed_Disabled);
        }
        #endregion

    }
}
