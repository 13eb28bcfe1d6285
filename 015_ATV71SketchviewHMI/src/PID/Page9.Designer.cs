using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATV71SketchviewHMI.Properties;
using ATV71SketchviewHMIControls.CustomControls;

namespace ATV71SketchviewHMI.PID
{
    #region Partial Class

    public partial class Page9
    {
        #region Constructor

        #endregion

        #region Form Members

        private IContainer components;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel cPanelRampSettingsInfo;
        private System.Windows.Forms.PictureBox picRampSettingsBulb;
        private System.Windows.Forms.Label lblRampSettingsInfo;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel cPanelRampSettingsExample;
        private System.Windows.Forms.Label lblRampSettingsExample;
        private System.Windows.Forms.GroupBox grpPIDDiagram;
        private System.Windows.Forms.Panel pnlPIDDiagram;
        private System.Windows.Forms.Label lblEnlargeImage;
        private System.Windows.Forms.GroupBox grpRampSettings;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel cPanel4;
        private System.Windows.Forms.Label lblPRP;
        private System.Windows.Forms.Label lblPredictiveSpeedReference;
        private System.Windows.Forms.Label lblScaling;
        private System.Windows.Forms.Label lblPredictiveSpeedRefFPI;
        private System.Windows.Forms.Label lblRamps;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblRampsDEC;
        private System.Windows.Forms.Label lblRampsACC;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel cPanelDiagram;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel cPanelDiagramInfo;
        private System.Windows.Forms.Label lblDiagramInfo;
        private System.Windows.Forms.GroupBox grpDiagram;
        private System.Windows.Forms.Label lblFPI;
        private System.Windows.Forms.Label lblPIDOutputFreq;
        private System.Windows.Forms.Label lblPIDReference;
        private System.Windows.Forms.Label lblRUN;
        private System.Windows.Forms.Label lblDEC;
        private System.Windows.Forms.Label lblACC;
        private System.Windows.Forms.Label lblReferenceSpeedInput;
        private System.Windows.Forms.Panel pnlLSPInfo;
        private ATV71SketchviewHMIControls.SketchviewUserControl decSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl accSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl psrSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl fpiSketchviewUserControl;

        #endregion

        #region Form Functions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Performs the Presentation Pages Design
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page9));
            this.accSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.decSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.grpPIDDiagram = new System.Windows.Forms.GroupBox();
            this.lblEnlargeImage = new System.Windows.Forms.Label();
            this.pnlPIDDiagram = new System.Windows.Forms.Panel();
            this.grpRampSettings = new System.Windows.Forms.GroupBox();
            this.cPanel4 = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            this.psrSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.fpiSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.lblPredictiveSpeedRefFPI = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblRampsDEC = new System.Windows.Forms.Label();
            this.lblRampsACC = new System.Windows.Forms.Label();
            this.lblRamps = new System.Windows.Forms.Label();
            this.lblScaling = new System.Windows.Forms.Label();
            this.lblPredictiveSpeedReference = new System.Windows.Forms.Label();
            this.lblPRP = new System.Windows.Forms.Label();
            this.cPanelRampSettingsInfo = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            this.picRampSettingsBulb = new System.Windows.Forms.PictureBox();
            this.lblRampSettingsInfo = new System.Windows.Forms.Label();
            this.cPanelRampSettingsExample = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            this.lblRampSettingsExample = new System.Windows.Forms.Label();
            this.pnlLSPInfo = new System.Windows.Forms.Panel();
            this.grpDiagram = new System.Windows.Forms.GroupBox();
            this.cPanelDiagram = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            this.lblReferenceSpeedInput = new System.Windows.Forms.Label();
            this.lblDEC = new System.Windows.Forms.Label();
            this.lblACC = new System.Windows.Forms.Label();
            this.lblFPI = new System.Windows.Forms.Label();
            this.lblPIDOutputFreq = new System.Windows.Forms.Label();
            this.lblPIDReference = new System.Windows.Forms.Label();
            this.lblRUN = new System.Windows.Forms.Label();
            this.cPanelDiagramInfo = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            this.lblDiagramInfo = new System.Windows.Forms.Label();
            this.grpPIDDiagram.SuspendLayout();
            this.grpRampSettings.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanelRampSettingsInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRampSettingsBulb)).BeginInit();
            this.cPanelRampSettingsExample.SuspendLayout();
            this.grpDiagram.SuspendLayout();
            this.cPanelDiagram.SuspendLayout();
            this.cPanelDiagramInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // accSketchviewUserControl
            // 
            this.accSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("accSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.accSketchviewUserControl, "accSketchviewUserControl");
            this.accSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.accSketchviewUserControl.GroupName = null;
            this.accSketchviewUserControl.LabelText = "";
            this.accSketchviewUserControl.LabelWidth = 5F;
            this.accSketchviewUserControl.LinkedParameterName = "ACC";
            this.accSketchviewUserControl.Name = "accSketchviewUserControl";
            this.accSketchviewUserControl.Value = "";
            this.accSketchviewUserControl.ValueControlEnabled = true;
            this.accSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.NumInt;
            this.accSketchviewUserControl.ValueControlWidth = 55F;
            // 
            // decSketchviewUserControl
            // 
            this.decSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("decSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.decSketchviewUserControl, "decSketchviewUserControl");
            this.decSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.decSketchviewUserControl.GroupName = null;
            this.decSketchviewUserControl.LabelText = "";
            this.decSketchviewUserControl.LabelWidth = 5F;
            this.decSketchviewUserControl.LinkedParameterName = "DEC";
            this.decSketchviewUserControl.Name = "decSketchviewUserControl";
            this.decSketchviewUserControl.Value = "";
            this.decSketchviewUserControl.ValueControlEnabled = true;
            this.decSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.NumInt;
            this.decSketchviewUserControl.ValueControlWidth = 55F;
            // 
            // grpPIDDiagram
            // 
            this.grpPIDDiagram.Controls.Add(this.lblEnlargeImage);
            this.grpPIDDiagram.Controls.Add(this.pnlPIDDiagram);
            resources.ApplyResources(this.grpPIDDiagram, "grpPIDDiagram");
            this.grpPIDDiagram.Name = "grpPIDDiagram";
            this.grpPIDDiagram.TabStop = false;
            // 
            // lblEnlargeImage
            // 
            resources.ApplyResources(this.lblEnlargeImage, "lblEnlargeImage");
            this.lblEnlargeImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEnlargeImage.ForeColor = System.Drawing.Color.Blue;
            this.lblEnlargeImage.Name = "lblEnlargeImage";
            this.lblEnlargeImage.Click += new System.EventHandler(this.OnPIDDiagramClick);
            // 
            // pnlPIDDiagram
            // 
            this.pnlPIDDiagram.BackColor = System.Drawing.Color.White;
            this.pnlPIDDiagram.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.PID_Regulator_Image;
            resources.ApplyResources(this.pnlPIDDiagram, "pnlPIDDiagram");
            this.pnlPIDDiagram.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlPIDDiagram.Name = "pnlPIDDiagram";
            this.pnlPIDDiagram.Click += new System.EventHandler(this.OnPIDDiagramClick);
            // 
            // grpRampSettings
            // 
            this.grpRampSettings.Controls.Add(this.grpPIDDiagram);
            this.grpRampSettings.Controls.Add(this.cPanel4);
            this.grpRampSettings.Controls.Add(this.cPanelRampSettingsInfo);
            this.grpRampSettings.Controls.Add(this.cPanelRampSettingsExample);
            resources.ApplyResources(this.grpRampSettings, "grpRampSettings");
            this.grpRampSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.grpRampSettings.Name = "grpRampSettings";
            this.grpRampSettings.TabStop = false;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.Transparent;
            this.cPanel4.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.PID_Regulator_Predictive;
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel4.Controls.Add(this.accSketchviewUserControl);
            this.cPanel4.Controls.Add(this.lblPredictiveSpeedRefFPI);
            this.cPanel4.Controls.Add(this.decSketchviewUserControl);
            this.cPanel4.Controls.Add(this.psrSketchviewUserControl);
            this.cPanel4.Controls.Add(this.fpiSketchviewUserControl);
            this.cPanel4.Controls.Add(this.lblRampsDEC);
            this.cPanel4.Controls.Add(this.lblRampsACC);
            this.cPanel4.Controls.Add(this.lblRamps);
            this.cPanel4.Controls.Add(this.lblScaling);
            this.cPanel4.Controls.Add(this.lblPredictiveSpeedReference);
            this.cPanel4.Controls.Add(this.lblPRP);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.PrimaryBackColor = System.Drawing.Color.Transparent;
            // 
            // psrSketchviewUserControl
            // 
            this.psrSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("psrSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.psrSketchviewUserControl, "psrSketchviewUserControl");
            this.psrSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.psrSketchviewUserControl.GroupName = null;
            this.psrSketchviewUserControl.LabelText = "";
            this.psrSketchviewUserControl.LabelWidth = 5F;
            this.psrSketchviewUserControl.LinkedParameterName = "PSR";
            this.psrSketchviewUserControl.Name = "psrSketchviewUserControl";
            this.psrSketchviewUserControl.Value = "";
            this.psrSketchviewUserControl.ValueControlEnabled = true;
            this.psrSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.NumInt;
            this.psrSketchviewUserControl.ValueControlWidth = 70F;
            // 
            // fpiSketchviewUserControl
            // 
            this.fpiSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("fpiSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.fpiSketchviewUserControl, "fpiSketchviewUserControl");
            this.fpiSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.fpiSketchviewUserControl.GroupName = null;
            this.fpiSketchviewUserControl.LabelText = "";
            this.fpiSketchviewUserControl.LabelWidth = 5F;
            this.fpiSketchviewUserControl.LinkedParameterName = "FPI";
            this.fpiSketchviewUserControl.Name = "fpiSketchviewUserControl";
            this.fpiSketchviewUserControl.Value = "";
            this.fpiSketchviewUserControl.ValueControlEnabled = true;
            this.fpiSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.NumDec;
            this.fpiSketchviewUserControl.ValueControlWidth = 85F;
            // 
            // lblPredictiveSpeedRefFPI
            // 
            resources.ApplyResources(this.lblPredictiveSpeedRefFPI, "lblPredictiveSpeedRefFPI");
            this.lblPredictiveSpeedRefFPI.ForeColor = System.Drawing.Color.Black;
            this.lblPredictiveSpeedRefFPI.Name = "lblPredictiveSpeedRefFPI";
            this.toolTip.SetToolTip(this.lblPredictiveSpeedRefFPI, resources.GetString("lblPredictiveSpeedRefFPI.ToolTip"));
            // 
            // lblRampsDEC
            // 
            resources.ApplyResources(this.lblRampsDEC, "lblRampsDEC");
            this.lblRampsDEC.ForeColor = System.Drawing.Color.Black;
            this.lblRampsDEC.Name = "lblRampsDEC";
            this.toolTip.SetToolTip(this.lblRampsDEC, resources.GetString("lblRampsDEC.ToolTip"));
            // 
            // lblRampsACC
            // 
            resources.ApplyResources(this.lblRampsACC, "lblRampsACC");
            this.lblRampsACC.ForeColor = System.Drawing.Color.Black;
            this.lblRampsACC.Name = "lblRampsACC";
            this.toolTip.SetToolTip(this.lblRampsACC, resources.GetString("lblRampsACC.ToolTip"));
            // 
            // lblRamps
            // 
            resources.ApplyResources(this.lblRamps, "lblRamps");
            this.lblRamps.ForeColor = System.Drawing.Color.Black;
            this.lblRamps.Name = "lblRamps";
            // 
            // lblScaling
            // 
            resources.ApplyResources(this.lblScaling, "lblScaling");
            this.lblScaling.ForeColor = System.Drawing.Color.Black;
            this.lblScaling.Name = "lblScaling";
            // 
            // lblPredictiveSpeedReference
            // 
            resources.ApplyResources(this.lblPredictiveSpeedReference, "lblPredictiveSpeedReference");
            this.lblPredictiveSpeedReference.ForeColor = System.Drawing.Color.Black;
            this.lblPredictiveSpeedReference.Name = "lblPredictiveSpeedReference";
            // 
            // lblPRP
            // 
            resources.ApplyResources(this.lblPRP, "lblPRP");
            this.lblPRP.ForeColor = System.Drawing.Color.Black;
            this.lblPRP.Name = "lblPRP";
            this.toolTip.SetToolTip(this.lblPRP, resources.GetString("lblPRP.ToolTip"));
            // 
            // cPanelRampSettingsInfo
            // 
            this.cPanelRampSettingsInfo.BackColor = System.Drawing.Color.Transparent;
            this.cPanelRampSettingsInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.cPanelRampSettingsInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanelRampSettingsInfo.BorderWidth = 2;
            this.cPanelRampSettingsInfo.Controls.Add(this.picRampSettingsBulb);
            this.cPanelRampSettingsInfo.Controls.Add(this.lblRampSettingsInfo);
            this.cPanelRampSettingsInfo.Curvature = 3;
            resources.ApplyResources(this.cPanelRampSettingsInfo, "cPanelRampSettingsInfo");
            this.cPanelRampSettingsInfo.Name = "cPanelRampSettingsInfo";
            // 
            // picRampSettingsBulb
            // 
            this.picRampSettingsBulb.Image = global::ATV71SketchviewHMI.Properties.Resources.Bulb;
            resources.ApplyResources(this.picRampSettingsBulb, "picRampSettingsBulb");
            this.picRampSettingsBulb.Name = "picRampSettingsBulb";
            this.picRampSettingsBulb.TabStop = false;
            // 
            // lblRampSettingsInfo
            // 
            resources.ApplyResources(this.lblRampSettingsInfo, "lblRampSettingsInfo");
            this.lblRampSettingsInfo.ForeColor = System.Drawing.Color.DimGray;
            this.lblRampSettingsInfo.Name = "lblRampSettingsInfo";
            // 
            // cPanelRampSettingsExample
            // 
            this.cPanelRampSettingsExample.BackColor = System.Drawing.Color.Transparent;
            this.cPanelRampSettingsExample.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.cPanelRampSettingsExample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanelRampSettingsExample.BorderWidth = 2;
            this.cPanelRampSettingsExample.Controls.Add(this.lblRampSettingsExample);
            this.cPanelRampSettingsExample.Curvature = 3;
            resources.ApplyResources(this.cPanelRampSettingsExample, "cPanelRampSettingsExample");
            this.cPanelRampSettingsExample.Name = "cPanelRampSettingsExample";
            // 
            // lblRampSettingsExample
            // 
            resources.ApplyResources(this.lblRampSettingsExample, "lblRampSettingsExample");
            this.lblRampSettingsExample.ForeColor = System.Drawing.Color.DimGray;
            this.lblRampSettingsExample.Name = "lblRampSettingsExample";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 100;
            this.toolTip.ReshowDelay = 100;
            // 
            // pnlLSPInfo
            // 
            this.pnlLSPInfo.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.Info_small;
            resources.ApplyResources(this.pnlLSPInfo, "pnlLSPInfo");
            this.pnlLSPInfo.Name = "pnlLSPInfo";
            this.toolTip.SetToolTip(this.pnlLSPInfo, resources.GetString("pnlLSPInfo.ToolTip"));
            // 
            // grpDiagram
            // 
            this.grpDiagram.Controls.Add(this.cPanelDiagram);
            this.grpDiagram.Controls.Add(this.cPanelDiagramInfo);
            resources.ApplyResources(this.grpDiagram, "grpDiagram");
            this.grpDiagram.Name = "grpDiagram";
            this.grpDiagram.TabStop = false;
            // 
            // cPanelDiagram
            // 
            this.cPanelDiagram.BackColor = System.Drawing.Color.Transparent;
            this.cPanelDiagram.BackgroundImage = global::ATV71SketchviewHMI.Properties.Resources.PID_Regulator_Predictive_Graph;
            resources.ApplyResources(this.cPanelDiagram, "cPanelDiagram");
            this.cPanelDiagram.BorderColor = System.Drawing.Color.Transparent;
            this.cPanelDiagram.Controls.Add(this.lblReferenceSpeedInput);
            this.cPanelDiagram.Controls.Add(this.pnlLSPInfo);
            this.cPanelDiagram.Controls.Add(this.lblDEC);
            this.cPanelDiagram.Controls.Add(this.lblACC);
            this.cPanelDiagram.Controls.Add(this.lblFPI);
            this.cPanelDiagram.Controls.Add(this.lblPIDOutputFreq);
            this.cPanelDiagram.Controls.Add(this.lblPIDReference);
            this.cPanelDiagram.Controls.Add(this.lblRUN);
            this.cPanelDiagram.Name = "cPanelDiagram";
            this.cPanelDiagram.PrimaryBackColor = System.Drawing.Color.Transparent;
            // 
            // lblReferenceSpeedInput
            // 
            resources.ApplyResources(this.lblReferenceSpeedInput, "lblReferenceSpeedInput");
            this.lblReferenceSpeedInput.ForeColor = System.Drawing.Color.Black;
            this.lblReferenceSpeedInput.Name = "lblReferenceSpeedInput";
            // 
            // lblDEC
            // 
            resources.ApplyResources(this.lblDEC, "lblDEC");
            this.lblDEC.ForeColor = System.Drawing.Color.Red;
            this.lblDEC.Name = "lblDEC";
            // 
            // lblACC
            // 
            resources.ApplyResources(this.lblACC, "lblACC");
            this.lblACC.ForeColor = System.Drawing.Color.Red;
            this.lblACC.Name = "lblACC";
            // 
            // lblFPI
            // 
            resources.ApplyResources(this.lblFPI, "lblFPI");
            this.lblFPI.ForeColor = System.Drawing.Color.Red;
            this.lblFPI.Name = "lblFPI";
            // 
            // lblPIDOutputFreq
            // 
            resources.ApplyResources(this.lblPIDOutputFreq, "lblPIDOutputFreq");
            this.lblPIDOutputFreq.ForeColor = System.Drawing.Color.Black;
            this.lblPIDOutputFreq.Name = "lblPIDOutputFreq";
            // 
            // lblPIDReference
            // 
            resources.ApplyResources(this.lblPIDReference, "lblPIDReference");
            this.lblPIDReference.ForeColor = System.Drawing.Color.Black;
            this.lblPIDReference.Name = "lblPIDReference";
            // 
            // lblRUN
            // 
            resources.ApplyResources(this.lblRUN, "lblRUN");
            this.lblRUN.ForeColor = System.Drawing.Color.Black;
            this.lblRUN.Name = "lblRUN";
            // 
            // cPanelDiagramInfo
            // 
            this.cPanelDiagramInfo.BackColor = System.Drawing.Color.Transparent;
            this.cPanelDiagramInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.cPanelDiagramInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanelDiagramInfo.BorderWidth = 2;
            this.cPanelDiagramInfo.Controls.Add(this.lblDiagramInfo);
            this.cPanelDiagramInfo.Curvature = 3;
            resources.ApplyResources(this.cPanelDiagramInfo, "cPanelDiagramInfo");
            this.cPanelDiagramInfo.Name = "cPanelDiagramInfo";
            // 
            // lblDiagramInfo
            // 
            resources.ApplyResources(this.lblDiagramInfo, "lblDiagramInfo");
            this.lblDiagramInfo.ForeColor = System.Drawing.Color.DimGray;
            this.lblDiagramInfo.Name = "lblDiagramInfo";
            // 
            // Page8
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grpDiagram);
            this.Controls.Add(this.grpRampSettings);
            this.Name = "Page8";
            // 
            // Page8
            // 
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // Page8
            // 
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            // 
            // Page8
            // 
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            this.grpPIDDiagram.ResumeLayout(false);
            this.grpPIDDiagram.PerformLayout();
            this.grpRampSettings.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel4.PerformLayout();
            this.cPanelRampSettingsInfo.ResumeLayout(false);
            this.cPanelRampSettingsInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRampSettingsBulb)).EndInit();
            this.cPanelRampSettingsExample.ResumeLayout(false);
            this.cPanelRampSettingsExample.PerformLayout();
            this.grpDiagram.ResumeLayout(false);
            this.cPanelDiagram.ResumeLayout(false);
            this.cPanelDiagram.PerformLayout();
            this.cPanelDiagramInfo.ResumeLayout(false);
            this.cPanelDiagramInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #endregion Form Functions
    }

    #endregion Partial Class
}
