using System;
using System.Threading;
using ArchitectureLayer.Messages;
using KernelInterfaces.Techno;

namespace GUIManager.UIMessenger
{
	/// <summary>
	/// Messaging between the panels and the business side of the GUI manager. Requests are answered
	/// by the GUI manager: at once when the sender waits for the answer, on a pool thread when it
	/// gives a callback. Business events are passed on to the subscribers of DtmSpecificEventOccured.
	/// </summary>
	public class BusinessUIMessaging : IAKUIMessaging
	{
		private Manager.GUIManager guiManager;

		public BusinessUIMessaging(Manager.GUIManager guiManager)
		{
			this.guiManager = guiManager;
			this.guiManager.DtmEventOccured += OnDtmEventOccured;
		}

		public event DtmEventOccuredEventHandler DtmSpecificEventOccured;

		public IAsyncResult BeginSendMessages(UiRequestMessage[] requests, Delegate callback, object asyncState)
		{
			CustomAsyncResult asyncResult = new CustomAsyncResult(null, asyncState, Guid.NewGuid().ToString());
			if (callback == null)
			{
				TreatRequests(requests, asyncResult);
			}
			else
			{
				ThreadPool.QueueUserWorkItem(delegate
				{
					TreatRequests(requests, asyncResult);
					if (!asyncResult.IsCancelled && !asyncResult.ExceptionOccured)
					{
						callback.DynamicInvoke(new object[] { asyncResult.Result });
					}
				});
			}
			return asyncResult;
		}

		public void CancelSendMessages(IAsyncResult asyncResult)
		{
			((CustomAsyncResult)asyncResult).CancelExecution();
		}

		/// <summary>
		/// Waits for the answers; an exception raised while answering is thrown here.
		/// </summary>
		public UiResponseMessage[] EndSendMessages(IAsyncResult asyncResult)
		{
			CustomAsyncResult customAsyncResult = (CustomAsyncResult)asyncResult;
			asyncResult.AsyncWaitHandle.WaitOne();
			if (customAsyncResult.ExceptionOccured)
			{
				throw new Exception("BusinessUIMessaging : request failed", customAsyncResult.Exception);
			}
			return (UiResponseMessage[])customAsyncResult.Result;
		}

		public void NotifyDtmEventOccured(UiEventMessage eventMessage)
		{
			OnDtmEventOccured(new UiEventMessage[] { eventMessage });
		}

		/// <summary>
		/// Detaches from the GUI manager; no more events are passed on.
		/// </summary>
		public void Stop()
		{
			if (guiManager != null)
			{
				guiManager.DtmEventOccured -= OnDtmEventOccured;
				guiManager = null;
			}
		}

		private void TreatRequests(UiRequestMessage[] requests, CustomAsyncResult asyncResult)
		{
			try
			{
				UiResponseMessage[] responses = new UiResponseMessage[requests.Length];
				for (int i = 0; i < requests.Length; i++)
				{
					responses[i] = guiManager.TreatRequest(requests[i]);
				}
				asyncResult.SetCompleted(responses);
			}
			catch (Exception ex)
			{
				asyncResult.SetCompletedException(ex);
			}
		}

		private void OnDtmEventOccured(UiEventMessage[] eventMessages)
		{
			if (DtmSpecificEventOccured != null)
			{
				DtmSpecificEventOccured(eventMessages);
			}
		}
	}
}
