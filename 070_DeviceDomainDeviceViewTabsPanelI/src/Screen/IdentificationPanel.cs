/*
 * Shows the device identification frame, a referenced topology information panel and an
 * edit-topology button. The first BuildLayout embeds the referenced panel in the table layout and
 * registers a "DeviceBitmap" link. Each change of that link rebuilds a file path and hands it to
 * the frame. Unload unregisters the link and releases the referenced panel. The button's enabled
 * and visible states are bound to function-module attributes, and a click runs the
 * "EditTopologyDialog" function with this panel as asynchronous launcher.
 */
using System;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.FunctionalPanel;
using DD.FM.Architecture;
using KernelInterfaces.Techno;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;

namespace DeviceDomain.DeviceView.TabsPanel.IdentificationPanel.Screen
{
    public partial class IdentificationPanel : FunctionalPanel, IScreenContainer, IAsynchronousServiceLauncher
    {
        private const string _FunctionsManagerGuiPropertyId = "FUNCTIONS_MANAGER";
        private IFunctionsProvider functionsManager;
        private IKernel kernel;

        private const string _TopologyInformationPanelGuiId = "DeviceView.TabsPanel.TopologyPanel.TopologyInformationPanel";
        private ReferencedPanelContainer topologyInformationPanel;

        public const string _EditTopologyServiceId = "EditTopologyService";

        private const string _EDITING_MODE = "EDITING_MODE";

        private const int _TopologyInformationPanelColumnIndex = 0;
        private const int _TopologyInformationPanelRowIndex = 0;

        protected const string _FunctionNameGetFunctionalPanelProperties = "GetFunctionalPanelProperties";

        protected const string _ErrorMsgNullFunctionalPanelProperty =
            "{0}-{1} : functional panel property \"{2}\" has no value or is null.";

        protected const string _ErrorMsgFunctionalPanelPropertyBadType =
            "{0}-{1} : functional panel property \"{2}\" has type \"{3}\", expect type \"{4}\".";

        /// <summary>
        /// Path without its domain prefix; GetExternalComponents prepends kernel.DomainId when
        /// registering the link.
        /// </summary>
        private const string deviceBitmapAttributePath =
            "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel" +
            "|MDL#LocalizableDatas" +
            "|CFG#DeviceView.TabsPanel.TopologyPanel" +
            "|ATB#topologyTabPage.DeviceLogo.bitmapPath";

        private const string enabledStateOfModifyButtonAttributePath =
            "{domainId}#FunctionModule" +
            "#FunctionModule.CD.ParameterModel" +
            "|MDL#SystemFunctions" +
            "|CFG#EditTopologyDialog" +
            "|PRM#Status" +
            "|ATB#enabled";

        private const string visibleStateOfModifyButtonAttributePath =
            "{domainId}#FunctionModule" +
            "#FunctionModule.CD.ParameterModel" +
            "|MDL#SystemFunctions" +
            "|CFG#EditTopologyDialog" +
            "|PRM#Status" +
            "|ATB#hidden";

        private string deviceBitmapFilePath;

        public IdentificationPanel()
        {
            InitializeComponent();
            this.editTopologyButton.PSEnabled.AttributeName = enabledStateOfModifyButtonAttributePath;
            // Visibility is bound to the "hidden" attribute, which is why the value is inverted
            // (Clear).
            this.editTopologyButton.PSVisible.AttributeName = visibleStateOfModifyButtonAttributePath;
            this.editTopologyButton.PSVisible.Operation = OperationValue.Clear;
            this.editTopologyButton.Click += editTopologyButton_Click;

            // Created empty here; BuildLayout fills it through GetExternalComponents only while
            // HasChild is false.
            topologyInformationPanel = new ReferencedPanelContainer();
        }

        public void OnReadyToRelease()
        {

        }

        public bool RequestToReleaseScreen()
        {
            // Always allows release; no pending state is checked.
            return true;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Must run before GetExternalComponents, which reads kernel.DomainId.
            this.GetFunctionalPanelProperties();

            this.SuspendLayout();
            // Later builds only rebuild the referenced panel's layout without fetching it or
            // registering the link again.
            if (topologyInformationPanel.HasChild() == false)
            {
                this.GetExternalComponents();
            }
            this.topologyInformationPanel.BuildLayout("");
            this.ResumeLayout();
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
            switch (propertyName)
            {
                case _EDITING_MODE:
                    // The value must be a bool or the cast throws; it enables or disables the
                    // whole panel, button included.
                    this.Enabled = (bool)propertyValue;
                    break;
                default:
                    break;
            }
        }

        public override void DestroyLayout()
        {
            this.SuspendLayout();
            // The referenced panel's layout is torn down before the base class's.
            this.topologyInformationPanel.DestroyLayout();
            this.ResumeLayout();
            base.DestroyLayout();
        }

        public override void Unload()
        {
            this.ReleaseExternalComponents();
            base.Unload();
        }

        private void GetFunctionalPanelProperties()
        {
            // The kernel is read again on every build, whereas the functions manager is fetched
            // once and kept.
            this.kernel = (IKernel)this.GetPropertyValue("KERNEL");
            if (this.functionsManager == null)
            {
                this.functionsManager = (IFunctionsProvider)this.GetPropertyValue(_FunctionsManagerGuiPropertyId);
            }
        }

        private void GetExternalComponents()
        {
            var ownerId = (string)this.GetPropertyValue("UI_OWNER_ID_NAME_PROPERTY");

            this.topologyInformationPanel.PSReferencedPanelId.identifierPanel = _TopologyInformationPanelGuiId;
            this.topologyInformationPanel.Dock = DockStyle.Fill;
            this.GetReferencedPanel(ownerId, this.topologyInformationPanel);
            // Changes to this attribute arrive in NotificationLinkedDataHasChanged under the id
            // "DeviceBitmap".
            this.Linker.RegisterLink("DeviceBitmap", kernel.DomainId + deviceBitmapAttributePath);

            if (this.topologyInformationPanel != null)
            {
                this.topologyInformationPanel.AutoSize = true;
                // Cell (0, 0), above the edit button in row 1 of the same table.
                this.tableLayoutPanel.Controls.Add(this.topologyInformationPanel,
                _TopologyInformationPanelColumnIndex,
                _TopologyInformationPanelRowIndex);
            }
        }

        private void ReleaseExternalComponents()
        {
            var ownerId = (string)GetPropertyValue("UI_OWNER_ID_NAME_PROPERTY");
            Linker.UnRegisterLink("DeviceBitmap");
            if (this.topologyInformationPanel != null)
            {
                this.ReleaseReferencedPanel(ownerId, this.topologyInformationPanel);
            } 
        }

        private void editTopologyButton_Click(object sender, EventArgs eventArgs)
        {
            // The completion callback below is empty, so the dialog's result is not used here.
            this.functionsManager.ExecuteFunctionId("EditTopologyDialog", this as IAsynchronousServiceLauncher);
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            if((string)objectId == "DeviceBitmap")
            {
                // The linked value is taken as relative to kernel.GetFullAbsoluteBinPath("."),
                // joined with a backslash; if that file does not exist, SetDeviceBitmap keeps the
                // current picture.
                deviceBitmapFilePath = kernel.GetFullAbsoluteBinPath(".")+"\\"+ newValue.ToString();   
                identificationPanelContainer.SetDeviceBitmap(deviceBitmapFilePath);
            }
        }

        void IAsynchronousServiceLauncher.NotifyAsynchronousServiceExecutionFinished(
            string serviceId, IServiceOwner owner, object[] result)
        {
        }
    }

}
