namespace RsxOBFunctionalPanel
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The buttons of one channel of an I/O scanning list: one assigns a parameter to the channel
    /// (ParameterAssigned: the channel's name and the button's text), the other, shown while the
    /// channel holds a parameter, removes it (ControlsRemoved: the channel's name).
    /// </summary>
    public class AddDeleteChannelParameter : UserControl
    {
        private readonly Button assignButton = new Button();
        private readonly Button removeButton = new Button();

        public event EventHandler<EventArgs<string>> ParameterAssigned;

        public event EventHandler<EventArgs<string>> ControlsRemoved;

        public AddDeleteChannelParameter()
        {
            assignButton.Text = "Add";
            assignButton.Size = new Size(56, 21);
            assignButton.Dock = DockStyle.Left;
            assignButton.Click += OnAssignButtonClick;
            removeButton.Text = "Delete";
            removeButton.Size = new Size(56, 21);
            removeButton.Dock = DockStyle.Left;
            removeButton.Click += OnRemoveButtonClick;
            Controls.Add(removeButton);
            Controls.Add(assignButton);
            Size = new Size(112, 21);
        }

        /// <summary>
        /// The channel (parameter) whose value the buttons set.
        /// </summary>
        public string IOChannelName { get; set; }

        /// <summary>
        /// Whether the remove button shows.
        /// </summary>
        public bool ControlVisible
        {
            get { return removeButton.Visible; }
            set { removeButton.Visible = value; }
        }

        private void OnAssignButtonClick(object sender, EventArgs e)
        {
            if (ParameterAssigned != null)
            {
                ParameterAssigned(this, new EventArgs<string>(new string[] { IOChannelName, assignButton.Text }));
            }
        }

        private void OnRemoveButtonClick(object sender, EventArgs e)
        {
            if (ControlsRemoved != null)
            {
                ControlsRemoved(this, new EventArgs<string>(new string[] { IOChannelName }));
            }
        }
    }
}
