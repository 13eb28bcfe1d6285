/*
 * A parameter row with a label, a read-only text box showing the assigned parameter's display
 * text, and a clickable add panel. Clicking the panel raises ParameterAssigned with the text box's
 * current text. Setting AssignedParameterName recolors that text: blue for a real name, gray for
 * null, empty or "Not Assigned". Enabling the control and recoloring can be requested from any
 * thread, because both hand themselves to the control's thread through delegates cached in the
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ParameterSetSwitchingCommon;
namespace ParameterSetSwitchingControls
{
    public partial class AssignableParameterControl : UserControl
    {
        public AssignableParameterControl()
        {
            InitializeComponent();
            // The delegates are cached once, so SetControlEnabled and UpdateAssignedTextColor can
            // re-post themselves with BeginInvoke without building a new delegate on each call.
            setControlEnabledDelegate = SetControlEnabled;
            updateAssignedTextColorDelegate = UpdateAssignedTextColor;
        }

        [System.ComponentModel.Browsable(true)]
        public event System.EventHandler<EventArgs<string>> ParameterAssigned;

        #region Public Properties

        [Description("Label to be displayed"), Browsable(true)]
        public string LabelText
        {
            get { return lblParameterName.Text; }
            // A null label falls back to the text "Parameter " rather than clearing the label.
            set { lblParameterName.Text = value ?? "Parameter "; }
        }

        [Description("Linked parameter code"), Browsable(true)]
        public string LinkedParameterName { get; set; }

        [Description("Width of the parameter name label"), Browsable(true)]
        public float ParameterNameWidth
        {
            // Reads and writes column 0 of the layout table directly. Whether the number means
            // pixels or percent depends on that column's SizeType, which is applied from
            // resources.
            get { return tblLayoutPanel.ColumnStyles[0].Width; }
            set { tblLayoutPanel.ColumnStyles[0].Width = value; }
        }

        [Description("Width of the assigned parameter label"), Browsable(true)]
        public float AssignedParameterLabelWidth
        {
            get { return tblLayoutPanel.ColumnStyles[1].Width; }
            set { tblLayoutPanel.ColumnStyles[1].Width = value; }
        }

        [Browsable(false)]
        public string AssignedParameterLabel
        {
            get { return txtAssignedParameter.Text; }
            // This sets only the visible text. The text color follows AssignedParameterName
            // instead, so the two must be set separately.
            set { txtAssignedParameter.Text = value ?? String.Empty; }
        }

        [Browsable(false)]
        public string AssignedParameterName
        {
            get { return assignedParameterName; }
            set
            {
                assignedParameterName = value;

                // Null, empty and the literal "Not Assigned" all count as unassigned, so a caller
                // can clear the assignment with any of them and get the gray color.
                if (String.IsNullOrEmpty(assignedParameterName) || assignedParameterName.Equals("Not Assigned"))
                {
                    UpdateAssignedTextColor(unassignedTextColor);
                }
                else
                {
                    UpdateAssignedTextColor(assignedTextColor);
                }
            }
        }

        [Description("Gets or sets a value indicating whether the value control can respond to user interaction"), Browsable(true)]
        public bool ControlEnabled
        {
            // Reports the add panel's Enabled state. If a setter on another thread has only queued
            // its change, this still returns the old value until the UI thread runs it.
            get { return pnlAddButton.Enabled; }
            set { SetControlEnabled(value); }
        }
        #endregion Public Properties

        #region Private Methods

        private void OnAddButton_MouseClick(object sender, MouseEventArgs e)
        {
            // The payload is the text box's display text, not AssignedParameterName.
            if (this.ParameterAssigned != null)
            {
                var eventArgs = new EventArgs<string>(this.AssignedParameterLabel);
                this.ParameterAssigned(this, eventArgs);
            }
        }
        
        private void SetControlEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                // This is asynchronous: the call returns before the panel changes.
                this.BeginInvoke(this.setControlEnabledDelegate, new object[] { enabled });
                return;
            }

            this.pnlAddButton.Enabled = enabled;
        }

        private void UpdateAssignedTextColor(Color color)
        {
            if (this.InvokeRequired)
            {
                // Posted through the text box, which lives on the same UI thread as this control.
                this.txtAssignedParameter.BeginInvoke(this.updateAssignedTextColorDelegate, new object[] { color });
                return;
            }

            this.txtAssignedParameter.ForeColor = color;
        }

        #endregion Private Methods

        private delegate void UpdateAssignedTextColorDelegate(Color color);
        private delegate void SetControlEnabledDelegate(bool enabled);

        #region "Private Fields"
        private readonly Color assignedTextColor = Color.Blue;
        /// <summary>
        /// Gray used for the unassigned state; assignedTextColor above is used for any other name.
        /// </summary>
        private readonly Color unassignedTextColor = Color.FromArgb(98, 100, 105);
        private UpdateAssignedTextColorDelegate updateAssignedTextColorDelegate;
        private SetControlEnabledDelegate setControlEnabledDelegate;
        private string assignedParameterName = null;
        #endregion "Private Fields"
    }
}
