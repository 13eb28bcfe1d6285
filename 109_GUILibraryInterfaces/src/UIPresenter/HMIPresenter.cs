/*
 * Drives a Windows Forms panel from incoming messages and sends its requests to a UI manager
 * through two events. Each request goes out through sendUIRequestHandler, and the returned
 * IAsyncResult is held in asyncResult until waitUIResponseHandler delivers the responses;
 * Initialize, Release, SetInfo and SetPSProperty use this synchronous path. SendRequestAsync
 * instead passes a callback that ends in the subclass's NotifyAsyncRequestFinish. Incoming
 * HMIEventMessage objects set the panel's visibility, enabled state and closing flags, or are
 * applied as panel properties, switching to the UI thread when needed. Help requests go to an
 * optional help manager.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


using GUILibraryInterfaces.Architecture;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.LinkerWidgetToPM;

namespace GUILibraryInterfaces.UIPresenter
{
	
	/// <summary>
	/// Concrete presenter that passes incoming messages on to the base handling unchanged.
	/// </summary>
	internal class HMIPresenterGeneric : HMIPresenter
	{
		
		public HMIPresenterGeneric(string panelId, PanelContainer panelContainer):base(panelId, panelContainer)
		{
		}

		public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
		{
			base.SetMessagesFromExternal(eventMessages);
		}

		protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
		{
			throw new NotImplementedException();
		}
	}

	#region HMIPresenter
	public abstract class HMIPresenter : IHMIPresenter
	{
		#region "IHMIPresenter Members"

		public string panelId;
		protected PanelContainer panelContainer;
		/// <summary>
		/// Widget-to-property map kept from Initialize; its values are the names sent in the
		/// initialization request.
		/// </summary>
		private Dictionary<WidgetProperty, string> PSPropertiesList;
		/// <summary>
		/// Handle of the request in flight. SendRequest stores it and WaitResponseSync consumes and
		/// clears it, so a second SendRequest made before the wait overwrites it.
		/// </summary>
		public IAsyncResult asyncResult;

        protected abstract void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages);

		public IHelpManager HelpManager { get; set; }

        protected HMIPresenter(string panelId, PanelContainer panelContainer)
        {
            this.panelId = panelId;
            this.panelContainer = panelContainer;
        }

		/// <summary>
		/// Sends one InitializePresenterRqst that carries the dictionary's values as the property
		/// list, then waits for the answer. Success is read from the first response, which must be
		/// an InitializePresenterRsp, and stays false when no response arrives.
		/// </summary>
		public virtual bool Initialize(Dictionary<WidgetProperty, string> psPropertiesList)
		{
			bool success = false;
			this.PSPropertiesList = psPropertiesList;
			{
				InitializePresenterRqst presenterRequest = new InitializePresenterRqst(panelId);
				presenterRequest.listPSPropertiesAttribute = new List<string>(psPropertiesList.Values);
                UiResponseMessage[] responses = SendRequestsSync(new InitializePresenterRqst[1] { presenterRequest });
				if (responses != null)
				{
					success = ((InitializePresenterRsp)responses[0]).Success;
				}
			}
			return success;
		}

		/// <summary>
		/// Mirrors Initialize with a ReleasePresenterRqst; the result is false when the send is
		/// refused or no responses come back.
		/// </summary>
		public virtual bool Release()
		{
			bool success = false;
			ReleasePresenterRqst presenterRequest = new ReleasePresenterRqst(panelId);
            UiResponseMessage[] responses = SendRequestsSync(new ReleasePresenterRqst[1] { presenterRequest });
			if (responses != null)
			{
				success = ((ReleasePresenterRsp)responses[0]).success;
			}
			return success;
		}


		public virtual void ShowHelp(string helpContext)
		{
            if (HelpManager != null)
            {
                HelpManager.ShowHelp(panelContainer, helpContext);
            }
        }

        /// <summary>
        /// Unlike ShowHelp, this also refuses a null or empty context and reports false instead of
        /// calling the help manager.
        /// </summary>
        public virtual bool ShowHelp2(string helpContext)
        {
            if (HelpManager != null && !String.IsNullOrEmpty(helpContext))
            {
                return HelpManager.ShowHelp2(panelContainer, helpContext);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the first ';'-separated item that starts with HHID and drops its first five
        /// characters, which are the four letters plus one separator: "X;HHID=42;Y" gives "42", and
        /// no such item gives an empty string.
        /// </summary>
        public string ExtractDisplayHelpParams(string TagValue)
        {
            string[] keywords = TagValue.Split(';');
            foreach (string keyword in keywords)
            {
                if (keyword.Contains("HHID") && keyword.StartsWith("HHID", StringComparison.Ordinal))
                {
                    return keyword.Remove(0, 5);
                }
            }
            return "";
        }


        /// <summary>
        /// Matches the exact runtime type, so messages of classes derived from HMIEventMessage are
        /// skipped.
        /// </summary>
        public virtual void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (ushort i = 0; i < eventMessages.Length; i++)
            {
                if (eventMessages[i].GetType() == typeof(HMIEventMessage))
                {
                    HMIEventMessage currentHMIMessage = eventMessages[i] as HMIEventMessage;
                    if (currentHMIMessage != null)
                    {
                        switch (currentHMIMessage.HmiEvent)
                        {
                            case "Visible" :
                                // Controls may be touched only on the thread that created them, so
                                // calls from another thread are marshalled with Invoke, which
                                // blocks until the UI thread has run the lambda. Value must be a
                                // boxed bool, or the cast throws.
                                if (panelContainer.InvokeRequired)
                                {
                                    panelContainer.Invoke(
                            			new MethodInvoker(
                                            () =>
                                                {
                                                    panelContainer.Visible = (bool)currentHMIMessage.Value;
                                                }));
                                }
                                else
                                {
                                    panelContainer.Visible = (bool)currentHMIMessage.Value;
                                }
                                                            
                                break;
                           
                            case "Enabled" :
                                if (panelContainer.InvokeRequired)
                                {
                                    panelContainer.Invoke(
                            			new MethodInvoker(
                                            () =>
                                                {
                                                    panelContainer.Enabled = (bool)currentHMIMessage.Value;
                                                }));
                                }
                                else
                                {
                                    panelContainer.Enabled = (bool)currentHMIMessage.Value;
                                }
                                
                                break;

                            case "CanBeClosed":
                                if (panelContainer.InvokeRequired)
                                {
                                    panelContainer.Invoke(
                            			new MethodInvoker(
                                            () =>
                                                {
                                                    panelContainer.CanBeClosed = (bool)currentHMIMessage.Value;
                                                }));
                                }
                                else
                                {
                                    panelContainer.CanBeClosed = (bool)currentHMIMessage.Value;
                                }

                                break;

                            case "DisplayWarningBeforeClosing":
                                if (panelContainer.InvokeRequired)
                                {
                                    panelContainer.Invoke(
                            			new MethodInvoker(
                                            () =>
                                                {
                                                    panelContainer.DisplayWarningBeforeClosing = (bool)currentHMIMessage.Value;
                                                }));
                                }
                                else
                                {
                                    panelContainer.DisplayWarningBeforeClosing = (bool)currentHMIMessage.Value;
                                }

                                break;

                            // Passed to the panel as a named property rather than through a
                            // dedicated member, and on the UI thread like the flags above.
                            case "EDITING_MODE":
                                if (panelContainer.InvokeRequired)
                                {
                                    panelContainer.Invoke(
                            			new MethodInvoker(
                                            () =>
                                                {
                                                    panelContainer.SetPropertyValue("EDITING_MODE", currentHMIMessage.Value);
                                                }));
                                }
                                else
                                {
                                    panelContainer.SetPropertyValue("EDITING_MODE", currentHMIMessage.Value);
                                }

                                break;
                            default:
                                {
                                    string propertyName = currentHMIMessage.HmiEvent;
                                    // UNREGISTER_CLIENT# is tested first because it contains
                                    // REGISTER_CLIENT#: "UNREGISTER_CLIENT#7" becomes
                                    // "UNREGISTER_CLIENT", "REGISTER_CLIENT#7" becomes
                                    // "REGISTER_CLIENT", and other names pass through unchanged.
                                    if (propertyName.Contains("UNREGISTER_CLIENT#"))
                                    {
                                        propertyName = "UNREGISTER_CLIENT";
                                    }
                                    else if (propertyName.Contains("REGISTER_CLIENT#"))
                                    {
                                        propertyName = "REGISTER_CLIENT";
                                    }

                                    // Unlike the cases above, this call runs on whatever thread
                                    // delivered the message.
                                    panelContainer.ApplyProperty(propertyName, currentHMIMessage.Value);
                                }
                                break;
                        } //end switch
                    }
                }
            } //end for        
        }

        public event ISendUIRequestHandler sendUIRequestHandler;

        public event IWaitUIResponseHandler waitUIResponseHandler;

		public virtual void SetInfo(string infoId, object value)
		{
			SetInfoRqst setInfoRqst = new SetInfoRqst(panelId);
			setInfoRqst.InfoId = infoId;
			setInfoRqst.Value = value;
			// The response is discarded, so the caller cannot tell whether the value was accepted.
			SendRequestsSync(new UiRequestMessage[1] { setInfoRqst });
		}
		#endregion

		#region protected members
		//used in synchronous mode only
		protected UiResponseMessage[] SendRequestsSync(params UiRequestMessage[] requests)
		{
			UiResponseMessage[] responses = null;
			// A null array yields null without sending anything. Otherwise the result is null when
			// the send is refused, and the responses when it is accepted. Any exception from the
			// handlers is rethrown wrapped, with the original kept as the inner exception.
			if (requests != null)
			{
				try
				{
					//send the request to the UI Manager
					bool success = SendRequest(requests, null);
					//wait for the response
					if (success)
					{
						responses = WaitResponseSync();
					}
				}
				catch (Exception ex)
				{
					throw new Exception("SendRequestSync.Execute Failed", ex);
				}
			}
			return responses;
		}

        //used in Asynchronous mode only
        protected void SendRequestAsync(params UiRequestMessage[] requests)
		{
			if (requests != null)
			{
				try
				{
                    // The callback routes the responses to CallBackSendRequestFinished; nothing is
                    // awaited here and the result of the send is ignored.
                    CallBackSendRequestFinishedDelegate callBackDelegate = new CallBackSendRequestFinishedDelegate(CallBackSendRequestFinished);
					//send the request to the UI Manager
					SendRequest(requests, callBackDelegate);
				}
				catch (Exception ex)
				{
					throw new Exception("SendRequestAsync.Execute Failed", ex);
				}
			}
		}

		private void CallBackSendRequestFinished(object[] param)
		{
                // The handler passes an object[], and this cast succeeds only if that array's
                // runtime type is a UiResponseMessage array.
                UiResponseMessage[] responses = (UiResponseMessage[])param;
                NotifyAsyncRequestFinish(responses);
		}

		public bool SetPSProperty(string propertyName, object propertyValue)
		{
			bool success = false;

			SetPSPropertyRqst request = new SetPSPropertyRqst(panelId);
			request.PropertyName = propertyName;
			request.PropertyValue = propertyValue;
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[1] { request });
			if (responses != null)
			{
				// Read from the first response, which must be a SetPSPropertyRsp; the result stays
				// false when nothing comes back.
				success = ((SetPSPropertyRsp)responses[0]).Success;
			}
			return success;
		}

		#region private members
		private bool SendRequest(UiRequestMessage[] requests, CallBackSendRequestFinishedDelegate del)
		{
			bool success = false;

			// Requires a subscriber on sendUIRequestHandler; a null result is treated as a refused
			// send.
			asyncResult = sendUIRequestHandler(this, requests, del);

			if (asyncResult != null)
			{
				success = true;
			}
			return success;
		}

		private UiResponseMessage[] WaitResponseSync()
		{
			UiResponseMessage[] responses = null;

			if (asyncResult != null)
			{
				// Blocks until the handler returns. asyncResult is cleared afterwards, so a later
				// wait without a new send returns null.
				responses = waitUIResponseHandler(this, asyncResult);

				asyncResult = null;

			}
			return responses;
		}
		
		#endregion
		#endregion
	}
	#endregion
}
