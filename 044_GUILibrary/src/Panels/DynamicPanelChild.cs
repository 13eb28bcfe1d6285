/*
 * Builds a framed child window: a caption bar holding a title label and a close button, over a
 * fill panel for content. The close button only raises CloseRequested with the child as sender.
 * Removing and disposing the child is left to whoever handles the event, such as DynamicPanel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUILibrary.Panels
{
    /// <summary>
    /// A child window of a DynamicPanel: a caption bar (title and close button) over a container.
    /// The close button asks the owning panel to close the child.
    /// </summary>
    public class DynamicPanelChild : UserControl
    {
        /// <summary>
        /// Protected so derived children can put their content in pnContainer and change the bar.
        /// </summary>
        protected Panel pnTop;
        protected Panel pnContainer;
        protected Button btnClose;
        private Label lblCaption;

        /// <summary>
        /// The close button was clicked.
        /// </summary>
        public event EventHandler CloseRequested;

        public DynamicPanelChild()
        {
            this.pnTop = new Panel();
            this.pnContainer = new Panel();
            this.btnClose = new Button();
            this.lblCaption = new Label();

            this.lblCaption.Dock = DockStyle.Fill;
            this.lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            this.btnClose.Text = "X";
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Size = new Size(24, 24);
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnTop.Dock = DockStyle.Top;
            this.pnTop.Height = 24;
            this.pnTop.Controls.Add(this.lblCaption);
            // Fill controls are added before edge-docked ones, because WinForms docks from the
            // last added control. The button and the bar therefore claim their strips first, and
            // each Fill control takes the space that is left.
            this.pnTop.Controls.Add(this.btnClose);
            this.pnContainer.Dock = DockStyle.Fill;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.pnContainer);
            this.Controls.Add(this.pnTop);
        }

        public string CaptionTitle
        {
            get { return this.lblCaption.Text; }
            set { this.lblCaption.Text = value; }
        }

        public Font CaptionTitleFont
        {
            get { return this.lblCaption.Font; }
            set { this.lblCaption.Font = value; }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // A click with no handler attached does nothing.
            if (this.CloseRequested != null)
            {
                this.CloseRequested(this, e);
            }
        }
    }
}
