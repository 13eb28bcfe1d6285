/*
 * Provides the shared base for the AtvLogic transfer services. The constructor takes the owning
 * device brick and keeps its protocols manager. It loads the "DeviceParameters" model when a
 * parameters manager exists, and it builds an XML document with an OnProgress element carrying
 * title and percent attributes. Connect and Disconnect change a connection-status attribute, which
 * GetConnectedAttribute resolves once from the system device module's parameter model and caches.
 * Both touch that attribute only when DeviceModel is non-null; otherwise Connect shows an error
 * dialog and Disconnect does nothing.
 */
using System;
using System.ComponentModel;
using ArchitectureLayer.Services;
using AtvLogicComFmk;
using AtvLogicDeviceServices.Properties;
using DD.FM.Architecture;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;



namespace AtvLogicDeviceServices.Common
{
    /// <summary>
    /// Class containing common parts of the uploading and downloading drive service
    /// </summary>
    public abstract class AtvLogicTransferService : SynchronousService
    {
        /// <summary>
        /// Format string whose {0} is filled with kernel.DomainId in Connect; for a domain id D1 it
        /// yields D1#FunctionModule#FunctionModule.DD.UserFunctions, the path of the brick used to
        /// show the error dialogs.
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Resource manager keyed on the Resources type, handed to subclasses through the Resources
        /// property.
        /// </summary>
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(Resources));

        #region members

        /// <summary>
        /// Names of the two attributes the constructor appends to the OnProgress element.
        /// </summary>
        private const string _TITLE_ATTRIBUTE_NAME = "title";
        private const string _PERCENT_ATTRIBUTE_NAME = "percent";

        private readonly IModel deviceModel;
        private readonly IDeviceBrick deviceToUpload;
        private readonly IProtocolsManagerPort protocolsManager;

        private byte localAddress;

        protected const byte ReviceAddress = 1;

        /// <summary>
        /// Cache filled by GetConnectedAttribute on first use; Connect and Disconnect read this
        /// field directly after calling it, so that call has to come first.
        /// </summary>
        private IAttribute connectionStatus;
        private System.Xml.XmlElement onProgressElement;

        /// <summary>
        /// Owner of onProgressElement; its attributes must be created by this same document before
        /// they can be appended to that element.
        /// </summary>
        private System.Xml.XmlDocument progressDocument;

        #endregion

        #region properties

        protected IModel DeviceModel => deviceModel;

        protected IDeviceBrick DeviceToUpload => deviceToUpload;

        protected IProtocolsManagerPort ProtocolsManager => protocolsManager;

        protected byte LocalAdress => localAddress;

        protected ComponentResourceManager Resources => resources;

        #endregion

        #region public methods

        protected AtvLogicTransferService(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            // The owning brick serves both as the service owner given to the base and as the
            // device whose protocols manager and parameters are read.
            deviceToUpload = serviceOwner;

            protocolsManager = deviceToUpload.ProtocolsManager;

            // Without a parameters manager deviceModel stays null, so Connect shows an error
            // dialog instead of changing the connection attribute, and Disconnect does nothing.
            if (deviceToUpload.ParametersManager != null)
            {
                deviceModel = deviceToUpload.ParametersManager.GetModel("DeviceParameters");
            }

            // Builds a root OnProgress element whose title and percent attributes start empty.
            progressDocument = new System.Xml.XmlDocument();

            onProgressElement = progressDocument.CreateElement("OnProgress");
            progressDocument.AppendChild(onProgressElement);

            var titleAttribute = progressDocument.CreateAttribute(_TITLE_ATTRIBUTE_NAME);
            onProgressElement.Attributes.Append(titleAttribute);

            var percentAttribute = progressDocument.CreateAttribute(_PERCENT_ATTRIBUTE_NAME);
            onProgressElement.Attributes.Append(percentAttribute);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Resolves the connection-status attribute only while the cache is null; later calls
        /// return the same attribute without another lookup.
        /// </summary>
        private IAttribute GetConnectedAttribute()
        {
            if (connectionStatus == null)
            {
                // Path to the system device module's parameter model in the current domain; the
                // second path then picks the value attribute of the ConnexionStatus parameter
                // inside that model.
                var pathToModuleRuleBrick = kernel.DomainId +
                                            "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
                var pathToConnectionAttribute =
                    "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";

                var parametersBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(pathToModuleRuleBrick);
                // The cast throws InvalidCastException if the element found is not an IAttribute.
                connectionStatus = (IAttribute) parametersBrick.GetElement(pathToConnectionAttribute);
            }
            return connectionStatus;
        }

        /// <summary>
        /// Writes the given ConnectBehavior code into the attribute, passing this service along
        /// with the new value.
        /// </summary>
        private void SwitchToConnectionState(IAttribute connectedAtt, uint state)
        {
            connectedAtt.ChangeFrom(this, state);
        }

        /// <summary>
        /// Change state of the connection attribute and display an error dialog box when the connection fails
        /// </summary>
        /// <returns>True if the connection succeeded here (not at protocol level) - return false otherwise !!!</returns>
        protected bool Connect()
        {
            var connectionSucceded = false;

            var functionManagerBrick =
                kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(
                    string.Format(cFunctionManagerBrickPath, kernel.DomainId));

            //Change state of connection attribute only if we have a DeviceModel
            if (DeviceModel != null)
            {
                // Resolving here also fills connectionStatus, which the branches below use; both
                // names refer to the same attribute.
                var connectedAtt = GetConnectedAttribute();

                //To set related parameter if the connection is in progress
                SwitchToConnectionState(connectedAtt, (uint) ConnectBehavior.ConnectionInProgress);


                if (connectionSucceded)
                {
                    //Connection succeed
                    SwitchToConnectionState(connectionStatus, (uint) ConnectBehavior.Connected);
                }
                else
                {
                    //Connection failed
                    SwitchToConnectionState(connectionStatus, (uint) ConnectBehavior.NotConnected);

                    // The dialog is shown only when the function manager brick was found; with a
                    // device model present the borderless variant is used.
                    if (functionManagerBrick != null)
                    {
                        functionManagerBrick.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel",
                            new object[] { "Error1001" });
                    }
                }
            }
            else
            {
                // No device model: the attribute is left as it is and the bordered dialog is shown
                // with the same Error1001 argument.
                if (functionManagerBrick != null)
                {
                    functionManagerBrick.DisplayComplexDialogBox("ErrorMessageDisplayPanel",
                        new object[] { "Error1001" });
                }
            }

            return connectionSucceded;
        }

        /// <summary>
        /// Change state of the connection attribute
        /// </summary>
        protected void Disconnect()
        {
            if (DeviceModel != null)
            {
                // Called for its side effect of filling connectionStatus, which the next two lines
                // read.
                GetConnectedAttribute();

                //To set related parameter if the connection is in progress
                SwitchToConnectionState(connectionStatus, (uint) ConnectBehavior.EndConnectionInProgress);
                // The attribute passes through EndConnectionInProgress before settling on
                // NotConnected.
                SwitchToConnectionState(connectionStatus, (uint) ConnectBehavior.NotConnected);
            }
        }

        #endregion
    }
}
