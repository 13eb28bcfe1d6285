/*
 * Presenter for a generic dialog box that keeps the dialog's result array. A SetInfoRqst whose
 * InfoId is DialogResult stores its value as the result and is answered directly; every other
 * request goes to the subclass's TreatCurrentExternalRequest. SetUserData and SetDialogResult set
 * the same array from code, and property writes are kept in a local dictionary.
 */
using System.Collections.Generic;

using System;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUILibraryInterfaces.UIPresenter
{
	public abstract class PSDialogBoxGenericPresenter : BusinessPresenter
	{
		private object[] resultTab;

		public abstract UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request);

		public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
		{
			UiResponseMessage response;

			// Exact type match, so subclasses of SetInfoRqst go to the external handler. A
			// DialogResult value must be an object[] or null, or the cast throws.
			if (request.GetType() == typeof(SetInfoRqst))
			{
				SetInfoRqst setInfoRqst = request as SetInfoRqst;
				if (setInfoRqst.InfoId == "DialogResult")
				{
					SetInfoRsp rsp = new SetInfoRsp(request.PanelId);
					rsp.InfoId = setInfoRqst.InfoId;
					resultTab = (object[])setInfoRqst.Value;
					rsp.Success = true;
					response = rsp;
				}
				else
				{
					response = TreatCurrentExternalRequest(request);
				}
			}
			else
			{
				response = TreatCurrentExternalRequest(request);
			}
			return response;
		}

		public override bool InitializePresenter(string panelId)
		{
			this.panelId = panelId;
			return true;
		}

		public override bool ReleasePresenter()
		{
			return true;
		}

        /// <summary>
        /// Tableau fourni par la méthode SetDialogResult
        /// </summary>
	    public object[] Result
		{
            get { return resultTab; }
		}

	    /// <summary>
	    /// Slot 0 is left null and the data follows it: SetUserData("a", "b") gives [null, "a",
	    /// "b"], and no data gives the one-element array [null].
	    /// </summary>
	    public virtual void SetUserData(params object[] userData)
		{
			if (userData == null || userData.Length == 0)
			{
				resultTab = new object[1];
			}
			else
			{
				resultTab = new object[userData.Length + 1];
				userData.CopyTo(resultTab, 1);
			}
		}

		private readonly Dictionary<string, object> functionalProperties = new Dictionary<string, object>();

		public override void SetPropertyValue(string panelId, string propertyName, object propertyValue)
		{
			if (!functionalProperties.ContainsKey(propertyName))
			{
				functionalProperties.Add(propertyName, propertyValue);
			}
			else
			{
				functionalProperties[propertyName] = propertyValue;
			}
		}
		public override Dictionary<string, object> GetFunctionnalProperties()
		{
			return functionalProperties;
		}

		/// <summary>
		/// objectId is cast to the property name, so it must be a string or null.
		/// </summary>
		public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			NotificationLinkedPropertyChanged message = new NotificationLinkedPropertyChanged(panelId);
			message.PropertyName = (string)objectId;
			message.PropertyValue = newValue;
			UiEventMessage[] events = new NotificationLinkedPropertyChanged[1] { message };
			NotifyHMIEventOccured(events);
		}

        /// <summary>
        /// Définition  des valeurs de retour du dialogue
        /// </summary>
        /// <param name="data">Tableu contenant les valeurs de retour du dialogue</param>
        public void SetDialogResult(object[] data)
		{
			// Stores the caller's array itself, with no reserved first slot, replacing whatever
			// SetUserData or a DialogResult request left there.
			resultTab = data;
		}
	}
}
