/*
 * Applies a drive's control parameters to the parameter model and writes the results into two
 * environment attributes as XML. The input is a ParameterGroup XML string, taken from the first
 * argument or from the environment's ControlParameters attribute. ExecuteService parses it into
 * ethernet and user-parameter dictionaries plus lock flags. When Initialize finds the RAM
 * configuration and a matching O1CT option type, it writes IP octets, modes, the device name and
 * per-character PAN values, then writes or reports each user parameter, with drive state deciding
 * whether GatingOff parameters are refused. Initialize caches ramConfiguration, devicePM and
 * deviceNameAttribute, and ClearInitializers drops them at the end of every call; without a
 * parameter list, only the PAN values are rebuilt from the stored device name.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.System;
using System;
using System.Collections.Generic;
using ParametersManager.Architecture;
using System.Xml;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using System.Text;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Valorizations.Attributes.Mixed;

namespace ATH2xxDriveV1DeviceServices.ControlParametersServices
{
  /// <summary>
  /// This service is invoked from the ControlParameter functionality when the drive is started from Tester. This is service is created because there is no HMIManager present while working from tester. This service reads the 
  /// Control parameters for the drive and updates it in the ethernet setting UI.
  /// </summary>
  [DefaultServiceAttribute(true)]
  class SetCurrentControlParameters :InputService
  {
    #region Constructor
    /// <summary>
    /// Constructor with the device brick.
    /// </summary>
    /// <param name="serviceOwner"></param>
    public SetCurrentControlParameters(DeviceBrick serviceOwner)
      : base(ServiceId, serviceOwner)
    {
      // Kept for CheckForParameterInSubDevices and ReadParametersForUserControlParameters, which
      // return nothing while it is null and otherwise search its sub-devices after the RAM
      // configuration.
      _deviceBrick = serviceOwner;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// This is a over ridden method to decode the parameters related to the input service
    /// </summary>
    /// <param name="parameters"></param>
    /// <returns></returns>
    protected override object[] DecodeParameters(object[] parameters)
    {
      // Arguments pass through unchanged, so ExecuteService receives the caller's array as given;
      // a string in slot 0 is treated as the control-parameter XML.
      return parameters;
    }

    /// <summary>
    /// This is a overridden method to set encode the parameters received as the result
    /// </summary>
    /// <param name="parameters"></param>
    /// <returns></returns>
    protected override object[] EncodeResult(object[] parameters)
    {
      // The result array built by ExecuteService, which is always { true }, is returned unchanged.
      return parameters;
    }

    /// <summary>
    /// Gets the control parameters attribute from the environment parameter manager.
    /// </summary>
    private IAttribute GetControlParametersAttribute()
    {
      // Environment attribute holding the control-parameter XML; ExecuteService uses it as the
      // list to apply when no string is passed, and always parses it as the model copy.
      string controlParametersPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
      string elementId = EnvironmentModuleElementId;
      IAttribute controlParametersAttribute = null;
      // Returns null when the kernel or its domain id is missing, when the element is not a
      // ParametersManagerBrick, or when the path does not resolve to an IAttribute; every caller
      // checks for null.
      if (kernel != null && kernel.DomainId != null)
      {
        // Element ids are the domain id followed by a module suffix, so one suffix constant
        // selects the environment model in whichever domain this service runs.
        ParametersManagerBrick envPmBrick = kernel.ElementsProvider.GetElement(kernel.DomainId + elementId) as ParametersManagerBrick;
        if (envPmBrick != null)
        {
          controlParametersAttribute = envPmBrick.GetElement(controlParametersPath) as IAttribute;
        }
      }
      return controlParametersAttribute;
    }

    /// <summary>
    /// This method reads the control parameters and sets the values in the respective ethernet control parameters.
    /// </summary>
    protected override object[] ExecuteService(object[] parameters)
    {
      Dictionary<string, string> ethernetParameters = null;
      Dictionary<string, string> userControlParameters = null;
      Dictionary<string, string> ethernetParametersFromModel = null;
      Dictionary<string, string> userControlParametersFromModel = null;
      Dictionary<string, string> lockStatusForEthernetParams = null;
      Dictionary<string, string> userControlParameterLockStatus = null;
      string parameterListFromFile = null;
      IAttribute parameterListFromAttribute = null;
      // A string in slot 0 means the caller supplied the XML; the attribute is still fetched so
      // its content can be parsed as the model copy below.
      if (parameters != null && parameters.Length != 0 && parameters[0] is string)
      {
        parameterListFromFile = parameters[0].ToString();
        parameterListFromAttribute = GetControlParametersAttribute();
      }
      else
      {
        // Without a string argument the attribute's own XML becomes the list to apply; if it is
        // null or empty, parameterListFromFile stays null and the PAN-only branch at the end runs.
        parameterListFromAttribute = GetControlParametersAttribute();
        if(parameterListFromAttribute != null && (!string.IsNullOrEmpty(parameterListFromAttribute.AsString())))
        {
          parameterListFromFile = parameterListFromAttribute.AsString();
        }
      }

      // A null or empty list skips every model update except the PAN refresh from the stored
      // device name.
      if (!string.IsNullOrEmpty(parameterListFromFile))
      {
        ReadControlParameters(parameterListFromFile, out ethernetParameters, out userControlParameters); /* Read ethernet Control parameters from from the dtm file */
        /* When the tester is stopped, the service is again invoked during Close .Here we read the hmi control parameters through PM instead of configuration file,
         as we dont explicitly update the control parameters from the hmi.*/
        if (parameterListFromAttribute != null && (!string.IsNullOrEmpty(parameterListFromAttribute.AsString())))
        {
          // When no string argument was passed, both lists come from the same attribute, so the
          // model dictionary equals the supplied one and UpdateReadOnlyState later skips every
          // key.
          ReadControlParameters(parameterListFromAttribute.AsString(), out ethernetParametersFromModel, out userControlParametersFromModel); /* Read ethernet Control parameters from from the PM */
        }
        // Initialize must run before these updates: it resets the user report string, sets envPm
        // and ramConfiguration, and returns true only when the RAM configuration, the device name
        // attribute and a matching O1CT option type are all found.
        if (Initialize() == true) /* Should intialize for only ethernet option board */
        {
          // Lock flags come only from the supplied list, never from the model copy; each lock
          // dictionary also holds its group's own flag under the group id.
          ReadLockedForChanges(parameterListFromFile, out lockStatusForEthernetParams, out userControlParameterLockStatus);/* Read LockedForChanges attribute from the dtm file*/
          // An empty ethernet group skips UpdateParameterModel entirely, so neither the IP
          // parameters nor the EthernetControlParameters attribute are touched.
          if (ethernetParameters != null && ethernetParameters.Count > 0)
          {
            UpdateParameterModel(ethernetParameters, lockStatusForEthernetParams);
          }
          // This runs before the user list is written, so a parameter present in the model copy
          // but absent from the supplied list has its ReadOnly cleared, unless drive state keeps
          // it gated.
          if (userControlParametersFromModel != null && userControlParametersFromModel.Count > 0)
          {
            UpdateReadOnlyStatusofUserControlParametersInModel(userControlParametersFromModel, userControlParameters);
          }
          // Called even when the user dictionary is empty or null; it then returns at once and the
          // UserControlParameters attribute is not changed here.
          UpdateUserControlParametersInModel(userControlParameters, userControlParameterLockStatus);
        }
        else
        {
          /* if there is no ethernet option board, the process of adding the control parameters to "EthernetControlParameters" attribute (which otherwise would have been triggered from
           UpdateInEthernetControlParameterAttribute) is not complete. To trigger the calculation of dirty bit which starts the sequence of updating the attribute to silverlight, calling the attribute change
           explicitly */
          if (parameterListFromAttribute == null)
          {
            parameterListFromAttribute = GetControlParametersAttribute();
          }
          if (parameterListFromAttribute != null)
          {
            parameterListFromAttribute.ChangeFrom(this, string.Empty);
          }
        }
      }
      else
      {
        // This branch does not call Initialize, so envPm is looked up here; the GetElement result
        // is dereferenced directly, so the environment brick must exist.
        envPm = (kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId)).parameterManagerPort;
        deviceNameAttribute = envPm.GetAttribute(PATH_AXIS_NAME);
        if (deviceNameAttribute != null)
        {
          // PAN values are rebuilt from the stored device name without changing the name itself.
          UpdatePANParameters(deviceNameAttribute.AsString()); /* Device name from dtm file*/
        }
      }
      // Runs on every path so the next invocation looks up the configuration again; envPm,
      // dtmTagAttribute and both report strings are left as they are.
      ClearInitializers();
      // The result is true whether or not any individual write succeeded.
      return new object[] { true };
    }

    /// <summary>
    /// Clears ReadOnly on parameters that appear only in the model copy. Nothing happens under
    /// forced local; otherwise drive state decides whether GatingOff parameters stay read-only.
    /// Relies on envPm and ramConfiguration set by Initialize.
    /// </summary>
    private void UpdateReadOnlyStatusofUserControlParametersInModel(Dictionary<string, string> userControlParametersFromDTM, Dictionary<string, string> userControlParameters)
    {
      bool forcedLocalTrue = false;
      forcedLocalTrue = CheckForForcedLocalStatus(forcedLocalTrue);
      if (!forcedLocalTrue)
      {
        bool gattingOffState = false;
        gattingOffState = CheckForDriveState(gattingOffState);
        if (ramConfiguration != null)
        {
          UpdateReadOnlyState(userControlParametersFromDTM, gattingOffState, userControlParameters);
        }
      }
    }

    /// <summary>
    /// Example: model copy {P1, P2}, supplied list {P1}. Only P2 is looked up, and its ReadOnly is
    /// cleared unless its MutableValue is GatingOff while the drive is running, forced local or
    /// injecting current. If the supplied list is null or empty, every model key is processed.
    /// </summary>
    private void UpdateReadOnlyState(Dictionary<string, string> userControlParametersFromDTM, bool gattingOffState, Dictionary<string, string> userControlParameters)
    {
      foreach (KeyValuePair<string, string> paramEntry in userControlParametersFromDTM)
      {         
        if ((userControlParameters == null || userControlParameters.Count <= 0) || (!userControlParameters.ContainsKey(paramEntry.Key)))
        {
          // The key is used exactly as written here, while the other lookups in this class
          // upper-case it first.
          IParameter userParam = ramConfiguration.GetParameter(paramEntry.Key);
          if (userParam != null)
          {
            IAttribute mutableValueAttr = userParam.GetAttribute(MUTABLE_VALUE);
            if(mutableValueAttr != null && mutableValueAttr.AsString().Equals(GATING_OFF) && gattingOffState) 
            {
              // ReadOnly true so do not update in model
            }
            else
            {            
              UpdateinModelReadOnlyStatus(userParam);
            }
          }
        }
      }
    }

    /// <summary>
    /// Only a ReadOnly property that is currently true is changed, and it is set to false; a
    /// missing or false property leaves the parameter alone. The Value attribute must exist, since
    /// GetProperty is called on it directly.
    /// </summary>
    private void UpdateinModelReadOnlyStatus(IParameter userParam) 
    {
      IAttribute readonlyAttribute = (userParam.GetAttribute(VALUE_ATTRIBUTE)).GetProperty("ReadOnly");
      if(readonlyAttribute != null && readonlyAttribute.AsBoolean()) 
      {
        readonlyAttribute.ChangeFrom(this, false);
      }
    }

    /// <summary>
    /// Builds the UserControlParameters report: opens a ParameterGroup with the group lock flag,
    /// appends one Parameter element per entry, closes it and pushes the string to the environment.
    /// Entries are written to the model only when no supplied value is empty; otherwise the whole
    /// list is reported with current model values. Returns the result of the last write attempted,
    /// or true if none ran.
    /// </summary>
    private bool UpdateUserControlParametersInModel(Dictionary<string, string> userControlParameters, Dictionary<string, string> userControlParametersLockStatus)
    {
      bool updateStatus = true;
      bool gattingOffPossibility = false;
      bool forcedLocalTrue = false;
      if (userControlParameters != null && userControlParameters.Count > 0)
      {
        if(userControlParametersLockStatus != null && userControlParametersLockStatus.Count > 0)
        {
          // The group's own flag is stored under 'ParameterList' by ReadLockedForChanges when that
          // group node is present; the indexer throws if the key is absent.
          userControlParameterList = "<ParameterGroup  id='ParameterList' lockedForChanges='" + userControlParametersLockStatus["ParameterList"] + "'>";
          // True if any value is exactly empty; for example {P1:'5', P2:''} sends the whole list
          // to the read-back path. A null value, left by a parameter element without a value
          // attribute, does not match.
          if (!userControlParameters.ContainsValue(string.Empty))
          {            
            // envPm is set by Initialize; if it were null, the group would be closed and pushed
            // with no Parameter elements.
            if (envPm != null)
            {
              forcedLocalTrue = CheckForForcedLocalStatus(forcedLocalTrue);
              // Under forced local nothing is written; every entry is reported with an empty value
              // and the read-only error.
              if (!forcedLocalTrue)
              {
                gattingOffPossibility = CheckForDriveState(gattingOffPossibility);
                if (ramConfiguration != null)
                {
                  updateStatus = UpdateUserControlParameters(userControlParameters, updateStatus, gattingOffPossibility, userControlParametersLockStatus);
                }             
              }
              else
              {
                // One instance serves every entry; each field is assigned before the element is
                // appended, so nothing carries over between parameters.
                UserControlParameters userControlParameter = new UserControlParameters();
                foreach (KeyValuePair<string, string> paramEntry in userControlParameters)
                {
                  userControlParameter.ParameterCode = paramEntry.Key;
                  userControlParameter.ParameterValue = string.Empty;
                  userControlParameter.LastError = UserControlParameters.LastErrorCodes.ParameterIsReadOnly;
                  userControlParameter.LastErrorMessage = PARAMETER_IS_NOT_EDITABLE_DUE_TO_DRIVE_STATES;
                  if (userControlParametersLockStatus != null && userControlParametersLockStatus.ContainsKey(paramEntry.Key))
                  {
                    userControlParameter.ParameterLockStatus = userControlParametersLockStatus[paramEntry.Key];
                  }
                  else
                  {
                    userControlParameter.ParameterLockStatus = false;
                  }
                  userControlParameterList = userControlParameterList + "<Parameter id= '" + userControlParameter.ParameterCode +
                                                              "' value= '" + userControlParameter.ParameterValue +
                                                              "' lastError= '" + userControlParameter.LastError +
                                                              "' lastErrorMessage= '" + userControlParameter.LastErrorMessage +
                                                              "' lockedForChanges = '" + userControlParameter.ParameterLockStatus + "'/>";
                }
              }
            }
          }
          else
          {
            // Reports current model values for every entry, with the does-not-exist error for
            // codes that resolve to nothing.
            ReadParametersForUserControlParameters(userControlParameters, userControlParametersLockStatus);
          }
          // The closing tag is appended on both paths, and the finished string is then pushed
          // once.
          userControlParameterList += "</ParameterGroup>";
          UpdateInUserControlParameterAttribute();
        }
      }
      return updateStatus;
    }

    /// <summary>
    /// Resolves each upper-cased code in RAM, then in the sub-devices, formats its current Value
    /// and appends a Parameter element with empty error fields; unresolved codes get an empty value
    /// and the does-not-exist error. Also returns a map from parameter Id to formatted value, where
    /// Add throws if two codes resolve to the same Id, such as 'p1' and 'P1'.
    /// </summary>
    private Dictionary<string, string> ReadParametersForUserControlParameters(Dictionary<string, string> userControlParameters, Dictionary<string, string> userControlParametersLockStatus)
    {
      Dictionary<string, string> paramIDVsValue = new Dictionary<string, string>();  
      if (_deviceBrick != null)
      {
        foreach (KeyValuePair<string, string> paramEntry in userControlParameters)
        {
          UserControlParameters userControlParameter = new UserControlParameters();
          IParameter controlParam = CheckForParameterInSubDevices(paramEntry.Key.ToUpperInvariant());
          if (controlParam != null)
          {
            IAttribute attr = controlParam.GetAttribute("Value");
            userControlParameter.ParameterCode = paramEntry.Key;
            // Signed and unsigned 16-bit mixed attributes are formatted from their object value
            // with Convert.ToString.
            if ((attr is UInt16MixedAttribute) || (attr is Int16MixedAttribute))
            {
              paramIDVsValue.Add(controlParam.Id, Convert.ToString(attr.AsObject()));
              userControlParameter.ParameterValue = Convert.ToString(attr.AsObject());
            }
            else if (attr is IEnumerableAttribute)
            {
              // Enumerable values come back as hex and are parsed to an int, giving the decimal
              // code; for example '1A' becomes '26'. The hex text must fit in an int.
              int enumValue = int.Parse(attr.AsHexString(), System.Globalization.NumberStyles.HexNumber);
              paramIDVsValue.Add(controlParam.Id, enumValue.ToString());
              userControlParameter.ParameterValue = enumValue.ToString();
            }
            else
            {
              paramIDVsValue.Add(controlParam.Id, attr.AsString());
              userControlParameter.ParameterValue = attr.AsString();
            }
            // A parameter that was found always reports empty lastError and lastErrorMessage.
            userControlParameter.LastError = "";
            userControlParameter.LastErrorMessage = "";
            if (userControlParametersLockStatus != null && userControlParametersLockStatus.ContainsKey(paramEntry.Key))
            {
              userControlParameter.ParameterLockStatus = userControlParametersLockStatus[paramEntry.Key];
            }
            else
            {
              userControlParameter.ParameterLockStatus = false;
            }
          }
          else
          {
            userControlParameter.ParameterCode = paramEntry.Key;
            userControlParameter.ParameterValue = string.Empty;
            userControlParameter.LastError = UserControlParameters.LastErrorCodes.ParameterDoesNotExists;
            userControlParameter.LastErrorMessage = PARAMETER_DOES_NOT_EXIST;
            if (userControlParametersLockStatus != null && userControlParametersLockStatus.ContainsKey(paramEntry.Key))
            {
              userControlParameter.ParameterLockStatus = userControlParametersLockStatus[paramEntry.Key];
            }
            else
            {
              userControlParameter.ParameterLockStatus = false;
            }
          }
          userControlParameterList = userControlParameterList + "<Parameter id= '" + userControlParameter.ParameterCode + "' value= '" + userControlParameter.ParameterValue + "' lastError= '" + userControlParameter.LastError +
                                                              "' lastErrorMessage= '" + userControlParameter.LastErrorMessage + "' lockedForChanges = '" + userControlParameter.ParameterLockStatus + "'/>";
        }
      }
      return paramIDVsValue;
    }

    /// <summary>
    /// Returns true if the forced-local attribute exists and is true; otherwise returns the value
    /// passed in. envPm must already be set.
    /// </summary>
    private bool CheckForForcedLocalStatus(bool forcedLocalTrue)
    {
      IAttribute isForcedLocalAttribute = envPm.GetAttribute(DRIVE_FORCED_LOCAL_STATE);
      if (isForcedLocalAttribute != null && isForcedLocalAttribute.AsBoolean())
      {
        forcedLocalTrue = true;
      }
      return forcedLocalTrue;
    }

    /// <summary>
    /// Returns true if motor running, forced local or current injection is present and true;
    /// otherwise returns the input. A true result makes GatingOff parameters non-writable.
    /// </summary>
    private bool CheckForDriveState(bool gattingOffPossibility) 
    {
      IAttribute isMotorRunningAttribute = envPm.GetAttribute(DRIVE_RUNNING_STATUS);
      IAttribute isForcedLocalAttribute = envPm.GetAttribute(DRIVE_FORCED_LOCAL_STATE);
      IAttribute isCurrentInjAttribute = envPm.GetAttribute(DRIVE_CURRENT_INJECTION_STATUS);
      if((isMotorRunningAttribute != null && isMotorRunningAttribute.AsBoolean()) || (isForcedLocalAttribute != null && isForcedLocalAttribute.AsBoolean()) || (isCurrentInjAttribute != null && isCurrentInjAttribute.AsBoolean())) 
      {
        gattingOffPossibility = true;
      }
      return gattingOffPossibility;
    }

    /// <summary>
    /// Searches the cached RAM configuration first, then every configuration of each sub-device's
    /// DeviceParameters model in dictionary order; the first match wins. Returns null when
    /// _deviceBrick is null or nothing matches. Each sub-device must be a DeviceBrick, since the
    /// cast throws otherwise.
    /// </summary>
    private IParameter CheckForParameterInSubDevices(String paramId)
    {
      if (_deviceBrick != null)
      {
        IParameter controlParam =  null;
        if (ramConfiguration != null)
        {
          controlParam = ramConfiguration.GetParameter(paramId);
        }
        if (controlParam != null)
        {
          return controlParam;
        }
        else
        { 
          // Also reached when ramConfiguration is null, so the sub-devices are still searched.
          foreach (IDeviceBrick subDevice in _deviceBrick.SubDevices.Values)
          {  
            foreach(IConfiguration ethCfgCardConfiguration in ((DeviceBrick)subDevice).ParametersManager.GetModel(DEVICE_PARAMETERS_MODEL).GetConfigurations())
            {
              controlParam = ethCfgCardConfiguration.GetParameter(paramId);
              if (controlParam != null)
              {
                return controlParam;
              }
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Writes each resolved parameter through UpdateEnumeratorParamValueToModel, which appends its
    /// own report element; gated and unresolved parameters are appended here instead. updateStatus
    /// is overwritten by each write, so the result reflects only the last one.
    /// </summary>
    private bool UpdateUserControlParameters(Dictionary<string, string> userControlParameters, bool updateStatus, bool gattingOffPossibility, Dictionary<string, string> userControlParameterLockStatus)
    {
      foreach (KeyValuePair<string, string> paramEntry in userControlParameters)
      {
        UserControlParameters userControlParameter = new UserControlParameters();
        // Upper-casing before the lookup means 'ipc1' and 'IPC1' in the XML resolve to the same
        // parameter.
        IParameter userParam = CheckForParameterInSubDevices(paramEntry.Key.ToUpperInvariant());
        if (userParam != null)
        {
          IAttribute mutableValueAttr = userParam.GetAttribute(MUTABLE_VALUE);
          // Parameters that can't be written because of the drive state are skipped and reported
          // as read-only in the report.
          if (mutableValueAttr != null && mutableValueAttr.AsString().Equals(GATING_OFF) && gattingOffPossibility)
          {
            userControlParameter.ParameterCode = paramEntry.Key;
            userControlParameter.ParameterValue = string.Empty;
            userControlParameter.LastError = UserControlParameters.LastErrorCodes.ParameterIsReadOnly;
            userControlParameter.LastErrorMessage = PARAMETER_IS_NOT_EDITABLE_DUE_TO_DRIVE_STATES;
            if (userControlParameterLockStatus != null && userControlParameterLockStatus.ContainsKey(paramEntry.Key))
            {
              userControlParameter.ParameterLockStatus = userControlParameterLockStatus[paramEntry.Key];
            }
            else
            {
              userControlParameter.ParameterLockStatus = false;
            }
            userControlParameterList = userControlParameterList + "<Parameter id= '" + userControlParameter.ParameterCode + "' value= '" + userControlParameter.ParameterValue + "' lastError= '" + userControlParameter.LastError +
                                                              "' lastErrorMessage= '" + userControlParameter.LastErrorMessage + "' lockedForChanges = '" + userControlParameter.ParameterLockStatus + "'/>";
          }
          else
          {
            // The lock lookup uses the indexer. A parameter without its own lockedForChanges
            // attribute is stored with a null lock, which is later treated as unlocked.
            updateStatus = UpdateEnumeratorParamValueToModel(userParam, paramEntry.Value, userControlParameterLockStatus[paramEntry.Key]);
          }
        }
        else
        {
          userControlParameter.ParameterCode = paramEntry.Key;
          userControlParameter.ParameterValue = string.Empty;
          userControlParameter.LastError = UserControlParameters.LastErrorCodes.ParameterDoesNotExists;
          userControlParameter.LastErrorMessage = PARAMETER_DOES_NOT_EXIST;
          if (userControlParameterLockStatus != null && userControlParameterLockStatus.ContainsKey(paramEntry.Key))
          {
            userControlParameter.ParameterLockStatus = userControlParameterLockStatus[paramEntry.Key];
          }
          else
          {
            userControlParameter.ParameterLockStatus = false;
          }
          userControlParameterList = userControlParameterList + "<Parameter id= '" + userControlParameter.ParameterCode + "' value= '" + userControlParameter.ParameterValue + "' lastError= '" + userControlParameter.LastError +
                                                              "' lastErrorMessage= '" + userControlParameter.LastErrorMessage + "' lockedForChanges = '" + userControlParameter.ParameterLockStatus + "'/>";
        }
      }
      return updateStatus;
    }

    /// <summary>
    /// Pushes the accumulated user report to the environment; if the attribute is missing, the
    /// report is dropped without error.
    /// </summary>
    private void UpdateInUserControlParameterAttribute()
    {
      IAttribute userControlParameterAttribute = envPm.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#UserControlParameters");
      if (userControlParameterAttribute != null)
      {
        userControlParameterAttribute.ChangeFrom(this, userControlParameterList);
      }
    }

    /// <summary>
    /// Pushes the ethernet report built by UpdateEthernetControlParameters; envPm must be set.
    /// </summary>
    private void UpdateInEthernetControlParameterAttribute()
    {
      IAttribute ethernetControlParameterAttribute = envPm.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EthernetControlParameters");
      if (ethernetControlParameterAttribute != null)
      {              
        ethernetControlParameterAttribute.ChangeFrom(this, ethernetControlParameterList);
      }
    }

    /// <summary>
    /// Read Ethernet control parameters from the dtm 
    /// </summary>
    /// <param name="controlParameters"></param>
    /// <returns></returns>
    private void ReadControlParameters(string controlParameters, out Dictionary<string, string> ethernetParameters, out Dictionary<string, string> userControlParameters)
    {
      // Expects a root element whose children are groups with an id attribute, each holding
      // parameter elements with id and value attributes. Example: a 'ParameterList' group
      // containing <Parameter id='P1' value='3'/> yields userControlParameters {P1:'3'}. Groups
      // with other ids are ignored.
      XmlDocument xmlDocument = new XmlDocument();
      // A null resolver stops the XmlDocument from fetching external DTDs or entities while
      // loading.
      xmlDocument.XmlResolver = null;
      xmlDocument.LoadXml(controlParameters);
      string paramId = null;
      string paramValue = null;
      ethernetParameters = new Dictionary<string, string>();
      userControlParameters = new Dictionary<string, string>();
      // Both outputs are always new dictionaries, and both stay empty when the root has no
      // children.
      if (xmlDocument.DocumentElement.ChildNodes.Count > 0)
      {
        foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes)
        {
          // Every group element must carry an id; otherwise Attributes["id"] is null and reading
          // Value throws.
          string groupId = node.Attributes["id"].Value;
          XmlNodeList XMLNode = node.ChildNodes;
          if (XMLNode.Count > 0)
          {
            for (int i = 0; i < XMLNode.Count; i++)
            {
              paramId = null;
              paramValue = null;
              foreach (XmlAttribute paramAttribute in XMLNode[i].Attributes)
              {
                if (paramAttribute.Name == "id")
                  paramId = paramAttribute.Value;
                else if (paramAttribute.Name == "value")
                  paramValue = paramAttribute.Value;
              }
              if (groupId.Equals(ETHERNET_PARAMETERS_ID))
              {
                // Duplicate ids keep the first value. Each parameter element needs an id, because
                // ContainsKey throws on a null key.
                if (!ethernetParameters.ContainsKey(paramId))
                {
                  ethernetParameters.Add(paramId, paramValue);
                }
              }
              else if (groupId.Equals(USER_PARAMETER_LIST_ID))
              {
                if (!userControlParameters.ContainsKey(paramId))
                {
                  userControlParameters.Add(paramId, paramValue);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Same traversal as ReadControlParameters, but it collects lockedForChanges flags. Each output
    /// holds the group's own flag under the group id plus one entry per parameter. Example: an
    /// EthernetParameters group with lockedForChanges='true' containing IPAddress with
    /// lockedForChanges='false' gives {EthernetParameters:'true', IPAddress:'false'}.
    /// </summary>
    private void ReadLockedForChanges(string controlParameters, out Dictionary<string, string> lockStatusForEthernetParameters, out Dictionary<string, string> lockStatusForUserParameters)
    {
      lockStatusForEthernetParameters = new Dictionary<string, string>();
      lockStatusForUserParameters = new Dictionary<string, string>();
      XmlDocument xmlDocument = new XmlDocument();
      xmlDocument.XmlResolver = null;
      xmlDocument.LoadXml(controlParameters);
      if (xmlDocument.DocumentElement.ChildNodes.Count > 0)
      {
        foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes)
        {
          string groupId = node.Attributes["id"].Value;
          // The group element must carry lockedForChanges, and only the first group with a given
          // id records its flag.
          if (groupId == ETHERNET_PARAMETERS_ID && (!lockStatusForEthernetParameters.ContainsKey(ETHERNET_PARAMETERS_ID)))
          {
            lockStatusForEthernetParameters.Add(ETHERNET_PARAMETERS_ID, node.Attributes["lockedForChanges"].Value);
          }
          if (groupId == USER_PARAMETER_LIST_ID && (!lockStatusForUserParameters.ContainsKey(USER_PARAMETER_LIST_ID)))
          {
            lockStatusForUserParameters.Add(USER_PARAMETER_LIST_ID, node.Attributes["lockedForChanges"].Value);
          }          
          string paramId = null;
          string lockStatus = null;
          XmlNodeList XMLNode = node.ChildNodes;
          if (XMLNode.Count > 0)
          {
            for (int i = 0; i < XMLNode.Count; i++)
            {
              paramId = null;
              lockStatus = null;
              foreach (XmlAttribute paramAttribute in XMLNode[i].Attributes)
              {
                if (paramAttribute.Name == "id")
                  paramId = paramAttribute.Value;
                else if (paramAttribute.Name == "lockedForChanges")
                  lockStatus = paramAttribute.Value;
              }
              // Add is used here without a duplicate check, so a repeated parameter id, or one
              // equal to the group id, throws. A parameter without lockedForChanges is stored with
              // a null value.
              if (groupId.Equals(ETHERNET_PARAMETERS_ID))
              {
                lockStatusForEthernetParameters.Add(paramId, lockStatus);
              }
              else if (groupId.Equals(USER_PARAMETER_LIST_ID))
              {
                lockStatusForUserParameters.Add(paramId, lockStatus);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Prepares the per-call state and decides whether ethernet updates apply. Returns false when
    /// the device parameter brick or its RAM configuration is missing, when the device name
    /// attribute is missing, or when O1CT's value is null; otherwise returns
    /// ethernetOptionBoardPresent.
    /// </summary>
    private bool Initialize()
    {
      bool updateStatus = false;
      // The user report restarts empty at each initialization, so fragments from a previous call
      // are not pushed again.
      userControlParameterList = string.Empty;
      ParametersManagerBrick pmb = (kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId));
      // Assigned before any check; the GetElement result is dereferenced directly, so the
      // environment brick must exist.
      envPm = (kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId)).parameterManagerPort;
      IParametersManagerPort systemPm = (kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + SystemModuleElementId)).parameterManagerPort;

      //Set device Parameter manager
      if (pmb != null)
      {
        devicePM = pmb;
        // The RAM configuration of the DeviceParameters model is the target of every parameter
        // write in this class; GetModel must return non-null here.
        ramConfiguration = devicePM.GetModel(DEVICE_PARAMETERS_MODEL).GetConfiguration("RAM");
        updateStatus = ramConfiguration != null;
      }
      // if all values are not set, don't intialize
      if (!updateStatus)
      {
        return false;
      }

      deviceNameAttribute = envPm.GetAttribute(PATH_AXIS_NAME);
      dtmTagAttribute = envPm.GetAttribute(PATH_DTM_TAG);

      // check values not null
      if (deviceNameAttribute == null)
      {
        return false;
      }

      // check if ethernet is present
      if (ramConfiguration != null)
      {
        // O1CT must exist and have a Value attribute; its string is compared exactly against the
        // three option constants.
        string o1cType = ramConfiguration.GetParameter("O1CT").GetAttribute(VALUE_ATTRIBUTE).AsString();
        if (o1cType == null)
        {
          return false;
        }
        if (o1cType == ETHERNET_SHORTCUT_NAME || o1cType == PROFINET_OPTION_NAME || o1cType == ETHERNET_CAT_OPTION_NAME)
        {
          // This flag is only ever set to true in this class, so once set it stays true for later
          // calls on the same instance.
          ethernetOptionBoardPresent = true;         
        }
      }
      updateStatus = ethernetOptionBoardPresent;

      return updateStatus;
    }

    /*Clears the configuration and device name cached during initialization*/
    private void ClearInitializers()
    {
      ramConfiguration = null;
      devicePM = null;
      deviceNameAttribute = null;
    }

    /// <summary>
    /// This method gets the ethernet settings parameters from the model and send them to the UI.
    /// </summary>
    private bool UpdateParameterModel(Dictionary<string, string> ethernetParameters, Dictionary<string, string> LockStatusForEthernetParams)
    {
      String ipaddress;
      String gatewayAddress;
      String subnet;
      String dhcpEnabled;
      String devName;
      string ipAddressMode = string.Empty;
      string ethernetMode = string.Empty;

      // The values dictionary must contain IPAddress, GatewayAddress, Subnet, DHCPEnabled and
      // DeviceName. The lock dictionary needs those keys plus EthernetParameters, because they are
      // indexed directly below and in UpdateEthernetControlParameters. AddressMode and
      // EtherNetMode are optional but must appear together.
      if (ethernetParameters != null && ethernetParameters.Count > 0)
      {
        ethernetParameters.TryGetValue("IPAddress", out ipaddress);
        ethernetParameters.TryGetValue("GatewayAddress", out gatewayAddress);
        ethernetParameters.TryGetValue("Subnet", out subnet);
        ethernetParameters.TryGetValue("DHCPEnabled", out dhcpEnabled);
        ethernetParameters.TryGetValue("DeviceName", out devName);
        if (ethernetParameters.ContainsKey("AddressMode"))
        {
          ipAddressMode = ethernetParameters["AddressMode"];
          ethernetMode = ethernetParameters["EtherNetMode"];
        }

        
        // The ethernet report is built before the board check, but it is pushed only at the end of
        // this method, after the check passes.
        UpdateEthernetControlParameters(ethernetParameters, LockStatusForEthernetParams);

        /* parameter codes */
        List<string> ipAddressCode = null;
        List<string> gatewayAddressCode = null;
        List<string> subnetAddressCode = null;

        List<string> dhcpIPAddressCode = null;
        List<string> dhcpGatewayAddressCode = null;
        List<string> dhcpSubnetAddressCode = null;

        /* check that ethernet option board is present, and that the ethernet parameter manager node
         * exists */
        if (!ethernetOptionBoardPresent || ramConfiguration == null)
        {
          return false;
        }

        // Each list holds four codes, one per dot-separated part of the address, in order: the
        // first code receives the first part.
        ipAddressCode = new List<string> { "IPC1", "IPC2", "IPC3", "IPC4" };


        gatewayAddressCode = new List<string> { "IPG1", "IPG2", "IPG3", "IPG4" };


        subnetAddressCode = new List<string> { "IPM1", "IPM2", "IPM3", "IPM4" };


        dhcpIPAddressCode = new List<string> { "IPA1", "IPA2", "IPA3", "IPA4" };

        dhcpGatewayAddressCode = new List<string> { "IPT1", "IPT2", "IPT3", "IPT4" };


        dhcpSubnetAddressCode = new List<string> { "IPS1", "IPS2", "IPS3", "IPS4" };


        ethernetOptionBoardPresent = true;

        /*write IP address*/
        if (String.Equals(dhcpEnabled.ToLowerInvariant(), "true"))
        {
          WriteIpAddressParameters(dhcpIPAddressCode, ipaddress, LockStatusForEthernetParams["IPAddress"]);
          WriteIpAddressParameters(dhcpGatewayAddressCode, gatewayAddress, LockStatusForEthernetParams["GatewayAddress"]);
          WriteIpAddressParameters(dhcpSubnetAddressCode, subnet, LockStatusForEthernetParams["Subnet"]);
        }
        else
        {
          WriteIpAddressParameters(ipAddressCode, ipaddress, LockStatusForEthernetParams["IPAddress"]);
          WriteIpAddressParameters(gatewayAddressCode, gatewayAddress, LockStatusForEthernetParams["GatewayAddress"]);
          WriteIpAddressParameters(subnetAddressCode, subnet, LockStatusForEthernetParams["Subnet"]);
        }

        /* Update device name after PAN Id, if device name changes, PAN id needs to change along with it*/
        UpdateDeviceName(devName);

        /* Checking whether AddressMode and EthernetMode flags are present in the dtm file. */
        if (ethernetParameters.ContainsKey("AddressMode"))
        {
          // When the mode flags are present they set the ETHM and IPM parameters directly;
          // otherwise IPM is derived from DHCPEnabled.
          UpdateEthernetModeParamValueToModel(ethernetModeCode, ethernetMode, LockStatusForEthernetParams["EtherNetMode"]);

          UpdateIPModeParamValueToModel(ipModeCode, ipAddressMode, LockStatusForEthernetParams["AddressMode"]);
        }
        else
        {
          UpdateDhcpEnabled(ipModeCode, dhcpEnabled);
        }       

        // Pushed last, so the attribute receives the report built at the start of this method.
        UpdateInEthernetControlParameterAttribute();
      }
      // True means the ethernet branch ran, including for an empty dictionary, not that each write
      // succeeded.
      return true;
    }

    /// <summary>
    /// This method set address mode value into model
    /// </summary>
    /// <param name="paramId"></param>
    /// <param name="dhcpEnabled"></param>
    private bool UpdateDhcpEnabled(string paramId, string dhcpEnabled)
    {
      // A null or empty value leaves the parameter untouched and returns false; 'true' in any case
      // writes 2, and any other text writes 0.
      bool updateStatus = false;      
      if (!String.IsNullOrEmpty(dhcpEnabled))
      {
        if (dhcpEnabled.ToLowerInvariant().Equals("true"))
        {
          updateStatus = UpdateEnumeratorParamValueToModel(paramId, 2);
        }
        else
        {
          updateStatus = UpdateEnumeratorParamValueToModel(paramId, 0);
        }
      }
      return updateStatus;
    }

    /// <summary>
    /// This method update the dhcp value in PM.
    /// </summary>
    /// <param name="enumerableParameterId"></param>
    /// <param name="paramValueToUpdate"></param>
    /// <returns></returns>
    protected bool UpdateEnumeratorParamValueToModel(string enumerableParameterId, short paramValueToUpdate)
    {
      // Writes the short only if the parameter exists with Value and editing attributes, then sets
      // ReadOnly to true whatever the write returned; the result is the write's outcome.
      bool updateStatus = false;

      if (ramConfiguration != null)
      {
        IParameter parameter = ramConfiguration.GetParameter(enumerableParameterId);

        if (parameter != null)
        {
          IExtendedAttribute valueAttr = parameter.GetAttribute("Value");
          if (valueAttr != null && parameter.GetAttribute("editing") != null)
          {
            updateStatus = parameter.GetAttribute("Value").ChangeFrom(this, paramValueToUpdate);

            IAttribute readOnlyAttr = valueAttr.GetProperty("ReadOnly"); // the dhcp parameter is always read only
            if (readOnlyAttr != null)
            {
              readOnlyAttr.ChangeFrom(this, true);
            }
          }
        }
      }
      return updateStatus;
    }

    /// <summary>
    /// Rebuilds ethernetControlParameterList from scratch: the group lock, then IPAddress,
    /// GatewayAddress, Subnet, DHCPEnabled and DeviceName, each with its lock flag and value, plus
    /// the two mode entries when AddressMode is present. Every indexed key must exist in both
    /// dictionaries.
    /// </summary>
    private void UpdateEthernetControlParameters(Dictionary<string, string> ethernetParameters, Dictionary<string, string> LockStatusForEthernetParams)
    {
      ethernetControlParameterList = "<ParameterGroup  id='EthernetParameters'";
      ethernetControlParameterList = ethernetControlParameterList + " lockedForChanges='" + LockStatusForEthernetParams["EthernetParameters"] + "'>";
      ethernetControlParameterList = ethernetControlParameterList + " <Parameter id='IPAddress' lockedForChanges='" + LockStatusForEthernetParams["IPAddress"] + "' value='" + ethernetParameters["IPAddress"] + "'/>";
      ethernetControlParameterList = ethernetControlParameterList + " <Parameter id='GatewayAddress' lockedForChanges='" + LockStatusForEthernetParams["GatewayAddress"] + "' value='" + ethernetParameters["GatewayAddress"] + "'/>";
      ethernetControlParameterList = ethernetControlParameterList + " <Parameter id='Subnet' lockedForChanges='" + LockStatusForEthernetParams["Subnet"] + "' value='" + ethernetParameters["Subnet"] + "'/>";
      ethernetControlParameterList = ethernetControlParameterList + " <Parameter id='DHCPEnabled' lockedForChanges='" + LockStatusForEthernetParams["DHCPEnabled"] + "' value='" + ethernetParameters["DHCPEnabled"] + "'/>";
      ethernetControlParameterList = ethernetControlParameterList + " <Parameter id='DeviceName' lockedForChanges='" + LockStatusForEthernetParams["DeviceName"] + "' value='" + ethernetParameters["DeviceName"] + "'/>";
      if (ethernetParameters.ContainsKey("AddressMode"))
      {
        ethernetControlParameterList = ethernetControlParameterList + " <Parameter id='AddressMode' lockedForChanges='" + LockStatusForEthernetParams["AddressMode"] + "' value='" + ethernetParameters["AddressMode"] + "'/>";
        ethernetControlParameterList = ethernetControlParameterList + " <Parameter id='EtherNetMode' lockedForChanges='" + LockStatusForEthernetParams["EtherNetMode"] + "' value='" + ethernetParameters["EtherNetMode"] + "'/>";
      }
      ethernetControlParameterList = ethernetControlParameterList + "</ParameterGroup>";
    }

    /// <summary>
    /// Writes hex '1' when the value is 'ethernetip' in any case and '0' otherwise, then sets the
    /// parameter-level ReadOnly attribute from the lock flag in lower case. Both strings must be
    /// non-null when the parameter is editable.
    /// </summary>
    protected void UpdateEthernetModeParamValueToModel(string parameterId, string paramValueToUpdate, string lockStatus)
    {
      if (ramConfiguration != null)
      {
        IParameter parameter = ramConfiguration.GetParameter(parameterId);

        if (parameter != null)
        {
          if (parameter.GetAttribute("Value") != null && parameter.GetAttribute("editing") != null)
          {
            if (paramValueToUpdate.ToLowerInvariant().Equals("ethernetip"))
            {
              parameter.GetAttribute("Value").ChangeFromHexString(this, "1");
            }
            else
            {
              parameter.GetAttribute("Value").ChangeFromHexString(this, "0");
            }

            IAttribute readOnlyAttr = parameter.GetAttribute("ReadOnly");
            if (readOnlyAttr != null)
            {
              readOnlyAttr.ChangeFromString(this, lockStatus.ToLowerInvariant());
            }
          }
        }
      }
    }

    /// <summary>
    /// 'fixed' in any case writes hex '0'; any other value is written as its own string, so it must
    /// be valid for the parameter. The lock flag goes to the ReadOnly property of the Value
    /// attribute.
    /// </summary>
    protected void UpdateIPModeParamValueToModel(string parameterId, string paramValueToUpdate, string lockStatus)
    {
      if (ramConfiguration != null)
      {
        IParameter parameter = ramConfiguration.GetParameter(parameterId);

        if (parameter != null)
        {
          if (parameter.GetAttribute("Value") != null && parameter.GetAttribute("editing") != null)
          {
            if (paramValueToUpdate.ToLowerInvariant().Equals("fixed"))
            {
              parameter.GetAttribute("Value").ChangeFromHexString(this, "0");
            }
            else
            {
              parameter.GetAttribute("Value").ChangeFromString(this, paramValueToUpdate);
            }

            IExtendedAttribute readOnlyAttr = parameter.GetAttribute("Value").GetProperty("ReadOnly") as IExtendedAttribute;
            if (readOnlyAttr != null)
            {
              readOnlyAttr.ChangeFromString(this, lockStatus.ToLowerInvariant());
            }
          }
        }
      }
    }

    /// <summary>
    /// Splits the address on dots and writes one part per code in order, so w.x.y.z sets the first
    /// code to w and the fourth to z. The index advances only for codes that exist and are
    /// editable, so a skipped code shifts the remaining parts down. ipAddress and lockForChanges
    /// must be non-null, with at least as many parts as codes written.
    /// </summary>
    private void WriteIpAddressParameters(List<string> codes, string ipAddress, string lockForChanges)
    {
      string[] octets = ipAddress.Split('.');
      int index = 0;

      if (ramConfiguration == null)
      {
        return;
      }
      foreach (string code in codes)
      {
        IParameter parameter = ramConfiguration.GetParameter(code);
        if (parameter != null)
        {
          IExtendedAttribute valueAttr = parameter.GetAttribute("Value");
          if (valueAttr != null && parameter.GetAttribute("editing") != null)
          {
            parameter.GetAttribute("Value").ChangeFrom(this, octets[index++]);

            IAttribute readOnlyAttr = valueAttr.GetProperty("ReadOnly");
            if (readOnlyAttr != null)
            {
              readOnlyAttr.ChangeFromString(this, lockForChanges.ToLowerInvariant());
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Writes the name to both the device name and the DTM tag attributes, then rebuilds the PAN
    /// values from what the device name attribute now returns. Does nothing unless Initialize found
    /// both attributes.
    /// </summary>
    private void UpdateDeviceName(string devName)
    {
      if (deviceNameAttribute != null && dtmTagAttribute != null)
      {
        deviceNameAttribute.ChangeFromString(this, devName);
        dtmTagAttribute.ChangeFromString(this, devName);
        UpdatePANParameters(deviceNameAttribute.AsString());
      }
    }
    /* Reads device name and sets it to PAN ID, each PAN id is ushort and contains 2 charactors */
    private void UpdatePANParameters(string devName)
    {
      // Packs up to 16 ASCII bytes of the name into eight 16-bit PAN values of two characters
      // each, with unused bytes left at zero. A name longer than 16 bytes makes CopyTo throw, and
      // non-ASCII characters become '?'.
      int _NbElt = 8;
      byte[] AxisNameProposed = new byte[2 * _NbElt];
      Encoding.ASCII.GetBytes(devName).CopyTo(AxisNameProposed, 0);
      //Convert the dva name as PAN
      /* each PAN list takes id as character pair */
      // Converting the string in 16 character strings 
      int charreadsofar = 0;
      for (int i_CharParse = 0; i_CharParse < _NbElt; i_CharParse++)
      {
        byte[] panAlpha = new byte[2];
        // The bytes of each pair are stored reversed, so on a little-endian machine the first
        // character becomes the high byte. Example: 'AB' gives 0x4142 = 16706; 'ABC' gives PAN0
        // 16706, PAN1 0x4300 = 17152, and PAN2 to PAN7 zero.
        for (int j = 1; j >= 0; j--)
        {
          panAlpha[j] = AxisNameProposed[charreadsofar];
          charreadsofar++;
        }
        ushort panId = BitConverter.ToUInt16(panAlpha, 0);
        // i_CharParse is the PAN parameter index, from 0 to 7.
        ChangePANValue(panId, i_CharParse);
      }
    }

    /// <summary>
    /// Builds the path MDL#DeviceParameters|CFG#RAM|PRM#PAN&lt;index&gt;|ATB#Value in the device
    /// module and writes the value as a decimal string; for example, index 0 with 16706 writes
    /// '16706' to PRM#PAN0. It looks up the brick itself, so it also works in ExecuteService's
    /// branch that skips Initialize.
    /// </summary>
    protected void ChangePANValue(ushort panId, int paramIndex)
    {
      string PAN_PARAM_CODE = "PRM#PAN";
      string SET_ATTRIBUTE_ELEMENT = "|ATB#Value";
      string DTMId = DeviceModuleElementId;
      string elementId = string.Empty;
      // Without a kernel the element id stays empty, the lookup below yields null, and nothing is
      // written.
      if (kernel != null)
        elementId = new System.Text.StringBuilder(kernel?.DomainId).Append(DTMId).ToString();

      ParametersManagerBrick parametersManagerBrick = null;
      parametersManagerBrick = kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(elementId);
      if (parametersManagerBrick != null)
      {

        IAttribute CfgRAMParamPANAttribute = parametersManagerBrick.GetElement("MDL#" + DEVICE_PARAMETERS_MODEL + "|CFG#RAM|" + PAN_PARAM_CODE + (paramIndex) + SET_ATTRIBUTE_ELEMENT) as IAttribute;
        if (CfgRAMParamPANAttribute != null)
        {
          CfgRAMParamPANAttribute.ChangeFromString(this, panId.ToString());
        }
      }
    }

    /// <summary>
    /// Writes one user parameter and appends its report element. Enumerable attributes take the
    /// value as a hex string, and all others as a plain string. Only parameters with Value and
    /// editing attributes are touched; any other parameter produces no report element. A failed
    /// write reports an empty value with the out-of-range error, and a successful one echoes the
    /// supplied value.
    /// </summary>
    protected bool UpdateEnumeratorParamValueToModel(IParameter parameter, string paramValueToUpdate, string lockStatus)
    {
      UserControlParameters userControlParameter = new UserControlParameters();
      bool updateStatus = false;
      if (parameter != null)
      {
        IAttribute valueAttr = parameter.GetAttribute(VALUE_ATTRIBUTE);
        if (valueAttr != null && parameter.GetAttribute("editing") != null)
        {
          if (valueAttr is UInt16MixedAttribute || valueAttr is Int16MixedAttribute)
          {
            updateStatus = ((parameter.GetAttribute(VALUE_ATTRIBUTE)).ChangeFromString(this, paramValueToUpdate));
          }
          else if (valueAttr is IEnumerableAttribute)
          {
            updateStatus = ((parameter.GetAttribute(VALUE_ATTRIBUTE)).ChangeFromHexString(this, paramValueToUpdate));
          }
          else
          {    
            updateStatus = ((parameter.GetAttribute(VALUE_ATTRIBUTE)).ChangeFromString(this, paramValueToUpdate));
          }
          // An empty or missing lock flag counts as unlocked.
          if(string.IsNullOrEmpty(lockStatus)) 
          {
            lockStatus = "false";
          }
          // The ReadOnly property is set from the lock flag after the write, whatever the write
          // returned.
          IExtendedAttribute readOnlyAttr = (parameter.GetAttribute(VALUE_ATTRIBUTE)).GetProperty("ReadOnly") as IExtendedAttribute;
          if (readOnlyAttr != null)
          {
            readOnlyAttr.ChangeFromString(this, lockStatus.ToLowerInvariant());
          }
          userControlParameter.ParameterCode = parameter.Id;
          if (updateStatus == false)
          {
            userControlParameter.ParameterValue = string.Empty;
            userControlParameter.LastError = UserControlParameters.LastErrorCodes.ParameterValueisOutOfRange;
            userControlParameter.LastErrorMessage = PARAMETER_VALUE_OUH_OF_RANGE;
            userControlParameter.ParameterLockStatus = lockStatus.ToLowerInvariant();
          }
          else
          {
            userControlParameter.ParameterValue = paramValueToUpdate;
            userControlParameter.LastError = "";
            userControlParameter.LastErrorMessage = "";
            userControlParameter.ParameterLockStatus = lockStatus.ToLowerInvariant();
          }
          userControlParameterList = userControlParameterList + "<Parameter id= '" + userControlParameter.ParameterCode + "' value= '" + userControlParameter.ParameterValue + "' lastError= '" + userControlParameter.LastError +
                                                                  "' lastErrorMessage= '" + userControlParameter.LastErrorMessage + "' lockedForChanges = '" + userControlParameter.ParameterLockStatus + "'/>";
        }
      }
      return updateStatus;
    }

    #endregion

    #region Private Attributes

    /* Service id */
    private const string ServiceId = "SetCurrentControlParameters";
    /* DTM related attributes */
    private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
    /// <summary>
    /// Suffixes appended to kernel.DomainId to form the element ids of the parameter-manager
    /// bricks.
    /// </summary>
    private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
    private const string SystemModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

    private const string DEVICE_PARAMETERS_MODEL = "DeviceParameters";
    private const string GENERIC_INFORMATION = "GenericInformation";
    private const string VALUE_ATTRIBUTE = "Value";
    private const string FBST_PARAMETER = "FBST";
    private const string EDITING_ATTRIBUTE = "editing";
    /* Device Name path */
    private const string PATH_AXIS_NAME = "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
    private const string PATH_DTM_TAG = "MDL#Environment|CFG#ProjectInformation|ATB#DtmTag";
    /// <summary>
    /// Device parameter brick cached by Initialize and cleared by ClearInitializers.
    /// </summary>
    private ParametersManagerBrick devicePM;
    /// <summary>
    /// Target of all parameter writes; it is null after ClearInitializers, and the writers then
    /// return without effect.
    /// </summary>
    private IConfiguration ramConfiguration;
    private string userParameterLockedForChanges = string.Empty;
    /// <summary>
    /// Set by Initialize or by the PAN-only branch, and reset by ClearInitializers.
    /// </summary>
    private IAttribute deviceNameAttribute;
    private IAttribute dtmTagAttribute;
    /// <summary>
    /// Set by Initialize when O1CT names a supported option; while it is false,
    /// UpdateParameterModel returns before writing.
    /// </summary>
    private bool ethernetOptionBoardPresent = false;
    private DeviceBrick _deviceBrick;
    /// <summary>
    /// Set by Initialize or by the PAN-only branch, and used by the state checks and report pushes;
    /// it is not cleared between calls.
    /// </summary>
    private IParametersManagerPort envPm;
    /// <summary>
    /// Parameter codes for the IP address mode and the ethernet mode written by
    /// UpdateParameterModel.
    /// </summary>
    private string ipModeCode = "IPM";
    private string ethernetModeCode = "ETHM";
    /// <summary>
    /// Environment state paths read by the two state checks; each counts as true only when the
    /// attribute is present and AsBoolean returns true.
    /// </summary>
    private const string DRIVE_FORCED_LOCAL_STATE = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value";
    private const string DRIVE_RUNNING_STATUS = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
    private const string DRIVE_CURRENT_INJECTION_STATUS = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value";
    /// <summary>
    /// XML reports accumulated during a call and pushed to the EthernetControlParameters and
    /// UserControlParameters attributes.
    /// </summary>
    private string ethernetControlParameterList = string.Empty;
    private string userControlParameterList = string.Empty;
    /// <summary>
    /// A parameter whose MutableValue equals this string is refused while CheckForDriveState
    /// returns true.
    /// </summary>
    private const string GATING_OFF = "GatingOff";
    private const string MUTABLE_VALUE = "MutableValue";
    /// <summary>
    /// Group ids recognised in the control-parameter XML; both readers ignore groups with any other
    /// id.
    /// </summary>
    private const string ETHERNET_PARAMETERS_ID = "EthernetParameters";
    /// <summary>
    /// O1CT values for which Initialize enables the ethernet updates.
    /// </summary>
    private const string ETHERNET_SHORTCUT_NAME = "ETHIP";
    private const string PROFINET_OPTION_NAME = "PNT";
    private const string ETHERNET_CAT_OPTION_NAME = "ECAT";
    private const string USER_PARAMETER_LIST_ID = "ParameterList";
    private const string PARAMETER_IS_NOT_EDITABLE_DUE_TO_DRIVE_STATES = "Parameter is not editable due to drive states";
    private const string PARAMETER_DOES_NOT_EXIST = "Parameter does not exist";
    private const string PARAMETER_VALUE_OUH_OF_RANGE = "Parameter value is out of range";
    #endregion
  }
}
