using System;

using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Identification
{
	#region Class
	
	/// <summary>
	/// Asks the identification service which object ids are available; it opens its own socket for
	/// the exchange.
	/// </summary>
	[Kernel(typeof(IRequestProvider))]
	internal class GetIdenticationObjectIds : MessagingRequest
	{
		#region Constants
		
		/// <summary>
		/// Code du service "identification".
		/// </summary>
		private const byte DEVICE_SERVICE_ID = 0xBF;
		
		/// <summary>
		/// Code de commande du service "identification" pour "GetIdenticationObjectIds".
		/// </summary>
		private const byte DEVICE_SUB_CODE = 0xD5;
		
		/// <summary>
		/// La requête "GetIdenticationObjectIds".
		/// </summary>
		private const string REQUEST_ID = "GetIdenticationObjectIds";
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Constructeur standard.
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
		public GetIdenticationObjectIds(IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper
		                               ) :
			base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SUB_CODE)
		{
			// noop.
		}
		
		#endregion
		
		#region Request
		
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
			// Ouverture du socket pour le transfert.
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
			var retValue = new ApplicationDatas();
			retValue.Success = false;
			
			// A null or empty reply keeps Success false and leaves Objects unset.
			if ((messagingBytes != null) && (messagingBytes.Length != 0))
			{
				// The first byte is the number of ids that follow.
				var tabLenth = (int)messagingBytes[0];
				
				// Vérifie la taille du tableau de réponse
				if ((tabLenth + 1) == messagingBytes.Length)
				{
					retValue.Success = true;
					var oids = new object[tabLenth];
					// Array.Copy boxes each byte into the object array, so every element of
					// Objects is a boxed byte.
					Array.Copy(messagingBytes, 1, oids, 0, tabLenth);
					retValue.Objects = oids;
				}
			}
			return retValue;
		}
		
		#endregion
		
		#region Presentation
		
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
			var retValue = new ApplicationDatas();
			retValue.Success = true;
			
			// The only payload byte is taken from arguments[3], which must be a boxed byte.
			var identificationId = (byte)arguments[3];
			
			var datasIdentification = new Byte[1];
			datasIdentification[0] = identificationId;
			
			retValue.Datas = datasIdentification;
			
			return retValue;
		}
		
		#endregion
	}
	
	#endregion
}
