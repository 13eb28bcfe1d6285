/*
 * Routes requests from a settings/monitoring panel to an ATH2xxOperateBusinessModel, and pushes
 * visibility events back to the HMI when some device parameters change. TreatCurrentRequest sorts
 * each request by its message type. Private methods then switch on string ids, and most of them
 * delegate to the business model. InitializePresenter must run before anything else: it creates
 * the business model, resolves the RAM attributes and groups from the device parameter model plus
 * the synchronization state attribute, and subscribes a handler to each attribute found.
 * ReleasePresenter unlinks parameter notifications and detaches the same handlers. The business
 * model calls back through RegisterLink and UnRegisterLink to reach the base class Linker.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ATH2xxOperateCommon;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using UIMessagesLibrary.UISpecificMessages;

namespace ATH2xxOperateModel
{
    /// <summary>
    /// Each handler turns an attribute change into an EventInfo with a fixed InfoId and sends it
    /// through NotifyHMIEventOccured; the receiver decides which groups to show, hide, enable or
    /// disable.
    /// </summary>
    class ATH2xxOperateBusinessPresenter : FunctionalBusinessPresenter
    {
        #region Variables

        /// <summary>
        /// Created in InitializePresenter and null before it, so every request, ReleasePresenter
        /// and NotificationLinkedDataHasChanged assume initialization has already run.
        /// </summary>
        private ATH2xxOperateBusinessModel businessModel;
        /// <summary>
        /// The "Value" attribute of the RAM parameter AP25; null if the model, configuration,
        /// parameter or attribute lookup fails anywhere along the chain.
        /// </summary>
        public IAttribute ap25Attribute;
        /// <summary>
        /// Only read by GetCurrentSettingParameters, where its parameters are filtered out of the
        /// current settings list when synchronization is "NO".
        /// </summary>
        IGroup tdcGroup;
        IGroup mboGroup;
        public IAttribute rpenAttribute;
        public IAttribute fmmAttribute;
        public IAttribute dcorAttribute;
        public IAttribute cff1Attribute;
        public IAttribute FMSAttribute;
        IGroup rpenGroup;
        IGroup fmmGroup;
        IGroup dcorGroup;
        IGroup cff1Group;

        private IModel deviceModel;
        /// <summary>
        /// Path of the ParametersManagerBrick element whose "DeviceParameters" model supplies every
        /// attribute and group below.
        /// </summary>
        private const string DEVICE_EXTRA_DATA_MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Appended after kernel.DomainId and before SYNCHRONIZED_PATH to build the full path of
        /// the synchronization state attribute.
        /// </summary>
        private const string SYSTEM_EXTRA_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string SYNCHRONIZED_PATH = "|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private IAttribute synchronizedAttribute;
        /// <summary>
        /// AP25 is compared as text against these two values; only they make AP25-dependent groups
        /// visible.
        /// </summary>
        private const string AP25VALUEIS1 = "1";
        private const string AP25VALUEIS2 = "2";
        /// <summary>
        /// Matched with ordinal, case-sensitive string equality, so "yes" or "Yes" counts as
        /// neither state.
        /// </summary>
        private const string SynchronizedYes = "YES";
        private const string SynchronizedNo = "NO";

        #endregion

		#region FunctionalBusinessPresenter

        /// <summary>
        /// Returns null for any request that is not a SetInfoRqst, GetInfoRqst or
        /// PerformActionRqst.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage message = null;

            if (request is SetInfoRqst)
            {
                message = this.SetInfoIdValue(((SetInfoRqst)request).InfoId, ((SetInfoRqst)request).Value);
            }
            else if (request is GetInfoRqst)
            {
                message = this.GetInfoIdValue(((GetInfoRqst)request).InfoId);
            }
            else if (request is PerformActionRqst)
            {
                message = this.PerformAction(((PerformActionRqst)request).ActionId, ((PerformActionRqst)request).Arguments);
            }
            return message;
        }

        /// <summary>
        /// Always returns true, even when none of the attributes or groups can be resolved; missing
        /// ones simply get no handler.
        /// </summary>
        public override bool InitializePresenter(string panelId_m)
        {
            this.panelId = panelId_m;
            businessModel = new ATH2xxOperateBusinessModel(this);

            // Visibility of Group in Ap25 Attribute is Handled 
            this.deviceModel = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(DEVICE_EXTRA_DATA_MODEL_PATH).GetModel("DeviceParameters");
            // The RPEN, FMM, DCOR, CFF1 and FMS lookups below follow the same null-conditional
            // chain, so any one of them can be null on its own.
            this.ap25Attribute = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("AP25")?.GetAttribute("Value");
            this.tdcGroup = this.deviceModel?.GetGroup("VV13_MenuTimeDelayControl");
            this.mboGroup = this.deviceModel?.GetGroup("V0_Mbo");

            this.rpenAttribute = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("RPEN")?.GetAttribute("Value");
            this.rpenGroup = this.deviceModel?.GetGroup("V19_MenuRunPermissive");

            this.fmmAttribute = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("FMM")?.GetAttribute("Value");
            this.fmmGroup = this.deviceModel?.GetGroup("V19_MenuFireMode");

            this.dcorAttribute = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("DCOR")?.GetAttribute("Value");
            this.dcorGroup = this.deviceModel?.GetGroup("V19_MenuDamperControl");

            this.cff1Attribute = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("CFF1")?.GetAttribute("Value");
            this.cff1Group = this.deviceModel?.GetGroup("V19_MenuComplementaryPID");

            this.FMSAttribute = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("FMS")?.GetAttribute("Value");

            // Each subscription is guarded by a null check, and ReleasePresenter repeats the same
            // checks, so attach and detach stay paired.
            if (this.ap25Attribute != null)
            {
                this.ap25Attribute.ValueChanged += Ap25Attribute_ValueChanged;
            }

            // Visibility of Group in Synchronization Attribute is Handled 
            string synchronizedPath = kernel.DomainId + SYSTEM_EXTRA_PATH + SYNCHRONIZED_PATH;
            // The path is kernel.DomainId followed by SYSTEM_EXTRA_PATH and SYNCHRONIZED_PATH; a
            // null result leaves synchronization unwatched and makes Ap25Attribute_ValueChanged
            // treat sync as not "YES".
            this.synchronizedAttribute = ElementPath.GetAttribute(synchronizedPath, kernel);
            if (this.synchronizedAttribute != null)
            {
                this.synchronizedAttribute.ValueChanged += SynchronizedAttribute_ValueChanged;
            }

            // Visibility of dependent groups when RPEN, FMM, DCOR, CFF1 and FMS values change
            if (this.rpenAttribute != null)
            {
                this.rpenAttribute.ValueChanged += this.RPENAttribute_ValueChanged;
            }

            if (this.fmmAttribute != null)
            {
                this.fmmAttribute.ValueChanged += this.FMMAttribute_ValueChanged;
            }

            if (this.dcorAttribute != null)
            {
                this.dcorAttribute.ValueChanged += this.DCORAttribute_ValueChanged;
            }

            if (this.cff1Attribute != null)
            {
                this.cff1Attribute.ValueChanged += this.CFF1Attribute_ValueChanged;
            }

            if (this.FMSAttribute != null)
            {
                this.FMSAttribute.ValueChanged += this.FMSAttribute_ValueChanged;
            }

            return true;
        }

        /// <summary>
        /// Only "YES" with AP25 at "1" or "2" shows the groups, and "NO" hides them. Any other
        /// combination sends no event at all. Example: sync "YES", AP25 "2" sends {true, 2}; sync
        /// "YES", AP25 "0" sends nothing; sync "NO" sends {false, 0}.
        /// </summary>
        private void SynchronizedAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // What is the state of the Sync button and AP25
            bool syncIsYes = this.synchronizedAttribute?.AsString().Equals(SynchronizedYes) ?? false;
            bool syncIsNo = this.synchronizedAttribute?.AsString().Equals(SynchronizedNo) ?? false;
            bool ap25IsOneOrTwo = (this.ap25Attribute?.AsString().Equals(AP25VALUEIS1) ?? false) || (this.ap25Attribute?.AsString().Equals(AP25VALUEIS2) ?? false);
            if (syncIsYes)
            {
                if (ap25IsOneOrTwo)
                {
                    // This line is reached only when AP25 reads "1" or "2", so the conversion
                    // yields 1 or 2.
                    this.ShowAndHideAP25DependentGroup(true, Convert.ToInt32(this.ap25Attribute?.AsString()));
                }
            }
            else if (syncIsNo)
            {
                // Zero is passed as the AP25 value because hiding does not depend on it.
                this.ShowAndHideAP25DependentGroup(false, 0);
            }
        }

        /// <summary>
        /// Unlike the sync handler, this one always sends an event. Visibility is true only when
        /// AP25 is "1" or "2" and sync is "YES". Example: AP25 "3" with sync "YES" sends {false,
        /// 3}.
        /// </summary>
        private void Ap25Attribute_ValueChanged(object sender, IAttribute attribute)
        {
            bool visibility = false;
            bool syncValueIsYes = (this.synchronizedAttribute != null) && (string.Equals(this.synchronizedAttribute.AsString(), SynchronizedYes));
            // The field is dereferenced without a check because this handler is attached only when
            // ap25Attribute was found.
            bool ap25IsOneOrTwo = (ap25Attribute.AsString().Equals(AP25VALUEIS1) || ap25Attribute.AsString().Equals(AP25VALUEIS2)) && syncValueIsYes;
            if(ap25IsOneOrTwo)
            {
                visibility = true;
            }

            // The number comes from the event's attribute argument, not from the field. A null
            // attribute converts to 0, because Convert.ToInt32 on a null string returns 0.
            this.ShowAndHideAP25DependentGroup(visibility, Convert.ToInt32(attribute?.AsString()));
        }

        /// <summary>
        /// The RPEN, FMM, DCOR and CFF1 handlers forward the raw text value, or null when the
        /// attribute argument is null, and leave its meaning to the event receiver.
        /// </summary>
        private void RPENAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            this.EnableOrDisableRPENDependentGroup(attribute?.AsString());
        }

        private void FMMAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            this.EnableOrDisableFMMDependentGroup(attribute?.AsString());
        }

        private void DCORAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            this.EnableOrDisableDCORDependentGroup(attribute?.AsString());
        }

        private void CFF1Attribute_ValueChanged(object sender, IAttribute attribute)
        {
            this.EnableOrDisableCFF1DependentGroup(attribute?.AsString());
        }

        private void FMSAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // The FMS event also carries the current FMM value, so the receiver can judge
            // FMS-dependent groups against the fire mode setting.
            this.EnableOrDisableFMSDependentGroup(attribute?.AsString(), this.fmmAttribute.AsString());
        }

        /// <summary>
        /// Payload is {bool visibility, int AP25 value}, and the receiver must unpack it in that
        /// order.
        /// </summary>
        private void ShowAndHideAP25DependentGroup(bool visibility, int ap25AttributeValue = 0)
        {
            EventInfo visibleGroup = new EventInfo(this.PanelId)
            {
                InfoId = "ShowAndHideAP25DependentsInSettingsGroup",
                Value = new object[] { visibility, ap25AttributeValue }
            };
            this.NotifyHMIEventOccured(visibleGroup);
        }
        /// <summary>
        /// Payload is the single RPEN text value under InfoId
        /// "ShowAndHideRPENDependentsInSettingsGroup".
        /// </summary>
        private void EnableOrDisableRPENDependentGroup(string rpenAttributeValue)
        {
            EventInfo VisibleGroupInRunPermission = new EventInfo(this.PanelId)
            {
                InfoId = "ShowAndHideRPENDependentsInSettingsGroup",
                Value = new object[] { rpenAttributeValue }
            };
            this.NotifyHMIEventOccured(VisibleGroupInRunPermission);
        }

        /// <summary>
        /// Payload is the single FMM text value under its own InfoId, which is separate from the
        /// FMS event.
        /// </summary>
        private void EnableOrDisableFMMDependentGroup(string fmmAttributeValue)
        {
            EventInfo visibleGroupInFireMode = new EventInfo(this.PanelId)
            {
                InfoId = "ShowAndHideFMMDependentsInSettingsGroup",
                Value = new object[] { fmmAttributeValue }
            };
            this.NotifyHMIEventOccured(visibleGroupInFireMode);
        }

        /// <summary>
        /// Payload is the single DCOR text value.
        /// </summary>
        private void EnableOrDisableDCORDependentGroup(string dcorAttributeValue)
        {
            EventInfo visibleGroupInDamperControl = new EventInfo(this.PanelId)
            {
                InfoId = "ShowAndHideDCORDependentsInSettingsGroup",
                Value = new object[] { dcorAttributeValue }
            };
            this.NotifyHMIEventOccured(visibleGroupInDamperControl);
        }

        /// <summary>
        /// Payload is the single CFF1 text value.
        /// </summary>
        private void EnableOrDisableCFF1DependentGroup(string cff1AttributeValue)
        {
            EventInfo visibleGroupInComplementaryPid = new EventInfo(this.PanelId)
            {
                InfoId = "ShowAndHideCFF1DependentsInSettingsGroup",
                Value = new object[] { cff1AttributeValue }
            };
            this.NotifyHMIEventOccured(visibleGroupInComplementaryPid);
        }

        /// <summary>
        /// Payload is {FMS value, FMM value}, in that order.
        /// </summary>
        private void EnableOrDisableFMSDependentGroup(string FMSAttributeValue, string fmm)
        {
            EventInfo visibleGroupInFireMode = new EventInfo(this.PanelId)
            {
                InfoId = "ShowAndHideFMSDependentsInSettingsGroup",
                Value = new object[] { FMSAttributeValue, fmm }
            };
            this.NotifyHMIEventOccured(visibleGroupInFireMode);
        }

        /// <summary>
        /// Parameter notifications are unlinked first, then the AP25 and sync handlers are
        /// detached, followed by the handlers added for RPEN, FMM, DCOR, CFF1 and FMS.
        /// </summary>
        public override bool ReleasePresenter()
        {
            // Needs businessModel, so it assumes InitializePresenter has already run.
            businessModel.UnlinkAllParameterNotifications();
            if (this.ap25Attribute != null)
            {
                // Removing a handler that was never added has no effect on a C# event, but the
                // null checks are still required to avoid dereferencing a missing attribute.
                this.ap25Attribute.ValueChanged -= Ap25Attribute_ValueChanged;
            }

            if (this.synchronizedAttribute != null)
            {
                this.synchronizedAttribute.ValueChanged -= SynchronizedAttribute_ValueChanged;
            }

            if (this.rpenAttribute != null)
            {
                this.rpenAttribute.ValueChanged -= this.RPENAttribute_ValueChanged;
            }

            if (this.fmmAttribute != null)
            {
                this.fmmAttribute.ValueChanged -= this.FMMAttribute_ValueChanged;
            }

            if (this.dcorAttribute != null)
            {
                this.dcorAttribute.ValueChanged -= this.DCORAttribute_ValueChanged;
            }

            if (this.cff1Attribute != null)
            {
                this.cff1Attribute.ValueChanged -= this.CFF1Attribute_ValueChanged;
            }

            if (this.FMSAttribute != null)
            {
                this.FMSAttribute.ValueChanged -= this.FMSAttribute_ValueChanged;
            }

            // Always reports success.
            return true;
        }

        /// <summary>
        /// Forwards every linked-data change unchanged to the business model, which decides what
        /// the objectId refers to.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            businessModel.NotificationLinkedDataHasChanged(objectId, newValue);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set in InitializePresenter; it is the panel id on every response and HMI event this
        /// presenter builds.
        /// </summary>
        public string PanelId
        {
            get
            {
                return panelId;
            }
        }

        /// <summary>
        /// Lets the business model reach the kernel held by the base class.
        /// </summary>
        public IKernel Kernel
        {
            get
            {
                return kernel;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// InfoId is echoed back on every response. For an unrecognized id, Value is left at the
        /// response's default and no error is signalled.
        /// </summary>
        UiResponseMessage GetInfoIdValue(string infoId)
		{
			GetInfoRsp infoResponse = new GetInfoRsp(panelId){InfoId = infoId};
            switch(infoId)
            {
                case "UserIsObserver":
                    {
                        infoResponse.Value = businessModel.UserIsObserver;
                        break;
                    }
                case "GetCurrentMonitoringParameters":
                    {
                        infoResponse.Value = businessModel.GetCurrentMonitoringParameters();
                        break;
                    }
                case "GetCurrentSettingParameters":
                    {
                        // The only case routed through this presenter rather than straight to the
                        // business model, so that the synchronization filter below applies.
                        infoResponse.Value = this.GetCurrentSettingParameters();
                        break;
                    }
                case "GetCurrentInputOutputTerminalParameters":
                    {
                        infoResponse.Value = businessModel.GetCurrentIOParameters();
                        break;
                    }
                case "GetSupportedSettingParameters":
                    {
                        infoResponse.Value = businessModel.GetSupportedSettingParameters();
                        break;
                    }
                case "GetSupportedMonitoringParameters":
                    {
                        infoResponse.Value = businessModel.GetSupportedMonitoringParameters();
                        break;
                    }
                case "TDCParametersWithLongLabel":
                    {
                        infoResponse.Value = businessModel.GetTDCParametersWithLongLabel();
                        break;
                    }
                case "MBOParametersWithLongLabel":
                    {
                        infoResponse.Value = businessModel.GetMBOParametersWithLongLabel();
                        break;
                    }
                case "TDCParameters":
                    {
                        infoResponse.Value = businessModel.GetTDCParameters();
                        break;
                    }
                case "RPENParameters":
                    {
                        infoResponse.Value = businessModel.GetRPENParameters();
                        break;
                    }
                case "FMMParameters":
                    {
                        infoResponse.Value = businessModel.GetFMMParameters();
                        break;
                    }
                case "DCORParameters":
                    {
                        infoResponse.Value = businessModel.GetDCORParameters();
                        break;
                    }
                case "CFF1Parameters":
                    {
                        infoResponse.Value = businessModel.GetCFF1Parameters();
                        break;
                    }
                case "MBOParameters":
                    {
                        infoResponse.Value = businessModel.GetMBOParameters();
                        break;
                    }
            }
            return infoResponse;
        }

        /// <summary>
        /// First fetches the full list from the business model. When sync reads "NO" and the TDC
        /// group exists, it returns the model's list with that group's parameters removed instead.
        /// The first call still runs in that case, and its result is discarded.
        /// </summary>
        IList<SettingParamControlInfo> GetCurrentSettingParameters()
        {
            IList<SettingParamControlInfo> updatedCurrentSettingList = this.businessModel.GetCurrentSettingParameters();
            if (this.synchronizedAttribute != null && this.synchronizedAttribute.AsString().Equals(SynchronizedNo) && this.tdcGroup != null)
            {
                updatedCurrentSettingList = this.businessModel.RemoveTDCGroupParamsFromCurrentSettings(this.tdcGroup.GetParameters());
            }

            return updatedCurrentSettingList;
        }
            
        /// <summary>
        /// Success stays false unless newValue is a SettingParamControlInfo and infoId is one of
        /// the two handled ids.
        /// </summary>
        UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
			SetInfoRsp messageRsp = new SetInfoRsp(panelId){InfoId = infoId, Success = false};
            if(newValue is SettingParamControlInfo)
			{
				switch(infoId)
				{
					case "MarkParameterValidatedStatusChanged":
						{
                            // Only Code and ControlNotValidated are taken from the passed control
                            // info.
                            businessModel.MarkParameterValidatedStatusChanged(((SettingParamControlInfo)newValue).Code, ((SettingParamControlInfo)newValue).ControlNotValidated);
							messageRsp.Success = true;
							break;
						}
					case "RestorePreviouslyValidatedNumericValue":
						{
                            businessModel.RestorePreviouslyValidatedNumericValue(((SettingParamControlInfo)newValue).Code);
							messageRsp.Success = true;
							break;
						}
					default: //An error occurs, get value back to presenter
						{ break; }
				}
			}
			return messageRsp;
		}

        /// <summary>
        /// Success starts true and is set false only by an unrecognized actionId. A recognized
        /// action whose arguments have the wrong shape still reports success, with Result left
        /// unset.
        /// </summary>
        UiResponseMessage PerformAction(string actionId, object arguments)
        {
            PerformActionRspExt messageRsp = new PerformActionRspExt(panelId)
            {
                Success = true
            };
            // The argument type picks the switch. A valid id sent with the other kind of argument
            // falls into that switch's default and fails; for example, "Initialize" with a
            // ParamControlInfo returns Success false.
            if(arguments is ParamControlInfo)
            {
                switch(actionId)
                {
                    case "UnlinkMonitoringParameterNotifications":
                        {
                            // Unlinking by Id uses the same identifier the business model assigned
                            // when the parameter was added.
                            businessModel.UnlinkMonitoringParameterNotifications(((ParamControlInfo)arguments).Id);
                            break;
                        }
                    case "UnlinkSettingParameterNotifications":
                        {
                            businessModel.UnlinkSettingParameterNotifications(((ParamControlInfo)arguments).Id);
                            break;
                        }
                    case "GetIncrementedEditModeValue":
                        {
                            // Increment and decrement both take the parameter Code and the current
                            // edit value, and return the adjusted value in Result without writing
                            // it.
                            messageRsp.Result = businessModel.GetIncrementedEditModeValue(((ParamControlInfo)arguments).Code, ((ParamControlInfo)arguments).Value);
                            break;
                        }
                    case "GetDecrementedEditModeValue":
                        {
                            messageRsp.Result = businessModel.GetDecrementedEditModeValue(((ParamControlInfo)arguments).Code, ((ParamControlInfo)arguments).Value);
                            break;
                        }
                    case "GetSafetyMessage":
                        {
                            messageRsp.Result = businessModel.GetSafetyMessage(((ParamControlInfo)arguments).Code);
                            break;
                        }
                    case "GetEditModeValue":
                        {
                            messageRsp.Result = businessModel.GetEditModeValue(((ParamControlInfo)arguments).Code);
                            break;
                        }
                    default:
                        {
                            //An error occurs
                            messageRsp.Success = false;
                            break;
                        }
                }
            }
            else
            {
                switch(actionId)
                {
                    case "Initialize":
                        {
                            businessModel.Initialize();
                            break;
                        }
                    case "UnlinkAllParameterNotifications":
                        {
                            businessModel.UnlinkAllParameterNotifications();
                            break;
                        }
                    case "AddMonitoringParameters":
                        {
                            // Only a List<string> is accepted; an array of strings or another
                            // collection is skipped silently.
                            if(arguments is List<string>)
                            {
                                messageRsp.Result = businessModel.AddMonitoringParameters((List<string>)arguments);
                            }
                            break;
                        }
                    case "AddSettingParameters":
                        {
                            if(arguments is List<string>)
                            {
                                messageRsp.Result = businessModel.AddSettingParameters((List<string>)arguments);
                            }
                            break;
                        }
                    case "WriteEditModeValue":
                        {
                            object[] list = arguments as object[];
                            // Expects exactly two elements, a SettingParamControlInfo and a bool,
                            // in that order; any other shape leaves Result unset.
                            if(list != null && list.Length == 2 && list[0] is SettingParamControlInfo && list[1] is bool)
                            {
                                messageRsp.Result = businessModel.WriteEditModeValue((SettingParamControlInfo)list[0], (bool)list[1]);
                            }
                            break;
                        }
                    default:
                        {
                            //An error occurs
                            messageRsp.Success = false;
                            break;
                        }
                }
            }
            return messageRsp;
        }

        #endregion

		#region Linker (translate business model API into UI presenter API)

		/// <summary>
		/// Gives the business model access to the base class Linker so it can bind an object id to
		/// a global data path.
		/// </summary>
		internal void RegisterLink(object objectId, string globalDataPath)
        {
            this.Linker.RegisterLink(objectId, globalDataPath);
        }

        /// <summary>
        /// Takes the same object that was registered, so the business model must keep it in order
        /// to remove the link.
        /// </summary>
        internal void UnRegisterLink(object objectToUnlink)
        {
            this.Linker.UnRegisterLink(objectToUnlink);
        }

        #endregion
    }
}
