using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ArchitectureLayer.Architecture;
using ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping;
using GUILibraryInterfaces.BaseClassContainer;
using ParametersManager.Architecture;

namespace ExtGUILibrary.Panels
{
    /// <summary>
    /// Panel holding a parameters grid. Its configuration names the parameters manager and the model
    /// whose "Columns" configuration gives the columns; the HMI sets the data source
    /// (DATA_SOURCE_PMPORT_MODELID, a port and model id), the data set shown (DATA_SOURCE_DATASET) and whether the
    /// device is synchronized (SYNCHRONIZED_STATE: an edit then goes into the drive too).
    /// </summary>
    public class GridPanel : PanelContainer
    {
        private const string _DATA_SOURCE_PMPORT_MODELID = "DATA_SOURCE_PMPORT_MODELID";
        private const string _DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";
        private const string _KERNEL = "KERNEL";
        private const string _SYNCHRONIZED_STATE = "SYNCHRONIZED_STATE";

        protected ExtPSGridGrouping psGrid1;

        public GridPanel()
        {
            psGrid1 = new ExtPSGridGrouping();
            psGrid1.Dock = DockStyle.Fill;
            psGrid1.BeforeStateTransition += OnBeforeStateTransition;
            psGrid1.AfterStateTransition += OnAfterStateTransition;
            Controls.Add(psGrid1);
        }

        public ExtPSGridGrouping Grid
        {
            get { return psGrid1; }
        }

        public override void SetKernel(IKernel kernel)
        {
            base.SetKernel(kernel);
            psGrid1.SetKernel(kernel);
        }

        /// <summary>
        /// Reads the columns model: &lt;ParameterManagerPortId value="..."/&gt; and &lt;Model id="..."&gt;,
        /// loaded into that port when it does not hold it yet.
        /// </summary>
        public override void SetConfiguration(string buffer)
        {
            base.SetConfiguration(buffer);
            if (string.IsNullOrEmpty(buffer) || kernel == null)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(buffer);
            XmlElement portElement = doc.GetElementsByTagName("ParameterManagerPortId").Count > 0 ? (XmlElement)doc.GetElementsByTagName("ParameterManagerPortId")[0] : null;
            XmlElement modelElement = doc.GetElementsByTagName("Model").Count > 0 ? (XmlElement)doc.GetElementsByTagName("Model")[0] : null;
            if (portElement == null || modelElement == null)
            {
                return;
            }
            foreach (ParametersManagerBrick pm in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
            {
                if (pm.parameterManagerPort.PMId == portElement.GetAttribute("value"))
                {
                    string modelId = modelElement.GetAttribute("id");
                    if (pm.parameterManagerPort.GetModel(modelId) == null)
                    {
                        pm.parameterManagerPort.LoadModelFromResource(modelElement.OuterXml, null);
                    }
                    psGrid1.SetConfigurationPM(pm.parameterManagerPort, modelId);
                    break;
                }
            }
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
            if (propertyName == _KERNEL)
            {
                SetKernel((IKernel)propertyValue);
            }
            UpdateGrid(propertyName, propertyValue);
        }

        public override bool UpdatePropertyValue(string propertyName, object propertyValue)
        {
            return UpdateGrid(propertyName, propertyValue) || base.UpdatePropertyValue(propertyName, propertyValue);
        }

        private bool UpdateGrid(string propertyName, object propertyValue)
        {
            if (propertyName == _DATA_SOURCE_PMPORT_MODELID && propertyValue != null)
            {
                KeyValuePair<IParametersManagerPort, string> portModel = (KeyValuePair<IParametersManagerPort, string>)propertyValue;
                psGrid1.SetDataSourcePM(portModel.Key, portModel.Value);
                return true;
            }
            if (propertyName == _DATA_SOURCE_DATASET)
            {
                psGrid1.SelectDisplayedData((string)propertyValue);
                return true;
            }
            if (propertyName == _SYNCHRONIZED_STATE)
            {
                psGrid1.Synchronized = (bool)propertyValue;
                return true;
            }
            return false;
        }

        /// <summary>A cell is about to enter or leave a state; setting Cancel keeps it from entering.</summary>
        protected virtual void OnBeforeStateTransition(object sender, StateTransitionEventArgs e)
        {
        }

        /// <summary>A cell has entered or left a state.</summary>
        protected virtual void OnAfterStateTransition(object sender, StateTransitionEventArgs e)
        {
        }
    }
}
