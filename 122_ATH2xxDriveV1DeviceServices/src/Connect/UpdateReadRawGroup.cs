/*
 * Reads up to 24 parameters from the device in one non-consecutive read and keeps their values as
 * raw ushorts in a dictionary, without writing them into the parameters. Adding, removing and
 * clearing keep the base class arrays and this dictionary in step. PerformOnUpdateStep does
 * nothing when no addresses are held and otherwise reads while holding lockObject. Unlike
 * UpdateReadGroup, the read does not take the protocol lock, and it returns TimeOut straight away
 * while the protocol manager reports a timeout.
 */
using RENLAVO.SysDev.Architecture;
using RENLAVO.ProtMgr.Architecture;
using System.Collections.Generic;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxDriveV1DeviceServices.Connect
{
	internal class UpdateReadRawGroup : UpdateGroup
	{
		private readonly Dictionary<IParameter, ushort> rawParametersValuesDic = new Dictionary<IParameter, ushort>();

		private const byte SYSTEM_DEVICE_ADD = 1;
		private const byte PORT_ID = 0;
		private const int MAX_PARAM_IN_GROUP = 24;
		private const string ACTION_ID = "ParametersSynchro";

		public Dictionary<IParameter, ushort> RawParametersValuesDic
		{
			get
			{
				return rawParametersValuesDic;
			}
		}
		protected object lockObject = new object();       // specific object for lock refresh when perform configuration

		public UpdateReadRawGroup(IProtocolsManagerPort protocolsManager, IDeviceBrick changeOwner)
			: base(MAX_PARAM_IN_GROUP, protocolsManager, changeOwner)
		{ }

		/// <summary>
		/// Add prameter into Update group, second time is ignored
		/// </summary>
		/// <param name="paramToAdd">param to add</param>
		/// <returns>true if added</returns>
		public override bool AddOneParam(IParameter paramToAdd, ushort address)
		{
			bool result = false;
			// A parameter that is already present returns true, so a repeated add still counts as
			// success.
			if (!this.dicoAddresses.ContainsKey(paramToAdd))
			{
				result = AddOneParameterIfPossible(paramToAdd, address);
				if (result)
				{
					// A new entry holds 0 until the first valid read reply.
					rawParametersValuesDic.Add(paramToAdd, 0);
				}
			}
			else
			{
				result = true;
			}
			return result;
		}


		/// <summary>
		/// Remove one parameter from synchro group
		/// </summary>
		/// <param name="paramToRemove">param should be removed</param>
		/// <returns></returns>
		public override bool RemoveOneParam(IParameter paramToRemove)
		{
			bool result = RemoveOneParamIfPossible(paramToRemove);
			if (result)
			{
				rawParametersValuesDic.Remove(paramToRemove);
			}
			return result;
		}

		/// <summary>
		/// clear parameter array and list
		/// </summary>
		public override void ClearAllParams()
		{
			Clear();
			rawParametersValuesDic.Clear();
		}

		public override RefreshResult PerformOnUpdateStep()
		{
			RefreshResult result = RefreshResult.Success;
			if (addresses.Length != 0)
			{
				// Reads are serialized on lockObject, not on the group instance.
				lock (lockObject)
				{
					result = ReadParameters();
				}
			}
			return result;
		}

		public override bool Connect()
		{
			return true;
		}

		public override bool Disconnect()
		{
			return true;
		}

		private RefreshResult ReadParameters()
		{
			RefreshResult result = RefreshResult.TimeOut;
			// No request is sent while the protocol manager is in timeout.
			if (protocolsManager.IsInTimeout())
			{
				return result;
			}
			object[] rlt = protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", SYSTEM_DEVICE_ADD, PORT_ID, ACTION_ID, addresses);
			if (rlt != null)
			{
				if ((rlt.Length == 2) && (bool)rlt[0])
				{
					result = RefreshResult.Success;
					object[] subRlt = (object[])rlt[1];
					// Reply entry i maps to parameters[i], because the request used addresses in
					// the same order; entries with the wrong shape or flagged invalid leave the
					// stored value unchanged.
					for (int i = 0; i < subRlt.Length; i++)
					{
						object[] sendResult = (object[])subRlt[i];
						if ((sendResult != null) && (sendResult.Length == 2))
						{
							bool valueValid = (bool)sendResult[0];
							IParameter p = parameters[i];
							if (valueValid && rawParametersValuesDic.ContainsKey(p))
							{
								ushort val = (ushort)sendResult[1];
								rawParametersValuesDic[p] = val;
							}
						}
					}
				}
			}
			else
				result = RefreshResult.TimeOut;
			return result;
		}


	}
}
