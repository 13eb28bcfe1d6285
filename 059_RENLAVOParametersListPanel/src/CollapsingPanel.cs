/*
 * A toolbar control with two image buttons that raise one ExpandCollapse event: collapse-all
 * passes false, expand-all passes true, and the flag is the only thing that tells callers which
 * button was clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;


namespace RENLAVO.ParametersList.Panel
{
    public class CollapsingPanel : UserControl
    {
        /// <summary>
        /// bExpand is true for expand-all and false for collapse-all; sender and e come straight
        /// from the button's Click.
        /// </summary>
        public delegate void ExpandCollapseHandler(object sender, EventArgs e, bool bExpand);
        public event ExpandCollapseHandler ExpandCollapse;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripEx;
        ToolStripButton toolStripButtonCollapseAll;
        ToolStripButton toolStripButtonExpandAll;

        public CollapsingPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CollapsingPanel));
            this.toolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripButtonCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExpandAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripEx
            // 
            this.toolStripEx.BackColor = System.Drawing.Color.Transparent;
            this.toolStripEx.CaptionTextStyle = Syncfusion.Windows.Forms.Tools.CaptionTextStyle.Bold;
            resources.ApplyResources(this.toolStripEx, "toolStripEx");
            this.toolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripEx.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripEx.GroupedButtons = true;
            this.toolStripEx.Image = null;
            this.toolStripEx.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCollapseAll,
            this.toolStripButtonExpandAll});
            this.toolStripEx.LauncherStyle = Syncfusion.Windows.Forms.Tools.LauncherStyle.Office2007;
            this.toolStripEx.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripEx.Name = "toolStripEx";
            this.toolStripEx.Office12Mode = false;
            this.toolStripEx.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Silver;
            this.toolStripEx.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripEx.ShowCaption = false;
            this.toolStripEx.ShowItemToolTips = true;
            this.toolStripEx.ShowLauncher = true;
            // 
            // toolStripButtonCollapseAll
            // 
            this.toolStripButtonCollapseAll.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonCollapseAll, "toolStripButtonCollapseAll");
            this.toolStripButtonCollapseAll.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.toolStripButtonCollapseAll.Name = "toolStripButtonCollapseAll";
            this.toolStripButtonCollapseAll.Click += new System.EventHandler(this.toolStripButtonCollapseAll_Click);
            // 
            // toolStripButtonExpandAll
            // 
            this.toolStripButtonExpandAll.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonExpandAll, "toolStripButtonExpandAll");
            this.toolStripButtonExpandAll.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.toolStripButtonExpandAll.Name = "toolStripButtonExpandAll";
            this.toolStripButtonExpandAll.Click += new System.EventHandler(this.toolStripButtonExpandAll_Click);
            // 
            // CollapsingPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.toolStripEx);
            this.Name = "CollapsingPanel";
            this.toolStripEx.ResumeLayout(false);
            this.toolStripEx.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Detaches both click handlers, so after this call button clicks no longer raise
        /// ExpandCollapse.
        /// </summary>
        public void Release()
        {
            toolStripButtonCollapseAll.Click -= toolStripButtonCollapseAll_Click; 
            toolStripButtonExpandAll.Click -= toolStripButtonExpandAll_Click;
        }


        delegate void InvokeCollapsingExpandingEnabled(bool bEnabled);
        public void CollapsingExpandingEnabled(bool bEnabled)
        {
            // Off the UI thread the call is posted to the control's thread with the same flag and
            // returns at once, without waiting for the buttons to change.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokeCollapsingExpandingEnabled(CollapsingExpandingEnabled), new object[] {bEnabled});
                return;
            }
            toolStripButtonExpandAll.Enabled = bEnabled;
            toolStripButtonCollapseAll.Enabled = bEnabled;
        }

        public void SetColors(Color mainColor, Color darkColor)
        {
        }

        private void toolStripButtonCollapseAll_Click(object sender, EventArgs e)
        {
            // With no subscriber attached, the click does nothing.
            if (ExpandCollapse != null)
            {
                ExpandCollapse(sender, e, false);
            }
        }

        private void toolStripButtonExpandAll_Click(object sender, EventArgs e)
        {
            if (ExpandCollapse != null)
            {
                ExpandCollapse(sender, e, true);
            }
        }
    }
}
