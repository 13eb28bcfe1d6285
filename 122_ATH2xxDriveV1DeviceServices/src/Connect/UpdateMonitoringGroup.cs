using RENLAVO.SysDev.Architecture;
using RENLAVO.ProtMgr.Architecture;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxDriveV1DeviceServices.Connect
{
	/// <summary>
	/// Monitoring group of up to 25 parameters that the drive polls by group id; the address list
	/// is sent to the drive only when it has changed.
	/// </summary>
	internal class UpdateMonitoringGroup : UpdateGroup
	{
		private const byte SYSTEM_DEVICE_ADD = 1;        // Modbus adress of system or converter
		private const byte PORT_ID = 0;                  // communication channel
		private bool needConfigure;
		private byte groupId;
		private const int MAX_SIZE = 25;
		public UpdateMonitoringGroup(IProtocolsManagerPort protocolsManager, IDeviceBrick owner, byte groupId)
			: base(MAX_SIZE, protocolsManager, owner)
		{
			this.groupId = groupId;
			this.needConfigure = false;
		}

		// implees abstract methods from base class:

		/// <summary>
		/// add parameter into currret updater group
		/// </summary>
		/// <param name="paramToAdd">param to add by IOC address belonging to this group</param>
		/// <returns>true if success</returns>
		public override bool AddOneParam(IParameter paramToAdd, ushort address)
		{
			bool result = false;
			lock (this)     // lock access to group
			{
				result = AddOneParameterIfPossible(paramToAdd, address);
				if (result)
					this.needConfigure = true;
			}
			return result;
		}

		/// <summary>
		/// remove one parameter from group of monitoring
		/// </summary>
		/// <param name="paramToRemove">parameter taht should be removed</param>
		/// <returns>true if removed</returns>
		public override bool RemoveOneParam(IParameter paramToRemove)
		{
			lock (this) // locl access to group
			{
				bool changed = RemoveOneParamIfPossible(paramToRemove);
				if (changed)
				{
					needConfigure = true;
				}
				return changed;
			}
		}

		/// <summary>
		/// clear array of monitorign group
		/// </summary>
		public override void ClearAllParams()
		{
			lock (this) // lock access to group
			{
				Clear();
				needConfigure = true;
			}
		}

		/// <summary>
		/// perform onstep operation in separate thread
		/// </summary>
		/// <returns></returns>
		public override RefreshResult PerformOnUpdateStep()
		{
			RefreshResult result;
			lock (this) // lock access to group
			{
				if (needConfigure)
				{
					// The flag is cleared only when the configuration was accepted, so a failed
					// configure is retried on the next step.
					if (this.Configure())
						needConfigure = false;
				}
				// Runs under the group lock, so the parameter array cannot be rebuilt while
				// replies are mapped onto it.
				result = needConfigure ? RefreshResult.TimeOut : this.Refresh();
			}
			return result;
		}

		/// <summary>
		/// connect gruup
		/// </summary>
		/// <returns></returns>
		public override bool Connect()
		{
			// Forces the address list to be resent to the drive on connect, unless the group is
			// empty.
			if (this.Count != 0)
				this.needConfigure = true;
			PerformOnUpdateStep();
			return true;
		}

		/// <summary>
		/// disconnet monitoring group
		/// </summary>
		/// <returns></returns>
		public override bool Disconnect()
		{
			return true;
		}

		// internal methods specific for monitoring

		/// <summary>
		/// monitoring conifgure -sends a new configuration adresses to converter
		/// </summary>
		private bool Configure()
		{

			bool result = false;
			// If the protocol lock cannot be taken, nothing is sent and false is returned.
			if (protocolsManager.LockProtocol())
			{
				try
				{
					object[] objRlt = this.protocolsManager.ExecuteCommunicationService("ConfigureMonitoring", SYSTEM_DEVICE_ADD,
						PORT_ID, "MonitoreParameters", this.groupId, this.addresses);
					if ((objRlt != null) && (objRlt.Length == 2))
						result = (bool)objRlt[0];
				}
				finally
				{
					protocolsManager.ReleaseProtocolLock();
				}
			}
			return result;
		}

		/// <summary>
		/// onstep monitoring refresher. sends a command to refresh values starting by current adress
		/// </summary>
		private RefreshResult Refresh()
		{
			// Stays TimeOut when the protocol lock is not obtained.
			RefreshResult result = RefreshResult.TimeOut;
			if (protocolsManager.LockProtocol())
			{
				try
				{
					object[] objRlt = this.protocolsManager.ExecuteCommunicationService("RefreshMonitoring", SYSTEM_DEVICE_ADD,
						PORT_ID, "MonitoreParameters", this.groupId);
					if ((objRlt != null) && (objRlt.Length == 2))
					{
						if ((bool)objRlt[0])
						{
							// Values come back in the order the addresses were configured, so
							// value i belongs to parameters[i].
							object[] subRlt = (object[])objRlt[1];
							if ((subRlt != null) && (subRlt.Length == 2))
							{
								ushort[] valuesIds = (ushort[])subRlt[1];
								// The loop follows the reply length, so a reply longer than the
								// parameter array would overrun it.
								for (int i = 0; i < valuesIds.Length; i++)
								{
									IParameter p = parameters[i];
									ushort val = valuesIds[i];
									this.ChangeParamValue(p, val);
								}
								result = RefreshResult.Success;
							}
							else
								result = RefreshResult.NeedReConnect;
						}
						else
							result = RefreshResult.NeedReConnect;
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
