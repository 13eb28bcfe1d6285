/*
 * Builds an XML snapshot of every sub-device's parameter values. It has a DTM root tagged with the
 * domain id, holding one device element per sub-device. Each device element has seven
 * configuration elements whose parameter children carry the mnemonic as id and the value as text.
 * DoExecute collects each sub-device's fragment from GetInstanceData and imports it into the root
 * document, giving the layout that CompareCurrentInstanceData reads.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using System.Xml;

namespace ATV320SystemServices.Compare {
   /// <summary>
   /// This service returns instance data for all sub device of current instance
   /// </summary>
   [DefaultService(true)]
   internal class GetCurrentInstanceData : SynchronousService {
      
      #region Constructor
      /// <summary>
      /// systemDevice is null when the owner is not a device brick; DoExecute then returns a single
      /// null element.
      /// </summary>
      public GetCurrentInstanceData(IServiceOwner serviceOwner) : base(GET_INSTANCE_DATA_SERVICE_ID, serviceOwner) {
         systemDevice = serviceOwner as IDeviceBrick;
      }
      #endregion

      #region Methods
      /// <summary>
      /// Returns a one-element array holding the XML text, or null in that slot when there is no
      /// device or no sub-device collection.
      /// </summary>
      protected override object[] DoExecute(params object[] arguments) {
         
         var returnedValues = new Object[1];
         if (ReferenceEquals(systemDevice, null) == false && ReferenceEquals(systemDevice.SubDevices, null) == false) {
            var subDevicesInstanceData = new List<String>();
            foreach (var subDevice in systemDevice.SubDevices.Values) {
               subDevicesInstanceData.Add(GetInstanceData(subDevice));
            }

            var document = new XmlDocument();
            var rootNode = document.CreateElement(DTM_NODE);
            var rootAttribute = document.CreateAttribute(ID_NODE);
            rootAttribute.Value = systemDevice.Kernel.DomainId;
            rootNode.Attributes.Append(rootAttribute);
            document.AppendChild(rootNode);
            
            // Each fragment is parsed into its own document and imported, because a node can only
            // be appended within the XmlDocument that owns it; empty fragments are skipped.
            foreach (var instanceData in subDevicesInstanceData)
            if(String.IsNullOrEmpty(instanceData) == false) {
                var subDevicesDocument = new XmlDocument();
                subDevicesDocument.LoadXml(instanceData);
                var subDevicesNode = document.ImportNode(subDevicesDocument.DocumentElement, true);
                rootNode.AppendChild(subDevicesNode);
            }
            
            returnedValues[0] = document.InnerXml;
         }
         return returnedValues;
      }

      /// <summary>
      /// Serialises one device's parameters from model index 1 across the common, user and motor
      /// configurations of sets 0 to 2, each of which must exist in that model. A parameter without
      /// a Mnemo or Value attribute still gets that XML attribute, left empty.
      /// </summary>
      private String GetInstanceData(IDeviceBrick device) {
         var configurations = new String[] {CONFIG_COMMON_ID, CONFIG_0_USER_ID, CONFIG_0_MOTOR_ID, 
                                             CONFIG_1_USER_ID, CONFIG_1_MOTOR_ID, CONFIG_2_USER_ID, CONFIG_2_MOTOR_ID};
         var document = new XmlDocument();
         var deviceNode = document.CreateElement(DEVICE_NODE);
         var deviceAttribute = document.CreateAttribute(ID_NODE);
         deviceAttribute.Value = device.DeviceId;
         deviceNode.Attributes.Append(deviceAttribute);
         document.AppendChild(deviceNode);
         var models = device.ParametersManager.GetModels();
         foreach(var configurationId in configurations) {
             var parameters = models[1].GetConfiguration(configurationId).GetParameters();
            var configurationNode = document.CreateElement(CONFIGURATION_NODE);
            // deviceAttribute is reused for each configuration's id, since the device id was
            // already appended.
            deviceAttribute = document.CreateAttribute(ID_NODE);
            deviceAttribute.Value = configurationId;
            configurationNode.Attributes.Append(deviceAttribute);
            deviceNode.AppendChild(configurationNode);
            foreach (var parameter in parameters) {
               var paramNode = document.CreateElement(PARAMETER_NODE);
               var paramNodeIdAtt = document.CreateAttribute(ID_NODE);
               var paramNodeValueAtt = document.CreateAttribute(VALUE_NODE);
               var mnemo = parameter.GetAttribute(MNEMO_ATT_NAME);
               if (ReferenceEquals(mnemo, null) == false) {
                  // The mnemonic, not the parameter object's id, becomes the id attribute the
                  // compare service looks up.
                  paramNodeIdAtt.Value = mnemo.AsString();
               }
               var valueatt = parameter.GetAttribute(VALUE_ATT_NAME);
               if (ReferenceEquals(valueatt, null) == false) {
                  paramNodeValueAtt.Value = valueatt.AsString();
               }
               paramNode.Attributes.Append(paramNodeIdAtt);
               paramNode.Attributes.Append(paramNodeValueAtt);
               configurationNode.AppendChild(paramNode);
            }
         }
         return document.InnerXml;
      }
      #endregion

      #region const
      private const String GET_INSTANCE_DATA_SERVICE_ID = "GetCurrentInstanceData";
      private const string VALUE_ATT_NAME = "Value";
      private const String MNEMO_ATT_NAME = "Mnemo";

      private const String DTM_NODE = "DTM";
      private const String DEVICE_NODE = "device";
      private const String CONFIGURATION_NODE = "configuration";
      private const String PARAMETER_NODE = "parameter";
      private const String ID_NODE = "id";
      private const String VALUE_NODE = "value";

      private const String CONFIG_COMMON_ID = "CfgCommon";
      private const String CONFIG_0_USER_ID = "Cfg0User";
      private const String CONFIG_0_MOTOR_ID = "Cfg0Motor";
      private const String CONFIG_1_USER_ID = "Cfg1User";
      private const String CONFIG_1_MOTOR_ID = "Cfg1Motor";
      private const String CONFIG_2_USER_ID = "Cfg2User";
      private const String CONFIG_2_MOTOR_ID = "Cfg2Motor";
      #endregion

      #region const
      private readonly IDeviceBrick systemDevice;
      #endregion
   }
}
