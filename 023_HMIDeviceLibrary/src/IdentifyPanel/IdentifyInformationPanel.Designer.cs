using System.ComponentModel;
using System.Windows.Forms;
using GUILibrary.Controls.Syncfusion;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using HMIDeviceLibrary.Properties;

namespace HMIDeviceLibrary.IdentifyPanel
{
	/// <summary>
	/// Description résumée de IdentifyInformationPanel.
	/// </summary>
	partial class IdentifyInformationPanel
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private IContainer components = null;
		private ReferencedPanelContainer referencedPanelContainer;
		private FrameIdentification frameIdentification;
      private PSButton updateIndentifyButton;
      private TableLayoutPanel tableLayoutPanel;
      
      /// <summary>
      /// Nettoyage des ressources utilisées.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Code généré par le Concepteur Windows Form

      /// <summary>
      /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
      /// le contenu de cette méthode avec l'éditeur de code.
      /// </summary>
      private void InitializeComponent()
      {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyInformationPanel));
            this.referencedPanelContainer = new GUILibraryInterfaces.BaseClassContainer.ReferencedPanelContainer();
            this.updateIndentifyButton = new GUILibrary.Controls.Syncfusion.PSButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.frameIdentification = new HMIDeviceLibrary.IdentifyPanel.FrameIdentification();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // referencedPanelContainer
            // 
            resources.ApplyResources(this.referencedPanelContainer, "referencedPanelContainer");
            this.referencedPanelContainer.CanBeClosed = true;
            this.referencedPanelContainer.DisplayWarningBeforeClosing = false;
            this.referencedPanelContainer.Name = "referencedPanelContainer";
            this.referencedPanelContainer.PanelContainerOwner = null;
            this.referencedPanelContainer.PropertyObjectType = null;
            this.referencedPanelContainer.PSBackColor.AttributeName = "";
            this.referencedPanelContainer.PSBackColor.AttributeType = "";
            this.referencedPanelContainer.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.referencedPanelContainer.PSReferencedPanelId.identifierPanel = "DeviceView.TabsPanel.TopologyPanel.TopologyInformationPanel";
            this.referencedPanelContainer.PSVisible.AttributeName = "";
            this.referencedPanelContainer.PSVisible.AttributeType = "";
            this.referencedPanelContainer.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.referencedPanelContainer.PSWidgetIdentifer.AttributeName = "";
            this.referencedPanelContainer.PSWidgetIdentifer.AttributeType = "";
            this.referencedPanelContainer.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.referencedPanelContainer.UIOwnerName = null;
            // 
            // updateIndentifyButton
            // 
            this.updateIndentifyButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            resources.ApplyResources(this.updateIndentifyButton, "updateIndentifyButton");
            this.updateIndentifyButton.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.DirectServiceCall;
            this.updateIndentifyButton.EVTClick.SynchronousServiceId = "";
            this.updateIndentifyButton.Name = "updateIndentifyButton";
            this.updateIndentifyButton.PSBitmap.AttributeName = "";
            this.updateIndentifyButton.PSBitmap.AttributeType = "";
            this.updateIndentifyButton.PSBitmap.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.updateIndentifyButton.PSEnabled.AttributeName = "";
            this.updateIndentifyButton.PSEnabled.AttributeType = "";
            this.updateIndentifyButton.PSEnabled.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.updateIndentifyButton.PSLabel.AttributeName = "";
            this.updateIndentifyButton.PSLabel.AttributeType = "";
            this.updateIndentifyButton.PSLabel.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.updateIndentifyButton.PSToolTip.AttributeName = "";
            this.updateIndentifyButton.PSToolTip.AttributeType = "";
            this.updateIndentifyButton.PSToolTip.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.updateIndentifyButton.PSVisible.AttributeName = "";
            this.updateIndentifyButton.PSVisible.AttributeType = "";
            this.updateIndentifyButton.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel.Controls.Add(this.referencedPanelContainer, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.updateIndentifyButton, 0, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // frameIdentification
            // 
            this.frameIdentification.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.frameIdentification, "frameIdentification");
            this.frameIdentification.Name = "frameIdentification";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.frameIdentification);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.Standard;
            this.Name = "IdentifyInformationPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Controls.SetChildIndex(this.frameIdentification, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
