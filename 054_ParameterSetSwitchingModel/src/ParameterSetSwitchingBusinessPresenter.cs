/*
 * Routes UI request messages for a parameter-set switching panel to a ParameterSetSwitchingModel
 * and wraps the model's answers in response messages. TreatCurrentRequest picks a handler by
 * request type: set-info requests go to SetInfoIdValue, get-info requests go to GetInfoIdValue and
 * perform-action requests go to PerformAction, and each handler then switches on a string
 * identifier. InitializePresenter must run first, because it stores the panel id and creates the
 * model that every other member relies on. The model is constructed with this presenter, which
 * exposes link registration, the panel id and the kernel as internal members. ReleasePresenter and
 * the "UnregisterLinker" action unlink the model from device data, and Unload unregisters its
 * value-changed handlers.
 */
using System;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary;
using System.Collections.Generic;
using ParameterSetSwitchingCommon;

namespace ParameterSetSwitchingModel
{
    class ParameterSetSwitchingBusinessPresenter : FunctionalBusinessPresenter
    {
        /// <summary>
        /// Marks switching-parameter controls, matched with Contains anywhere in the control Id.
        /// Matching controls get switching-specific model calls; other controls are skipped, or for
        /// WriteEditModeValue are written through WriteEditedValue.
        /// </summary>
        private const string SwitchingParameterSuffix = "_SwitchingParameter";
        /// <summary>
        /// Null until InitializePresenter runs, so any request, notification or release before that
        /// throws a NullReferenceException.
        /// </summary>
        private ParameterSetSwitchingModel parameterSwitchingBusinessModel;

        #region IBusinessPresenter Members
        /// <summary>
        /// A request of any other type yields a null response, not a failed one.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;
            SetInfoRqst setInfo;
            GetInfoRqst getInfo;
            PerformActionRqst performAction;

            if ((setInfo = request as SetInfoRqst) != null)
            {
                response = SetInfoIdValue(setInfo.InfoId, setInfo.Value);
            }
            else if ((getInfo = request as GetInfoRqst) != null)
            {
                response = GetInfoIdValue(getInfo.InfoId);
            }
            else if ((performAction = request as PerformActionRqst) != null)
            {
                response = PerformAction(performAction.ActionId, performAction.Arguments);
            }
            return response;
        }

        /// <summary>
        /// Always reports success, and each call replaces the model with a new one bound to this
        /// presenter.
        /// </summary>
        public override bool InitializePresenter(string panelId_m)
        {
            panelId = panelId_m;
            parameterSwitchingBusinessModel = new ParameterSetSwitchingModel(this);

            return true;
        }

        /// <summary>
        /// Runs the same two unlink calls as the "UnregisterLinker" action and always reports
        /// success.
        /// </summary>
        public override bool ReleasePresenter()
        {
            //Unregister getting/writing handlers on device parameters & assignable LI parameters
            parameterSwitchingBusinessModel.UnlinkDeviceParameters();
            parameterSwitchingBusinessModel.UnlinkLIAssignableParameters();

            return true;
        }
        #endregion

        /// <summary>
        /// Null ids are dropped here and never reach the model.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            if (objectId != null)
            {
                parameterSwitchingBusinessModel.OnNotificationLinkedDataHasChanged(objectId, newValue);
            }
        }

        internal string PanelId
        {
            get { return panelId; }
        }

        internal ArchitectureLayer.Architecture.IKernel Kernel
        {
            get { return kernel; }
        }

        #region Unload handler

        /// <summary>
        /// The model's handlers are unregistered before the base unload runs.
        /// </summary>
        public override void Unload()
        {
            parameterSwitchingBusinessModel.UnregisterValueChangedHandlers();
            base.Unload();
        }

        #endregion

        #region Communication Link Methods

        /// <summary>
        /// RegisterLink
        /// </summary>
        internal void RegisterLink(object objectId, string globalDataPath)
        {
            this.Linker.RegisterLink(objectId, globalDataPath);
        }

        /// <summary>
        /// UnRegisterLink
        /// </summary>
        internal void UnRegisterLink(object objectToUnlink)
        {
            this.Linker.UnRegisterLink(objectToUnlink);
        }

        #endregion

        #region Private Methods

        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            // The response always echoes the InfoId, but Value is filled only for
            // "GetSupportedSettingParameters"; any other id returns a response with Value left as
            // constructed.
            GetInfoRsp rsp = new GetInfoRsp(panelId) { InfoId = infoId };

            if (infoId == "GetSupportedSettingParameters")
            {
                rsp.Value = parameterSwitchingBusinessModel.GetParametersList(parameterSwitchingBusinessModel.SettingParameterShortLabels);
            }

            return rsp;
        }

        private UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            // Success is assigned only in the recognized, well-formed cases below; otherwise it
            // keeps whatever the constructor set.
            SetInfoRsp rsp = new SetInfoRsp(panelId) { InfoId = infoId };

            switch (infoId)
            {
                case "Initialize":
                    // A value that is not this dictionary type reaches the model as null, and
                    // success is whatever the model reports.
                    rsp.Success = parameterSwitchingBusinessModel.Initialized(newValue as Dictionary<string, ParamSetControlInfo>);
                    break;

                case "MarkParameterValidatedStatusChanged":
                    if (newValue is object[])
                    {
                        object[] args = newValue as object[];
                        ParamSetControlInfo controlInfo;

                        // Expects exactly [ParamSetControlInfo, bool], for example new object[] {
                        // info, true }; a three-element array or a swapped order leaves Success
                        // untouched.
                        if (args.Length == 2 &&
                            (args[1] is bool) &&
                            (null != (controlInfo = args[0] as ParamSetControlInfo)))
                        {
                            // A control without the suffix still counts as handled: the model call
                            // is skipped but Success is set true.
                            if (controlInfo.Id.Contains(SwitchingParameterSuffix))
                            {
                                parameterSwitchingBusinessModel.MarkParameterValidatedStatusChanged(controlInfo, (bool)args[1]);
                            }

                            rsp.Success = true;
                        }
                    }
                    break;

                case "RestorePreviouslyValidatedNumericValue":
                    {
                        ParamSetControlInfo controlInfo = newValue as ParamSetControlInfo;
                        // As with the validated-status case, non-switching controls succeed
                        // without any model call.
                        if (null != controlInfo)
                        {
                            if (controlInfo.Id.Contains(SwitchingParameterSuffix))
                            {
                                parameterSwitchingBusinessModel.RestorePreviouslyValidatedNumericValue(controlInfo);
                            }
                            rsp.Success = true;
                        }
                    }
                    break;
            }
            return rsp;
        }

        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            // Success starts false and turns true only when the chosen action produces a non-null
            // Result.
            PerformActionRspExt rsp = new PerformActionRspExt(panelId) { Success = false };
            ParamSetControlInfo controlInfo;

            // Actions that take a single control info are handled here; all other argument shapes
            // go to the else branch. An else-branch action id sent with a ParamSetControlInfo
            // matches nothing here and fails.
            if ((controlInfo = arguments as ParamSetControlInfo) != null)
            {
                switch(actionId)
                {
                    case "GetIncrementedEditModeValue":
                    {
                        // Value.ToString() throws if the control's Value is null; the same holds
                        // for the other actions that pass the value text.
                        rsp.Result = parameterSwitchingBusinessModel.GetIncrementedEditModeValue(controlInfo.ParameterCode, controlInfo.Value.ToString());
                    }
                    break;

                    case "GetDecrementedEditModeValue":
                    {
                        rsp.Result = parameterSwitchingBusinessModel.GetDecrementedEditModeValue(controlInfo.ParameterCode, controlInfo.Value.ToString());
                    }
                    break;

                    case "GetEditModeValue":
                    {
                        // For a non-switching control Result stays null, so the response reports
                        // failure.
                        if (controlInfo.Id.Contains(SwitchingParameterSuffix))
                        {
                            rsp.Result = parameterSwitchingBusinessModel.GetEditModeValue(controlInfo);
                        }
                    }
                    break;

                    case "GetSafetyMessage":
                    {
                        rsp.Result = parameterSwitchingBusinessModel.GetSafetyMessage(controlInfo.ParameterCode);
                    }
                    break;

                    case "GetCurrentValue":
                    {
                        rsp.Result = parameterSwitchingBusinessModel.GetCurrentValue(controlInfo.ParameterCode);
                    }
                    break;

                    case "GetDefaultValue":
                    {
                        rsp.Result = parameterSwitchingBusinessModel.GetDefaultValue(controlInfo.ParameterCode);
                    }
                    break;

                    case "GetShortLabel":
                    {
                        rsp.Result = parameterSwitchingBusinessModel.GetShortLabel(controlInfo.ParameterCode);
                    }
                    break;

                    case "GetMaximumEditModeValue":
                        rsp.Result = parameterSwitchingBusinessModel.GetMaximumEditModeValue(controlInfo.ParameterCode);
                        break;

                    case "GetMinimumEditModeValue":
                        rsp.Result = parameterSwitchingBusinessModel.GetMinimumEditModeValue(controlInfo.ParameterCode);
                        break;

                    case "GetCodeOfEnumeration":
                        rsp.Result = parameterSwitchingBusinessModel.GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                        break;

                    case "GetDisplayedValueOfCode":
                        rsp.Result = parameterSwitchingBusinessModel.GetDisplayedValueOfCode(controlInfo.ParameterCode, controlInfo.Value.ToString());
                        break;
                }

                // A model call that returns null is reported as failure, so null can't be a
                // successful result.
                if (null != rsp.Result)
                {
                    rsp.Success = true;
                }
            }
            else
            {
                switch(actionId)
                {
                    case "WriteEditModeValue":
                    {
                        // Expects [ParamSetControlInfo, bool]; the bool is passed through to
                        // whichever write method is chosen.
                        object[] args = arguments as object[];

                        if ((args != null) && (args.Length == 2))
                        {
                            if (((controlInfo = args[0] as ParamSetControlInfo) != null) &&
                                (args[1] is bool))
                            {
                                if (controlInfo.Id.Contains(SwitchingParameterSuffix))
                                {
                                    rsp.Result = parameterSwitchingBusinessModel.WriteEditModeValue(controlInfo, (bool)args[1]);
                                }
                                else
                                {
                                    rsp.Result = parameterSwitchingBusinessModel.WriteEditedValue(controlInfo, (bool)args[1]);
                                }

                                // Leaves the switch with the model's result; a malformed argument
                                // falls through to reset Result to null.
                                break;
                            }
                        }

                        rsp.Result = null;
                    }
                    break;

                    case "GetAssignedParameterText":
                    {
                        // The argument must be a boxed int to unbox; anything else breaks out with
                        // Result null, giving failure.
                        if (!(arguments is int))
                            break;
                            
                        rsp.Result = parameterSwitchingBusinessModel.GetAssignedParameterText((int) arguments);
                    }
                    break;

                    case "GetAssignedParameterAddress":
                    {
                        // A non-string argument reaches the model as null.
                        rsp.Result = parameterSwitchingBusinessModel.GetAssignedParameterAddress(arguments as string);
                    }
                    break;

                    case "AddSwitchingParameter":
                    {
                        if (arguments != null)
                        {
                            object[] args = arguments as object[];

                            // args[0] is cast with as, so a non-string first element reaches the
                            // model as null while the ParameterSet is still required.
                            if (args != null && args.Length == 2 && args[1] is ParameterSet)
                            {
                                rsp.Result = parameterSwitchingBusinessModel.AddSwitchingParameter(args[0] as string, (ParameterSet)args[1]);
                            }
                        }
                    }
                    break;

                    case "RemoveSwitchingParameter":
                    {
                        if (arguments != null)
                        {
                            string globalPath = arguments as string;
                            // A non-string argument skips the model call and leaves Result null.
                            if (globalPath != null)
                            {
                                rsp.Result = parameterSwitchingBusinessModel.RemoveSwitchingParameter(globalPath);
                            }
                        }
                    }
                    break;

                    case "AddUserSwitchingParameter":
                    {
                        // Non-string arguments reach the model as null; the model's return value
                        // decides success.
                        rsp.Result = parameterSwitchingBusinessModel.AddUserSwitchingParameter(arguments as string);
                    }
                    break;

                    case "RemoveUserSwitchingParameter":
                    {
                        rsp.Result = parameterSwitchingBusinessModel.RemoveUserSwitchingParameter(arguments as string);
                    }
                    break;

                    // No Result is set here, so the response reports Success false even though
                    // unlinking ran.
                    case "UnregisterLinker":
                        parameterSwitchingBusinessModel.UnlinkDeviceParameters();
                        parameterSwitchingBusinessModel.UnlinkLIAssignableParameters();
                        break;
                }

                // Same rule as the control-info branch: only a non-null Result marks the action
                // successful.
                if (null != rsp.Result)
                {
                    rsp.Success = true;
                }
            }

            return rsp;
        }

        #endregion
    }
}
