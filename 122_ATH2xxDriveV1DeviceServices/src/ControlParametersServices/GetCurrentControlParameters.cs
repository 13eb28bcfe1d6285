/*
 * Builds the drive's current control parameters as an XML document, stores it in the system
 * device's control parameters attribute and returns it. ExecuteService first checks that the card
 * type in the RAM configuration of the Ethernet parameters model is one of three Ethernet kinds.
 * It then keeps that RAM configuration in a field, which every later parameter read depends on, so
 * that field must be set before any values are read. The address, mask and gateway octets, the
 * address mode and the Ethernet mode come from that configuration, and the device name comes from
 * the system device model. The XML pairs these values with lock flags from a stored Ethernet
 * fragment and then appends a stored user fragment.
 */
using ArchitectureLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using RENLAVO.SysDev.System;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Xml;

namespace ATH2xxDriveV1DeviceServices.ControlParametersServices
{
    [DefaultServiceAttribute(true)]
    public class GetCurrentControlParameters : InputService
    {
        private const string ServiceId = "GetCurrentControlParameters";
        /// <summary>
        /// Name of the attribute that holds a parameter's value; it is used both for the card type
        /// and for each Ethernet parameter read.
        /// </summary>
        private const string VALUE = "Value";
        /// <summary>
        /// Set on each ExecuteService call and read by ReadParmeterFromModel; while it is null,
        /// every parameter read returns an empty string.
        /// </summary>
        private IConfiguration ethernetIpRamConfiguration = null;
        private DeviceBrick _deviceBrick = null;
        public GetCurrentControlParameters(DeviceBrick serviceOwner) : base(ServiceId, serviceOwner)
        {
            this._deviceBrick = serviceOwner;
        }
        /// <summary>
        /// Parameters and results pass through unchanged; ExecuteService does not read its input.
        /// </summary>
        protected override object[] DecodeParameters(object[] parameters)
        {
            return parameters;
        }

        protected override object[] EncodeResult(object[] parameters)
        {
            return parameters;
        }

        /// <summary>
        /// Returns a one-element array holding the XML text only when every step succeeds and the
        /// control parameters attribute was updated with it; otherwise the element is an empty
        /// string. A missing model, configuration, card, XML or attribute leaves the attribute
        /// untouched.
        /// </summary>
        protected override object[] ExecuteService(object[] parameters)
        {
            object[] result = { string.Empty };
            bool isEthernetOptionCardPresent =  IsEthernetOptionCardPresent();
            // Must run before ReadParametersForControlParameters, because ReadParmeterFromModel
            // reads the field this call sets.
            ethernetIpRamConfiguration = GetEthernetIPRamConfiguration();
            if (ethernetIpRamConfiguration != null && isEthernetOptionCardPresent)
            {
                Dictionary<string, string> ethernetParameterDict = ReadParametersForControlParameters();

                // ReadParametersForControlParameters adds seven entries whenever it returns, so
                // this check passes whenever that method completes.
                if (ethernetParameterDict != null && ethernetParameterDict.Count > 0)
                {
                    string xmlResult = BuildControlParametersXml(ethernetParameterDict);

                    if (!string.IsNullOrEmpty(xmlResult))
                    {
                        IAttribute cpAttrib = GetControlParametersAttribute();

                        if (cpAttrib != null)
                        {
                            // The attribute is changed with this service as the source, and the
                            // same text is then returned to the caller.
                            cpAttrib.ChangeFrom(this, xmlResult);
                            result = new object[] { xmlResult };
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// When the parameters manager or its model is missing, the field keeps its earlier value,
        /// so a configuration from a previous call can be returned.
        /// </summary>
        private IConfiguration GetEthernetIPRamConfiguration()
        {
            IModel model = GetEthernetIPDeviceParameterModel();
            if (model != null)
            {
                ethernetIpRamConfiguration = model.GetConfiguration("RAM");
            }
            return ethernetIpRamConfiguration;
        }
        /// <summary>
        /// Looks up the parameters manager at the domain id followed by the Ethernet parameters
        /// manager path and returns its device parameters model, or null when no manager is found.
        /// </summary>
        private IModel GetEthernetIPDeviceParameterModel()
        {
            ParametersManagerBrick managerBrick =  this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(this.kernel.DomainId + EnhancedDDInterface_ATH1_Caa582Constants.EthernetIPParametersManagerPath);

            if (managerBrick != null)
            {
                return managerBrick.GetModel(EnhancedDDInterface_ATH1_Caa582Constants.MDL_DeviceParameters);
            }
            return null;
        }

        /// <summary>
        /// True only when the RAM card type value equals one of three codes; any other value, a
        /// null value or a missing model gives false.
        /// </summary>
        private bool IsEthernetOptionCardPresent()
        {
            bool ethernetCardAttached = false;
            IModel model = GetEthernetIPDeviceParameterModel();

            if (model != null)
            {
                string o1cardType = model.GetConfiguration("RAM").GetParameter("O1CT").GetAttribute(VALUE).AsString();

                if (o1cardType == null)
                {
                    return false;
                }
                else if (o1cardType == "ETHIP" ||
                         o1cardType == "PNT" ||
                         o1cardType == "ECAT") 
                {
                    ethernetCardAttached = true;
                }
            }
            return ethernetCardAttached;
        }

        /// <summary>
        /// The address mode decides which four-octet parameter sets are read: with DHCP the IPA,
        /// IPS and IPT sets, otherwise the IPC, IPM and IPG sets. The octets chosen fill the same
        /// three keys either way, and four more keys are added after them.
        /// </summary>
        private Dictionary<string, string> ReadParametersForControlParameters()
        {
            Dictionary<string, string> ethernetParameters = new Dictionary<string, string>();
          
            List<string> paramaterCodeIpAddress = null;
            List<string> paramaterCodeGatewayAddress = null;
            List<string> paramaterCodeSubNetMask = null;
            List<string> paramaterCodeDHCPIpAddress=null;
            List<string> paramaterCodeDHCPSubnetMask=null;
            List<string> paramaterCodeDHCPGatewayAddress = null;
            string paramaterCodeAddressMode = null;

            paramaterCodeIpAddress =new List<string>(){"IPC1","IPC2","IPC3","IPC4" };
            paramaterCodeGatewayAddress = new List<string>() { "IPG1", "IPG2", "IPG3", "IPG4" };
            paramaterCodeSubNetMask = new List<string>() { "IPM1", "IPM2", "IPM3", "IPM4" };
            paramaterCodeDHCPIpAddress = new List<string>() { "IPA1", "IPA2", "IPA3", "IPA4" };
            paramaterCodeDHCPGatewayAddress = new List<string>() { "IPT1", "IPT2", "IPT3", "IPT4" };
            paramaterCodeDHCPSubnetMask = new List<string>() { "IPS1", "IPS2", "IPS3", "IPS4" };
            // IPM on its own is the address mode parameter, distinct from the IPM1 to IPM4 mask
            // octets.
            paramaterCodeAddressMode = "IPM";
            string paramaterCodeEtherNetMode = "ETHM";

            // The mode is compared in its displayed form, because ReadParmeterFromModel returns
            // AsDisplayedValue. A missing parameter reads as an empty string and so selects the
            // non-DHCP sets.
            string addressMode = ReadParmeterFromModel(paramaterCodeAddressMode);
            string dhcpEnabled;
            if(addressMode == "DHCP")
                {
                    dhcpEnabled = "true";
                }
            else
                {
                    dhcpEnabled = "false";
                }
            
            if (dhcpEnabled == "true")
            {
                ethernetParameters.Add("IPAddress", ReadIpAddress(paramaterCodeDHCPIpAddress));
                ethernetParameters.Add("Subnet", ReadIpAddress(paramaterCodeDHCPSubnetMask));
                ethernetParameters.Add("GatewayAddress", ReadIpAddress(paramaterCodeDHCPGatewayAddress));
            }
            else
            {
                ethernetParameters.Add("IPAddress", ReadIpAddress(paramaterCodeIpAddress));
                ethernetParameters.Add("Subnet", ReadIpAddress(paramaterCodeSubNetMask));
                ethernetParameters.Add("GatewayAddress", ReadIpAddress(paramaterCodeGatewayAddress));
            }
            
            ethernetParameters.Add("DHCPEnabled", dhcpEnabled);
            // Can be null when the system device model or its name attribute is missing; string
            // concatenation then writes an empty value into the XML.
            ethernetParameters.Add("DeviceName", GetDeviceNameAttribute());
            ethernetParameters.Add("AddressMode", addressMode);
            ethernetParameters.Add("EtherNetMode", ReadParmeterFromModel(paramaterCodeEtherNetMode));
            

            return ethernetParameters;
        }

        /// <summary>
        /// Returns an empty string only when the dictionary is null; otherwise it returns a
        /// complete CetControlParameters document.
        /// </summary>
        private string BuildControlParametersXml(Dictionary<string, string> ethernetParameters)
        {
            string strResult = "";

            if (ethernetParameters != null)
            {
                // The Ethernet group holds the card settings read, each with the lock that the last
                // control parameters set gave it (unlocked when none did). It comes before the
                // user fragment, which is skipped when missing.
                strResult = @"<?xml version='1.0' encoding='UTF-8'?><CetControlParameters xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'  xsi:noNamespaceSchemaLocation='CetControlParameter.xsd'>";
                string userControlParameterXml = GetUserControlParameterAttribute();
                string ethernetControlParameterXml = GetEthernetControlParameterAttribute();
                XmlDocument lockDocument = new XmlDocument();
                // With no resolver, no external resources are fetched while the stored fragment is
                // parsed.
                lockDocument.XmlResolver = null;
                // An empty or missing fragment is replaced by a bare group, so every lock lookup
                // finds nothing and defaults to false.
                lockDocument.LoadXml(string.IsNullOrEmpty(ethernetControlParameterXml) ? "<ParameterGroup/>" : ethernetControlParameterXml);
                XmlElement storedGroup = lockDocument.DocumentElement;
                strResult += "<ParameterGroup id='EthernetParameters' lockedForChanges='" + (storedGroup.HasAttribute("lockedForChanges") ? storedGroup.GetAttribute("lockedForChanges") : "false") + "'>";
                foreach (KeyValuePair<string, string> ethernetParameter in ethernetParameters)
                {
                    // Finds the stored Parameter child whose id equals the key. Example: a stored
                    // Parameter child with id Subnet and lockedForChanges true marks Subnet as
                    // locked, while keys with no stored child stay false.
                    XmlElement storedParameter = storedGroup.SelectSingleNode("Parameter[@id='" + ethernetParameter.Key + "']") as XmlElement;
                    // The value comes from the dictionary, and the lock comes from the stored
                    // fragment, or is false when that child or its attribute is absent.
                    strResult += "<Parameter id='" + ethernetParameter.Key + "' lockedForChanges='" + (storedParameter != null && storedParameter.HasAttribute("lockedForChanges") ? storedParameter.GetAttribute("lockedForChanges") : "false") + "' value='" + ethernetParameter.Value + "'/>";
                }
                strResult += "</ParameterGroup>";
                if (!string.IsNullOrEmpty(userControlParameterXml))
                {
                    // The user fragment is appended as raw text after the Ethernet group and
                    // before the closing root tag.
                    strResult += userControlParameterXml;
                }
                strResult += @"</CetControlParameters>";
            }
            return strResult;
        }

        /// <summary>
        /// Returns the stored fragment as raw text, whose locks the document keeps. Returns null
        /// when the kernel, the domain or the attribute is missing.
        /// </summary>
        private string GetEthernetControlParameterAttribute()
        {
            string xPath = EnhancedDDInterface_ATH1_Caa582Constants.EthernetControlParametersPath;
            string systemDevicePath = EnhancedDDInterface_ATH1_Caa582Constants.SystemDeviceParameterModelPath;
            IAttribute attrib = null;
            if (this.kernel != null && this.kernel.DomainId != null)
            {
                ParametersManagerBrick sysDevice = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + systemDevicePath) as ParametersManagerBrick;
                if (sysDevice != null)
                {
                    attrib = sysDevice.GetElement(xPath) as IAttribute;
                }
            }
            if (attrib != null)
            {
                return attrib.AsString();
            }
            return null;
        }

        /// <summary>
        /// Uses the same lookup as the Ethernet fragment but at the user control parameters path;
        /// returns the attribute text, or null when any step is missing.
        /// </summary>
        private string GetUserControlParameterAttribute()
        {
            string xPath = EnhancedDDInterface_ATH1_Caa582Constants.UserControlParametersPath;
            string systemDevicePath = EnhancedDDInterface_ATH1_Caa582Constants.SystemDeviceParameterModelPath;
            IAttribute attrib = null;
            if (this.kernel != null && this.kernel.DomainId != null)
            {
                ParametersManagerBrick sysDevice = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + systemDevicePath) as ParametersManagerBrick;
                if (sysDevice != null)
                {
                    attrib = sysDevice.GetElement(xPath) as IAttribute;
                }
            }
            if (attrib != null)
            {
                return attrib.AsString();
            }
            return null;
        }

        /// <summary>
        /// Returns the attribute object rather than its text, because ExecuteService writes the
        /// finished XML into it. Returns null when the kernel, the domain, the system device model
        /// or the element is missing.
        /// </summary>
        private IAttribute GetControlParametersAttribute()
        {
            string xPath = EnhancedDDInterface_ATH1_Caa582Constants.ControlParametersPath;
            string systemDevicePath = EnhancedDDInterface_ATH1_Caa582Constants.SystemDeviceParameterModelPath;
            IAttribute attrib = null;
            if (this.kernel != null && this.kernel.DomainId != null)
            {
                ParametersManagerBrick sysDevice = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + systemDevicePath) as ParametersManagerBrick;
                if(sysDevice != null)
                {
                    attrib = sysDevice.GetElement(xPath) as IAttribute;
                }
            }
            return attrib;
        }
        
        /// <summary>
        /// Reads the device name from the system device model, not from the Ethernet RAM
        /// configuration; returns null when any step of the lookup is missing.
        /// </summary>
        private string GetDeviceNameAttribute()
        {
            string strDeviceName = EnhancedDDInterface_ATH1_Caa582Constants.DeviceNamePrm;
            string systemDevicePath = EnhancedDDInterface_ATH1_Caa582Constants.SystemDeviceParameterModelPath;
            string result = null;
            IAttribute attrib = null;
            if (this.kernel != null && this.kernel.DomainId != null)
            {
                ParametersManagerBrick sysDevice = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + systemDevicePath) as ParametersManagerBrick;
                if (sysDevice != null)
                {
                    attrib = sysDevice.GetElement(strDeviceName) as IAttribute;
                }
            }
            if (attrib != null)
            {
                result = attrib.AsString();
            }
            return result;
        }

        /// <summary>
        /// Joins the four octet parameters in list order with dots and uses 0 for an empty one.
        /// Example: values a, b, empty and d give a.b.0.d once the trailing dot is trimmed.
        /// </summary>
        private string ReadIpAddress(List<string> paramCodes)
        {
            string ipAddress = "";
            foreach (string paramCode in paramCodes)
            {
                string ipBlock = ReadParmeterFromModel(paramCode);
                if (String.IsNullOrEmpty(ipBlock))
                {
                    ipBlock = "0.";
                }
                else
                {
                    ipBlock = ipBlock + ".";
                }
                ipAddress += ipBlock;
            }
            return ipAddress.TrimEnd(new char[] { '.' });
        }

        /// <summary>
        /// Returns an empty string when the RAM configuration, the parameter or its Value attribute
        /// is missing, so callers see a missing parameter the same way as an empty one.
        /// </summary>
        private string ReadParmeterFromModel(string paramCode)
        {
            if (ethernetIpRamConfiguration != null)
            {
                IParameter paramAttribute = ethernetIpRamConfiguration.GetParameter(paramCode);

                if (paramAttribute != null)
                {
                    IAttribute attrib = paramAttribute.GetAttribute(VALUE);

                    if (attrib != null)
                    {
                        // convert value to displayed value for parameters like EtherNet Speed and EtherNet Link to show them as 10 MPS and 100 MPS, etc
                        return attrib.AsDisplayedValue();
                    }
                }
            }
            return "";
        }
    }
}
