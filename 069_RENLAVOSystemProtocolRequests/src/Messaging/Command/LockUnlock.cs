using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Command
{
	#region Class
	
	/// <summary>
	/// Locks or unlocks a target through command service 0x05, code 0x03.
	/// </summary>
	[Kernel(typeof(IRequestProvider))]
	internal class LockUnlock : MessagingRequest
	{
		#region Constants
		
		/// <summary>
		/// Verrouillage.
		/// </summary>
		public const string REQUEST_ID = "LockUnlock";
		
		/// <summary>
		/// ID du service.
		/// </summary>
		public const int DEVICE_SERVICE_ID = 0x05;
		
		/// <summary>
		/// Code de commande du service pour le verrouillage.
		/// </summary>
		public const int DEVICE_SERVICE_CODE = 0x03;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the RENLAVO.SystemProtocol.Requests.Messaging.Command.LockUnlock class.
		/// </summary>
		/// <param name="kernel">
		/// Kernel.
		/// </param>
		/// <param name="ownerProtocol">
		/// Protocole propriétaire de la requête.
		/// </param>
		/// <param name="messagingWrapper">
		/// Wrapper utilisé par la requête.
		/// </param>
		public LockUnlock(IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper) :
			base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE)
		{
		}

		#endregion

		#region Messaging

		/// <summary>
		/// Retourne l'identifiant du socket.
		/// </summary>
		/// <param name="actionId">
		/// Identifiant de l'action.
		/// </param>
		/// <returns>
		/// Identifiant du socket.
		/// </returns>
		protected override byte GetSocketId(string actionId)
        {
            // Recherche de l'identifiant du socket.
            return this.systemProtocol.socketIdManagement.OpenSocket(actionId, true);
        }

		/// <summary>
		/// Retourne les paramètres du message.
		/// </summary>
		/// <param name="messagingBytes">
		/// Tableau d'octets représentant le retour de la commande.
		/// </param>
		/// <returns>
		/// Les objets décodés de la réponse.
		/// </returns>
		protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
		{
			// Success is set to true before any check. The reply is not validated, so a reply
			// shorter than two bytes throws IndexOutOfRangeException rather than returning a
			// failure.
			ApplicationDatas retValue = new ApplicationDatas();
			//Success defaut
			retValue.Success = true;
			
			object[] returns = new object[1];
			// The two reply bytes are combined big-endian into one ushort.
			returns[0] = (ushort)(messagingBytes[0] << 8 | messagingBytes[1]);
			retValue.Objects = returns;
			return retValue;
		}

		/// <summary>
		/// Retourne le message de la requête.
		/// </summary>
		/// <param name="arguments">
		/// Arguments du message.
		/// </param>
		/// <returns>
		/// Message de la comande.
		/// </returns>
		protected override ApplicationDatas GetApplicationDatas(object[] arguments)
		{
			ApplicationDatas retValue = new ApplicationDatas();
			// arguments[3] is a bool. true is sent as 0x00 and false as 0x01, so the byte is the
			// inverse of the flag.
			var command = (bool)arguments[3];

			var messages = new byte[3];

			// arguments[4] must be a boxed ushort, which is written big-endian in bytes 1 and 2.
			var target = (ushort) arguments[4];
			if (command)
			{
				messages[0] = 0x00;				
			}
			else
			{
				messages[0] = 0x01;				
			}
			messages[1] = (byte)((target & 0xFF00) >> 8);
			messages[2] = (byte)(target & 0x00FF);
			retValue.Datas = messages;
			retValue.Success = true;

			return retValue;
		}
		
		#endregion
	}
	
	#endregion
}
