using System;
using System.Windows.Forms;
using System.Drawing;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// A single row of four table columns: dscLabel in column 0, dci1 in column 1, dscTextBox1 in
    /// column 2 and labelUnit in column 3. The Enable properties and the width properties rely on
    /// these fixed column indices.
    /// </summary>
    public class dcTextBox : dc
    {

        System.ComponentModel.IContainer components;

        /// <summary>
        /// Gets or sets the column style label.
        /// </summary>
        /// <value>The column style label.</value>
        public ColumnStyle ColumnStyleLabel
        {
            get
            {
                // Column 0 is the label column. Setting this replaces the whole style object, so
                // it also replaces any width set through LabelWidth.
                return this.tableLayoutPanel1.ColumnStyles[0];
            }
            set
            {
                this.tableLayoutPanel1.ColumnStyles[0] = value;
            }
        }

        /// <summary>
        /// Enable Unit
        /// </summary>
        private bool enableUnit = true;

        /// <summary>
        /// Enable Textbox
        /// </summary>
        private bool enableTextBox = true;

        /// <summary>
        /// Enable Label
        /// </summary>
        private bool enableLabel = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="dcTextBox"/> class.
        /// </summary>
        public dcTextBox()
        {
            this.InitializeComponent();
        }

        private ColumnStyle csLabel = new ColumnStyle();

        /// <summary>
        /// Gets or sets a value indicating whether [enable unit].
        /// </summary>
        /// <value><c>true</c> if [enable unit]; otherwise, <c>false</c>.</value>
        public bool EnableUnit
        {
            get
            {
                return this.enableUnit;
            }
            set
            {
                // The setter runs even when the value does not change. Setting true again
                // re-applies the 10 percent width and overwrites any UnitWidth set earlier.
                this.enableUnit = value;

                if (!this.enableUnit)
                {
                    this.tableLayoutPanel1.Controls.Remove(this.labelUnit);
                    // The column stays in place at 0 percent rather than being removed, so the
                    // other columns keep their indices for the width properties.
                    this.tableLayoutPanel1.ColumnStyles[3] = new ColumnStyle(SizeType.Percent, 0);
                }
                else
                {
                    this.tableLayoutPanel1.Controls.Add(this.labelUnit, 3, 0);
                    // Re-enabling always restores 10 percent; an earlier UnitWidth is not
                    // remembered.
                    this.tableLayoutPanel1.ColumnStyles[3] = new ColumnStyle(SizeType.Percent, 10);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable text box].
        /// </summary>
        /// <value><c>true</c> if [enable text box]; otherwise, <c>false</c>.</value>
        public bool EnableTextBox
        {
            get
            {
                return this.enableTextBox;
            }
            set
            {
                this.enableTextBox = value;

                if (!this.enableTextBox)
                {
                    this.tableLayoutPanel1.Controls.Remove(this.dscTextBox1);
                    this.tableLayoutPanel1.ColumnStyles[2] = new ColumnStyle(SizeType.Percent, 0);
                }
                else
                {
                    this.tableLayoutPanel1.Controls.Add(this.dscTextBox1, 2, 0);
                    // Percent columns share the free width in proportion to their values. If
                    // label, text box and unit are the only percent columns at 45, 45 and 10, the
                    // text box gets 45 of every 100 parts.
                    this.tableLayoutPanel1.ColumnStyles[2] = new ColumnStyle(SizeType.Percent, 45);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable label].
        /// </summary>
        /// <value><c>true</c> if [enable label]; otherwise, <c>false</c>.</value>
        public bool EnableLabel
        {
            get
            {
                return this.enableLabel;
            }
            set
            {
                this.enableLabel = value;

                if (!this.enableLabel)
                {
                    this.tableLayoutPanel1.Controls.Remove(this.dscLabel);
                    this.tableLayoutPanel1.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 0);
                }
                else
                {
                    this.tableLayoutPanel1.Controls.Add(this.dscLabel, 0, 0);
                    // Re-enabling always restores 45 percent and overwrites any LabelWidth or
                    // ColumnStyleLabel set earlier.
                    this.tableLayoutPanel1.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 45);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the label.
        /// </summary>
        /// <value>The width of the label.</value>
        public float LabelWidth
        {
            get
            {
                // Width is read as pixels or as percent depending on the SizeType of the column's
                // current style; this property does not change the SizeType.
                return this.tableLayoutPanel1.ColumnStyles[0].Width;
            }
            set
            {
                // Changes the style object in place. A later EnableLabel or ColumnStyleLabel
                // assignment replaces that object and drops this width.
                this.tableLayoutPanel1.ColumnStyles[0].Width = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the icon.
        /// </summary>
        /// <value>The width of the icon.</value>
        public float IconWidth
        {
            get
            {
                return this.tableLayoutPanel1.ColumnStyles[1].Width;
            }
            set
            {
                this.tableLayoutPanel1.ColumnStyles[1].Width = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the text box.
        /// </summary>
        /// <value>The width of the text box.</value>
        public float TextBoxWidth
        {
            get
            {
                return this.tableLayoutPanel1.ColumnStyles[2].Width;
            }
            set
            {
                this.tableLayoutPanel1.ColumnStyles[2].Width = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the unit.
        /// </summary>
        /// <value>The width of the unit.</value>
        public float UnitWidth
        {
            get
            {
                return this.tableLayoutPanel1.ColumnStyles[3].Width;
            }
            set
            {
                this.tableLayoutPanel1.ColumnStyles[3].Width = value;
            }
        }

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <value>The label.</value>
        public dscLabel Label
        {
            get
            {
                return this.dscLabel;
            }
        }

        /// <summary>
        /// Gets the text box.
        /// </summary>
        /// <value>The text box.</value>
        public dscTextBox TextBox
        {
            get
            {
                return this.dscTextBox1;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="dcTextBox"/> is 
        /// multiline.
        /// </summary>
        /// <value><c>true</c> if multiline; otherwise, <c>false</c>.</value>
        public bool Multiline
        {
            get
            {
                return this.dscTextBox1.Multiline;
            }
            set
            {
                this.dscTextBox1.Multiline = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool ReadOnly
        {
            get
            {
                return this.dscTextBox1.ReadOnly;
            }
            set
            {
                this.dscTextBox1.ReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the prefix.
        /// </summary>
        /// <value>The prefix.</value>
        public string Prefix
        {
            get
            {
                return this.dscLabel.Prefix;
            }
            set
            {
                this.dscLabel.Prefix = value;
                // UpdateLanguage is re-run after the change so the displayed texts are rebuilt
                // straight away.
                this.UpdateLanguage();
            }
        }

        /// <summary>
        /// Gets or sets the postfix.
        /// </summary>
        /// <value>The postfix.</value>
        public string Postfix
        {
            get
            {
                return this.dscLabel.Postfix;
            }
            set
            {
                this.dscLabel.Postfix = value;
                // Same as Prefix: the texts are rebuilt right after the change.
                this.UpdateLanguage();
            }
        }

        /// <summary>
        /// Gets or sets the scroll bars.
        /// </summary>
        /// <value>The scroll bars.</value>
        public ScrollBars ScrollBars
        {
            get
            {
                return this.dscTextBox1.ScrollBars;
            }
            set
            {
                this.dscTextBox1.ScrollBars = value;
            }
        }


        #region ITooltip Members


        /// <summary>
        /// Sets the tooltip text.
        /// </summary>
        /// <param name="tooltipText">The tooltip text.</param>
        public override void SetTooltipText(String tooltipText)
        {
            base.SetTooltipText(tooltipText);
            // The tooltip is also attached to the label, in addition to what the base class sets.
            this.toolTipHelper.AddToolTip(this.dscLabel, tooltipText);
        }
        #endregion

        #region ILanguage Members

        /// <summary>
        /// Updates the language.
        /// </summary>
        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            if (this.parameterData != null)
            {
                // Without parameter data the unit label keeps whatever text it already had.
                this.labelUnit.Text = this.parameterData.GetUnit();
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only non-control components; child controls are disposed by the
            // base Control disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dcTextBox));
            this.dscLabel = new JaldeMex.DtmGuiLibrary.dscLabel();
            this.dscTextBox1 = new JaldeMex.DtmGuiLibrary.dscTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelUnit = new System.Windows.Forms.Label();
            this.dci1 = new JaldeMex.DtmGuiLibrary.dci();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).BeginInit();
            this.SuspendLayout();
            // 
            // dscLabel
            // 
            resources.ApplyResources(this.dscLabel, "dscLabel");
            this.dscLabel.AutoEllipsis = true;
            this.dscLabel.DscId = null;
            this.dscLabel.LabelTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dscLabel.Name = "dscLabel";
            this.dscLabel.Postfix = null;
            this.dscLabel.Prefix = null;
            // 
            // dscTextBox1
            // 
            resources.ApplyResources(this.dscTextBox1, "dscTextBox1");
            this.dscTextBox1.DscId = null;
            this.dscTextBox1.Name = "dscTextBox1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dscLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dscTextBox1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelUnit, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.dci1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelUnit
            // 
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.AutoEllipsis = true;
            this.labelUnit.Name = "labelUnit";
            // 
            // dci1
            // 
            resources.ApplyResources(this.dci1, "dci1");
            this.dci1.ControlState = JaldeMex.DtmGuiLibrary.ControlState.Normal;
            this.dci1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dci1.ErrorItem = null;
            this.dci1.Name = "dci1";
            this.dci1.ParameterDataState = JaldeMex.DtmGuiLibrary.ParameterDataState.Ok;
            this.dci1.TabStop = false;
            this.dci1.ToolTipState = JaldeMex.DtmGuiLibrary.ToolTipState.Normal;
            // 
            // dcTextBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "dcTextBox";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).EndInit();
            this.ResumeLayout(false);

        }

        private JaldeMex.DtmGuiLibrary.dscLabel dscLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelUnit;
        private JaldeMex.DtmGuiLibrary.dci dci1;
        /// <summary>
        /// The dsc text box1.
        /// </summary>
        public dscTextBox dscTextBox1;
        #endregion
    }
}
