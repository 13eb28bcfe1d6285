/*
 * Closes monitoring children for selected parameters when the RMPM group's Visibility attribute
 * turns "False". BuildLayout must run first. It reads the KERNEL property, finds the extra-data
 * parameter manager, subscribes to that Visibility attribute and looks up the Synchronized
 * attribute, then builds the base layout. The handler walks the child controls, closing children
 * whose parameter is in the device model's removal group and calling ShowNotificationControl for
 * the rest. Property updates are moved onto the UI thread, and Dispose detaches the handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using GUILibrary.Panels;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    /// <summary>
    /// The kernel and attributes stay null until BuildLayout runs with a usable KERNEL property, so
    /// no visibility handling exists before then.
    /// </summary>
    public class ATH2xxDriveV1MonitoringPanel : MonitoringDynamicPanel
    {
        #region constants
        private const string DATA_SOURCE_PMPORT_MODELID = "DATA_SOURCE_PMPORT_MODELID";
        private const string SHOW_DYNAMIC_PANEL = "SHOW_DYNAMIC_PANEL";
        //ExtraData PM for isolator and drive
        private const string extraDataPMFullId = @"ATH2xx#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
        //RMPM Group
        const string RmpmGroupPath = @"MDL#ExtraDataPM|GRP#Monitoring|GRP#Monitoring.TVMonitoring|GRP#Monitoring.TVMonitoring.ATH2xxNode|GRP#Monitoring.TVMonitoring.DeviceParametersNode|GRP#Monitoring.TVMonitoring.RMPM";
        #endregion
        #region fileds

        private ParametersManagerBrick extraDataParametersManager;

        private const string MODEL_PATH = @"ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private IKernel kernel;
        private IAttribute attribRmpmVisibility;
        //Paths for Synchronized
        private const string SYSTEM_EXTRA_PATH = @"#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string SYNCHRONIZED_PATH = @"|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private IAttribute synchronizedAttribute;
        #endregion
        public ATH2xxDriveV1MonitoringPanel():base()
        {
        }

        public override void BuildLayout(string context)
        {
            #region attribute recalles
            // If KERNEL is unset or not an IKernel, every lookup is skipped and only the base
            // layout is built.
            kernel = GetPropertyValue("KERNEL") as IKernel;
            if (kernel != null)
            {
                extraDataParametersManager = kernel.ElementsProvider.GetElement(extraDataPMFullId) as ParametersManagerBrick;
                //RMPMGroup Visibility
                IGroup group =extraDataParametersManager?.GetElement(RmpmGroupPath) as IGroup;
                    // Each step of this null-conditional chain can fail, leaving the attribute
                    // null and the handler unsubscribed.
                    attribRmpmVisibility = group?.GetAttribute("Visibility");
                if (attribRmpmVisibility != null)
                {
                    attribRmpmVisibility.ValueChanged += AttribRmpmVisibility_ValueChanged;

                }
                // For a DomainId of "D1" the path begins
                // "D1#SystemDeviceModule#SystemDeviceModule.CD.ExtraData..." and ends
                // "...|PRM#Synchronized|ATB#value".
                string path =
                    kernel.DomainId + SYSTEM_EXTRA_PATH + SYNCHRONIZED_PATH;
                synchronizedAttribute = ElementPath.GetAttribute(path, kernel);

            }
            #endregion
            base.BuildLayout(context);
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (this.InvokeRequired)
            {
                // Re-enters this method on the control's thread and returns, so the checks below
                // run only on that thread.
                this.Invoke(new MethodInvoker(() => this.SetPropertyValue(propertyName, propertyValue)));
                return;
            }

            // This property's value must be a bool, or the cast throws; a true request is dropped
            // while no data source model id is set.
            if (propertyName == SHOW_DYNAMIC_PANEL && (bool)propertyValue)
            {
                if (GetPropertyValue(DATA_SOURCE_PMPORT_MODELID) == null)
                    return;
            }
            base.SetPropertyValue(propertyName, propertyValue);
        }
        private void AttribRmpmVisibility_ValueChanged(object sender, IAttribute attribute)
        {
            // Only the exact string "False" acts; "True", "false" or any other value leaves the
            // children untouched.
            if (attribute.AsString() == "False")
            {
                RemoveRMPMParameter();
            }
        }


        #region private methods
        /// <summary>
        /// RMPMDevice Parameters聚合器，聚合需隐藏的Parameter，从而控制panel创建
        /// </summary>
        private void RemoveRMPMParameter()
        {
            // Holds the children that match a parameter to be hidden; they are closed only after the
            // loop, since closing them changes Controls while it is being enumerated.
            List<object> controlToBeRemoved = new List<object>();
            IList<IParameter> parametersToBeRemoved = null;

            if (kernel != null)
            {
                IModel model = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH)?.GetModel("DeviceParameters");
                // With no kernel, model or removal group this stays null, so no child is closed
                // and every child gets ShowNotificationControl.
                parametersToBeRemoved = model?.GetGroup("RemoveMonitoringParametersGroup")?.GetParameters();
            }

            foreach (var control in Controls)
            {
                if (control is MonitoringDynamicPanelChild)
                {
                    // The match uses the list's Contains, so a child is closed only if its
                    // CurrentParameter equals an entry in the removal group.
                    if ((parametersToBeRemoved != null) && parametersToBeRemoved.Contains((control as MonitoringDynamicPanelChild).CurrentParameter))
                    {
                        controlToBeRemoved.Add(control);
                    }
                    else
                    {
                        ShowNotificationControl((control as MonitoringDynamicPanelChild).CurrentParameter);
                    }
                }
            }
            foreach (var childToClose in controlToBeRemoved)
                OnChildClose(childToClose);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (attribRmpmVisibility != null)
            {
                // Detaching stops the attribute from calling back into a disposed panel and from
                // keeping it referenced.
                attribRmpmVisibility.ValueChanged -= AttribRmpmVisibility_ValueChanged;
            }
            base.Dispose(disposing);
        }
    }
}
