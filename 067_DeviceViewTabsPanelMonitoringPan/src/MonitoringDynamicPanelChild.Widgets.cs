using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.LinkerWidgetToPM;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    public partial class MonitoringDynamicPanelChild
    {
        /// <summary>
        /// Builds one widget per allowed widget description, offered in the view combo, and links
        /// each mapping of a widget to the attribute of the displayed parameter it names: a widget
        /// property ("PSValue" -> ATB#Value, or an attribute's property when IsProperty), or the
        /// child's own PSHidden.
        /// </summary>
        private void InitializeComponent2(IParameter parameterToDisplay, IList<WidgetDescription> allowedWidgets, IKernel kernel)
        {
            this.CaptionTitle = CommonUtils.BuildParameterLabel(parameterToDisplay);
            this.m_ExecuteInternalService = kernel.ServicesManager.ExecuteInternalService;
            this.linker = new Linker.Linker(this, kernel);

            this.cmbView.Items.Clear();
            foreach (WidgetDescription widgetDescription in allowedWidgets)
            {
                if (widgetDescription.WidgetType == null)
                {
                    continue;
                }
                Control widget = (Control)Activator.CreateInstance(widgetDescription.WidgetType);
                widget.Visible = false;
                this.pnContainer.Controls.Add(widget);

                // A widget panel holds one PS widget, which takes the values; else the panel does.
                IWidgetControl widgetControl = this.CountPS3WidgetFrom(widget) == 1 ? this.GetPS3WidgetFrom(widget) : widget as IWidgetControl;
                foreach (WidgetMapping mapping in widgetDescription.MappingList)
                {
                    string attributeId = "ATB#" + mapping.Attribute + (mapping.IsProperty ? "|PPT#" + mapping.Property : string.Empty);
                    string path = this.BuildCompletePath(parameterToDisplay, attributeId);
                    RegisteredBaseItem item;
                    if (mapping.PropertyName == _PSHIDDEN_PROPERTY_NAME || widgetControl == null)
                    {
                        item = new RegisteredBaseItem();
                    }
                    else
                    {
                        item = new RegisteredItem { Widget = widgetControl };
                        if (!mapping.IsProperty)
                        {
                            item.RelatedAttribute = ElementPath.GetAttribute(path, kernel);
                        }
                    }
                    item.PsPropertyName = mapping.PropertyName;
                    this.linker.RegisterLink(item, path);
                }

                this.cmbView.Items.Add(new CmbViewItem { Label = widgetDescription.Label, Widget = widget });
            }

            if (this.cmbView.Items.Count > 0)
            {
                this.cmbView.SelectedIndex = 0;
            }
        }
    }
}
