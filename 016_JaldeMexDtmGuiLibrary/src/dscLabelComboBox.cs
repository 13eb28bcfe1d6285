using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// User Control which consitens of a Label showing the Discription of the Parameter an a MyDtmSubComboBox presenting the Values. This standard control implements the InterfaceData for DTM Sub Controls.
    /// </summary>
    public class dscLabelComboBox : UserControl, IDtmSubControl
    {
        private IContainer components;

        /// <summary>
        /// The id
        /// </summary>
        private string dscId;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(dscLabelComboBox));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dscLabel1 = new dscLabel();
            this.dscComboBox1 = new dscComboBox(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dscLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dscComboBox1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            // dscComboBox1
            // 
            resources.ApplyResources(this.dscComboBox1, "dscComboBox1");
            this.dscComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dscComboBox1.DscId = null;
            this.dscComboBox1.FormattingEnabled = true;
            this.dscComboBox1.Name = "dscComboBox1";
            // 
            // dscLabelComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "dscLabelComboBox";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private dscLabel dscLabel1;
        private dscComboBox dscComboBox1;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Initializes a new instance of the <see cref="dscLabelComboBox"/> class.
        /// </summary>
        public dscLabelComboBox()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Gets or sets the param id.
        /// </summary>
        /// <value>The param id.</value>
        [Category("DtmSubControl"), Description("DtmSubControl ID"), Browsable(true)]
		public virtual String DscId
		{
			get
			{
				return this.dscId;
			}
			set
			{
				this.dscId = value;
			}
		}

        #region IDtmSubControls Members
        /// <summary>
        /// Updates the sub controls value
        /// </summary>
        /// <returns>
        /// True on success, false otherwise.
        /// </returns>
        public bool UpdateValue()
        {
            // Only the combo box shows the value; the label is not touched here.
            return this.dscComboBox1.UpdateValue();
        }

        /// <summary>
        /// Update all UI strings
        /// </summary>
        public void UpdateLanguage()
        {
            this.dscLabel1.UpdateLanguage();
            // The label is updated first, then the combo box.
            this.dscComboBox1.UpdateLanguage();
        }

        /// <summary>
        /// Disables if necessary.
        /// </summary>
        /// <returns>
        /// Success message.
        /// </returns>
        public bool DisableIfNecessary()
        {
            // Only the combo box takes part in disabling; the label stays as it is.
            return this.dscComboBox1.DisableIfNecessary();
        }

        /// <summary>
        /// Classes which infer iDtmSubControl must be able to update themselves with a valid value.
        /// Hence all relevant parameter and icon informations are passed.
        /// </summary>
        /// <param name="iParameterData">The i parameter data.</param>
        /// <param name="iDtmIconStatus">The i DTM icon status.</param>
        /// <param name="dscEvents">The DSC events.</param>
        /// <returns>
        /// Success message. 
        /// </returns>
        public ErrorItem ConnectParameterData(
            IParameterData iParameterData, 
            IDtmControlIconStatus iDtmIconStatus,
            DtmControlEventHandler dscEvents)
        {
            ErrorItem error = this.dscLabel1.ConnectParameterData(iParameterData, iDtmIconStatus, dscEvents);
            if (error == null)
            {
                // The combo box is connected only when the label connected without error. After a
                // label error it stays unconnected and its UpdateValue does nothing.
                error = this.dscComboBox1.ConnectParameterData(iParameterData, iDtmIconStatus, dscEvents);
            }

            return error;
        }

        /// <summary>
        /// Sets the control back to its initial state.
        /// </summary>
        public void Reset()
        {
            this.dscLabel1.Reset();
            // Both parts are reset; the combo box loses its items and its parameter data.
            this.dscComboBox1.Reset();
        }

        #endregion
        
    }
}
