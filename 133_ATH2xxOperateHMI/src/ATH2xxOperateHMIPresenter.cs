/*
 * Connects a panel to the message layer in both directions. Incoming event messages are filtered
 * down to EventInfo entries and routed by info id to calls on the held panel. The public Send
 * methods build a request addressed with panelId, send it synchronously through the base class and
 * unwrap only the first response. The async variant sends without waiting, and
 * NotifyAsyncRequestFinish discards whatever comes back.
 */
using System;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.BaseClassContainer;
using ATH2xxOperateCommon;


namespace ATH2xxOperateHMI
{
    class ATH2xxOperateHMIPresenter : HMIPresenter
    {
        #region Private Fields

        /// <summary>
        /// The same panel that is passed to the base constructor, kept as its concrete type so that
        /// event dispatch can call its panel-specific show, hide, enable and disable methods.
        /// </summary>
        private readonly ATH2xxOperatePanel operatePanel;

        #endregion

        #region Contructor
        public ATH2xxOperateHMIPresenter(String panelId, ATH2xxOperatePanel operatePanel):
            base(panelId, operatePanel)
        {
            this.operatePanel = operatePanel;
		}
		#endregion

        #region Methods
        /// <summary>
        /// Responses to SendPerformActionRequestAsync land here and are ignored, so async callers
        /// never see a result.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        /// <summary>
        /// The array must not be null, because Length is read directly. Entries that are not
        /// EventInfo are skipped silently.
        /// </summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (Int32 index = 0; index < eventMessages.Length; index++)
            {
                EventInfo evtInfo = eventMessages[index] as EventInfo;
                if (evtInfo != null)
                    SetEventInfoIdValue((evtInfo.InfoId), evtInfo.Value);
            }
        }

		/// <summary>
		/// Returns Result only when the first response is a PerformActionRspExt. It returns null
		/// when there are no responses or the response is another type, so a caller cannot tell a
		/// null Result apart from a missing reply.
		/// </summary>
		public object SendPerformActionRequest(String actionId, Object arguments)
		{
            PerformActionRqst perfActionRqst = new PerformActionRqst(panelId);
            perfActionRqst.ActionId = actionId;
            perfActionRqst.Arguments = arguments;
            UiResponseMessage[] rspMessages = base.SendRequestsSync(new UiRequestMessage[] { perfActionRqst });
            if (rspMessages != null && rspMessages.Length > 0)
            {
                PerformActionRspExt perfActionRspExt = rspMessages[0] as PerformActionRspExt;
                if (perfActionRspExt != null)
                    return perfActionRspExt.Result;
            }
            return null;
        }

        /// <summary>
        /// Same unwrapping as the action request: the Value of the first GetInfoRsp, otherwise
        /// null.
        /// </summary>
        public object SendGetInfoRequest(String infoId)
        {
            GetInfoRqst getInfoRqst = new GetInfoRqst(panelId);
            getInfoRqst.InfoId = infoId;
            UiResponseMessage[] rspMessages = base.SendRequestsSync(new UiRequestMessage[] { getInfoRqst });
            if (rspMessages != null && rspMessages.Length > 0)
            {
                GetInfoRsp getInfoRsp = rspMessages[0] as GetInfoRsp;
                if (getInfoRsp != null)
                    return getInfoRsp.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns the response's Success value boxed as object, or null if no SetInfoRsp came
        /// back. Callers must check for null before unboxing it.
        /// </summary>
        public object SendSetInfoRequest(String infoId, Object arguments)
        {
            SetInfoRqst setInfoRqst = new SetInfoRqst(panelId);
            setInfoRqst.InfoId = infoId;
            setInfoRqst.Value = arguments;
            UiResponseMessage[] rspMessages = base.SendRequestsSync(new UiRequestMessage[] { setInfoRqst });
            if (rspMessages != null && rspMessages.Length > 0)
            {
                SetInfoRsp setInfoRsp = rspMessages[0] as SetInfoRsp;
                if (setInfoRsp != null)
                    return setInfoRsp.Success;
            }
            return null;
        }

        /// <summary>
        /// Fire-and-forget: nothing is returned, and the reply goes to NotifyAsyncRequestFinish.
        /// </summary>
        public void SendPerformActionRequestAsync(String actionId, Object arguments)
        {
            PerformActionRqst performActionRqst = new PerformActionRqst(panelId);
            performActionRqst.ActionId = actionId;
            performActionRqst.Arguments = arguments;
            base.SendRequestAsync(new UiRequestMessage[] { performActionRqst });
        }

        /// <summary>
        /// Ids not listed in the switch fall to default and are ignored. Each array-payload case
        /// breaks out without acting when the payload is not an object[] of the needed length.
        /// </summary>
        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            switch (infoId)
            {
                case "SetControlValue":
                    {
                        this.operatePanel.SetControlValue(newValue);
                        break;
                    }
                case "ShowAndHideAP25DependentsInSettingsGroup":
                    {
                        Object[] arg = newValue as Object[];
                        // Only arg[0] is type-checked here. arg[1] is cast straight to Int32, so
                        // the payload must be { Boolean, Int32 }.
                        if (arg == null || arg.Length < 2 || !(arg[0] is Boolean))
                            break;

                        Boolean isAp25Loaded = ((Boolean)arg[0]);
                        Int32 rowIndex = ((Int32)arg[1]);
                        // Row 1 and row 2 are mirror images. For example, with isAp25Loaded true,
                        // row 1 calls ShowAndHideMBOParametersByAp25(false, 1) and then
                        // ShowAndHideTDCParametersByAp25(true, 1), and row 2 swaps which group
                        // gets the negated flag. Any other row passes the same flag to both
                        // groups.
                        if (rowIndex == 1) // TDC
                        {
                            operatePanel.ShowAndHideMBOParametersByAp25(!(isAp25Loaded), rowIndex);
                            operatePanel.ShowAndHideTDCParametersByAp25(isAp25Loaded, rowIndex);
                        }
                        else if (rowIndex == 2) // MBO
                        {
                            operatePanel.ShowAndHideTDCParametersByAp25(!(isAp25Loaded), rowIndex);
                            operatePanel.ShowAndHideMBOParametersByAp25(isAp25Loaded, rowIndex);
                        }
                        else 
                        {
                            operatePanel.ShowAndHideTDCParametersByAp25(isAp25Loaded, rowIndex);
                            operatePanel.ShowAndHideMBOParametersByAp25(isAp25Loaded, rowIndex);
                        }
                        break;
                    }
                case "ShowAndHideRPENDependentsInSettingsGroup":
                    {
                        Object[] arg = newValue as Object[];
                        if (arg == null || arg.Length < 1)
                            break;

                        // The null-conditional passes a null string to the panel when the element
                        // is null, instead of throwing.
                        operatePanel.EnableAndDisableRPENGroup(arg[0]?.ToString());
                        break;
                    }
                case "ShowAndHideFMMDependentsInSettingsGroup":
                    {
                        Object[] arg = newValue as Object[];
                        if (arg == null || arg.Length < 1)
                            break;
                        operatePanel.EnableAndDisableFMMGroup(arg[0]?.ToString());
                        break;
                    }
                case "ShowAndHideDCORDependentsInSettingsGroup":
                    {
                        Object[] arg = newValue as Object[];
                        if (arg == null || arg.Length < 1)
                            break;
                        operatePanel.EnableAndDisableDCORGroup(arg[0]?.ToString());
                        break;
                    }
                case "ShowAndHideCFF1DependentsInSettingsGroup":
                    {
                        Object[] arg = newValue as Object[];
                        if (arg == null || arg.Length < 1)
                            break;
                        operatePanel.EnableAndDisableCFF1Group(arg[0]?.ToString());
                        break;
                    }
                case "ShowAndHideFMSDependentsInSettingsGroup":
                    {
                        Object[] arg = newValue as Object[];
                        // This case needs two elements, and both are converted to strings before
                        // being handed to the panel.
                        if (arg == null || arg.Length < 2)
                            break;
                        operatePanel.EnableAndDisableFMSGroup(arg[0]?.ToString(), arg[1]?.ToString());
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion
    }
}
