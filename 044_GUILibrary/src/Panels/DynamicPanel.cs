using System;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;

namespace GUILibrary.Panels
{
    /// <summary>
    /// A panel on which the user places child windows: the derived panel prepares the next child from a
    /// context (SetNextChildToDisplay), a click on the panel places it there, and a child's close button
    /// removes it (OnChildClose). Its properties (data source, kernel ...) are kept as a functional panel's.
    /// </summary>
    public class DynamicPanel : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        private DynamicPanelChild currentCachedChild;

        /// <summary>
        /// The child the next click places; null: none.
        /// </summary>
        public DynamicPanelChild CurrentCachedChild
        {
            get { return this.currentCachedChild; }
            set { this.currentCachedChild = value; }
        }

        /// <summary>
        /// Prepares the child to place for the given context (CurrentCachedChild).
        /// </summary>
        public virtual void SetNextChildToDisplay(object context)
        {
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.currentCachedChild != null)
            {
                DynamicPanelChild child = this.currentCachedChild;
                this.currentCachedChild = null;
                child.Location = e.Location;
                child.CloseRequested += new EventHandler(this.child_CloseRequested);
                this.Controls.Add(child);
                child.BringToFront();
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Removes the child from the panel.
        /// </summary>
        protected virtual void OnChildClose(object child)
        {
            Control control = (Control)child;
            this.Controls.Remove(control);
            control.Dispose();
        }

        private void child_CloseRequested(object sender, EventArgs e)
        {
            this.OnChildClose(sender);
        }
    }
}
