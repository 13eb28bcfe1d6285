/*
 * Compares a device's current parameter values with reference values supplied as XML and marks
 * each parameter with the outcome. DoExecute checks the XML's DTM id against the owning device's
 * domain id. It then passes each matching sub-device's device element to CompareDeviceData. That
 * method picks which user configuration to compare, walks the chosen user, CfgCommon and motor
 * configuration entries, and writes a difference flag and a display string into each matching RAM
 * parameter. GetDisplayModeValueFromRawValue turns raw reference values into display text through
 * the parameters manager service. Depending on the compare mode, DoExecute then either shows the
 * comparison column in the grid and menu panels or opens a result dialog.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;
using ATV320ParametersManager;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using ATH2xxDriveV1DeviceServices.src.Tools;

namespace ATV320SystemServices.Compare {
   /// <summary>
   /// This service compares the instance data of all sub devices of current instance with reference data
   /// </summary>
   [DefaultService(true)]
   internal class CompareCurrentInstanceData : SynchronousService {


      #region Attributes
      /// <summary>
      /// Parameter manager of the sub-device being compared, reassigned at the start of every
      /// CompareDeviceData call; null when that device's manager does not implement the ATV320
      /// port.
      /// </summary>
      private IATV320ParametersManagerPort ps2ParameterManagerBrick;
      /// <summary>
      /// Initial user configuration compared until a dialog choice or the active configuration
      /// replaces it.
      /// </summary>
      private const String CONFIGURATION0 = "Cfg0User";
      /// <summary>
      /// Ids of the two CfgCommon parameters read in project mode; only when both exist and neither
      /// holds NO is the user asked which configuration to compare.
      /// </summary>
      private const string CNF1parameter = "CNF1";
      private const string CNF2parameter = "CNF2";
      private const string CNF_DEFAULT_VALUE = "NO";
      /// <summary>
      /// Active configuration id, kept across calls, so a device without the ATV320 port reuses the
      /// previous device's value; its character at index 3 selects the motor configuration.
      /// </summary>
      private String activeConfiguration="Conf0";
      /// <summary>
      /// Id of the user configuration element compared; it persists between calls, so a project
      /// compare that skips the dialog reuses the last choice.
      /// </summary>
      private String chosenConfiguration =CONFIGURATION0;
      private readonly ConfigurationTools serviceToolsModbus;
      #endregion

      #region Constructor
      /// <summary>
      /// systemDevice is null when the owner is not a SystemDeviceBrick; DoExecute then compares
      /// nothing and returns true.
      /// </summary>
      public CompareCurrentInstanceData(IServiceOwner serviceOwner) : base(COMPARE_INSTACE_DATA_SERVICE_ID, serviceOwner) {
         systemDevice = serviceOwner as SystemDeviceBrick;
      }
      #endregion

      #region Methods
      /// <summary>
      /// Expects arguments[0] as XML text with a DTM root carrying an id, arguments[1] as the
      /// compare mode and arguments[2] as the column header text; an optional fourth slot receives
      /// the result. Returns one Boolean that is true when no difference was found or when the
      /// input did not qualify.
      /// </summary>
      protected override object[] DoExecute(params object[] arguments) {

         // Despite its name, this becomes true once any parameter differs; each sub-device's
         // result is OR-ed in.
         Boolean isEqual = false;
         // Reset here because AddGroupParametersToList appends to this shared list; it is not
         // reset between sub-devices within one call.
         subDeviceParameters = new List<IParameter>();
         XmlDocument document = new XmlDocument();
         // All three leading arguments must be strings; otherwise nothing is compared and the
         // method returns true.
         if(!ReferenceEquals(arguments, null) && arguments.Length > 2 && arguments[0] is string && arguments[1] is string && arguments[2] is string) {
            document.LoadXml(arguments[0] as String);
            String compareMode = arguments[1] as String;
            // The document needs a DTM root with an id attribute, since the node and attribute are
            // dereferenced without checks.
            var deviceId = document.SelectSingleNode("DTM").Attributes["id"].Value;
            // Reference data for another domain is ignored: its id must equal the owning device's
            // domain id.
            if(!ReferenceEquals(systemDevice, null) && systemDevice.Kernel.DomainId.Equals(deviceId)) {
               if(!ReferenceEquals(systemDevice.SubDevices, null)) {
                  foreach(var subDevice in systemDevice.SubDevices.Values) {
                     // Each sub-device is compared only against the device element carrying its
                     // own id; sub-devices without one are skipped.
                     var subDeviceNode = document.SelectSingleNode("DTM/device[@id='" + subDevice.DeviceId + "']");
                     if (!ReferenceEquals(subDeviceNode,null))
                        isEqual |= CompareDeviceData(subDevice, subDeviceNode.OuterXml, compareMode);
                  }
                  // Project mode makes the CompareValue column visible in every device and
                  // option-card panel and sets its header from arguments[2], whether or not
                  // differences were found.
                  if(PROJECT_COMPARE.Equals(compareMode)) {
                     systemDevice.guiManager.SetFunctionalProperty(DEVICE_GRID_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(DEVICE_FULLMENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(DEVICE_MYMENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(PROFIBUSDPV_OPTION_CARD_GRID_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(DEVICENET_OPTION_CARD_GRID_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(DEVICENET_OPTION_CARD_MENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(POWERLINK_OPTION_CARD_GRID_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(POWERLINK_OPTION_CARD_MENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(CANOPENDAISY_OPTION_CARD_GRID_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(CANOPENDAISY_OPTION_CARD_MENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(CANOPENSUBD_OPTION_CARD_GRID_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(CANOPENSUBD_OPTION_CARD_MENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(CANOPENTERMINAL_OPTION_CARD_GRID_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(CANOPENTERMINAL_OPTION_CARD_MENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(EtherCAT_GRID_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(EtherCAT_MENU_PANEL_ID, SHOW_COLUMN, COMPARE_COLUMN_NAME);
                     systemDevice.guiManager.SetFunctionalProperty(SET_COLUMN_HEADER, new Object[] { COMPARE_COLUMN_NAME, arguments[2] });
                  }
                  else if(DOWNLOAD_COMPARE.Equals(compareMode) || UPLOAD_COMPARE.Equals(compareMode)) {
                     // Download and upload modes open their result dialog only when at least one
                     // parameter differs.
                     if(isEqual) {
                        if(DOWNLOAD_COMPARE.Equals(compareMode)) {
                           systemDevice.functionManager.DisplayComplexDialogBox(DOWNLOAD_COMPARE_RESULT_PANEL_ID, compareMode);
                        }
                        else if(UPLOAD_COMPARE.Equals(compareMode)) {
                           systemDevice.functionManager.DisplayComplexDialogBox(UPLOAD_COMPARE_RESULT_PANEL_ID, compareMode);
                        }
                     }
                  }
               }
            }
         }
         // When a fourth slot exists, the outcome is also written into the caller's array (1 for a
         // difference, 0 otherwise); an array passed explicitly to a params parameter is the
         // caller's own object.
         if (!ReferenceEquals(arguments, null))
         if (arguments.Length > 3) arguments[3] = isEqual ? 1 : 0;

         // Inverted, so true means no difference was found.
         return new Object[] { !isEqual };
      }
      /// <summary>
      /// Collects the parameters of a group tree into the shared subDeviceParameters list and
      /// returns that same list. A group without subgroups adds nothing, not even its own
      /// parameters. Otherwise its own parameters are appended, then each child's parameters not
      /// already present, and children that have subgroups are processed recursively. Example: a
      /// root holding A with a leaf child holding B yields A, B; a lone leaf group yields whatever
      /// the list already held.
      /// </summary>
      private List<IParameter> AddGroupParametersToList(IGroup parentGroup)
      {
          if (parentGroup != null)
          {
              if (parentGroup.GetSubgroups().Count > 0)
              {
                  // AddRange does no duplicate check, unlike the per-child loop below.
                  subDeviceParameters.AddRange(parentGroup.GetParameters());
                  for (int i = 0; i < parentGroup.GetSubgroups().Count; i++)
                  {
                      IGroup childGroup = parentGroup.GetSubgroups()[i];
                      foreach (IParameter childParameter in childGroup.GetParameters())
                      {
                          if (!subDeviceParameters.Contains(childParameter))
                          {
                              subDeviceParameters.Add(childParameter);
                          }
                      }
                      if (childGroup.GetSubgroups().Count > 0)
                      {
                          AddGroupParametersToList(childGroup);
                      }
                  }
              }
              else
              {
                  return subDeviceParameters;
              }
          }
          return subDeviceParameters;
      }

      /// <summary>
      /// Compares one sub-device and returns true when any compared parameter differs. compareData
      /// is that device's element alone, so the absolute /device paths address its root. Live
      /// values come from the RAM configuration of model index 1. Reference values come, in order,
      /// from the chosen user configuration, CfgCommon, and the motor configuration matching the
      /// active configuration.
      /// </summary>
      private Boolean CompareDeviceData(IDeviceBrick device, String compareData, String compareMode) {

         bool isEqual = false;
         // The cast yields null for other manager types; activeConfiguration then keeps its
         // earlier value.
         ps2ParameterManagerBrick =(device.ParametersManager as IATV320ParametersManagerPort);
          if (ps2ParameterManagerBrick != null)
          {
              activeConfiguration = ps2ParameterManagerBrick.GetActiveConfID();
          }
         // Load project reference file instance data
         var projectFile = new XmlDocument();
         projectFile.LoadXml(compareData);
         // Only used to check that the device element exists; the whole comparison below is
         // skipped when it does not.
         XmlNode configurationsElement = projectFile.SelectSingleNode("//device[@id='" + device.DeviceId + "']");
         if (PROJECT_COMPARE.Equals(compareMode))  {
            var cnf1Node = projectFile.SelectSingleNode("/device/configuration[@id='CfgCommon']/parameter[@id='" + CNF1parameter + "']");
            var cnf2Node = projectFile.SelectSingleNode("/device/configuration[@id='CfgCommon']/parameter[@id='" + CNF2parameter + "']");
            // Both CNF1 and CNF2 must be present with values other than NO before the user is
            // asked; otherwise the previously chosen configuration stays.
            if (ReferenceEquals(cnf1Node, null) == false && ReferenceEquals(cnf2Node, null) == false ) {
               var cnf1Value = cnf1Node.Attributes["value"].Value;
               var cnf2Value = cnf2Node.Attributes["value"].Value;
               if (cnf1Value != CNF_DEFAULT_VALUE && cnf2Value != CNF_DEFAULT_VALUE ){

                  // The selection is read after the modal dialog returns.
                  ChooseConfiguration.ShowModal(kernel);
                  chosenConfiguration = ChooseConfiguration.Config;

               }
            }
         }
         else if (DOWNLOAD_COMPARE.Equals(compareMode) || UPLOAD_COMPARE.Equals(compareMode))
         {
             // Download and upload use the locally active configuration: Conf0, Conf1 and Conf2
             // map to Cfg0User, Cfg1User and Cfg2User, and any other value leaves the earlier
             // choice.
             ConfigurationTools.ConfigurationId activeConfigration =
                    ConfigurationTools._GetLocalActiveConfiguration(ps2ParameterManagerBrick);
             if (activeConfigration.ToString() =="Conf0")
             {
                 chosenConfiguration = "Cfg0User";
             }
             else if (activeConfigration.ToString() == "Conf1")
             {
                 chosenConfiguration = "Cfg1User";
             }
             else if (activeConfigration.ToString() == "Conf2")
             {
                 chosenConfiguration = "Cfg2User";
             }

         }
         if (ReferenceEquals(configurationsElement, null) == false) {
            // The chosen user, CfgCommon and motor elements are expected to exist, since their
            // child nodes are iterated without null checks.
            XmlNode chosenConfigurationElement = projectFile.SelectSingleNode("/device/configuration[@id='" + chosenConfiguration + "']");
            // Takes the character at index 3 of the active configuration id; for example an id of
            // Cfg1User gives 1, which selects Cfg1Motor.
            String activeMotor = this.activeConfiguration.Substring(3, 1);
            XmlNode cfgCommonElement = projectFile.SelectSingleNode("/device/configuration[@id='CfgCommon']");
            XmlNode motorConfigElement = projectFile.SelectSingleNode("/device/configuration[@id='Cfg" + activeMotor + "Motor']");
            var activeConfig = device.ParametersManager.GetModels()[1].GetConfiguration(activeConfiguration);
            // Every lookup below reads the device's current value from this RAM configuration,
            // whichever project configuration the reference value came from.
            IConfiguration ramConfig = device.ParametersManager.GetModels()[1].GetConfiguration("RAM");
            var motorConfig = device.ParametersManager.GetModels()[1].GetConfiguration("Cfg" + activeMotor + "Motor");
            var cfgCommon = device.ParametersManager.GetModels()[1].GetConfiguration("CfgCommon");

             //Getting List of Full Menu Parameter Id's
             IList<String> paramIdsInMenuFull = new List<String>();
             // Gathers the ids of parameters reachable from the full menu group through
             // AddGroupParametersToList.
             IGroup fullMenuGroup = device.ParametersManager.GetModel("DeviceParameters").GetGroup("ParametersListDataSources.TVMenu.Full");
             if (fullMenuGroup != null)
             {
                 List<IParameter> allParamsInFullMenu = new List<IParameter>();
                 allParamsInFullMenu = AddGroupParametersToList(fullMenuGroup);

                 foreach (IParameter parameter in allParamsInFullMenu)
                 {
                     paramIdsInMenuFull.Add(parameter.Id);

                 }
             }

            // Without a RAM configuration, nothing is compared and false is returned.
            if (ramConfig != null ) 
            {
               foreach (XmlNode parameterElement in chosenConfigurationElement.ChildNodes) {
                  // Nodes without attributes, such as text or comment nodes, are skipped.
                  if ((ReferenceEquals(parameterElement.Attributes, null) == false)) {
                     var parameterId = parameterElement.Attributes["id"].Value;
                      // Reference entries whose id is unknown in RAM are ignored.
                      var parameter = ramConfig.GetParameter(parameterId);
                      if (parameter != null)
                      {
                          IAttribute valueAttribute = parameter.GetAttribute(VALUE_ATT_NAME);
                          IAttribute isCompareValueAvailable = parameter.GetAttribute(COMPARE_ATT_NAME);
                          // Only parameters carrying both a Value and a CompareValue attribute
                          // take part.
                          if (isCompareValueAvailable != null &&
                              valueAttribute != null)
                          {
                              String compareValue = parameterElement.Attributes["value"].Value;
                              IAttribute isDifferentFromProject = parameter.GetAttribute(ISDIFFERENT_FROM_VALUE_ATT_NAME);
                              // A difference counts toward the result only if the parameter has an
                              // IsDifferentFromValue attribute; the flag is set or cleared each
                              // time, so earlier marks do not linger.
                              if (isDifferentFromProject != null)
                              {
                                  // Compares the two texts case-sensitively with no numeric
                                  // parsing; for example 50 against 50.0 counts as different.
                                  if (!(valueAttribute.AsString().Equals(compareValue, StringComparison.InvariantCulture)))
                                  {
                                      isEqual = true;
                                      isDifferentFromProject.ChangeFrom(this, true);
                                  }
                                  else
                                  {
                                      isDifferentFromProject.ChangeFrom(this, false);
                                  }
                              }

                              String rawvalue = "";
                              // Enumerated values are translated from their code to display text.
                              // If that yields nothing, mixed-type parameters fall back to
                              // parameters-manager formatting and others keep an empty string. Any
                              // enumerated parameter also keeps an empty string when the manager
                              // is not the ATV320 port.
                              if (valueAttribute is IEnumerableAttribute) {
                                  if (ps2ParameterManagerBrick != null)
                                  {
                                      bool isMixedTypeParam = ps2ParameterManagerBrick.IsMixedTypeParameter(parameter.Id);
                                      var epAttribute = valueAttribute as IEnumerableAttribute;
                                      if (epAttribute != null)
                                      {
                                          rawvalue = epAttribute.GetDisplayedValueFromCode(compareValue);
                                          if (String.IsNullOrEmpty(rawvalue))
                                          {
                                              if (isMixedTypeParam)
                                              {
                                                  rawvalue = GetDisplayModeValueFromRawValue(compareValue, valueAttribute);
                                              }
                                          }
                                      }
                                  }
                              } else {
                                  // Non-enumerated values are formatted through the parameters
                                  // manager service.
                                  rawvalue = GetDisplayModeValueFromRawValue(compareValue, valueAttribute);
                              }
                              // Stores the reference value's display text for the CompareValue
                              // column.
                              isCompareValueAvailable.ChangeFrom(this, rawvalue);

                          }
                       }
                  }
               }
               // Same steps for the CfgCommon entries, again checked against RAM values.
               foreach(XmlNode parameterElement in cfgCommonElement.ChildNodes) {

                  if ((ReferenceEquals(parameterElement.Attributes, null) == false)) {
                     var parameterId = parameterElement.Attributes["id"].Value;
                     var parameter = ramConfig.GetParameter(parameterId);
                     if (parameter != null) {
                        var valueAttribute = parameter.GetAttribute(VALUE_ATT_NAME);
                        var isComparedValueAvailable = parameter.GetAttribute(COMPARE_ATT_NAME);
                        if (isComparedValueAvailable != null && valueAttribute != null) 
                        {
                           var compareValue = parameterElement.Attributes["value"].Value;
                           var isDifferentFromProjectValue = parameter.GetAttribute(ISDIFFERENT_FROM_VALUE_ATT_NAME);
                           if (isDifferentFromProjectValue != null) {
                              if (!(valueAttribute.AsString().Equals(compareValue, StringComparison.InvariantCulture))) 
                              {
                                 isEqual = true;
                                 isDifferentFromProjectValue.ChangeFrom(this, true);
                              } else {
                                 isDifferentFromProjectValue.ChangeFrom(this, false);
                              }
                           }
                            string rawvalue = "";
                            if (valueAttribute is IEnumerableAttribute)
                            {
                                if (ps2ParameterManagerBrick != null)
                                {
                                    bool isMixedTypeParam = ps2ParameterManagerBrick.IsMixedTypeParameter(parameter.Id);
                                    var epAttribute = valueAttribute as IEnumerableAttribute;
                                    if (epAttribute != null)
                                    {
                                        rawvalue = epAttribute.GetDisplayedValueFromCode(compareValue);
                                        if (String.IsNullOrEmpty(rawvalue))
                                        {
                                            if (isMixedTypeParam)
                                            {
                                                rawvalue = GetDisplayModeValueFromRawValue(compareValue, valueAttribute);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                rawvalue = GetDisplayModeValueFromRawValue(compareValue, valueAttribute);
                            }
                            isComparedValueAvailable.ChangeFrom(this, rawvalue);
                        }
                     }
                  }
               }
               // Same steps for the entries of the active motor configuration.
               foreach(XmlNode parameterElement in motorConfigElement.ChildNodes) {
                  if ((ReferenceEquals(parameterElement.Attributes, null) == false)) {
                     var parameterId = parameterElement.Attributes["id"].Value;
                     var parameter = ramConfig.GetParameter(parameterId);
                     if (parameter != null) {
                        var valueAttribute = parameter.GetAttribute(VALUE_ATT_NAME);
                        var isComparedValueAvailable = parameter.GetAttribute(COMPARE_ATT_NAME);
                        if (isComparedValueAvailable != null && valueAttribute != null) 
                        {
                           var compareValue = parameterElement.Attributes["value"].Value;
                           var isDifferentFromProjectValue = parameter.GetAttribute(ISDIFFERENT_FROM_VALUE_ATT_NAME);
                           if (isDifferentFromProjectValue != null) {
                              if (!(valueAttribute.AsString().Equals(compareValue, StringComparison.InvariantCulture))) 
                              {
                                 isEqual = true;
                                 isDifferentFromProjectValue.ChangeFrom(this, true);
                              } else {
                                 isDifferentFromProjectValue.ChangeFrom(this, false);
                              }
                           }
                            string rawvalue = "";
                            if (valueAttribute is IEnumerableAttribute)
                            {
                                if (ps2ParameterManagerBrick != null)
                                {
                                    bool isMixedTypeParam = ps2ParameterManagerBrick.IsMixedTypeParameter(parameter.Id);
                                    var epAttribute = valueAttribute as IEnumerableAttribute;
                                    if (epAttribute != null)
                                    {
                                        rawvalue = epAttribute.GetDisplayedValueFromCode(compareValue);
                                        if (String.IsNullOrEmpty(rawvalue))
                                        {
                                            if (isMixedTypeParam)
                                            {
                                                rawvalue = GetDisplayModeValueFromRawValue(compareValue, valueAttribute);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                rawvalue = GetDisplayModeValueFromRawValue(compareValue, valueAttribute);
                            }
                            isComparedValueAvailable.ChangeFrom(this, rawvalue);
                        }
                     }
                  }
               }
            }
          }
         return isEqual;
      }

        /// <summary>
        /// Asks the parameters manager service for the display string of a raw value under the
        /// given attribute. Any exception from the service is swallowed, and a null or empty result
        /// leaves the raw value as the return value.
        /// </summary>
        public String GetDisplayModeValueFromRawValue(String comparedValue, IAttribute editAttribute)
        {
            String displayValue = comparedValue;
            Object[] returnedStatus = null;
            try
            {
                returnedStatus =
                    systemDevice.Kernel.ServicesManager.ExecuteInternalService(
                        PARAMETERS_MANAGER_SERVICES,
                        new Object[] {PMServicesType.DDT_GET_DISPLAY_STRING, editAttribute, displayValue});
            }
            catch
            {
                returnedStatus = null;
            }
            if (returnedStatus != null && returnedStatus.Length !=0)
            {
                displayValue = (String) returnedStatus[0];
            }
            return displayValue;
        }
         #endregion

      #region const

      private const String COMPARE_INSTACE_DATA_SERVICE_ID = "CompareCurrentInstanceData";
      private const String PARAMETERS_MANAGER_SERVICES = "ParametersManagerServices";

      private const String SHOW_COLUMN = "ShowColumn";
      private const String COMPARE_COLUMN_NAME = "CompareValue";
      /// <summary>
      /// Compare modes accepted in arguments[1] of DoExecute.
      /// </summary>
      private const String PROJECT_COMPARE = "PROJECT_COMPARE";
      private const String DOWNLOAD_COMPARE = "DOWNLOAD_COMPARE";
      private const String UPLOAD_COMPARE = "UPLOAD_COMPARE";
      private const String SET_COLUMN_HEADER = "SetColumnHeader";

      /// <summary>
      /// Panels whose CompareValue column is shown in project mode.
      /// </summary>
      private const String DEVICE_GRID_PANEL_ID = "PS3GridPanel";
      private const String DEVICE_FULLMENU_PANEL_ID = "FullMenuGridPanel";
      private const String DEVICE_MYMENU_PANEL_ID = "MyMenuGridPanel";
      private const String PROFIBUSDPV_OPTION_CARD_GRID_PANEL_ID = "ProfibusDPVGridPanel";
      private const String PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID = "ProfibusDPVMenuPanel";
      private const String DEVICENET_OPTION_CARD_GRID_PANEL_ID = "DeviceNetGridPanel";
      private const String DEVICENET_OPTION_CARD_MENU_PANEL_ID = "DeviceNetMenuPanel";
      private const String POWERLINK_OPTION_CARD_GRID_PANEL_ID = "PowerlinkGridPanel";
      private const String POWERLINK_OPTION_CARD_MENU_PANEL_ID = "PowerlinkMenuPanel";
      private const String CANOPENDAISY_OPTION_CARD_GRID_PANEL_ID = "DaisyChainGridPanel";
      private const String CANOPENDAISY_OPTION_CARD_MENU_PANEL_ID = "DaisyChainMenuPanel";
      private const String CANOPENSUBD_OPTION_CARD_GRID_PANEL_ID = "SUBDConnectorGridPanel";
      private const String CANOPENSUBD_OPTION_CARD_MENU_PANEL_ID = "SUBDConnectorMenuPanel";
      private const String CANOPENTERMINAL_OPTION_CARD_GRID_PANEL_ID = "TerminalsGridPanel";
      private const String CANOPENTERMINAL_OPTION_CARD_MENU_PANEL_ID = "TerminalsMenuPanel";
      private const String EtherCAT_GRID_PANEL_ID = "EtherCATGridPanel";
      private const String EtherCAT_MENU_PANEL_ID = "EtherCATMenuPanel";
      private const String DOWNLOAD_COMPARE_RESULT_PANEL_ID = "DownloadCompareResult";
      private const String UPLOAD_COMPARE_RESULT_PANEL_ID = "UploadCompareResult";
      private const String VALUE_ATT_NAME = "Value";
      private const String MNEMO_ATT_NAME = "Mnemo";
      private const String COMPARE_ATT_NAME = "CompareValue";
      private const String ISDIFFERENT_FROM_VALUE_ATT_NAME = "IsDifferentFromValue";

      private readonly SystemDeviceBrick systemDevice;
      /// <summary>
      /// Shared accumulator for AddGroupParametersToList, reset at the start of each DoExecute.
      /// </summary>
      private List<IParameter> subDeviceParameters;

      #endregion
   }
}
