/*
 * Loads a flat grid presenter's configuration. The panel id is used to fetch the panel's XML
 * configuration from the GUI manager element. That XML yields a parameters manager port id and a
 * Model element. The matching parameters manager brick loads the model XML, and the model fetched
 * back by id is passed to LoadConfiguration for subclasses to apply. InitializePresenter drives
 * SetConfiguration, which drives SetConfigurationPM, and each step quietly stops when something it
 * needs is missing.
 */
using System.Xml;
using GUIManager.Architecture;
using GUIManager.Common;
using GUILibraryInterfaces.UIPresenter;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;

using KernelInterfaces.Techno;

using System;

namespace CommonFmkBusinessLib.FlatGrid
{
    public abstract class FlatGridBusinessPresenter : FunctionalBusinessPresenter
    {
        /// <summary>
        /// Appended to the kernel's DomainId to form the full element key of the GUI manager brick.
        /// </summary>
        private const string GuiModuleElementId = "#GUIModule#GUIModule.CD.GUIManager";

        public override bool InitializePresenter(string panelId)
        {
            bool isOk = true;
            // Returns false, leaving configuration untouched, when the brick is absent or when the
            // panel data or its configuration string is null or empty.
            var guiManBrick = kernel.ElementsProvider.GetElement<GUIManagerBrick>(kernel.DomainId + GuiModuleElementId);

            // Get the configuration of the panel
            if (guiManBrick != null)
            {
                var panelData = guiManBrick.GetPanelData(panelId);
                if (panelData != null && !string.IsNullOrEmpty(panelData.Configuration))
                {
                    this.SetConfiguration(panelData.Configuration);
                    isOk = true;
                }
                else
                {
                    isOk = false;
                }
            }
            else
            {
                isOk = false;
            }

            return isOk;
        }

        public void SetConfiguration(string buffer)
        {
            string parameterManagerPortId = null;
            string modelId = null;
            string modelXmlString = null;

            // With no resolver, external entities and DTDs are not fetched while the panel buffer
            // is parsed.
            var xmlDoc = new XmlDocument { XmlResolver = null };

            if (!string.IsNullOrEmpty(buffer) && !xmlDoc.Equals(string.Empty))
            {
                xmlDoc.InnerXml = buffer;
                // Only the first ParameterManagerPortId element counts, and its value attribute is
                // the port id: <ParameterManagerPortId value="PM1"/> gives "PM1".
                XmlNodeList xmlParameterManagerPortNodeList = xmlDoc.GetElementsByTagName("ParameterManagerPortId");
                if (xmlParameterManagerPortNodeList.Count > 0)
                {
                    var attributes = xmlParameterManagerPortNodeList[0].Attributes;
                    if (attributes != null)
                    {
                        var xmlAttribute = attributes["value"];
                        if (xmlAttribute != null)
                        {
                            parameterManagerPortId = xmlAttribute.Value;
                        }
                    }
                }

                XmlNodeList xmlModelNodeList = xmlDoc.GetElementsByTagName("Model");
                if (xmlModelNodeList.Count > 0)
                {
                    var attributes = xmlModelNodeList[0].Attributes;
                    if (attributes != null)
                    {
                        var xmlAttribute = attributes["id"];
                        if (xmlAttribute != null)
                        {
                            modelId = xmlAttribute.Value;
                        }
                    }

                    // The whole first Model element, tags included, is kept as text so the port
                    // can load it as a resource.
                    modelXmlString = xmlModelNodeList[0].OuterXml;
                }
            }

            // Nothing is loaded unless the port id, the model id and the model XML were all found.
            if (parameterManagerPortId != null && modelId != null && !string.IsNullOrEmpty(modelXmlString))
            {
                IParametersManagerPort paramManagerPort = null;
                var paramManagerBricks = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
                // The first brick whose port PMId equals the configured id is used, and any later
                // brick with the same id is ignored.
                foreach (ParametersManagerBrick currParamManagerBrick in paramManagerBricks)
                {
                    if (currParamManagerBrick.parameterManagerPort.PMId == parameterManagerPortId)
                    {
                        paramManagerPort = currParamManagerBrick.parameterManagerPort;
                        break;
                    }
                }

                if (paramManagerPort != null)
                {
                    // The model has to be loaded into the port first so that SetConfigurationPM
                    // can look it up by id.
                    paramManagerPort.LoadModelFromResource(modelXmlString, null);
                    this.SetConfigurationPM(paramManagerPort, modelId);
                }
            }
        }

        public bool SetConfigurationPM(IParametersManagerPort paramManagerPort, string modelId)
        {
            var result = false;
            if (paramManagerPort != null)
            {
                // A null model, such as for an id missing from the loaded XML, skips
                // LoadConfiguration.
                var model = paramManagerPort.GetModel(modelId);
                if (model != null)
                {
                    this.LoadConfiguration(model);
                }
            }

            return result;
        }

        /// <summary>
        /// Hook for subclasses to read the loaded model; it does nothing here.
        /// </summary>
        public virtual void LoadConfiguration(IModel model)
        {
        }

        /// <summary>
        /// Holds no resources of its own to free, so it always reports success.
        /// </summary>
        public override bool ReleasePresenter()
        {
            return true;
        }

        public abstract override UiResponseMessage TreatCurrentRequest(UiRequestMessage request);
    }
}
