/*
 * Wraps a single child PanelContainer. Adding a control records it as the child and hooks its
 * Resize and VisibleChanged events, and removing it unhooks them. Size and visibility are kept in
 * step both ways: the wrapper pushes its size to the child and copies the child's size and
 * visibility back. Layout calls go to the first child control, and PSReferencedPanelId joins the
 * published names shown when property filtering is on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using GUILibraryInterfaces.Common;

namespace GUILibraryInterfaces.BaseClassContainer
{
    public class ReferencedPanelContainer : PanelContainer
    {
        private const string _PSREFERENCED_PANEL_PROPERTY_NAME = "PSReferencedPanelId";
        private PSReferencedPanel referencedPanelProperty = new PSReferencedPanel();
        private string uiOwnerName;
        private PanelContainer childPanel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs after the base constructor, which created publishedproperties and the three PS*
        /// models. That order lets this constructor append to the list and lets InitializeComponent
        /// set the inherited models' members.
        /// </summary>
        public ReferencedPanelContainer()
        {
            referencedPanelProperty = new PSReferencedPanel();
            
            publishedproperties.Add(_PSREFERENCED_PANEL_PROPERTY_NAME);

            InitializeComponent();
            Resize += OnReferencedContainerReszied;
            VisibleChanged += ReferencedPanelContainer_VisibleChanged;
            
        }

        void ReferencedPanelContainer_VisibleChanged(object sender, EventArgs e)
        {
        }

        public string UIOwnerName
        {
            get { return uiOwnerName; }
            set { uiOwnerName = value; }
        }

        /// <summary>
        /// Copies the wrapper's size to the child only while a child is recorded.
        /// </summary>
        private void OnReferencedContainerReszied(object sender, EventArgs e)
        {
            if (childPanel != null)
                childPanel.Size = Size;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the identifier of the referenced Panel")]
        [Browsable(true)]
        public PSReferencedPanel PSReferencedPanelId
        {
            get { return referencedPanelProperty; }
            set { referencedPanelProperty = value; }
        }

        /// <summary>
        /// Every added control must be a PanelContainer, or the cast throws; a later addition
        /// replaces childPanel.
        /// </summary>
        private void OnControlAdded(object sender, ControlEventArgs e)
        {
            childPanel = (PanelContainer) e.Control;

            e.Control.VisibleChanged += OnChildControlVisibilityChanged;
            e.Control.Resize += OnChildControlResized;
        }

        /// <summary>
        /// True from a ControlAdded until the next ControlRemoved.
        /// </summary>
        public bool HasChild()
        {
            bool hasChild = false;

            if (childPanel != null)
            {
                hasChild = true;
            }

            return hasChild;
        }

        public PanelContainer ReferencedPanel
        {
            get { return childPanel; }
        }

        private void OnChildControlResized(object sender, EventArgs e)
        {
            if (childPanel != null)
                Size = childPanel.Size;
        }

        /// <summary>
        /// Clears childPanel whichever control is removed.
        /// </summary>
        private void OnControlRemoved(object sender, ControlEventArgs e)
        {
            childPanel = null;

            e.Control.VisibleChanged -= OnChildControlVisibilityChanged;
            e.Control.Resize -= OnChildControlResized;
        }

        /// <summary>
        /// The wrapper's Visible setter goes through PanelContainer.SetVisibleCore, so the wrapper
        /// follows the same parent and thread rules.
        /// </summary>
        private void OnChildControlVisibilityChanged(object sender, EventArgs e)
        {
            if (Controls.Count > 0 && childPanel != null)
            {
                Visible = childPanel.Visible;
            }
        }

        /// <summary>
        /// Forwards to the first child control only; an empty wrapper does nothing.
        /// </summary>
        public override void BuildLayout(String context)
        {
            if (Controls.Count > 0)
            {
                PanelContainer container = (PanelContainer)Controls[0];
                if (container != null)
                {
                    container.BuildLayout(context);
                }
            }
        }

        public override void DestroyLayout()
        {
            if (Controls.Count > 0)
            {
                PanelContainer container = (PanelContainer)Controls[0];
                if (container != null)
                {
                    container.DestroyLayout();
                }
            }
        }

        public override void Unload()
        {
            if (Controls.Count > 0)
            {
                PanelContainer container = (PanelContainer)Controls[0];
                if (container != null)
                {
                    container.DestroyLayout();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ReferencedPanelContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ReferencedPanelContainer";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoOperation;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoOperation;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoOperation;
            this.Size = new System.Drawing.Size(100, 100);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.OnControlAdded);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.OnControlRemoved);
            this.ResumeLayout(false);
        }
    }
}
