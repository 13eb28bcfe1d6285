using System.ComponentModel;
using System.Windows.Forms;
using ExtGUILibrary.Panels.FlatGridPanel;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using System.Drawing;

namespace ATV320SafetyMonitoringHMI.GridControl
{
    public class RegisterParameterGridPanel : FlatGridPanel
    {
        // Presenter is a member of panel
        private RegisterParameterGridHMIPresenter _hmiPresenter;

        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public RegisterParameterGridPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates layout of flat grid panel.
        /// </summary>
        /// <param name="context">context contains values of properties defined in io.xml</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
        }

        /// <note>Refer BaseClassContainer.PanelContainer</note>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            _hmiPresenter = new RegisterParameterGridHMIPresenter(id, this);
            this.PanelPresenter = _hmiPresenter;
            return _hmiPresenter;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegisterParameterGridPanel));
            this.SuspendLayout();
            // 
            // RegisterParameterGridPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "RegisterParameterGridPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.ResumeLayout(false);
        }
    }
}
