/*
 * Connects the parameter set switching view to the business side through UI messages. Incoming
 * event messages are filtered to EventInfo and dispatched by InfoId to the view. The outgoing
 * helpers wrap an id and a value in a request tagged with panelId and send it synchronously. Each
 * helper then reads one typed field from the first response and returns null otherwise.
 * Asynchronous completion notifications are ignored, so the async sender gets nothing back.
 */
namespace ParameterSetSwitching
{
    using GUILibraryInterfaces.UIPresenter;
    using KernelInterfaces.Techno;
    using ParameterSetSwitchingCommon;
    using UIMessagesLibrary.UISpecificMessages;

    public class ParameterSetSwitchingHMIPresenter : HMIPresenter
    {
        /// <summary>
        /// The view that every incoming event is forwarded to; the same instance is also handed to
        /// the base presenter.
        /// </summary>
        private readonly ParameterSetSwitching paramSetSwitch;
        public ParameterSetSwitchingHMIPresenter(string panelId, ParameterSetSwitching paramSetSwitch)
            : base(panelId, paramSetSwitch)
        {
            this.paramSetSwitch = paramSetSwitch;
        }

        #region Protected Methods
        /// <summary>
        /// Responses to requests sent by SendPerformActionRequestAsync arrive here and are
        /// discarded.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            return;
        }
        #endregion

        /// <summary>
        /// Messages are handled in array order, and any message that is not an EventInfo is
        /// skipped.
        /// </summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (int i = 0; i < eventMessages.Length; i++)
            {
                EventInfo eventData = eventMessages[i] as EventInfo;
                if (eventData != null)
                {
                    string message = eventData.InfoId;
                    SetEventInfoIdValue(message, eventData.Value);
                }
            }
        }

        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            // Ids not listed below are ignored without effect.
            switch (infoId)
            {
                case "SetControlValue":
                    {
                        ParamSetControlInfo control = newValue as ParamSetControlInfo;
                        if (control != null)
                        {
                            paramSetSwitch.SetControlValue(control);
                        }

                        break;
                    }

                case "SetEnableStatusTopPanel1":
                    {
                        paramSetSwitch.SetEnableStatusTopPanel((bool)newValue);
                        break;
                    }

                case "HighlightActiveParameterSet":
                    {
                        // Wraps the raw value with its id so the view handles it through the same
                        // SetControlValue path as a "SetControlValue" event.
                        var control = new ParamSetControlInfo { Id = infoId, Value = newValue };
                        paramSetSwitch.SetControlValue(control);
                    }

                    break;
            }
        }


        /// <summary>
        /// Sends one PerformActionRqst and waits. The result is returned only when exactly one
        /// response comes back and it is a PerformActionRspExt. Otherwise the method returns null,
        /// which looks the same as a null result from the business side.
        /// </summary>
        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst message = new PerformActionRqst(panelId)
            {
                ActionId = actionId,
                Arguments = arguments
            };

            UiResponseMessage[] result = SendRequestsSync(new UiRequestMessage[] { message });
            if (result != null && result.Length == 1)
            {
                PerformActionRspExt response = result[0] as PerformActionRspExt;
                if (response != null)
                {
                    return response.Result;
                }
            }

            return null;
        }

        /// <summary>
        /// Sends the two arguments together, as the business presenter reads them.
        /// </summary>
        public object SendPerformActionRequest(string actionId, object argument, object argument2)
        {
            // The pair travels as a single object[2] in Arguments, in argument, argument2 order.
            return SendPerformActionRequest(actionId, new object[] { argument, argument2 });
        }

        /// <summary>
        /// Sends the two arguments together, as the business presenter reads them.
        /// </summary>
        public object SendSetInfoRequest(string infoId, object argument, object argument2)
        {
            return SendSetInfoRequest(infoId, new object[] { argument, argument2 });
        }

        public object SendSetInfoRequest(string infoId, object arguments)
        {
            SetInfoRqst message = new SetInfoRqst(panelId)
            {
                InfoId = infoId,
                Value = arguments
            };

            UiResponseMessage[] result = SendRequestsSync(new UiRequestMessage[] { message });

            // Unlike the perform-action case, any number of responses is accepted and only the
            // first is read. The boxed Success flag is returned, or null when there is no
            // SetInfoRsp.
            if (result != null && result.Length > 0)
            {
                SetInfoRsp response = result[0] as SetInfoRsp;
                if (response != null)
                {
                    return response.Success;
                }
            }

            return null;
        }

        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst message = new GetInfoRqst(panelId)
            {
                InfoId = infoId
            };

            UiResponseMessage[] result = SendRequestsSync(new UiRequestMessage[] { message });

            // Returns the Value of the first response when it is a GetInfoRsp, and null otherwise,
            // so a missing info and a null value cannot be told apart.
            if (result != null && result.Length > 0)
            {
                GetInfoRsp response = result[0] as GetInfoRsp;
                if (response != null)
                {
                    return response.Value;
                }
            }

            return null;
        }

        public void SendPerformActionRequestAsync(string actionId, object arguments)
        {
            PerformActionRqst message = new PerformActionRqst(panelId)
            {
                ActionId = actionId,
                Arguments = arguments
            };

            // The call does not wait for a reply. The response reaches NotifyAsyncRequestFinish,
            // which discards it.
            SendRequestAsync(new UiRequestMessage[] { message });
        }


    }
}
