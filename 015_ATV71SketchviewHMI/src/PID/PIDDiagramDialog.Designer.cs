using System.ComponentModel;
using System.Windows.Forms;
using ATV71SketchviewHMI.Shared;
using GUILibraryInterfaces.DialogBox;

namespace ATV71SketchviewHMI.PID
{
    partial class PIDDiagramDialog : PSDialogBoxGeneric
    {
        #region Define Local Variables

        private IContainer components;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpFeedback;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpScaling;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpReference;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpAutoManual;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpPresetManual;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpPredictive;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpOutput;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpGain;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpWakeup;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpErrorInversion;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel grpRamp;
        private Panel pnlPIDDiagram;

        #endregion Define Local Variables

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed;
        /// otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PIDDiagramDialog));
            pnlPIDDiagram = new Panel();
            grpRamp = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpFeedback = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpScaling = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpReference = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpAutoManual = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpPresetManual = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpPredictive = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpOutput = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpGain = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpWakeup = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            grpErrorInversion = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            pnlPIDDiagram.SuspendLayout();
            SuspendLayout();
            // 
            // pnlPIDDiagram
            // 
            pnlPIDDiagram.BackColor = System.Drawing.Color.Transparent;
            pnlPIDDiagram.BackgroundImage = Properties.Resources.PID_Regulator_Image;
            resources.ApplyResources(pnlPIDDiagram, "pnlPIDDiagram");
            pnlPIDDiagram.Controls.Add(grpRamp);
            pnlPIDDiagram.Controls.Add(grpFeedback);
            pnlPIDDiagram.Controls.Add(grpScaling);
            pnlPIDDiagram.Controls.Add(grpReference);
            pnlPIDDiagram.Controls.Add(grpAutoManual);
            pnlPIDDiagram.Controls.Add(grpPresetManual);
            pnlPIDDiagram.Controls.Add(grpPredictive);
            pnlPIDDiagram.Controls.Add(grpOutput);
            pnlPIDDiagram.Controls.Add(grpGain);
            pnlPIDDiagram.Controls.Add(grpWakeup);
            pnlPIDDiagram.Controls.Add(grpErrorInversion);
            pnlPIDDiagram.Name = "pnlPIDDiagram";
            // 
            // grpRamp
            // 
            grpRamp.BackColor = System.Drawing.Color.Transparent;
            grpRamp.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpRamp.BorderStyle = BorderStyle.FixedSingle;
            grpRamp.BorderWidth = 3;
            grpRamp.Curvature = 4;
            resources.ApplyResources(grpRamp, "grpRamp");
            grpRamp.Name = "grpRamp";
            grpRamp.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpRamp.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpFeedback
            // 
            grpFeedback.BackColor = System.Drawing.Color.Transparent;
            grpFeedback.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpFeedback.BorderStyle = BorderStyle.FixedSingle;
            grpFeedback.BorderWidth = 3;
            grpFeedback.Curvature = 4;
            resources.ApplyResources(grpFeedback, "grpFeedback");
            grpFeedback.Name = "grpFeedback";
            grpFeedback.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpFeedback.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpScaling
            // 
            grpScaling.BackColor = System.Drawing.Color.Transparent;
            grpScaling.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpScaling.BorderStyle = BorderStyle.FixedSingle;
            grpScaling.BorderWidth = 3;
            grpScaling.Curvature = 4;
            resources.ApplyResources(grpScaling, "grpScaling");
            grpScaling.Name = "grpScaling";
            grpScaling.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpScaling.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpReference
            // 
            grpReference.BackColor = System.Drawing.Color.Transparent;
            grpReference.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpReference.BorderStyle = BorderStyle.FixedSingle;
            grpReference.BorderWidth = 3;
            grpReference.Curvature = 4;
            resources.ApplyResources(grpReference, "grpReference");
            grpReference.Name = "grpReference";
            grpReference.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpReference.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpAutoManual
            // 
            grpAutoManual.BackColor = System.Drawing.Color.Transparent;
            grpAutoManual.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpAutoManual.BorderStyle = BorderStyle.FixedSingle;
            grpAutoManual.BorderWidth = 3;
            grpAutoManual.Curvature = 4;
            resources.ApplyResources(grpAutoManual, "grpAutoManual");
            grpAutoManual.Name = "grpAutoManual";
            grpAutoManual.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpAutoManual.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpPresetManual
            // 
            grpPresetManual.BackColor = System.Drawing.Color.Transparent;
            grpPresetManual.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpPresetManual.BorderStyle = BorderStyle.FixedSingle;
            grpPresetManual.BorderWidth = 3;
            grpPresetManual.Curvature = 4;
            resources.ApplyResources(grpPresetManual, "grpPresetManual");
            grpPresetManual.Name = "grpPresetManual";
            grpPresetManual.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpPresetManual.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpPredictive
            // 
            grpPredictive.BackColor = System.Drawing.Color.Transparent;
            grpPredictive.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpPredictive.BorderStyle = BorderStyle.FixedSingle;
            grpPredictive.BorderWidth = 3;
            grpPredictive.Curvature = 4;
            resources.ApplyResources(grpPredictive, "grpPredictive");
            grpPredictive.Name = "grpPredictive";
            grpPredictive.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpPredictive.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpOutput
            // 
            grpOutput.BackColor = System.Drawing.Color.Transparent;
            grpOutput.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpOutput.BorderStyle = BorderStyle.FixedSingle;
            grpOutput.BorderWidth = 3;
            grpOutput.Curvature = 4;
            resources.ApplyResources(grpOutput, "grpOutput");
            grpOutput.Name = "grpOutput";
            grpOutput.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpOutput.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpGain
            // 
            grpGain.BackColor = System.Drawing.Color.Transparent;
            grpGain.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpGain.BorderStyle = BorderStyle.FixedSingle;
            grpGain.BorderWidth = 3;
            grpGain.Curvature = 4;
            resources.ApplyResources(grpGain, "grpGain");
            grpGain.Name = "grpGain";
            grpGain.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpGain.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpWakeup
            // 
            grpWakeup.BackColor = System.Drawing.Color.Transparent;
            grpWakeup.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpWakeup.BorderStyle = BorderStyle.FixedSingle;
            grpWakeup.BorderWidth = 3;
            grpWakeup.Curvature = 4;
            resources.ApplyResources(grpWakeup, "grpWakeup");
            grpWakeup.Name = "grpWakeup";
            grpWakeup.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpWakeup.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // grpErrorInversion
            // 
            grpErrorInversion.BackColor = System.Drawing.Color.Transparent;
            grpErrorInversion.BorderColor = System.Drawing.Color.FromArgb(0, 149, 48);
            grpErrorInversion.BorderStyle = BorderStyle.FixedSingle;
            grpErrorInversion.BorderWidth = 3;
            grpErrorInversion.Curvature = 4;
            resources.ApplyResources(grpErrorInversion, "grpErrorInversion");
            grpErrorInversion.Name = "grpErrorInversion";
            grpErrorInversion.PrimaryBackColor = System.Drawing.Color.Transparent;
            grpErrorInversion.SecondaryBackColor = System.Drawing.Color.Transparent;
            // 
            // PIDDiagramDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BackgroundImage = Properties.Resources.GradBg;
            Controls.Add(pnlPIDDiagram);
            Name = "PIDDiagramDialog";
            PSBackColor.AttributeName = "";
            PSBackColor.AttributeType = "";
            PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.READ;
            PSVisible.AttributeName = "";
            PSVisible.AttributeType = "";
            PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.READ;
            PSWidgetIdentifer.AttributeName = "";
            PSWidgetIdentifer.AttributeType = "";
            PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.READ;
            pnlPIDDiagram.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
