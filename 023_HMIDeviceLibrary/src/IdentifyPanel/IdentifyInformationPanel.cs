using System;
using System.Drawing;
using System.Windows.Forms;
using HMIDeviceLibrary.Properties;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;

namespace HMIDeviceLibrary.IdentifyPanel
{
    /// <summary>
    /// Panel d'identification du device, affichant l'image du device et le panel topologie référencé.
    /// </summary>
    public partial class IdentifyInformationPanel : PSDialogBoxStandard
    {
        private IdentifyHMIPresenter identifyHMIPresenter = null;

        /// <summary>
        /// Constructeur dafaut
        /// </summary>
        public IdentifyInformationPanel()
        {
            InitializeComponent();
        }

        void ReferencedPanel_SizeChanged(object sender, EventArgs e)
        {
            tableLayoutPanel_Resize(null, null);
        }

        /// <summary>
        /// Permet de redimensionner la fenêtre
        /// </summary>
        private void tableLayoutPanel_Resize(object sender, EventArgs e)
        {
            // Margins of 350 and 100 px are added around the table's outer edges. For example,
            // Right 400 and Bottom 300 give a 750 x 400 window. Sender and args are ignored, so
            // callers pass null.
            this.Size = new Size(this.tableLayoutPanel.Right + 350, tableLayoutPanel.Bottom + 100);
        }

        /// <summary>
        /// Permet de mettre à jour le bouton UpdateIndentify lors d'un Push sur le bouton
        /// </summary>
        protected void OnUpdateIndentifyButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The in-progress text is set on mouse press and only restored by Click. Keyboard
            // activation raises Click without MouseDown.
            this.updateIndentifyButton.Text = Resources.UpdateIdentifyButtonInProgress;
        }

        /// <summary>
        /// Permet de mttre à jour le bouton UpdateIndentify lors du relâchement du push sur le bouton
        /// </summary>
        protected void OnUpdateIndentifyButton_Click(object sender, EventArgs e)
        {
            this.updateIndentifyButton.Text = Resources.UpdateIdentifyButton;
        }

        /// <summary>
        /// Build existing tabs panels and others elements.
        /// </summary>
        /// <param name="context">Build context</param> 
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            referencedPanelContainer.BuildLayout("");
            // The referenced panel is empty until built, so there may be no child to stretch.
            if (referencedPanelContainer.HasChildren)
            {
                //Lancement de l'évenement de stretch
                referencedPanelContainer.Controls[0].AutoSize = (true);
            }
        }

        ///<summary>
        ///Destroy the referenced panel layout and the layout of this panel.
        /// </summary>
        public override void DestroyLayout()
        {
            // Torn down in reverse of BuildLayout: the referenced panel first, then the base.
            referencedPanelContainer.DestroyLayout();
            base.DestroyLayout();
        }

        /// <summary>
        /// Callback called when referencedpanelcontainer has loaded it's content
        /// </summary>
        /// <param name="sender">referencedPanelContainer ref.</param>
        /// <param name="e">not used.</param>
        void OnReferencedPanelContainerControlAdded(object sender, ControlEventArgs e)
        {
            // Follows the topology panel's later size changes, then resizes at once to fit its
            // current size.
            referencedPanelContainer.ReferencedPanel.SizeChanged += new EventHandler(this.ReferencedPanel_SizeChanged);
            tableLayoutPanel_Resize(null, null);
        }

        /// <summary>
        /// Create the HMIpanel pour IdentifyInformationPanel
        /// </summary>
        /// <param name="id">the identfiier</param>
        /// <returns>the HMIPresenter</returns>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(String id)
        {
            // Created once. Later calls return the same presenter and ignore id.
            if (identifyHMIPresenter == null)
            {
                identifyHMIPresenter = new IdentifyHMIPresenter(id, this);
            }
            return identifyHMIPresenter;
        }

        /// <summary>
        /// Met à jour une information affichée par ce panel.
        /// </summary> 
        /// <param name="infoId">the identifier</param>
        /// <param name="newValue">the object</param>
        public void SetInfo(string infoId, object newValue)
        {
            // Any other infoId is ignored. For "DeviceBitmap", newValue must not be null because
            // ToString is called on it.
            if (infoId == "DeviceBitmap")
            {
                frameIdentification.SetDeviceBitmap(newValue.ToString());
            }
        }
    }
}
