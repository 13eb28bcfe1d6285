using System;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.Specialized;
using System.Reflection;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Valorizations.Attributes.Enum;
using System.Runtime.CompilerServices;
using KernelInterfaces.Techno;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Services
{
    ///<summary>
    ///Service for managing all the communication services used by the ParametersManager
    ///</summary>
    public class ParametersManagerServices : SynchronousService
    {
        #region Constants

        /// <summary>
        /// Service ID
        /// </summary>
        private const string SERVICE_ID = "ParametersManagerServices";
        /// <summary>
        /// Payload of the "SaveRequest" event when the host frame should save at once;
        /// NotifyToFDTSaveRequest picks it or the "false" form below.
        /// </summary>
        private const string SAVE_REQUIRED = @"<SaveRequest saveNow = ""true""/>";
        private const string SAVE_NOT_REQUIRED = @"<SaveRequest saveNow = ""false""/>";

        #endregion Constants

        #region Attributes
        /// <summary>
        /// dtmMode
        /// </summary>
        protected string dtmMode;
        /// <summary>
        /// Internal service run once per service owner to push the modified attributes to the
        /// device when applying online.
        /// </summary>
        private const string WRITE_PARAMS_SERVICE_ID = "WriteSynchronizedParameters";
        /// <summary>
        /// Both flags are set for the length of an apply or cancel so a second apply or cancel that
        /// arrives meanwhile does nothing.
        /// </summary>
        private bool applyInProgress;
        private bool cancelInProgress;
        /// <summary>
        /// Pending changes: attributes, groups and parameters whose edits have not yet been applied
        /// or cancelled; UpdateDataSetState reports whether any list is non-empty.
        /// </summary>
        private List<IAttribute> listOfModifiedAttributes;
        private List<Group> listOfModifiedGroups;
        private List<ICustomParameter> listOfModifiedParameters;
        /// <summary>
        /// synchroModeAttr
        /// </summary>
        protected IAttribute synchroModeAttr;
        /// <summary>
        /// editingAttr
        /// </summary>
        private IAttribute editingAttr;
        /// <summary>
        /// Device brick id; it is appended to the module part of a port id to find the element that
        /// owns the write service.
        /// </summary>
        private string deviceBrickId;
        /// <summary>
        /// currentDeviceBrickId
        /// </summary>
        protected string DeviceBrickId
        {
            get { return deviceBrickId; }
            set { deviceBrickId = value; }
        }
        /// <summary>
        /// Fallback brick id, tried only when no element is found under DeviceBrickId.
        /// </summary>
        private string systemDeviceBrickId;
        /// <summary>
        /// currentSystemDeviceBrickId
        /// </summary>
        protected string SystemDeviceBrickId
        {
            get { return systemDeviceBrickId; }
            set { systemDeviceBrickId = value; }
        }
        #endregion Attributes

        #region Constructor
        /// <summary>
        /// constructor with the service owner
        /// </summary>
        public ParametersManagerServices(IServiceOwner serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
            listOfModifiedAttributes = new List<IAttribute>();
            listOfModifiedGroups = new List<Group>();
            listOfModifiedParameters = new List<ICustomParameter>();
            deviceBrickId = "DeviceModule.DD.Device";
            systemDeviceBrickId = "SystemDeviceModule.DD.SystemDevice";
            // This service runs without an authorization check.
            checkAuthorization = false;
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// executes the service
        /// </summary>
        /// <param name="arguments">parameters</param>
        /// <returns>the results of the requested service</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // When the first argument is not a PMServicesType, the type stays None and an empty
            // array is returned.
            PMServicesType serviceType = PMServicesType.None;
            // Stays null when only the service type is passed; most of the handlers below then
            // dereference it and throw.
            IAttribute relatedAttribute = null;
            object[] returnArray;
            object sender;
            // Argument layout: [0] service type, [1] attribute, [2] string value, [3] optional
            // sender; OnAttributeValueChanged takes its sender at [2] instead.
            if (typeof(PMServicesType).IsInstanceOfType(arguments[0]))
            {
                serviceType = (PMServicesType)arguments[0];
            }
            if (arguments.Length > 1)
            {
                relatedAttribute = arguments[1] as IAttribute;
            }
            switch (serviceType)
            {
                case PMServicesType.None:
                    returnArray = new object[] { };
                    break;
                case PMServicesType.GetDisplayModeValueOfAttribute:
                    returnArray = new object[] { GetDisplayModeValueOfAttribute(relatedAttribute) };
                    break;
                case PMServicesType.GetEditModeValueOfAttribute:
                    returnArray = new object[] { GetEditModeValueOfAttribute(relatedAttribute) };
                    break;
                case PMServicesType.GetEditModeIncrementedValue:
                    // Cases that read arguments[2] expect at least three arguments; "as string"
                    // turns a non-string into null without throwing.
                    string oldEditModeValueToIncrement = arguments[2] as string;
                    returnArray = new object[] { GetEditModeIncrementedValue(relatedAttribute, oldEditModeValueToIncrement) };
                    break;
                case PMServicesType.GetEditModeDecrementedValue:
                    string oldEditModeValueToDecrement = arguments[2] as string;
                    returnArray = new object[] { GetEditModeDecrementedValue(relatedAttribute, oldEditModeValueToDecrement) };
                    break;
                case PMServicesType.IsValueInRangeOfAttribute:
                    string editModeValue = arguments[2] as string;
                    returnArray = new object[] { IsValueInRangeOfAttribute(relatedAttribute, editModeValue) };
                    break;
                case PMServicesType.WriteEditModeValueToAttribute:
                    string newEditModeValue = arguments[2] as string;
                    sender = null;
                    if (arguments.Length > 3) sender = arguments[3];
                    returnArray = new object[] { WriteEditModeValueToAttribute(sender, relatedAttribute, newEditModeValue) };
                    break;
                case PMServicesType.OnAttributeValueChanged:
                    sender = null;
                    if (arguments.Length > 2) sender = arguments[2];
                    OnAttributeValueChanged(sender, relatedAttribute);
                    returnArray = new object[] { };
                    break;
                case PMServicesType.GetDisplayModeValueFromRawValue:
                    string rawValue = arguments[2] as string;
                    returnArray = new object[] { GetDisplayModeValueFromRawValue(relatedAttribute, rawValue) };
                    break;
                case PMServicesType.GetEditModeValueFromRawValue:
                    rawValue = arguments[2] as string;
                    returnArray = new object[] { GetEditModeValueFromRawValue(relatedAttribute, rawValue) };
                    break;
                case PMServicesType.GetRawValueFromDisplayModeValue:
                    string displayModeValue = arguments[2] as string;
                    returnArray = new object[] { GetRawValueFromDisplayModeValue(relatedAttribute, displayModeValue) };
                    break;
                case PMServicesType.GetRawValueFromEditModeValue:
                    editModeValue = arguments[2] as string;
                    returnArray = new object[] { GetRawValueFromEditModeValue(relatedAttribute, editModeValue) };
                    break;
                case PMServicesType.GetPossibleValuesOfEditingAttribute:
                    returnArray = new object[] { GetPossibleValuesOfEditingAttribute(relatedAttribute) };
                    break;
                case PMServicesType.OnApplyActionRequest:
                    returnArray = new object[] { OnApplyActionRequest() };
                    break;
                case PMServicesType.OnCancelActionRequest:
                    returnArray = new object[] { OnCancelActionRequest() };
                    break;
                case PMServicesType.GetObjectValue:
                    returnArray = new object[] { relatedAttribute.AsObject() };
                    break;
                case PMServicesType.GetValue:
                case PMServicesType.ReadValue:
                case PMServicesType.ReadDeviceValueById:
                case PMServicesType.GetStringValue:
                case PMServicesType.GetDisplayValue:
                case PMServicesType.GetEnumerationValue:
                    returnArray = new object[] { GetDisplayModeValueOfAttribute(relatedAttribute) };
                    break;
                case PMServicesType.GetEditionModeValue:
                    returnArray = new object[] { GetEditModeValueOfAttribute(relatedAttribute) };
                    break;
                case PMServicesType.GetEnumerationValues:
                    returnArray = new object[] { GetEnumerationValues(relatedAttribute) };
                    break;
                case PMServicesType.GetEnumDisplayedValue:
                    // The scope's channels: an enumeration shows the text of the code, a number its
                    // displayed value.
                    IEnumerableAttribute enumerableAttribute = relatedAttribute as IEnumerableAttribute;
                    returnArray = new object[] { enumerableAttribute != null ? enumerableAttribute.GetDisplayedValueFromCode(arguments[2] as string)
                                                                             : GetDisplayedValueFromRaw(relatedAttribute, arguments[2] as string) };
                    break;
                case PMServicesType.GetCodeFromDisplayedValue:
                    returnArray = new object[] { ((IEnumerableAttribute)relatedAttribute).GetCodeValueFromDisplayedValue(arguments[2] as string) };
                    break;
                case PMServicesType.GetDisplayedValueFromRawValue:
                case PMServicesType.GetEditedValueFromRawValue:
                case PMServicesType.TransformRawValueToDisplayedValue:
                case PMServicesType.LinkerMappingTransformation:
                case PMServicesType.GetValuesAttributesTransform:
                    returnArray = new object[] { GetDisplayedValueFromRaw(relatedAttribute, Convert.ToString(arguments[2], CultureInfo.InvariantCulture)) };
                    break;
                case PMServicesType.DDT_GET_DISPLAY_STRING:
                case PMServicesType.GetDisplayedValueFromDisplayedString:
                    returnArray = new object[] { GetDisplayedValueFromDisplayed(relatedAttribute, Convert.ToString(arguments[2], CultureInfo.InvariantCulture)) };
                    break;
                case PMServicesType.GetRawValueFromDisplayedValue:
                case PMServicesType.GetRawValueFromDisplayedString:
                case PMServicesType.TransformDisplayedValueToRaw:
                    returnArray = new object[] { GetRawValueFromDisplayed(relatedAttribute, Convert.ToString(arguments[2], CultureInfo.InvariantCulture)) };
                    break;
                case PMServicesType.RawValueWithinRange:
                    returnArray = new object[] { IsRawValueInRange(relatedAttribute, Convert.ToString(arguments[2], CultureInfo.InvariantCulture)) };
                    break;
                case PMServicesType.IncrementValue:
                case PMServicesType.IncreaseEditedValue:
                case PMServicesType.IncreaseOneStepAttributeFromOldValue:
                    returnArray = new object[] { GetEditModeIncrementedValue(relatedAttribute, arguments[2] as string) };
                    break;
                case PMServicesType.DecrementValue:
                case PMServicesType.DecreaseEditedValue:
                case PMServicesType.DecreaseOneStepAttributeFromOldValue:
                    returnArray = new object[] { GetEditModeDecrementedValue(relatedAttribute, arguments[2] as string) };
                    break;
                case PMServicesType.SetStringValue:
                    sender = arguments.Length > 3 ? arguments[3] : null;
                    returnArray = new object[] { relatedAttribute.ChangeFromString(sender, arguments[2] as string) };
                    break;
                case PMServicesType.StoreValue:
                case PMServicesType.StoreEditionModeValue:
                    sender = arguments.Length > 3 ? arguments[3] : null;
                    returnArray = new object[] { WriteEditModeValueToAttribute(sender, relatedAttribute, Convert.ToString(arguments[2], CultureInfo.InvariantCulture)) };
                    break;
                case PMServicesType.CheckAndChangeFromAttribute:
                    sender = arguments.Length > 3 ? arguments[3] : null;
                    returnArray = new object[] { IsValueInRangeOfAttribute(relatedAttribute, arguments[2] as string) && WriteEditModeValueToAttribute(sender, relatedAttribute, arguments[2] as string) };
                    break;
                case PMServicesType.ComparisonAgainstDevice:
                    sender = arguments.Length > 3 ? arguments[3] : null;
                    returnArray = new object[] { WriteValueToAttributeAndDevice(sender, relatedAttribute, Convert.ToString(arguments[2], CultureInfo.InvariantCulture)) };
                    break;
                default:
                    returnArray = new object[] { };
                    break;
            }
            return returnArray;
        }

        #endregion // Public methods

        #region Protected Methods

        /// <summary>
        /// to execute when apply is requested
        /// </summary>
        /// <returns></returns>
        protected virtual bool OnApplyActionRequest()
        {
            bool returnValue = false;
            try
            {
                // Apply needs the modified lists and the synchro mode attribute to be present, and
                // no apply or cancel already running.
                if (listOfModifiedAttributes != null && listOfModifiedParameters != null && synchroModeAttr != null && !applyInProgress && !cancelInProgress)
                {
                    applyInProgress = true;
                    bool mustSaveNow = false;
                    // When the host rejects the change in "ValidateModification", nothing is
                    // written and the result stays false.
                    if (OnBeforeApplyActionRequest())
                    {
                        // store the number of modified attributes and parameters to know if there was some change on the device
                        int numberOfModifiedElements = listOfModifiedAttributes.Count + listOfModifiedParameters.Count;
                        // check if the parameters must be applied online or offline
                        string synchroMode = synchroModeAttr.AsString();
                        // Any synchro mode other than "YES" or "NO" writes nothing, but modified
                        // groups are still applied below.
                        if (!string.IsNullOrEmpty(synchroMode))
                        {
                            if (synchroMode == "YES")
                            {
                                returnValue = ManageApplyActionOnline();
                            }
                            else if (synchroMode == "NO")
                            {
                                returnValue = ManageApplyActionOffline();
                            }
                            // if there are some modified groups, we call the ApplyAction on each group to save the current dataset
                            if ((listOfModifiedGroups != null) && (listOfModifiedGroups.Count > 0))
                            {
                                mustSaveNow = true;
                                // Groups are collected first and removed afterwards because
                                // removing from the list inside its own foreach would throw.
                                List<Group> groupsToBeRemoved = new List<Group>();
                                foreach (Group currentGroup in listOfModifiedGroups)
                                {
                                    // A group whose ApplyChanges returns false stays in the list
                                    // and is retried on the next apply.
                                    if (currentGroup.ApplyChanges())
                                    {
                                        groupsToBeRemoved.Add(currentGroup);
                                    }
                                }
                                foreach (Group currentGroup in groupsToBeRemoved)
                                {
                                    listOfModifiedGroups.Remove(currentGroup);
                                }
                            }

                            // update the status of the dataset
                            UpdateDataSetState();
                        }
                        // A save is requested when elements were applied or when there were
                        // modified groups, even if some writes failed.
                        if (numberOfModifiedElements > (listOfModifiedAttributes.Count + listOfModifiedParameters.Count) || mustSaveNow)
                        {
                            // if there was at least one param writing, we send a request to FDT, to save the DTM now
                            NotifyToFDTSaveRequest(true);
                        }
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
                // The result of OnAfterApplyActionRequest is overwritten; apply reports true
                // whenever the write step succeeded.
                if (returnValue)
                {
                    returnValue = OnAfterApplyActionRequest();
                    returnValue = true;
                }
                // When an exception is thrown, the catch below clears applyInProgress instead.
                applyInProgress = false;
            }
            catch (Exception)
            {
                applyInProgress = false;
            }
            return returnValue;
        }

        /// <summary>
        /// to execute when cancel is requested
        /// </summary>
        /// <returns></returns>
        protected virtual bool OnCancelActionRequest()
        {
            bool returnValue = false;
            try
            {
                // When the pre-cancel hook refuses, nothing is cancelled but
                // OnAfterCancelActionRequest still decides the result.
                if (OnBeforeCancelActionRequest())
                {
                    if (!cancelInProgress && !applyInProgress)
                    {
                        cancelInProgress = true;
                        // cancel changes on groups
                        if (listOfModifiedGroups != null)
                        {
                            List<Group> groupsToBeRemoved = new List<Group>();
                            foreach (Group currentGroup in listOfModifiedGroups)
                            {
                                if (currentGroup.CancelChanges())
                                {
                                    groupsToBeRemoved.Add(currentGroup);
                                }
                            }
                            foreach (Group currentGroup in groupsToBeRemoved)
                            {
                                listOfModifiedGroups.Remove(currentGroup);
                            }
                        }
                        // cancel changes on attributes and parameters
                        foreach (IAttribute attribute in listOfModifiedAttributes)
                        {
                            attribute.CancelChanges();
                        }

                        foreach (ICustomParameter parameter in listOfModifiedParameters)
                        {
                            IPersist persistParameter = parameter as IPersist;
                            if (persistParameter != null)
                            {
                                persistParameter.CancelAttributeChanges();
                            }
                        }

                        // the list of attributes and parameters must be refreshed by removing unmodified attributes and parameters
                        List<IAttribute> modifiedAttributes = new List<IAttribute>();
                        List<ICustomParameter> modifiedParameters = new List<ICustomParameter>();

                        // Only elements still reporting changes after the cancel are kept.
                        // Parameters that are not IPersist are always dropped.
                        for (int i = 0; i < listOfModifiedAttributes.Count; i++)
                        {
                            if (listOfModifiedAttributes[i].Modified)
                            {
                                modifiedAttributes.Add(listOfModifiedAttributes[i]);
                            }
                        }

                        for (int i = 0; i < listOfModifiedParameters.Count; i++)
                        {
                            IPersist persistParameter = listOfModifiedParameters[i] as IPersist;
                            if (persistParameter != null && persistParameter.HasModifiedAttributes())
                            {
                                modifiedParameters.Add(listOfModifiedParameters[i]);
                            }
                        }

                        listOfModifiedAttributes.Clear();
                        listOfModifiedParameters.Clear();

                        if (modifiedAttributes.Count > 0 || modifiedParameters.Count > 0)
                        {
                            listOfModifiedAttributes.AddRange(modifiedAttributes);
                            listOfModifiedParameters.AddRange(modifiedParameters);
                        }
                        // update the status of the dataset
                        UpdateDataSetState();
                    }
                    // This is reached even when cancel was skipped because an operation was
                    // running; the running operation's flag is left alone.
                    cancelInProgress = false;
                }
                returnValue = OnAfterCancelActionRequest();
            }
            catch (Exception)
            {
                cancelInProgress = false;
            }
            return returnValue;
        }

        /// <summary>
        /// to execute after cancel is requested
        /// </summary>
        /// <returns></returns>
        protected virtual bool OnAfterCancelActionRequest()
        {
            return true;
        }

        /// <summary>
        /// to execute before cancel is requested
        /// </summary>
        /// <returns></returns>
        protected virtual bool OnBeforeCancelActionRequest()
        {
            return true;
        }

        /// <summary>
        /// Notifies to the FDT when a request to save the dtm is needed.
        /// </summary>
        /// <param name="saveNow">if true the save will be called immediately</param>
        private void NotifyToFDTSaveRequest(bool saveNow)
        {
            if (saveNow)
            {
                // The host frame receives this request as an event; nothing here waits for the
                // save to finish.
                Kernel.ServicesManager.NotifyEvent("SaveRequest", ParametersManagerServices.SAVE_REQUIRED);
            }
            else
            {
                Kernel.ServicesManager.NotifyEvent("SaveRequest", ParametersManagerServices.SAVE_NOT_REQUIRED);
            }
        }

        /// <summary>
        /// to execute when validate action is done
        /// </summary>
        protected virtual bool OnAfterApplyActionRequest()
        {
            bool returnValue = false;
            try
            {
                // Returns false when there is no kernel, the reply is not a single element, or it
                // does not parse as a boolean.
                if (Kernel != null && Kernel.ServicesManager != null)
                {
                    TypeOfDatasetChange DatasetChange = GetTypeOfDatasetChange();
                    string[] result = { Kernel.ServicesManager.ExecuteExternalService("ApplyModification", DatasetChange.ToString()) };
                    if (result != null && result.Length == 1)
                    {
                        // TryParse sets returnValue to false on an unparsable reply.
                        bool.TryParse(result[0].ToString(), out returnValue);
                    }
                }
            }
            catch (Exception)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Updates the dataset state
        /// </summary>
        private void UpdateDataSetState()
        {
            if (editingAttr != null)
            {
                // The editing attribute is told whether any change is still pending so it can mark
                // the dataset dirty or clean.
                bool hasModifications = listOfModifiedAttributes.Count > 0 || listOfModifiedGroups.Count > 0 || listOfModifiedParameters.Count > 0;
                editingAttr.ChangeFrom(this, hasModifications);
            }
        }
        /// <summary>
        /// to execute before validate action is done
        /// </summary>
        protected virtual bool OnBeforeApplyActionRequest()
        {
            bool returnValue = false;
			try
            {
                // The host must answer "ValidateModification" with exactly one string that parses
                // as true, otherwise apply is refused.
                if (Kernel != null && Kernel.ServicesManager != null)
                {
                    TypeOfDatasetChange DatasetChange = GetTypeOfDatasetChange();
                    string[] result = { Kernel.ServicesManager.ExecuteExternalService("ValidateModification", DatasetChange.ToString()) };
                    if (result != null && result.Length == 1)
                    {
                        bool.TryParse(result[0].ToString(), out returnValue);
                    }
                }
			}
			catch (Exception)
			{
			}
            return returnValue;
        }
        /// <summary>
        /// Gets the type of modification
        /// </summary>
        /// <returns></returns>
        protected virtual TypeOfDatasetChange GetTypeOfDatasetChange()
        {
            // Subclasses override this to report a different kind of change to the host validation
            // and apply services.
            return TypeOfDatasetChange.ParametersOnlineModification;
        }

        /// <summary>
        /// Writes the values to the device online
        /// </summary>
        /// <returns>true if all the modifications were written and applied</returns>
        private bool ManageApplyActionOnline()
        {
            bool allParametersHasBeenWritten = true;

            // Attributes are grouped by their owning service so that each owner is written in one
            // call.
            Dictionary<IServiceOwner, List<IAttribute>> attributesByServiceOwner = new Dictionary<IServiceOwner, List<IAttribute>>();
            Dictionary<IServiceOwner, List<ICustomParameter>> parametersByServiceOwner = new Dictionary<IServiceOwner, List<ICustomParameter>>();
            List<IAttribute> errorAttribute = new List<IAttribute>();
            bool hasAttributeChangeError = false;

            foreach (IAttribute attribute in listOfModifiedAttributes)
            {
                IServiceOwner serviceOwner = GetServiceOwner(attribute);
                // Attributes whose owner cannot be resolved are never written, but still get
                // ApplyChanges below.
                if (serviceOwner != null)
                {
                    if (attributesByServiceOwner.ContainsKey(serviceOwner))
                    {
                        attributesByServiceOwner[serviceOwner].Add(attribute);
                    }
                    else
                    {
                        attributesByServiceOwner.Add(serviceOwner, new List<IAttribute> { attribute });
                    }
                }
            }
            // Parameters are grouped here, but only attributes are written to the device in this
            // method.
            foreach (ICustomParameter parameter in listOfModifiedParameters)
            {
                IServiceOwner serviceOwner = GetServiceOwner(parameter);
                if (serviceOwner != null)
                {
                    if (parametersByServiceOwner.ContainsKey(serviceOwner))
                    {
                        parametersByServiceOwner[serviceOwner].Add(parameter);
                    }
                    else
                    {
                        parametersByServiceOwner.Add(serviceOwner, new List<ICustomParameter> { parameter });
                    }
                }
            }

            foreach (KeyValuePair<IServiceOwner, List<IAttribute>> attributesServiceOwner in attributesByServiceOwner)
            {
                List<IAttribute> failedAttributes = WriteParametersToDevice(attributesServiceOwner.Key, attributesServiceOwner.Value);
                if (failedAttributes != null && failedAttributes.Count > 0)
                {
                    errorAttribute.AddRange(failedAttributes);
                }
            }
            // Only attributes the device accepted are applied locally; the failed ones stay
            // modified.
            foreach (IAttribute attribute in listOfModifiedAttributes)
            {
                if (!errorAttribute.Contains(attribute))
                {
                    attribute.ApplyChanges();
                }
            }

            // the list of attributes and parameters must be refreshed by removing unmodified attributes and parameters
            List<IAttribute> modifiedAttributes = new List<IAttribute>();
            for (int i = 0; i < listOfModifiedAttributes.Count; i++)
            {
                if (listOfModifiedAttributes[i].Modified)
                {
                    modifiedAttributes.Add(listOfModifiedAttributes[i]);
                }
            }
            listOfModifiedAttributes.Clear();
            // Any attribute still modified after applying, including the failed writes, stays
            // pending and marks the apply as failed.
            if (modifiedAttributes.Count > 0)
            {
                hasAttributeChangeError = true;
                listOfModifiedAttributes.AddRange(modifiedAttributes);
            }
            // Show an error for the failed attributes.
            if (errorAttribute.Count > 0)
            {
                ShowErrorMessageWhenParametersWritingToTheDeviceFailed(errorAttribute);
                allParametersHasBeenWritten = false;
            }
            else if (hasAttributeChangeError)
            {
                ShowErrorMessageWhenApplyChangesOnAttributesFailed();
                allParametersHasBeenWritten = false;
            }

            return allParametersHasBeenWritten;
        }

        /// <summary>
        /// The owner is resolved from the attribute's PMId; null when the id is empty or has no
        /// '#'.
        /// </summary>
        private IServiceOwner GetServiceOwner(IAttribute attribute)
        {
            IServiceOwner serviceOwner = null;
            if (attribute != null)
            {
                string portId = attribute.PMId;
                serviceOwner = GetServiceOwnerFromPortId(portId);
            }
            return serviceOwner;
        }

        private IServiceOwner GetServiceOwner(ICustomParameter customParameter)
        {
            IServiceOwner serviceOwner = null;
            if (customParameter != null)
            {
                string portId = customParameter.PMId;
                serviceOwner = GetServiceOwnerFromPortId(portId);
            }
            return serviceOwner;
        }

        private IServiceOwner GetServiceOwnerFromPortId(string parametersManagerPortId)
        {
            IServiceOwner serviceOwner = null;
            if (!string.IsNullOrEmpty(parametersManagerPortId))
            {
                int idx = -1;
#pragma warning disable 618// to disable compilation warning
                // The last '#' separates the module from the rest of the id. Example: "M1#X#Y"
                // gives module "M1#X", which becomes "M1#X#DeviceModule.DD.Device".
                idx = parametersManagerPortId.LastIndexOf("#");
#pragma warning restore 618
                if (idx != -1)
                {
                    string module = parametersManagerPortId.Substring(0, idx);
                    string serviceOwnerId = module + "#" + DeviceBrickId;
                    serviceOwner = Kernel.ElementsProvider.GetElement(serviceOwnerId) as IServiceOwner;
                    if (serviceOwner == null)
                    {
                        serviceOwnerId = module + "#" + SystemDeviceBrickId;
                        serviceOwner = Kernel.ElementsProvider.GetElement(serviceOwnerId) as IServiceOwner;
                    }
                }
            }

            return serviceOwner;
        }

        /// <summary>
        /// WriteOnline
        /// </summary>
        /// <returns></returns>
        private List<IAttribute> WriteParametersToDevice(IServiceOwner serviceOwner, List<IAttribute> modifiedAttributesList)
        {
            List<IAttribute> failedAttributes = null;
            // First we Write the parameters (values & parameter on AJECs)
            if (Kernel.ServicesManager.InitInternalService(ParametersManagerServices.WRITE_PARAMS_SERVICE_ID, serviceOwner, new object[] { modifiedAttributesList }))
            {
                object[] returnValue = Kernel.ServicesManager.ExecuteInternalService(ParametersManagerServices.WRITE_PARAMS_SERVICE_ID, serviceOwner, new object[] { modifiedAttributesList });
                if ((returnValue != null) && (returnValue.Length > 0) && (returnValue[0] != null))
                {
                    string resultString = returnValue[0].ToString();
                    bool mustWriteOffline = false;
                    // A leading "true" means some writes failed and have to stay offline; the
                    // failed attributes are then in the second element.
                    if (bool.TryParse(resultString, out mustWriteOffline))
                    {
                        if (mustWriteOffline && returnValue.Length > 1)
                        {
                            failedAttributes = returnValue[1] as List<IAttribute>;
                        }
                    }
                }
            }
            return failedAttributes;
        }

        /// <summary>
        /// Shows an error when the writing of some parameters to the device failed.
        /// </summary>
        /// <param name="failedAttributes">the attributes that were not written</param>
        protected virtual void ShowErrorMessageWhenParametersWritingToTheDeviceFailed(List<IAttribute> failedAttributes)
        {
        }

        /// <summary>
        /// Shows an error when applying the changes on some attributes failed.
        /// </summary>
        protected virtual void ShowErrorMessageWhenApplyChangesOnAttributesFailed()
        {
        }

        /// <summary>
        /// Writes the values to the device offline
        /// </summary>
        /// <returns>true if all the modifications were applied</returns>
        private bool ManageApplyActionOffline()
        {
            // Offline mode only applies the changes locally; nothing is sent to the device.
            bool allParametersHaveBeenWritten = true;
            if (listOfModifiedAttributes != null && listOfModifiedParameters != null)
            {
                int numberOfModifiedElements = listOfModifiedAttributes.Count + listOfModifiedParameters.Count;
                foreach (IAttribute attribute in listOfModifiedAttributes)
                {
                    if (attribute != null)
                    {
                        attribute.ApplyChanges();
                    }
                }
                foreach (ICustomParameter parameter in listOfModifiedParameters)
                {
                    IPersist persistParameter = parameter as IPersist;
                    if (persistParameter != null) persistParameter.ApplyAttributeChanges();
                }

                // the list of attributes and parameters must be refreshed by removing unmodified attributes and parameters
                List<IAttribute> modifiedAttributes = new List<IAttribute>();
                List<ICustomParameter> modifiedParameters = new List<ICustomParameter>();

                for (int i = 0; i < listOfModifiedAttributes.Count; i++)
                {
                    if (listOfModifiedAttributes[i].Modified)
                    {
                        modifiedAttributes.Add(listOfModifiedAttributes[i]);
                    }
                }
                for (int i = 0; i < listOfModifiedParameters.Count; i++)
                {
                    IPersist persistParameter = listOfModifiedParameters[i] as IPersist;
                    if (persistParameter != null && persistParameter.HasModifiedAttributes())
                    {
                        modifiedParameters.Add(listOfModifiedParameters[i]);
                    }
                }
                listOfModifiedAttributes.Clear();
                listOfModifiedParameters.Clear();
                // The error is raised only when attributes remain modified; parameters left over
                // alone stay pending without error.
                listOfModifiedParameters.AddRange(modifiedParameters);
                if (modifiedAttributes.Count > 0)
                {
                    listOfModifiedAttributes.AddRange(modifiedAttributes);

                    ShowErrorMessageWhenApplyChangesOnAttributesFailed();
                    allParametersHaveBeenWritten = false;
                }
            }
            else
            {
                allParametersHaveBeenWritten = false;
            }
            return allParametersHaveBeenWritten;
        }

        /// <summary>
        /// Generic method to get the value of an attibute
        /// </summary>
        /// <param name="relatedAttribute">The attrbute to read from</param>
        /// <returns>The read value (as string)</returns>
        protected virtual string GetDisplayModeValueOfAttribute(IAttribute relatedAttribute)
        {
            return relatedAttribute.AsDisplayedValue();
        }

        /// <summary>
        /// Generic method to get the value of an attibute (in edit mode -> tab EditAttributes)
        /// </summary>
        /// <param name="relatedAttribute">The attrbute to read from</param>
        /// <returns>The read value (as string)</returns>
        protected virtual string GetEditModeValueOfAttribute(IAttribute relatedAttribute)
        {
            return relatedAttribute.AsDisplayedValue();
        }

        /// <summary>
        /// Method to get the incremented value (in edit mode) un a string to it
        /// </summary>
        /// <param name="relatedAttribute">The attribute received</param>
        /// <param name="oldEditModeValue">The current value of attribute incremented, in edit mode</param>
        /// <returns>null if operation not done (e.g. increment > range), incremented value in edit mode otherwise</returns>
        protected virtual string GetEditModeIncrementedValue(IAttribute relatedAttribute, string oldEditModeValue)
        {
            return GetEditModeIncDecrementedValue(relatedAttribute, oldEditModeValue, true);
        }

        /// <summary>
        /// Method to get the decremented value (in edit mode) un a string to it
        /// </summary>
        /// <param name="relatedAttribute">The attribute received</param>
        /// <param name="oldEditModeValue">The current value of attribute decremented, in edit mode</param>
        /// <returns>null if operation not done (e.g. increment > range), decremented value in edit mode otherwise</returns>
        protected virtual string GetEditModeDecrementedValue(IAttribute relatedAttribute, string oldEditModeValue)
        {
            return GetEditModeIncDecrementedValue(relatedAttribute, oldEditModeValue, false);
        }

        /// <summary>
        /// Method to get an incremented (or decremented) value (in edit mode) un a string to it
        /// </summary>
        /// <param name="relatedAttribute">The attribute received</param>
        /// <param name="oldEditModeValue">The current value of attribute incremented(or decremented), in edit mode</param>
        /// <param name="increment">true if the value must be incremented, false it the value must be decremented</param>
        /// <returns>null if operation not done (e.g. increment > range), incremented (or decremented) value in edit mode otherwise</returns>
        private string GetEditModeIncDecrementedValue(IAttribute relatedAttribute, string oldEditModeValue, bool increment)
        {
            string returnedValue = null;
            // Only attributes implementing IIncrementable can step; a copy is used so the real
            // attribute is never changed.
            bool operationOk = relatedAttribute is IIncrementable;
            Attribute attribute = null;
            if (operationOk)
            {
                DataType mDataType = relatedAttribute.DataType as DataType;
                attribute = mDataType.InstantiateAttribute("temp", false, relatedAttribute.AsString());
                // The copy gets the data type range so that stepping is bounded by the type before
                // the attribute's own range is checked.
                attribute.UpdateRange(mDataType.GetRange());

                // The step starts from the value being edited, not from the stored value.
                operationOk = attribute.ChangeFromDisplayedString(null, oldEditModeValue);
            }

            if (operationOk)
            {
                if (increment)
                {
                    // The step is always one unit of the type.
                    operationOk = ((IIncrementable)attribute).Increment(null, (short)1);
                }
                else
                {
                    operationOk = ((IIncrementable)attribute).Decrement(null, (short)1);
                }
            }
            // A value that leaves the attribute's range gives null instead of a clamped value.
            if (operationOk && relatedAttribute.Range != null)
            {
                operationOk = relatedAttribute.Range.IsInRange(attribute.AsObject());
            }

            if (operationOk)
            {
                returnedValue = attribute.AsDisplayedValue();
            }

            return returnedValue;
        }

        /// <summary>
        /// Checks if a value (in edit mode) is in authorized ranges for an Attribute
        /// </summary>
        /// <param name="relatedAttribute">The attribute to check</param>
        /// <param name="editModeValueToCheck">The value to check as a string</param>
        /// <returns>true if the value is in authorized range for the attribute</returns>
        protected virtual bool IsValueInRangeOfAttribute(IAttribute relatedAttribute, string editModeValueToCheck)
        {
            // Throws when the attribute or its data type is null, since only the range check below
            // is inside the try.
            DataType mDataType = relatedAttribute.DataType as DataType;

            Attribute tempAttribute = mDataType.InstantiateAttribute("temp", false, relatedAttribute.AsString());
            tempAttribute.UpdateRange(mDataType.GetRange());

            bool operationOk = tempAttribute.ChangeFromDisplayedString(null, editModeValueToCheck);
            try
            {
                if (operationOk)
                {
                    // For enumerations the range holds codes, so the displayed value is first
                    // mapped back to its code. When no code is found, the value is out of range.
                    if (relatedAttribute is AbstractEnumAttribute)
                    {
                        string code = (relatedAttribute.DataType as AbstractEnumType).GetCodeFromPossibleValue(tempAttribute.AsObject());
                        operationOk = code != null;
                        if (operationOk && relatedAttribute.Range != null)
                        {
                            operationOk = relatedAttribute.Range.IsInRange(code);
                        }
                    }
                    else if (relatedAttribute.Range != null)
                    {
                        operationOk = relatedAttribute.Range.IsInRange(tempAttribute.AsObject());
                    }
                }
            }
            catch (Exception)
            {
            }
            return operationOk;
        }

        /// <summary>
        /// Writes a value in edit mode (for an EditAttribute) to the corresponding Attribute
        /// </summary>
        /// <param name="sender">the origin of the call</param>
        /// <param name="relatedAttribute">The attribute to write</param>
        /// <param name="newEditModeValue">The value to write to attribute</param>
        /// <returns>true if the writing process has been done successfully</returns>
        protected virtual bool WriteEditModeValueToAttribute(object sender, IAttribute relatedAttribute, string newEditModeValue)
        {
            bool operationOk = false;
            
            try
            {
                // An exception from the attribute counts as a failed write and returns false.
                operationOk = relatedAttribute.ChangeFromDisplayedString(sender, newEditModeValue);
            }
            catch (Exception)
            {
            }
            return operationOk;
        }

        /// <summary>
        /// Call when an attribute value change (or verify it is allowed)
        /// </summary>
        protected virtual void OnAttributeValueChanged(object sender, IAttribute relatedAttribute)
        {
        }

        /// <summary>
        /// Gets the raw value (e.g. 1) of an attribute and returns its value for the display mode  (e.g. 1 => One)
        /// </summary>
        /// <param name="relatedAttribute">The attribute</param>
        /// <param name="rawValue">The raw value to convert (in string)</param>
        /// <returns>The display mode value (in string)</returns>
        protected virtual string GetDisplayModeValueFromRawValue(IAttribute relatedAttribute, string rawValue)
        {
            // In this base class all four raw, display and edit conversions return the input
            // unchanged; subclasses supply real mappings.
            return rawValue;
        }

        /// <summary>
        /// Gets the raw value (e.g. 1) of an attribute and returns its value for the edit mode  (e.g. 1 => One)
        /// </summary>
        /// <param name="relatedAttribute">The attribute</param>
        /// <param name="rawValue">The raw value to convert (in string)</param>
        /// <returns>The edit mode value (in string)</returns>
        protected virtual string GetEditModeValueFromRawValue(IAttribute relatedAttribute, string rawValue)
        {
            return rawValue;
        }

        /// <summary>
        /// Gets the display mode value (e.g. One => 1) of an attribute and returns its raw value
        /// </summary>
        /// <param name="relatedAttribute">The attribute</param>
        /// <param name="displayModeValue">The display mode value to convert (in string)</param>
        /// <returns>The raw value (in string)</returns>
        protected virtual string GetRawValueFromDisplayModeValue(IAttribute relatedAttribute, string displayModeValue)
        {
            return displayModeValue;
        }

        /// <summary>
        /// Gets the edit mode value (e.g. One => 1) of an attribute and returns its raw value
        /// </summary>
        /// <param name="relatedAttribute">The attribute</param>
        /// <param name="editModeValue">The edit mode value to convert (in string)</param>
        /// <returns>The raw value (in string)</returns>
        protected virtual string GetRawValueFromEditModeValue(IAttribute relatedAttribute, string editModeValue)
        {
            return editModeValue;
        }

        /// <summary>
        /// Gets a list of all possible values a specific attribute can take (taking into account ranges and forbidden ranges)
        /// </summary>
        /// <param name="relatedAttribute">The attribute</param>
        /// <returns>A string collection of possible values</returns>
        protected virtual StringCollection GetPossibleValuesOfEditingAttribute(IAttribute relatedAttribute)
        {
            StringCollection possibleList = new StringCollection();
            try
            {
                if (relatedAttribute != null && relatedAttribute.Range != null)
                {
                    // get all allowed values
                    foreach (IValueRange currentAllowed in relatedAttribute.Range.AllowedValues)
                    {
                        // Only set ranges add values; interval ranges contribute nothing to the
                        // list.
                        ISetRange setAllowedValue = currentAllowed as ISetRange;
                        if (setAllowedValue != null)
                        {
                            foreach (object currentValue in setAllowedValue.Values)
                            {
                                possibleList.Add(Convert.ToString(currentValue, CultureInfo.InvariantCulture));
                            }
                        }

                    }

                    // remove all forbidden values
                    foreach (IValueRange currentForbidden in relatedAttribute.Range.ForbiddenValues)
                    {
                        ISetRange setForbidenValue = currentForbidden as ISetRange;
                        if (setForbidenValue != null)
                        {
                            foreach (object currentValue in setForbidenValue.Values)
                            {
                                // StringCollection.Remove deletes only the first match, so a value
                                // allowed twice can survive once.
                                possibleList.Remove(Convert.ToString(currentValue, CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    // if it's an EnumAttribute we must tranform Code to DisplayedValue (WARNING -> this method suppose all codes can be converted
                    if (relatedAttribute is IEnumerableAttribute)
                    {
                        IEnumerableAttribute relatedEnumAttribute = relatedAttribute as IEnumerableAttribute;
                        StringCollection codeValues = possibleList;
                        possibleList = new StringCollection();
                        foreach (string currentValue in codeValues)
                        {
                            possibleList.Add(relatedEnumAttribute.GetDisplayedValueFromCode(currentValue));
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
            return possibleList;
        }

        /// <summary>
        /// A free copy of the attribute, of its data type and value, without range.
        /// </summary>
        private static Attribute CopyOfAttribute(IAttribute relatedAttribute)
        {
            Attribute copy = ((DataType)relatedAttribute.DataType).InstantiateAttribute("temp", false, relatedAttribute.AsString());
            copy.RangeCheckRequired = false;
            return copy;
        }

        /// <summary>
        /// The displayed value of the raw value (for an enumeration, the number a code stands for);
        /// null when the attribute's type cannot hold it.
        /// </summary>
        private string GetDisplayedValueFromRaw(IAttribute relatedAttribute, string rawValue)
        {
            Attribute copy = CopyOfAttribute(relatedAttribute);
            return copy.ChangeFrom(null, rawValue) ? copy.AsDisplayedValue() : null;
        }

        /// <summary>
        /// The raw value of the displayed value (for an enumeration, the number its code stands
        /// for); null when the displayed value is not one of the attribute's type.
        /// </summary>
        private string GetRawValueFromDisplayed(IAttribute relatedAttribute, string displayedValue)
        {
            Attribute copy = CopyOfAttribute(relatedAttribute);
            return copy.ChangeFromDisplayedString(null, displayedValue) ? Convert.ToString(copy.AsObject(), CultureInfo.InvariantCulture) : null;
        }

        private string GetDisplayedValueFromDisplayed(IAttribute relatedAttribute, string displayedValue)
        {
            Attribute copy = CopyOfAttribute(relatedAttribute);
            return copy.ChangeFromDisplayedString(null, displayedValue) ? copy.AsDisplayedValue() : displayedValue;
        }

        private bool IsRawValueInRange(IAttribute relatedAttribute, string rawValue)
        {
            string displayedValue = GetDisplayedValueFromRaw(relatedAttribute, rawValue);
            return displayedValue != null && IsValueInRangeOfAttribute(relatedAttribute, displayedValue);
        }

        private StringCollection GetEnumerationValues(IAttribute relatedAttribute)
        {
            StringCollection values = new StringCollection();
            IEnumerableAttribute enumerable = relatedAttribute as IEnumerableAttribute;
            if (enumerable != null)
            {
                foreach (string value in enumerable.GetPossibleDisplayedValues())
                {
                    values.Add(value);
                }
            }
            return values;
        }

        /// <summary>
        /// Writes the value to the attribute and, when a device owns it, to the device.
        /// </summary>
        private bool WriteValueToAttributeAndDevice(object sender, IAttribute relatedAttribute, string newValue)
        {
            bool operationOk = WriteEditModeValueToAttribute(sender, relatedAttribute, newValue);
            IServiceOwner serviceOwner = GetServiceOwner(relatedAttribute);
            if (operationOk && serviceOwner != null)
            {
                List<IAttribute> failedAttributes = WriteParametersToDevice(serviceOwner, new List<IAttribute> { relatedAttribute });
                operationOk = failedAttributes == null || failedAttributes.Count == 0;
            }
            return operationOk;
        }

        #endregion Protected Methods
    }
}
