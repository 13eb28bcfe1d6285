using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;

namespace ATV320SystemServices.ControlParametersServices
{
    /// <summary>
    /// Returns one string: control-parameter XML from the sub-service, from the stored model
    /// attribute, or from the built-in template. On an error it returns an empty string.
    /// </summary>
    [DefaultService(true)]
    internal class GetControlParameters : InputService
    {
        //Service identifier string
        private const string ServiceId = "GetControlParameters";
        private SystemDeviceBrick systemDevice = null;
        private const string GET_INSTANCE_SUB_SERVICE = "GetCurrentControlParameters";

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="serviceOwner">Element that is exposing the service interface</param>
        public GetControlParameters(DeviceBrick serviceOwner): base(ServiceId, serviceOwner)
        {
            systemDevice = serviceOwner as SystemDeviceBrick;
        }

        /// <summary>
        /// Decode parameters
        /// This operation is a pure virtual operation defined in DeclarativeInputService.
        /// </summary>
        /// <param name="parameters">Array that contain the input parameters</param>
        /// <returns>Array that contain the input parameters</returns>
        protected override object[] DecodeParameters(object[] parameters)
        {
            return parameters;
        }

        /// <summary>
        /// Execute service request
        /// This operation is a pure virtual operation defined in DeclarativeInputService.
        /// </summary>
        /// <param name="parameters">Array that contain the input parameters</param>
        /// <returns>Array that contain the resulting parameters</returns>
        protected override object[] ExecuteService(object[] parameters)
        {
            IServicesManager servicesManager = this.kernel.ServicesManager;
            object[] resultingParams;
            // The template uses {0} for the device name only; the address mode follows
            // DHCPEnabled, and the Ethernet mode is left empty like the addresses.
            string cetControlParametersXML = "<?xml version='1.0' encoding='UTF-8'?>" +
                                                           "<CetControlParameters xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'" +
                                                           " xsi:noNamespaceSchemaLocation='CetControlParameter.xsd'>" +
                                                           "<ParameterGroup " +
                                                           " id='EthernetParameters' " +
                                                           " lockedForChanges='true'> " +
                                                           "<Parameter id='IPAddress' lockedForChanges='true' value=''/>" +
                                                           "<Parameter id='GatewayAddress' lockedForChanges='true' value=''/>" +
                                                           "<Parameter id='Subnet' lockedForChanges='true' value=''/>" +
                                                           "<Parameter id='DHCPEnabled' lockedForChanges='true' value='true'/>" +
                                                           "<Parameter id='DeviceName' lockedForChanges='true' value='{0}'/>" +
                                                           "<Parameter id='AddressMode' lockedForChanges='true' value='DHCP'/>" +
                                                           "<Parameter id='EtherNetMode' lockedForChanges='true' value=''/>" +
                                                           "</ParameterGroup>" +
                                                           "</CetControlParameters>";

            try
            {
                string fullDeviceNamePath = "MDL#Environment|CFG#ProjectInformation|ATB#DtmTag";
                if (systemDevice != null)
                {
                    IAttribute deviceName = systemDevice.extraDataParametersManager.GetAttribute(fullDeviceNamePath);
                    // When the attribute is missing the template is not formatted and keeps its
                    // literal "{0}" placeholder.
                    if (deviceName != null)
                    {
                        const int BOOTP_NAME_MAX_CHARACTERS = (16);
                        string EthernetDeviceName = deviceName.AsString();
                        // Names are cut to 16 characters, so a 20-character tag keeps only its
                        // first 16.
                        if (!string.IsNullOrEmpty(EthernetDeviceName) && EthernetDeviceName.Length > BOOTP_NAME_MAX_CHARACTERS)
                        {
                            EthernetDeviceName = EthernetDeviceName.Remove(BOOTP_NAME_MAX_CHARACTERS);
                        }
                        cetControlParametersXML = String.Format(cetControlParametersXML, EthernetDeviceName);
                    }
                }
                else
                {
                    cetControlParametersXML = String.Format(cetControlParametersXML, "");
                }

                //Check if the new modular implementation is found to extract the control parameters and then do the required paramter mapping.
                if (servicesManager.SynchronousServiceRegistered(GET_INSTANCE_SUB_SERVICE))
                {
                    // When the sub-service is registered, its result replaces the formatted
                    // template entirely.
                    resultingParams = servicesManager.ExecuteInternalService(GET_INSTANCE_SUB_SERVICE, parameters);
                }
                else
                {
                    string path = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";

                    // Kernel used must be initialized. This is not the case at start of Service Mode.
                    // So we must get the kernel from the instance of the service itself instead of in the application singleton.
                    if (this.kernel != null && this.kernel.DomainId != null)
                    {
                        string extraDataCDModel = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
                        string extraDataCDModelFullPath = this.kernel.DomainId + extraDataCDModel;
                        ParametersManagerBrick igbtTemperatureParameterLog = this.kernel.ElementsProvider.GetElement(extraDataCDModelFullPath) as ParametersManagerBrick;
                        if (igbtTemperatureParameterLog != null)
                        {
                            IAttribute parameterAttribute = igbtTemperatureParameterLog.GetElement(path) as IAttribute;
                            // A stored, non-empty attribute value replaces the template, and the
                            // formatted device name is then discarded.
                            if (parameterAttribute != null && !string.IsNullOrEmpty(parameterAttribute.AsString()))
                            {
                                cetControlParametersXML = parameterAttribute.AsString();
                            }
                        }
                        resultingParams = new object[] { cetControlParametersXML };
                    }
                    else
                    {
                        resultingParams = new object[] { cetControlParametersXML };
                    }
                }
            }
            catch (Exception e)
            {
                // Reaching here requires a kernel; if the kernel itself is null this handler
                // throws again.
                this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, "Error occured while getting control parameters data.\r\nMessage:" + e.Message);
                resultingParams = new object[] { "" };
            }

            return resultingParams;
        }

        /// <summary>
        /// Encode result
        /// This operation is a pure virtual operation defined in DeclarativeInputService.
        /// </summary>
        /// <param name="parameters">Array that contain the resulting parameters</param>
        /// <returns>Array that contain the resulting parameters</returns>
        protected override object[] EncodeResult(object[] parameters)
        {
            return parameters;
        }
    }
}
