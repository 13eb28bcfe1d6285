using System;

using ArchitectureLayer.Architecture;

namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
	#region Class
	
	/// <summary>
	/// Closing handshake for an upload, with subcode 0x05. It has the same layout as EndDownload.
	/// </summary>
	[Kernel(typeof(IModeProvider))]
	internal class EndUpload : FileRequest
	{
		#region Constants
		
		/// <summary>
		/// Cet octet indique si le transfert est un upload ou un téléchargement
		/// </summary>
		public const byte FILETRANSFERT_SUBCODE = 0x05;
		
		/// <summary>
		/// La longueur minimale de la réponse a la requête.
		/// </summary>
		private const int MINIMUM_RESPONSE_LENGTH = 12;
		
		/// <summary>
		/// La longueur minimale du tableau des paramètres.
		/// </summary>
		private const int MINIMUM_ARGUMENTS_LENGTH = 5;
		
		/// <summary>
		/// Le type du téléchargement.
		/// </summary>
		public const string REQUEST_ID = "EndUpload";
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Constructeur standard.
		/// </summary>
		/// <param name="kernel">
		/// Le noyau d'exécution.
		/// </param>
		/// <param name="ownerProtocol">
		/// La couche mère.
		/// </param>
		public EndUpload(IKernel kernel, SystemProtocol ownerProtocol) :
			base(REQUEST_ID, kernel, ownerProtocol, FILETRANSFERT_SUBCODE
			     , MINIMUM_ARGUMENTS_LENGTH
			     , MINIMUM_RESPONSE_LENGTH)
		{
			// noop.  
		}
		
		#endregion
		
		/// <summary>
		/// Encode les donnees de la requête.
		/// </summary>
		/// <param name="arguments">
		/// Tableau des arguments permettant de génerer les paramètres de la requête. Le socket est en fermeture.
		/// </param>
		/// <returns>
		/// Tableau des données encodées
		/// </returns>
		protected override FileRequestData GetEncodedData(object[] arguments)
		{
			var filetransfertMode = (byte)arguments[0];
			var filename = (string)arguments[1];
			// The socket for this file name is ended here, so it is found with GetCloseSocket.
			var socketId = systemProtocol.socketIdManagement.GetCloseSocket(filename);
			var portId = (byte)arguments[2];
			var maximulLength = From16ToBytes((ushort)arguments[3]);
			var packetCounter = From16ToBytes((ushort)arguments[4]);

			var retValue = new FileRequestData(filetransfertMode, systemProtocol.currentAddress, socketId, portId);
			retValue.SetData(new[]
				{
					maximulLength[0],
					maximulLength[1],
					packetCounter[0],
					packetCounter[1],
				});

			return retValue;
		}
		
		/// <summary>
		/// Décode la réponse du serveur.
		/// </summary>
		/// <param name="response">
		/// Message de réponse pour la requête.
		/// </param>
		/// <returns>
		/// Données retournées par le serveur
		/// result[0] : Numéro du dernier paquet
		/// </returns>
		protected override FileResponseData GetDecodedData(Byte[] response)
		{
			var retValue = new FileResponseData(true);
			// MESSAGE
			var finalPacketCounter = FromByteTo16(response[10], response[11]);
			
			retValue.SetData(new object[]{finalPacketCounter});
			
			return retValue;
		}
	}
	
	#endregion
}
