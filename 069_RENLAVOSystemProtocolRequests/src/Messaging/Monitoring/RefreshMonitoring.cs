using System;

using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Monitoring
{
	#region Class
	
	/// <summary>
	/// Refreshes a monitoring list that was set up earlier; the socket must already be open,
	/// because GetOpenedSocket does not open one.
	/// </summary>
	[Kernel(typeof(IRequestProvider))]
	internal class RefreshMonitoring : MessagingRequest
	{
		#region Constants
		
		/// <summary>
		/// La requête "RefreshMonitoring".
		/// </summary>
		public const string REQUEST_ID = "RefreshMonitoring";
		
		/// <summary>
		/// Code du service.
		/// </summary>
		public const int DEVICE_SERVICE_ID = 0x4;
		
		/// <summary>
		/// Code de commande du service pour "RefreshMonitoring".
		/// </summary>
		public const int DEVICE_SERVICE_CODE = 0x3;
		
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
		public RefreshMonitoring(IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper) :
			base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE)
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
			// Recherche de l'identifiant du socket.
			return this.systemProtocol.socketIdManagement.GetOpenedSocket(actionId);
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
			// A null reply throws here, because Length is read without a null check. A reply of
			// one byte or less keeps Success false and leaves Objects unset.
			if (messagingBytes.Length > 1) {
				// Réussite du décodage.
				byte list_id = messagingBytes[0];
				// This count byte gives the number of 16-bit status words that follow the two
				// header bytes.
				byte other_count = messagingBytes[1];
				
				// The reply length must match the count exactly. A count of 3 needs 2 + 6 = 8
				// bytes; any other length fails with Objects left unset.
				if (messagingBytes.Length == 2 + 2 * other_count)
				{
					// Result shape: [0] is the list id as a byte, [1] is a ushort array with one
					// status word per entry.
					var messagingArray = new object[2];
					var refreshStatus = new UInt16[other_count];
					messagingArray[0] = list_id;
					messagingArray[1] = refreshStatus;
					retValue.Success = true;
					UInt16 errorDescr;
					byte b0, b1;
					for (int i = 0, l = 2; i < other_count; i++, l += 2) {
						b0 = messagingBytes[l];
						b1 = messagingBytes[l + 1];
						// Each status word is read big-endian, the same byte order the request
						// side uses when writing indexes.
						errorDescr = (UInt16)(b0 << 8 | b1);
						refreshStatus[i] = errorDescr;
					}
					retValue.Objects = messagingArray;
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
			// The request is only the list index byte, taken from arguments[3] as a boxed byte.
			byte listIndex = (byte)arguments[3];
			var datasRequestGetErrors = new Byte[1];
			datasRequestGetErrors[0] = listIndex;
			retValue.Datas = datasRequestGetErrors;
			retValue.Success = true;
			
			return retValue;
		}
		
		#endregion
	}
	
	#endregion
}
