/*
 * Hosts parameter-monitoring widgets in a panel driven by properties. Setting SHOW_DYNAMIC_PANEL
 * to true reads the port/model pair and group id stored under the two data-source keys. It then
 * loads the widget types listed in the model's MonitoringWidgetList group and caches a
 * MonitoringDynamicPanelChild for the group's first parameter, with the widgets that group names.
 * Clicking the panel adds that parameter to the model's ActiveMonitoringParameterList group, and
 * closing, clearing or unregistering children takes it out again. parameterReferencesCounter keeps
 * one group entry per parameter Id, however many times it is added. Property calls from other
 * threads are first moved to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ArchitectureLayer.Architecture;
using GUILibrary.Panels;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    public partial class MonitoringDynamicPanel : DynamicPanel
    {
        /// <summary>
        /// Key of the property holding a KeyValuePair of Parameters Manager port and model id;
        /// ShowPanel unboxes it directly, while AddOrRemoveActiveMonitoringParameter checks its
        /// type first.
        /// </summary>
        private const string DATA_SOURCE_PMPORT_MODELID = "DATA_SOURCE_PMPORT_MODELID";
        /// <summary>
        /// Key of the property holding the id of the group whose first parameter is monitored;
        /// ShowPanel uses its ToString value.
        /// </summary>
        private const string DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";
        private const string SHOW_DYNAMIC_PANEL = "SHOW_DYNAMIC_PANEL";
        /// <summary>
        /// Id of the model group listing the parameters currently monitored;
        /// AddOrRemoveActiveMonitoringParameter adds and removes its entries.
        /// </summary>
        private const string ACTIVE_MONITORING_GROUP = "ActiveMonitoringParameterList";
        private const string REGISTER_CLIENT = "REGISTER_CLIENT";
        private const string UNREGISTER_CLIENT = "UNREGISTER_CLIENT";

        /// <summary>
        /// Descriptors of all the widgets that are available to monitor the parameters received from the port to model
        /// </summary>
        private IDictionary<string, WidgetDescription> allAvailableWidgets;

        /// <summary>
        /// Outstanding additions per parameter Id: an Id enters with 1 when its parameter first
        /// joins the active group, and the parameter leaves the group only when the count falls
        /// back to 0.
        /// </summary>
        private IDictionary<string, int> parameterReferencesCounter;

        /// <summary>
        /// While true, SetPropertyValue drops every property, SHOW_DYNAMIC_PANEL included.
        /// </summary>
        private bool isUnloaded = false;

        public MonitoringDynamicPanel()
        {
            InitializeComponent();
            InitializeComponent2();
        }

        private void InitializeComponent2()
        {
            // These keys get no special handling, so the overridden SetPropertyValue hands them to
            // the base class; they stay null until a caller supplies the port/model pair and group
            // id.
            SetPropertyValue(DATA_SOURCE_PMPORT_MODELID, null);
            SetPropertyValue(DATA_SOURCE_DATASET, null);
            allAvailableWidgets = new Dictionary<string, WidgetDescription>();
            parameterReferencesCounter = new Dictionary<string,int>();
        }


        #region Public Methods



        public override void ApplyProperty(string propertyName, object propertyValue)
        {
            this.SetPropertyValue(propertyName, propertyValue);
        }

        /// <summary>
        /// Retrieve if the panel supports a specified property
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <returns>True if the panel supports the specified property</returns>
        public override bool IsPropertySupported(string propertyName)
        {
            bool result = false;
            if (propertyName == REGISTER_CLIENT || propertyName == UNREGISTER_CLIENT)
            {
                result = true;
            }
            else
            {
                result =false;
            }
            return result;
        }

        /// <summary>
        /// Define the value of a specified property
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <param name="propertyValue">property value</param>
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (this.InvokeRequired == true)
            {
                // From a non-UI thread the same call is queued with BeginInvoke and this one
                // returns at once, so the property takes effect later on the UI thread and the
                // caller does not wait.
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    this.SetPropertyValue(propertyName, propertyValue);
                }));
                return;
            }

            if (this.isUnloaded == false)
            {
                if (propertyName == SHOW_DYNAMIC_PANEL)
                {
                    // The value must be a boxed bool; true runs ShowPanel and false only hides the
                    // notification tooltip.
                    if ((bool)propertyValue == true)
                        ShowPanel();
                    else
                        HidePanel();
                    return;
                }
                else if (propertyName == UNREGISTER_CLIENT)
                {
                    // propertyValue must be an object[] whose first element is a string; with
                    // DomainId "D1" and first element "dev" the owner name is
                    // "D1#dev#DeviceModule.CD.ParameterModel", which is compared against each
                    // child's parameter PMId.
                    string widgetOwnerName = this.kernel.DomainId + "#" + (string)(((object[])(propertyValue))[0]) + "#" + "DeviceModule.CD.ParameterModel";

                    this.UpdateWidgetsList(propertyName, widgetOwnerName);
                    return;
                }

                base.SetPropertyValue(propertyName, propertyValue);
            }
        }

        #endregion


        #region	Private Functions

        #region Execution methods

        private void ShowPanel()
        {
            // Get the Parameters Manager port and model parameters

            KeyValuePair<IParametersManagerPort, string> pmPortModelInformation;
            string groupId;
            // Both data-source properties must be set before the panel is shown: unboxing a null
            // port/model value, or calling ToString on a null group id, throws.
            object portModelInformationPropertyValue = this.GetPropertyValue(DATA_SOURCE_PMPORT_MODELID);

            object parameterIdPropertyValue = this.GetPropertyValue(DATA_SOURCE_DATASET);
            IKernel gLKernel = this.GetPropertyValue("KERNEL") as IKernel;

            // Get the data
            pmPortModelInformation = (KeyValuePair<IParametersManagerPort, string>)portModelInformationPropertyValue;
            groupId = parameterIdPropertyValue.ToString();

            // Get the parameter to be monitored
            IModel theModel = pmPortModelInformation.Key.GetModel(pmPortModelInformation.Value.ToString());

            // Widgets are loaded before the child is built so that GetFilteredWidgets can find
            // descriptors for the group's subgroups.
            this.UpdateAvailableWidgetsListFrom(theModel, this.allAvailableWidgets, gLKernel);

            IGroup parameterGroup = theModel.GetGroup(groupId);
            // A null group takes SetNextChildToDisplay's else branch, which clears the cached
            // child and hides the tooltip.
            this.SetNextChildToDisplay(parameterGroup);
        }

        private void HidePanel()
        {
            this.HideNotificationControl();
        }

        /// <summary>
        /// Adds one descriptor per subgroup Id of the model's MonitoringWidgetList group, and does
        /// nothing if that group is missing. Ids already present are skipped, so repeated ShowPanel
        /// calls read each widget assembly once for this panel. Each new widget's assembly comes
        /// from WidgetAssemblyFile through the kernel's bin path, and its type from
        /// WidgetFullTypeName. Every attribute whose IsMonitoringMapping property is true becomes a
        /// WidgetMapping.
        /// </summary>
        private void UpdateAvailableWidgetsListFrom(IModel model, IDictionary<string, WidgetDescription> availableWidgets, IKernel theKernel)
        {
            IGroup widgetConfigurationsGroup = model.GetGroup("MonitoringWidgetList");
            if (widgetConfigurationsGroup != null)
            {
                foreach (IGroup currentWidgetConfigurationGroup in widgetConfigurationsGroup.GetSubgroups())
                {
                    string widgetDLLName;
                    string widgetClassName;
                    string widgetLabel;
                    WidgetDescription widgetDescriptor = new WidgetDescription();
                    if (availableWidgets.ContainsKey(currentWidgetConfigurationGroup.Id) == false)
                    {
                        Type widgetType;
                        widgetDLLName = currentWidgetConfigurationGroup.GetAttribute("WidgetAssemblyFile").AsString();
                        widgetClassName = currentWidgetConfigurationGroup.GetAttribute("WidgetFullTypeName").AsString();
                        widgetLabel = currentWidgetConfigurationGroup.GetAttribute("WidgetLabel").AsString();

                        string FullAbsolutePath = theKernel.GetFullAbsoluteBinPath(widgetDLLName);
                        widgetDescriptor.Id = currentWidgetConfigurationGroup.Id;
                        widgetDescriptor.Label = widgetLabel;

                        // Assembly.LoadFrom throws when the file cannot be loaded, and GetType
                        // returns null for a type name it does not find, so WidgetType can be
                        // null.
                        Assembly widgetDLLAssembly = Assembly.LoadFrom(FullAbsolutePath);

                        widgetType = widgetDLLAssembly.GetType(widgetClassName);
                        widgetDescriptor.WidgetType = widgetType;

                        Dictionary<string, IExtendedAttribute> attributes = currentWidgetConfigurationGroup.GetAttributes();

                        if (attributes != null)
                        {
                            // Gets the HWMappingList of widget
                            foreach(KeyValuePair<string, IExtendedAttribute> attr in attributes)
                            {
                                IExtendedAttribute currentAttribute = attr.Value;
                                IAttribute isMonitoringMapping = currentAttribute.GetProperty("IsMonitoringMapping");

                                // Attributes without the IsMonitoringMapping property, or with it
                                // false, are not mapped.
                                if (isMonitoringMapping != null && isMonitoringMapping.AsBoolean())
                                {
                                    WidgetMapping newMonitoringMapping = new WidgetMapping();
                                    newMonitoringMapping.PropertyName = attr.Key;

                                    // Hidden parameter return false if the variable is hidden

                                    if ("PSHidden".Equals(newMonitoringMapping.PropertyName))
                                    {
                                        // With HiddenElementType "Property", Attribute takes
                                        // HiddenElementName and Property takes this attribute's
                                        // value. With any other type, or with either property
                                        // missing, the value stays in Attribute, as it does for
                                        // ordinary mappings.
                                        IAttribute hiddenElementTypeAttribute = currentAttribute.GetProperty("HiddenElementType");
                                        IAttribute hiddenElementNameAttribute = currentAttribute.GetProperty("HiddenElementName");

                                        string currentAttributeObjectId = currentAttribute.AsString();

                                        if (hiddenElementTypeAttribute != null && hiddenElementNameAttribute != null)
                                        {
                                            if ("Property".Equals(hiddenElementTypeAttribute.AsString()))
                                            {
                                                string widgetObjectTypeId = hiddenElementNameAttribute.AsString();
                                                newMonitoringMapping.IsProperty = true;
                                                newMonitoringMapping.Attribute = widgetObjectTypeId;
                                                newMonitoringMapping.Property = currentAttributeObjectId;
                                            }
                                            else
                                            {
                                                newMonitoringMapping.Attribute = currentAttributeObjectId;
                                            }
                                        }
                                        else
                                        {
                                            newMonitoringMapping.Attribute = currentAttributeObjectId;
                                        }
                                    }
                                    else
                                    {
                                        newMonitoringMapping.Attribute = currentAttribute.AsString();
                                    }

                                    // Asigna la propiedad...
                                    widgetDescriptor.MappingList.Add(newMonitoringMapping);
                                }
                            }
                        }

                        // Keyed by subgroup Id, which GetFilteredWidgets later matches against a
                        // parameter group's subgroup Ids.
                        availableWidgets.Add(widgetDescriptor.Id, widgetDescriptor);
                    }
                }
            }
        }

        /// <summary>
        /// Returns, in subgroup order, the known descriptors whose Id matches a subgroup; unknown
        /// Ids are skipped. Example: subgroups "Gauge" and "Chart" with only "Gauge" loaded give
        /// one descriptor, and with none loaded the list is empty.
        /// </summary>
        private IList<WidgetDescription> GetFilteredWidgets(IGroup parameterGroup, IDictionary<string, WidgetDescription> widgetsToFilter)
        {
            IList<WidgetDescription> result = new List<WidgetDescription>();
            foreach (IGroup currentWidgetGroup in parameterGroup.GetSubgroups())
            {
                if (widgetsToFilter.ContainsKey(currentWidgetGroup.Id) == true)
                {
                    result.Add(widgetsToFilter[currentWidgetGroup.Id]);
                }
            }
            return result;
        }

        /// <summary>
        /// A group with at least one parameter replaces the cached child and shows the tooltip. A
        /// group with no parameters changes nothing. Only a context that is not an IGroup clears
        /// the cached child and hides the tooltip.
        /// </summary>
        public override void SetNextChildToDisplay(object context)
        {
            IList<WidgetDescription> targetWidgets;
            IParameter selectedParameterToMonitor;
            IGroup selectedParameterGroup = context as IGroup;
            if (selectedParameterGroup != null)
            {
                if (selectedParameterGroup.GetParameters().Count > 0)
                {
                    targetWidgets = this.GetFilteredWidgets(selectedParameterGroup, this.allAvailableWidgets);
                    selectedParameterToMonitor = selectedParameterGroup.GetParameters()[0];

                    this.CurrentCachedChild = new MonitoringDynamicPanelChild(selectedParameterToMonitor, targetWidgets, this.kernel);

                    this.ShowNotificationControl(selectedParameterToMonitor);
                }
            }
            else
            {
                this.CurrentCachedChild = null;
                this.HideNotificationControl();
            }
        }
        #endregion

        #region Notifications methods

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Each click while a child is cached adds one reference to its parameter, so two
            // clicks need two removals before the parameter leaves the active group.
            if (this.CurrentCachedChild != null)
            {
                this.notificationTooltip.Hide(this);
                this.AddActiveMonitoringParameter(((MonitoringDynamicPanelChild)this.CurrentCachedChild).CurrentParameter);
            }

            base.OnMouseClick(e);
        }

        protected override void OnChildClose(object child)
        {
            // Unlike SetPropertyValue, this uses the blocking Invoke, so the reference count is
            // already lowered when the calling thread carries on.
            if (this.InvokeRequired == true)
            {
                this.Invoke(
                    new MethodInvoker(
                        delegate()
                        {
                            this.OnChildClose(child);
                        }));
                 return;
            }

            // The reference is dropped before the base close handling runs.
            this.RemoveActiveMonitoringParameter(((MonitoringDynamicPanelChild)child).CurrentParameter);
            base.OnChildClose(child);
        }

        protected void ShowNotificationControl(IParameter selectedParameterToMonitor)
        {
            if (this.notificationTooltip != null)
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(MonitoringDynamicPanel));

                string parameterLabel = CommonUtils.BuildParameterLabel(selectedParameterToMonitor);
                if (!string.IsNullOrEmpty(parameterLabel))
                {
                    this.notificationTooltip.ToolTipTitle = parameterLabel;
                }
                // The resource text appears 5 pixels in from the panel's top-left corner and hides
                // itself after 5000 ms.
                this.notificationTooltip.Show(DeviceView.TabsPanel.MonitoringPanel.SubPanels.Properties.Resources.TOOLTIP_TEXT,
                    this, new Point(5, 5), 5000);
            }
        }

        private void HideNotificationControl()
        {
            if (this.notificationTooltip != null)
            {
                this.notificationTooltip.Hide(this);
            }
        }

        private void AddActiveMonitoringParameter(IParameter parameter)
        {
            this.AddOrRemoveActiveMonitoringParameter("ADD", parameter);
        }

        private void RemoveActiveMonitoringParameter(IParameter parameter)
        {
            this.AddOrRemoveActiveMonitoringParameter("REMOVE", parameter);
        }


        /// <summary>
        /// Keeps the active monitoring group and parameterReferencesCounter in step. Example: ADD
        /// on a parameter not in the group adds it with count 1, and a second ADD makes 2. Two
        /// REMOVEs then bring it to 0, which takes it out of both the group and the counter.
        /// Nothing happens when the port/model property is not a KeyValuePair of port and string.
        /// </summary>
        private void AddOrRemoveActiveMonitoringParameter(string operation, IParameter parameter)
        {
            object portModelInformationPropertyValue = this.GetPropertyValue(DATA_SOURCE_PMPORT_MODELID);
            if (portModelInformationPropertyValue != null && portModelInformationPropertyValue is KeyValuePair<IParametersManagerPort, string>)
            {
                // Retrieve model from port information
                KeyValuePair<IParametersManagerPort, string> portModelInformation = (KeyValuePair<IParametersManagerPort, string>)portModelInformationPropertyValue;
                IModel theModel = portModelInformation.Key.GetModel(portModelInformation.Value.ToString());

                object Obj = this.GetPropertyValue("KERNEL");

                IGroup activeParameterListGroup = theModel.GetGroup(MonitoringDynamicPanel.ACTIVE_MONITORING_GROUP);
                if (operation == "ADD")
                {
                    if (activeParameterListGroup.GetParameter(parameter.Id) == null)
                    {
                        activeParameterListGroup.AddParameter(parameter, parameter.Id);
                        this.parameterReferencesCounter.Add(parameter.Id, 1);
                    }
                    else
                    {
                        this.parameterReferencesCounter[parameter.Id] = this.parameterReferencesCounter[parameter.Id] + 1;
                    }
                }

                if (operation == "REMOVE")
                {
                    // REMOVE requires an earlier ADD for this Id, since the Dictionary indexer
                    // throws for a missing key.
                    this.parameterReferencesCounter[parameter.Id] = this.parameterReferencesCounter[parameter.Id] - 1;
                    if (this.parameterReferencesCounter[parameter.Id] == 0)
                    {
                        activeParameterListGroup.RemoveParameter(parameter.Id);
                        this.parameterReferencesCounter.Remove(parameter.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Only UNREGISTER_CLIENT acts: every MonitoringDynamicPanelChild whose parameter PMId
        /// equals uiOwner loses one reference to its parameter and is removed from Controls.
        /// </summary>
        private void UpdateWidgetsList(string operation, string uiOwner)
        {
            if (operation == MonitoringDynamicPanel.UNREGISTER_CLIENT)
            {
                // Matches are collected first and removed in a second loop, so Controls is not
                // changed while it is being enumerated.
                List<MonitoringDynamicPanelChild> lRemovers = new List<MonitoringDynamicPanelChild>();
                foreach (Control child in this.Controls)
                {
                    if (child is MonitoringDynamicPanelChild)
                    {
                        MonitoringDynamicPanelChild realChild = (MonitoringDynamicPanelChild)child;

                        if (realChild.CurrentParameter.PMId == uiOwner)
                        {
                            lRemovers.Add(realChild);
                            AddOrRemoveActiveMonitoringParameter("REMOVE", realChild.CurrentParameter);
                        }
                    }
                }

                foreach (MonitoringDynamicPanelChild child in lRemovers)
                {
                    this.Controls.Remove(child);
                }

                lRemovers.Clear();
            }
        }

        /// <summary>
        /// Lays children out in rows from (5,5), each followed by a 5-pixel gap. Example: on a
        /// 300-pixel panel with 100-pixel children, the first child sits at x 5 and the next at x
        /// 110. Then 215 + 105 exceeds 300, so the layout wraps to x 5.
        /// </summary>
        private void arrangeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AutoScroll = false;
            int heightnpixel = 0;
            int xstart = 5;
            int ystart = 5;

            // Creates a copy of the widget list and inverts it
            Control[] controls = new Control[this.Controls.Count];
            this.Controls.CopyTo(controls, 0);
            // The copy fixes the order while locations change, and reversing it places the last
            // control in Controls first.
            Array.Reverse(controls);


            foreach (Control child in controls)
            {
                int nPixelWidth =  child.Width + 5;
                int nPixelHeight = child.Height + 5;

                // heightnpixel is never reset, so each row advances by the tallest child seen so
                // far, not only in that row.
                if (nPixelHeight > heightnpixel) heightnpixel = nPixelHeight;

                child.Location = new Point(xstart,ystart);

                xstart += nPixelWidth;

                // The wrap test runs after placing a child and uses that child's width as the
                // guess for the next one.
                if (xstart + nPixelWidth > this.Width)
                {
                    xstart = 5;
                    ystart+=heightnpixel;
                }
            }

            this.AutoScroll = true;
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool isOverWidget = false;
            foreach (Control widget in Controls)
            {
                if (widget.Bounds.Contains(this.PointToClient(Control.MousePosition)))
                    isOverWidget = true;
            }

            // The menu opens only over empty background: it is cancelled when there are no
            // controls or when the mouse, mapped into client coordinates, lies inside any
            // control's bounds.
            e.Cancel = this.Controls.Count <= 0 || isOverWidget;
        }

        /// <summary>
        /// Each child loses one reference and is closed through base.OnChildClose, bypassing this
        /// class's override so the reference is not dropped twice. The loop runs over a copy of
        /// Controls and casts every control in it to MonitoringDynamicPanelChild.
        /// </summary>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control[] controls = new Control[this.Controls.Count];
            
            this.Controls.CopyTo(controls, 0);

            foreach (MonitoringDynamicPanelChild child in controls)
            {
                if (child != null && child.CurrentParameter != null)
                {
                    this.RemoveActiveMonitoringParameter(child.CurrentParameter);
                    base.OnChildClose(child);
                }
            }
        }

        #endregion 

#endregion
    }
}
