/*
 * Wraps a single dscCheckBoxGroup in a GroupBox whose caption follows the bound parameter.
 * InitializeComponent places the dscCheckBoxGroup and a dci inside the GroupBox, then adds the
 * GroupBox to this control. UpdateLanguage runs the base update first and then refreshes the
 * caption from parameterData.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// Displays a GroupBox with Checkboxes. This GroupBox and the Checkboxes are resizeable.
    /// </summary>
    public class dcCheckBoxGroup : dc
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose; it is the container that owns
        /// designer-registered components.
        /// </summary>
        IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only when called with disposing true, and the null check
            // covers a Dispose that runs before InitializeComponent assigned the container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(dcCheckBoxGroup));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dscCheckBoxGroup1 = new dscCheckBoxGroup();
            this.dci1 = new dci();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dscCheckBoxGroup1);
            this.groupBox1.Controls.Add(this.dci1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dscCheckBoxGroup1
            // 
            resources.ApplyResources(this.dscCheckBoxGroup1, "dscCheckBoxGroup1");
            this.dscCheckBoxGroup1.DscId = null;
            this.dscCheckBoxGroup1.Name = "dscCheckBoxGroup1";
            // 
            // dci1
            // 
            resources.ApplyResources(this.dci1, "dci1");
            this.dci1.ControlState = ControlState.Normal;
            this.dci1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dci1.ErrorItem = null;
            this.dci1.Name = "dci1";
            this.dci1.ParameterDataState = ParameterDataState.Ok;
            this.dci1.TabStop = false;
            this.dci1.ToolTipState = ToolTipState.Normal;
            // 
            // dcCheckBoxGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "dcCheckBoxGroup";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private dci dci1;
        private dscCheckBoxGroup dscCheckBoxGroup1;
        #endregion

        #region Konstruktoren
        /// <summary>
        /// InitializeComponent must run first so that groupBox1 exists before UpdateLanguage can
        /// write its caption.
        /// </summary>
        public dcCheckBoxGroup()
        {
            InitializeComponent();
        }
        #endregion

        #region ILanguage Members

        /// <summary>
        /// Refreshs all required (labels, texts, ...) elements in the current language.
        /// </summary>
        public override void UpdateLanguage()
        {
            // The base update runs before the caption is set, so whatever it refreshes is already
            // current.
            base.UpdateLanguage();

            // The caption shows the label of the connected parameter.
            if (this.parameterData != null)
            {
                this.groupBox1.Text = this.parameterData.GetLabel();
            }
            else
            {
                // When no parameter is bound, the caption is cleared so an earlier label does not
                // stay visible.
                this.groupBox1.Text = string.Empty;
            }
        }

        #endregion
    }
}
