/*
 * Lays out a dscLabel, a dci and a dscRaw in one row of a TableLayoutPanel, in columns 0, 1 and 2
 * in that order. Sizes and positions come from the resource file through ApplyResources. The class
 * adds no language or tooltip handling of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// Standard dc raw. Does not support LabelRaw.
    /// </summary>
    public class dcGenericRaw : dc
    {
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private dci dci1;
        private dscLabel dscLabel1;
        private dscRaw dscRaw1;
        
        #region Konstruktoren

        /// <summary>
        /// Builds the table and its three children, then applies their sizes and positions from
        /// resources.
        /// </summary>
        public dcGenericRaw()
        {
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose, and only if it was
            // created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung - 
        /// Ändern Sie den Inhalt der Methode nicht mit dem Code-Editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(dcGenericRaw));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dci1 = new dci();
            this.dscLabel1 = new dscLabel();
            this.dscRaw1 = new dscRaw();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dci1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dscLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dscRaw1, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            // dscLabel1
            // 
            this.dscLabel1.AutoEllipsis = true;
            resources.ApplyResources(this.dscLabel1, "dscLabel1");
            this.dscLabel1.DscId = null;
            this.dscLabel1.LabelTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dscLabel1.Name = "dscLabel1";
            this.dscLabel1.Postfix = null;
            this.dscLabel1.Prefix = null;
            // 
            // dscRaw1
            // 
            resources.ApplyResources(this.dscRaw1, "dscRaw1");
            this.dscRaw1.DscId = null;
            this.dscRaw1.Name = "dscRaw1";
            // 
            // dcGenericRaw
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "dcGenericRaw";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
