using RENLAVO.SysDev.Architecture;
using RENLAVO.ProtMgr.Architecture;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxDriveV1DeviceServices.Connect
{
	/// <summary>
	/// Synchro read group: up to 24 non-consecutive addresses read in one request. It takes no lock
	/// of its own.
	/// </summary>
	internal class UpdateReadGroup : UpdateGroup
	{
		private const byte SYSTEM_DEVICE_ADD = 1;
		private const byte PORT_ID = 0;
		private const int MAX_PARAM_IN_GROUP = 24;
		private const string ACTION_ID = "ParametersSynchro";

		public UpdateReadGroup(IProtocolsManagerPort protocolsManager, IDeviceBrick changeOwner)
			: base(MAX_PARAM_IN_GROUP, protocolsManager, changeOwner)
		{ }

		/// <summary>
		/// Add prameter into Update group, second time is ignored
		/// </summary>
		/// <param name="paramToAdd">param to add</param>
		/// <returns>true if added</returns>
		public override bool AddOneParam(IParameter paramToAdd, ushort address)
		{
			return AddOneParameterIfPossible(paramToAdd, address);
		}


		/// <summary>
		/// Remove one parameter from synchro group, cause it could be changed to monitoring group
		/// </summary>
		/// <param name="paramToRemove">param should be removed</param>
		/// <returns></returns>
		public override bool RemoveOneParam(IParameter paramToRemove)
		{
			return RemoveOneParamIfPossible(paramToRemove);
		}

		/// <summary>
		/// clear parameter array and list
		/// </summary>
		public override void ClearAllParams()
		{
			Clear();
		}

		public override RefreshResult PerformOnUpdateStep()
		{
			RefreshResult result = RefreshResult.Success;
			// With no addresses the step reports Success and sends nothing.
			if (addresses.Length != 0)
			{
				result = ReadParameters();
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
			// TimeOut is returned when the protocol lock is not obtained.
			RefreshResult result = RefreshResult.TimeOut;
			if (protocolsManager.LockProtocol())
			{
				try
				{
					object[] rlt = this.protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", SYSTEM_DEVICE_ADD, PORT_ID, ACTION_ID, addresses);
					if (rlt != null)
					{
						// Only a reply that reports success is Success; entries of the wrong
						// shape inside it are skipped.
						if ((rlt.Length == 2) && (bool)rlt[0])
						{
							result = RefreshResult.Success;
							object[] subRlt = (object[])rlt[1];
							for (int i = 0; i < subRlt.Length; i++)
							{
								// Entry i matches addresses[i]; values flagged invalid leave the
								// parameter unchanged.
								object[] sendResult = (object[])subRlt[i];
								if ((sendResult != null) && (sendResult.Length == 2))
								{
									bool valueValid = (bool)sendResult[0];
									IParameter p = parameters[i];
									if (valueValid)
									{
										ushort val = (ushort)sendResult[1];
										this.ChangeParamValue(p, val);
									}
								}
							}
						}
					}
					else
						result = RefreshResult.TimeOut;
				}
				finally
				{
					protocolsManager.ReleaseProtocolLock();
				}
			}

			return result;
		}

	}
}
