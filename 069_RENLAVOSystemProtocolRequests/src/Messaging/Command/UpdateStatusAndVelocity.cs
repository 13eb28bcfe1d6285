using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Command
{
	#region Class
	
	/// <summary>
	/// Sends a 16-bit status value. It reuses the socket opening and the status and velocity reply
	/// decoding from UpdateCommand.
	/// </summary>
	[Kernel(typeof(IRequestProvider))]
	internal class UpdateStatusAndVelocity : UpdateCommand
	{
		#region Constants
		
		/// <summary>
		/// Mise à jour du statut et de la vitesse.
		/// </summary>
		public const string REQUEST_ID = "UpdateStatusAndVelocity";
		
		/// <summary>
		/// Identifiant du device.
		/// </summary>
		public const int DEVICE_SERVICE_ID = 0x05;
		
		/// <summary>
		/// Code de commande du service pour la mise à jour du statut et de la vitesse.
		/// </summary>
		public const int DEVICE_SERVICE_CODE = 0x02;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the RENLAVO.SystemProtocol.Requests.Messaging.Command.UpdateStatusAndVelocity class.
		/// </summary>
		/// <param name="kernel">
		/// Noyau d'exécution.
		/// </param>
		/// <param name="ownerProtocol">
		/// Le protocole propriétaire.
		/// </param>
		/// <param name="messagingWrapper">
		/// Wrapper utilisé par la requête.
		/// </param>
		public UpdateStatusAndVelocity(IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper) :
			base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper
			     , DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE)
		{
		}
		
		#endregion

		#region Messaging

		protected override ApplicationDatas GetApplicationDatas(object[] arguments)
		{
			// arguments[3] must be a boxed ushort; a boxed int throws on unboxing.
			var statusValue = (ushort)arguments[3];

			var retValue = new ApplicationDatas();
			var status = new byte[2];

			// Written big-endian: 0xABCD is sent as 0xAB then 0xCD.
			status[0] = (byte) ((statusValue & 0xFF00) >> 8);
			status[1] = (byte) (statusValue & 0x00FF);
			retValue.Datas = status;
			retValue.Success = true;
			return retValue;
		}

		#endregion
	}
	
	#endregion
}
