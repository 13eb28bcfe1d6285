using RENLAVO.SysDev.Architecture;
using RENLAVO.ProtMgr.Architecture;
using System.Collections.Generic;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxDriveV1DeviceServices.Connect
{
	// possible error codes when refreshing:
	public enum RefreshResult
	{
		Success,                                   // refresh and update was done successfuly
		NeedReConnect,                             // refresh failed, need to reconnect
		TimeOut                                    // communication timeout
	};

	/// <summary>
	/// Keeps a parameter-to-address map plus two parallel arrays rebuilt from it, so parameters[i]
	/// is always the parameter whose address is addresses[i].
	/// </summary>
	public abstract class UpdateGroup
	{
		protected ushort[] addresses;
		protected IParameter[] parameters;
		protected Dictionary<IParameter, ushort> dicoAddresses;
		private IDeviceBrick changeOwner;
		protected IProtocolsManagerPort protocolsManager;
		readonly int maxSize;

		/// <summary>
		/// returns a number of parameters
		/// </summary>
		public int Count
		{
			get
			{
				lock (this)
				{
					// Locks on the instance, so callers that already hold the group lock re-enter
					// without blocking.
					return dicoAddresses.Count;
				}
			}
		}

		/// <summary>
		/// get an array of parameters
		/// </summary>
		public IParameter[] Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// Create Update Group
		/// </summary>
		/// <param name="maxSize">maximum number of parameters in group</param>
		/// <param name="protocolsManager">port used for communication</param>
		/// <param name="owner">Device which change parameter</param>
		public UpdateGroup(int maxSize, IProtocolsManagerPort protocolsManager, IDeviceBrick owner)
		{
			this.addresses = new ushort[maxSize];
			this.parameters = new IParameter[maxSize];
			this.dicoAddresses = new Dictionary<IParameter, ushort>(maxSize);
			this.maxSize = maxSize;
			this.protocolsManager = protocolsManager;
			this.changeOwner = owner;
		}

		/// <summary>
		/// Clear array of params
		/// </summary>
		protected void Clear()
		{
			dicoAddresses.Clear();
			// Empty arrays rather than null, so callers can test Length without a null check.
			this.parameters = new IParameter[] { };
			this.addresses = new ushort[] { };
		}

		/// <summary>
		/// Rebuilds both arrays in a single pass over the map so their order matches; replies
		/// indexed by position rely on this pairing.
		/// </summary>
		void RebuildArrays()
		{
			int count = dicoAddresses.Count;
			parameters = new IParameter[count];
			addresses = new ushort[count];
			int j = 0;
			foreach (KeyValuePair<IParameter, ushort> kvp in dicoAddresses)
			{
				parameters[j] = kvp.Key;
				addresses[j] = kvp.Value;
				j++;
			}
		}

		/// <summary>
		/// Remove param if it is in array
		/// </summary>
		/// <param name="paramToRemove">parameter to remove</param>
		/// <returns>true is removed</returns>
		protected bool RemoveOneParamIfPossible(IParameter paramToRemove)
		{
			bool changed = dicoAddresses.Remove(paramToRemove);
			if (changed)
				RebuildArrays();
			return changed;
		}
		/// <summary>
		/// add param if enought place and not yet added
		/// </summary>
		/// <param name="paramToAdd">parameter to add</param>
		/// <returns>true if added</returns>
		protected bool AddOneParameterIfPossible(IParameter paramToAdd, ushort address)
		{
			bool added = false;
			// Full when the count reaches maxSize, set at construction; a parameter already
			// present is refused, so duplicates never enter.
			if ((Count != maxSize) && (!dicoAddresses.ContainsKey(paramToAdd)))
			{
				added = true;
				dicoAddresses.Add(paramToAdd, address);
				RebuildArrays();
			}
			return added;
		}

        protected void ChangeParamValue(IParameter paramToChange, ushort newValue)
        {
			// do not process params which are in edit mode, because sync or mon connet results shows default values, wich we must not display
			if (!paramToChange.GetAttribute("editing").AsBoolean())
				paramToChange.GetAttribute("Value").ChangeFrom(this.changeOwner, newValue);
		}

		/// <summary>
		/// replace values by IEnumerator, should be locked before call
		/// </summary>
		/// <param name="paramsToAdd">enumerator of parameters</param>
		/// <returns>a last added param number</returns>
		public int Fill(IEnumerator<IParameter> paramsToAdd)
		{
			IParameter currentParam = null;
			int index = 0;
			lock (this)
			{
				dicoAddresses.Clear();
				// Starts from Current, so the caller must already have called MoveNext once; the
				// loop takes at most maxSize parameters.
				do
				{
					currentParam = paramsToAdd.Current;
					ushort ioc = ((UInt16Attribute)currentParam.GetAttribute("mbAddress")).Value;
					// Dictionary.Add throws on a parameter already in the group, and items already
					// added in this call stay in the map.
					dicoAddresses.Add(currentParam, ioc);
					index++;
				}
				while ((index < maxSize) && paramsToAdd.MoveNext());
				RebuildArrays();
			}
			// Returns how many parameters were taken, so the caller can carry on with the rest of
			// the enumerator in another group.
			return index;
		}

		/// <summary>
		/// must be implemeted in child classes
		/// </summary>
		/// <returns>true in success</returns>
		public abstract bool AddOneParam(IParameter paramToAdd, ushort address);
		public abstract void ClearAllParams();
		public abstract bool RemoveOneParam(IParameter paramToRemove);
		public abstract RefreshResult PerformOnUpdateStep();

		public abstract bool Connect();
		public abstract bool Disconnect();
	}
}
