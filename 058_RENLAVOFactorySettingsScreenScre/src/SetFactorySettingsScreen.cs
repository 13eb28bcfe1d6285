/*
 * Shows a device's factory settings as a fully expanded tree with check boxes, and on Apply sends
 * the tree back to the device as XML. BuildLayout reads the system device from a panel property.
 * It resets the shared data-provider collector and lets the device fill it while returning the
 * settings XML. The screen tools, wired to that same collector in the constructor, then turn the
 * XML into tree nodes. DestroyLayout hands the nodes back to the tools before the collector's
 * providers are released. Apply needs the device that BuildLayout stores.
 */
namespace RENLAVO.FactorySettingsScreen.Screen
{
    using GroupHierarchyTools.Screen;
    using GUILibraryInterfaces.FunctionalPanel;
    using System;
    using System.Windows.Forms;
    using RENLAVO.SysDev.Architecture;
    using RENLAVO.SysDev.SystemTools;

    public class SetFactorySettingsScreen : FunctionalPanel
    {
        private TreeView factorySettingsHierarchyTreeView;
        private Button applyButton;
        private Button cancelButton;
        /// <summary>
        /// Key under which the host panel supplies the ISystemDevice read in BuildLayout.
        /// </summary>
        public const string _SystemDeviceGuiPropertyId = "SYSTEM_DEVICE";
        /// <summary>
        /// One instance shared with groupHierarchyScreenTools. It is reset before each fill and
        /// released in DestroyLayout.
        /// </summary>
        private readonly HierarchyDataProvidersCollectorDefault hierarchyDeviceDataProvidersCollector = new HierarchyDataProvidersCollectorDefault();
        private ISystemDevice systemDevice;
        private readonly ScreenTools groupHierarchyScreenTools = new ScreenTools();
        private System.ComponentModel.IContainer components;

        // Function names
        protected const string _FunctionNameBuildLayout = "BuildLayout";
        protected const string _FunctionNameApplyButtonClick = "applyButton_Click";
        protected const string _FunctionNameCancelButtonClick = "cancelButton_Click";

        // Message text
        protected const string _ErrorMsgNoSystemDevice = "{0}-{1} : no system device to get the factory settings hierarchy.";

        public SetFactorySettingsScreen()
        {
            this.InitializeComponent();
            // Gives the tools the same collector that GetFactorySettings fills in BuildLayout.
            this.groupHierarchyScreenTools.HierarchyDeviceDataProvidersProvider = this.hierarchyDeviceDataProvidersCollector;
            this.groupHierarchyScreenTools.InitializeTreeView(factorySettingsHierarchyTreeView);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // Get the system model
            this.systemDevice = (ISystemDevice)this.GetPropertyValue(_SystemDeviceGuiPropertyId);

            // Get the factory settings detail hierarchy
            this.hierarchyDeviceDataProvidersCollector.Reset();
            // The collector was reset just above, so it holds only the providers gathered by this
            // call.
            string xmlData = this.systemDevice.GetFactorySettings(this.hierarchyDeviceDataProvidersCollector);

            // Freeze the controls while updating them
            this.SuspendLayout();
            factorySettingsHierarchyTreeView.SuspendLayout();

            // CleanUp
            factorySettingsHierarchyTreeView.Nodes.Clear();

            // Build the Hierarchy tree 
            TreeNode rootNode = this.groupHierarchyScreenTools.BuildHierarchyTreeNode(xmlData);
            // A null root leaves the tree empty, and then Apply sends nothing.
            if (rootNode != null)
            {
                factorySettingsHierarchyTreeView.Nodes.Add(rootNode);
            }
            factorySettingsHierarchyTreeView.ExpandAll();

            // Unfreeze the controls
            factorySettingsHierarchyTreeView.ResumeLayout();
            this.ResumeLayout();
        }
 
        public override void DestroyLayout()
        {
            // Freeze the controls while updating them
            this.SuspendLayout();
            factorySettingsHierarchyTreeView.SuspendLayout();

            // Each root node goes back to the tools before the collector releases its providers
            // below. The nodes stay in the view until the next BuildLayout clears them.
            foreach (TreeNode rootNode in factorySettingsHierarchyTreeView.Nodes)
            {
                this.groupHierarchyScreenTools.DestroyHierarchyTreeNode(rootNode);
            }

            // Unfreeze the controls
            factorySettingsHierarchyTreeView.ResumeLayout();
            this.ResumeLayout();

            // Cleanup the hierarchy device data providers
            this.hierarchyDeviceDataProvidersCollector.ReleaseDeviceDataProviders();
        
            // Destroy the sub-layout if any
            base.DestroyLayout();
        }

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose call, not from
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Check boxes are turned on for the tree so the user can tick nodes before pressing Apply.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetFactorySettingsScreen));
            this.factorySettingsHierarchyTreeView = new System.Windows.Forms.TreeView();
            this.applyButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // factorySettingsHierarchyTreeView
            // 
            this.factorySettingsHierarchyTreeView.CheckBoxes = true;
            resources.ApplyResources(this.factorySettingsHierarchyTreeView, "factorySettingsHierarchyTreeView");
            this.factorySettingsHierarchyTreeView.Name = "factorySettingsHierarchyTreeView";
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SetFactorySettingsScreen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.factorySettingsHierarchyTreeView);
            this.MinimumSize = new System.Drawing.Size(161, 210);
            this.Name = "SetFactorySettingsScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE;
            this.ResumeLayout(false);
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // Only the first root node is turned into XML and sent. With no tree built, the click
            // does nothing.
            if (factorySettingsHierarchyTreeView.Nodes.Count > 0)
            {
                this.systemDevice.ApplyFactorySettings(this.groupHierarchyScreenTools.GetHierarchyXml(factorySettingsHierarchyTreeView.Nodes[0],true));
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Nothing is applied here; the panel only asks its host to unload it.
            this.RequestToUnload();
        }
    }
}
