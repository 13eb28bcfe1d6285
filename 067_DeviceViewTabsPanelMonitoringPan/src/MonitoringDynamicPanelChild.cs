/*
 * Shows one parameter through switchable widgets inside a closable panel child and applies
 * linked-data updates to them. A linker notification carries a registry item. When that item has a
 * related attribute and the internal-service delegate is set, the new value first passes through
 * the Parameters Manager mapping transformation. The value then goes to the registered widget's
 * property or, for a plain registry item, to this child's SetPropertyValue, where only PSHidden
 * acts. Dispose unloads the linker before releasing components.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using GUILibrary.Panels;
using ArchitectureLayer.Architecture;
using Linker;
using GUILibraryInterfaces.LinkerWidgetToPM;
using KernelInterfaces.Architecture;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Services;
using ParametersManager.Valorizations;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    public partial class MonitoringDynamicPanelChild : DynamicPanelChild, ILinkerOwner, IPropertyValue
    {
        /// <summary>
        /// Signature for running an internal service by id; the notification handler passes the
        /// mapping-transformation request as arguments and reads a string from the first result
        /// element.
        /// </summary>
        public delegate object[] ServicesManagerExecuteInternalService(string serviceId, params object[] arguments);

        /// <summary>
        /// Lets Visibility queue itself with BeginInvoke when called off the UI thread.
        /// </summary>
        private delegate void InvokePanelFunction(bool visible);

        /// <summary>
        /// Combo box entry that pairs a label, returned by ToString for display, with the widget
        /// control it selects.
        /// </summary>
        private class CmbViewItem
        {
            private string label;
            private Control widget;

            public string Label
            {
                get { return label; }
                set { label = value; }
            }

            public Control Widget
            {
                get { return widget; }
                set { widget = value; }
            }

            public override string ToString()
            {
                return label;
            }
        }


        private Linker.ILinker linker;

        private IParameter currentParameter;

        // Property name used giving special treatment in the method SetPropertyValue.
        private const string _PSHIDDEN_PROPERTY_NAME = "PSHidden";


        #region PUBLIC EVENTS

        // dynamic delegates for internal services

        private MonitoringDynamicPanelChild.ServicesManagerExecuteInternalService m_ExecuteInternalService;
        public const string PARAMETERS_MANAGER_SERVICES_ID = "ParametersManagerServices";
        #endregion

        #region PROPERTIES
        /// <summary>
        /// The parent panel reads this to count references and to match unregistered owners.
        /// </summary>
        public IParameter CurrentParameter
        {
            get { return this.currentParameter; }
            set { this.currentParameter = value; }
        }

        public string PMid
        {
            get
            {
                return this.currentParameter.PMId;
            }
        }
        #endregion

        public MonitoringDynamicPanelChild(IParameter parameterToDisplay, IList<WidgetDescription> allowedWidgets, IKernel kernel)
        {
            InitializeComponent();
            InitializeComponent2(parameterToDisplay, allowedWidgets, kernel);
            // InitializeComponent3 runs last, so currentParameter is still null while
            // InitializeComponent2 runs.
            InitializeComponent3(parameterToDisplay);
        }

        private void InitializeComponent3(IParameter parameterToDisplay)
        {
            this.currentParameter = parameterToDisplay;
        }

        /// <summary>
        /// Counts only direct children that implement IWidgetControl; nested controls are not
        /// searched and non-Control items are skipped.
        /// </summary>
        private int CountPS3WidgetFrom(Control container)
        {
            int result = 0;
            foreach (object currentItem in container.Controls)
            {
                if (currentItem as Control is IWidgetControl)
                {
                    result+=1;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first direct child that implements IWidgetControl, or null when there is
        /// none.
        /// </summary>
        private IWidgetControl GetPS3WidgetFrom(Control container)
        {
            IWidgetControl result = null;
            foreach (object currentItem in container.Controls)
            {
                if (currentItem as Control is IWidgetControl)
                {
                    result = (IWidgetControl)currentItem;
                    break;
                }
            }

            return result;
        }

        #region PRIVATE FUNCTIONS
        private void Clean()
        {
            this.linker.Unload();
        }
        #endregion PRIVATE FUNCTIONS

        #region Controls events handling
        /// <summary>
        /// Shows only the selected item's widget, brought to front and filling the container, and
        /// hides and undocks every other one; layout is suspended so the container lays out once.
        /// </summary>
        private void cmbView_SelectedIndexChanged(object sender, EventArgs e)
        {
            CmbViewItem currentItem = (CmbViewItem)cmbView.SelectedItem;

            pnContainer.SuspendLayout();
            foreach (CmbViewItem orItem in cmbView.Items)
            {
                if (ReferenceEquals(orItem, currentItem))
                {
                    orItem.Widget.BringToFront();
                    orItem.Widget.Dock = DockStyle.Fill;
                    orItem.Widget.Visible = true;
                }
                else
                {
                    orItem.Widget.Dock = DockStyle.None;
                    orItem.Widget.Visible = false;
                }
            }
            pnContainer.ResumeLayout();
        }
        #endregion

        #region ILinkerOwner Members
        public void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // The raw value is the default, kept when there is no related attribute, no service
            // delegate, an empty result or an exception from the service.
            string value = newValue.ToString();
            RegisteredBaseItem registryItem = (RegisteredBaseItem)objectId;

            if (registryItem.RelatedAttribute != null && this.m_ExecuteInternalService != null)
            {
                object[] arrOutput = null;
                try
                {
                    arrOutput = m_ExecuteInternalService.Invoke(MonitoringDynamicPanelChild.PARAMETERS_MANAGER_SERVICES_ID,
                        new object[] { PMServicesType.LinkerMappingTransformation, registryItem.RelatedAttribute, newValue.ToString() }
                    );
                }
                catch
                {
                    arrOutput = null;
                }

                if (arrOutput != null && arrOutput.Length > 0)
                {
                    value = (String)arrOutput[0];
                }
            }

            // A RegisteredItem sends the value to its own widget; a plain RegisteredBaseItem goes
            // to this child's SetPropertyValue.
            if (objectId is RegisteredItem)
            {
                // Linker related widget:
                RegisteredItem widgetRegisteredItem = objectId as RegisteredItem;

                widgetRegisteredItem.Widget.SetPropertyValue(widgetRegisteredItem.PsPropertyName, value);
            }
            else
            {
                // Private mapping
                this.SetPropertyValue(registryItem.PsPropertyName, value);
            }
        }
        #endregion

        #region IKernelProperty Members

        /// <summary>
        /// Example: PMId "pm1", Path "G/P" and attribute "Value" give "pm1|G/P|Value".
        /// </summary>
        private string BuildCompletePath(IParameter parameter, string attributeID)
        {
            return parameter.PMId + "|" + parameter.Path + "|" + attributeID;
        }

        /// <summary>
        /// Only PSHidden is handled: "true" hides the child and "false" shows it. Text that
        /// bool.TryParse rejects is ignored, and so is every other property name.
        /// </summary>
        public void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (propertyName == _PSHIDDEN_PROPERTY_NAME)
            {
                bool visible = false;
                if (bool.TryParse(propertyValue.ToString(), out visible))
                {
                    this.Visibility(!visible);
                }
            }
        }

        /// <summary>
        /// Off the UI thread the call is queued with BeginInvoke and applied later.
        /// </summary>
        private void Visibility(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokePanelFunction(this.Visibility), new object[] { visible });
                return;
            }

            this.Visible = visible;
        }

        #endregion

        #region Internal classes
        /// <summary>
        /// Registry entry bound to a widget, so notifications update that widget's property.
        /// </summary>
        private class RegisteredItem : RegisteredBaseItem
        {
            public IWidgetControl Widget
            {
                get;
                set;
            }
        }


        /// <summary>
        /// Registry entry naming the property to set and, optionally, the attribute whose mapping
        /// transformation is applied first.
        /// </summary>
        private class RegisteredBaseItem
        {
            public string PsPropertyName
            {
                get;
                set;
            }

            public IAttribute RelatedAttribute
            {
                get;
                set;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Clean runs on every Dispose call, whatever disposing is, so the linker is unloaded
            // before components are released.
            Clean();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code generated
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbView;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbView = new System.Windows.Forms.ComboBox();
            this.pnContainer.SuspendLayout();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();

            //
            // pnContainer
            //
            this.pnContainer.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnContainer.Controls.Add(this.cmbView);
            this.pnContainer.Controls.Add(this.panel1);
            this.pnContainer.Size = new System.Drawing.Size(260, 206);
            //
            // pnTop
            //
            this.pnTop.Size = new System.Drawing.Size(260, 24);
            //
            // btnClose
            //
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Location = new System.Drawing.Point(236, 0);


            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 191);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 15);
            this.panel1.TabIndex = 1;
            // 
            // cmbView
            // 
            this.cmbView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmbView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmbView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbView.FormattingEnabled = true;
            this.cmbView.Items.AddRange(new object[] {
            "Angular gauge",
            "Bar gauge",
            "Led"});
            this.cmbView.Location = new System.Drawing.Point(0, 170);
            this.cmbView.Name = "cmbView";
            this.cmbView.Size = new System.Drawing.Size(260, 21);
            this.cmbView.TabIndex = 2;
            this.cmbView.SelectedIndexChanged += new System.EventHandler(this.cmbView_SelectedIndexChanged);
            //
            // MonitoringDynamicPanelChild
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CaptionTitle = "A frequency";
            this.CaptionTitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MonitoringDynamicPanelChild";
            this.Size = new System.Drawing.Size(260, 230);
            this.pnContainer.ResumeLayout(false);
            this.pnTop.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        #endregion
    }
}
