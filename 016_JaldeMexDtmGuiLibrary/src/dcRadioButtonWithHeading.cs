/*
 * Shows a Heading above a dscRadioButton with a dci, all three added directly to this control
 * instead of to a layout panel. UpdateLanguage writes the parameter label into the heading, or
 * clears it when no parameter is bound. SetTooltipText attaches the tooltip to the whole control.
 * InitializeComponent sets Name to "dcRadioButtonWithSectionHeader" rather than the class name, so
 * any lookup by Name must use that string.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// Displays a Sectionheading and a Radio Button. Default Boolean Datatype.
    /// </summary>
    public class dcRadioButtonWithHeading : dc
    {
        /// <summary>
        /// The radio button is constructed with this container, so disposing the container in
        /// Dispose also reaches it.
        /// </summary>
        private IContainer components;
        private dci dci1;
        private dscRadioButton dscRadioButton1;
        /// <summary>
        /// Its Text holds the parameter label that UpdateLanguage sets.
        /// </summary>
        private Heading sectionHeader1;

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
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(dcRadioButtonWithHeading));
            this.dscRadioButton1 = new dscRadioButton(this.components);
            this.dci1 = new dci();
            this.sectionHeader1 = new Heading();
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).BeginInit();
            this.SuspendLayout();
            // 
            // dscRadioButton1
            // 
            resources.ApplyResources(this.dscRadioButton1, "dscRadioButton1");
            this.dscRadioButton1.DscId = null;
            this.dscRadioButton1.Name = "dscRadioButton1";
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
            // sectionHeader1
            // 
            resources.ApplyResources(this.sectionHeader1, "sectionHeader1");
            this.sectionHeader1.Name = "sectionHeader1";
            this.sectionHeader1.TabStop = false;
            // 
            // dcRadioButtonWithSectionHeader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sectionHeader1);
            this.Controls.Add(this.dscRadioButton1);
            this.Controls.Add(this.dci1);
            this.Name = "dcRadioButtonWithSectionHeader";
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Konstruktoren
        /// <summary>
        /// InitializeComponent creates the container before the radio button that is constructed
        /// with it.
        /// </summary>
        public dcRadioButtonWithHeading()
        {
            this.InitializeComponent();
        }
        #endregion

        #region ILanguage Members
        /// <summary>
        /// Refreshs all required (labels, texts, ...) elements in the current language.
        /// </summary>
        public override void UpdateLanguage()
        {
            // The base class refreshes its own parts before the heading is changed.
            base.UpdateLanguage();

            // The label of the bound parameter becomes the heading text.
            if (this.parameterData != null)
            {
                this.sectionHeader1.Text = this.parameterData.GetLabel();
            }
            else
            {
                // With no parameter, the heading is blanked so a previous label does not linger.
                this.sectionHeader1.Text = string.Empty;
            }
        }

        #endregion
        #region ITooltip Members

        /// <summary>
        /// Sets the tooltip text. 
        /// </summary>
        /// <param name="tooltipText">The tooltip text.</param>
        public override void SetTooltipText(string tooltipText)
        {
            // The base handling runs first; the text is then also attached to this control as a
            // whole, not to a single child.
            base.SetTooltipText(tooltipText);
            this.toolTipHelper.AddToolTip(this, tooltipText);
        }
        #endregion
    }
}
