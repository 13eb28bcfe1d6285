/*
 * Base for presenters that answer UI requests and report changes upward through two events.
 * Property writes are not stored here: SetPropertyValue, and ApplyProperty through it, wrap the
 * value in a NotificationLinkedPropertyChanged for the panel and raise BusinessEventOccured.
 * SetKernel builds the linker with this presenter as its owner, and Unload releases the linker and
 * empties the attribute property list. The remaining property queries report nothing until a
 * subclass overrides them.
 */
using System;
using System.Collections.Generic;

using ArchitectureLayer.Architecture;
using KernelInterfaces.Techno;
using Linker;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.Common;

namespace GUILibraryInterfaces.UIPresenter
{
	public abstract class BusinessPresenter : IBusinessPresenter, ILinkerOwner, IWidgetPresenter
	{
		private readonly Dictionary<string, PropertyModel> propertiesList = new Dictionary<string, PropertyModel>();

		#region IBusinessPresenter Membres

		public abstract UiResponseMessage TreatCurrentRequest(UiRequestMessage request);

		public abstract bool InitializePresenter(string panelId);

		public abstract bool ReleasePresenter();

		public event DtmEventOccuredEventHandler BusinessEventOccured;

		public event DtmEventOccuredSynchroEventHandler SynchroBusinessEventOccured;

		/// <summary>
		/// Raises BusinessEventOccured. With no subscriber it returns true; any exception thrown by
		/// a handler is swallowed and reported as false.
		/// </summary>
		public bool NotifyHMIEventOccured(params UiEventMessage[] eventMessages)
		{
			bool success = true;
			try
			{
				if (BusinessEventOccured != null)
				{
					BusinessEventOccured(eventMessages);
				}
			}
			catch (Exception)
			{
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Same contract as the params overload, but raises SynchroBusinessEventOccured and passes
		/// asynchronousCall through to the handlers.
		/// </summary>
		public bool NotifyHMIEventOccured(UiEventMessage[] eventMessages, bool asynchronousCall)
		{
			bool success = true;
			try
			{
				if (SynchroBusinessEventOccured != null)
				{
					SynchroBusinessEventOccured(eventMessages, asynchronousCall);
				}
			}
			catch (Exception)
			{
				success = false;
			}
			return success;
		}

		public virtual void SetKernel(IKernel kernel)
		{
			// The linker is built before the kernel field is set, and it receives this instance as
			// its owner.
			this.linker = new global::Linker.Linker(this, kernel);
			this.kernel = kernel;
		}

		public virtual Dictionary<string, object> GetFunctionnalProperties()
		{
			return null;
		}

		public virtual void ApplyProperty(string panelId, string propertyName, object propertyValue)
		{
			SetPropertyValue(panelId, propertyName, propertyValue);
		}

		public virtual void SetPropertyValue(string panelId, string propertyName, object propertyValue)
		{
			NotificationLinkedPropertyChanged message = new NotificationLinkedPropertyChanged(panelId);
			message.PropertyName = propertyName;
			message.PropertyValue = propertyValue;
			UiEventMessage[] events = new NotificationLinkedPropertyChanged[1] { message };
			NotifyHMIEventOccured(events);
		}

		public virtual object GetPropertyValue(string propertyName)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returns the live dictionary, so any entries callers add to it are cleared by Unload.
		/// </summary>
		public Dictionary<string, PropertyModel> GetAttributesPropertiesList()
		{
			return this.propertiesList;
		}

		public virtual bool IsPropertySupported(string propertyName)
		{
			return false;
		}

		public virtual bool UpdatePropertyValue(string propertyName, object propertyValue)
		{
			return false;
		}

		public virtual Dictionary<string, object> GetPropertiesValues()
		{
			return null;
		}

		public virtual void Unload()
		{
			// Guarded because a linker exists only after SetKernel or the Linker setter has run;
			// nulling it below makes a second Unload skip this call.
			if (linker != null)
			{
				linker.Unload();
            }
			propertiesList.Clear();
			linker = null;
		}

		protected ILinker Linker
		{
			get
			{
				return linker;
			}
			set
			{
				linker = value;
			}
		}

		public virtual void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
		}

		#endregion


		protected IKernel kernel;


		#region Attributs d'instance
		private ILinker linker;
		protected string panelId;
		#endregion

		/// <summary>
		/// The panel this presenter serves, set by InitializePresenter.
		/// </summary>
		public string PanelId
		{
			get { return panelId; }
		}

	}
}
