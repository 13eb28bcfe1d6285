using System;

using ArchitectureLayer.Architecture;

namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
	#region Class
	
	[Kernel(typeof(IModeProvider))]
	internal class DownloadPacket : FileRequest
	{
		#region Constants
		
		/// <summary>
		/// Cet octet indique si le transfert est un upload ou un téléchargement
		/// </summary>
		public const byte FILETRANSFERT_SUBCODE = 0x01;
		
		/// <summary>
		/// La longueur minimale de la réponse a la requête.
		/// </summary>
		private const int MINIMUM_RESPONSE_LENGTH = 11;
		
		/// <summary>
		/// La longueur minimale du tableau des paramètres.
		/// </summary>
		private const int MINIMUM_ARGUMENTS_LENGTH = 5;
		
		/// <summary>
		/// Le type du téléchargement.
		/// </summary>
		public const string REQUEST_ID = "DownloadPacket";
		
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
		public DownloadPacket(IKernel kernel, SystemProtocol ownerProtocol) :
			base(REQUEST_ID, kernel, ownerProtocol, FILETRANSFERT_SUBCODE
			     , MINIMUM_ARGUMENTS_LENGTH
			     , MINIMUM_RESPONSE_LENGTH
			    )
		{
			// noop.  
		}
		
		#endregion
		
		/// <summary>
		/// Encode les donnees de la requête.
		/// </summary>
		/// <param name="arguments">
		/// Tableau des arguments permettant de génerer les paramètres de la requête.
		/// </param>
		/// <returns>
		/// Tableau des données encodées
		/// </returns>
		protected override FileRequestData GetEncodedData(object[] arguments)
		{
			var filetransfertMode = (byte)arguments[0];
			var filename = (string)arguments[1];
			// The socket must already have been opened by BeginDownload under the same file name.
			var socketId = this.systemProtocol.socketIdManagement.GetOpenedSocket(filename);
			var portId = (byte)arguments[2];
			var maximulLength = From16ToBytes((UInt16)arguments[3]);
			var packetCounter = From16ToBytes((UInt16)arguments[4]);
			var packetData = new byte[0];
			UInt16 packetLen = 0;
			// The data chunk is optional. Without a sixth argument, the length is sent as 0 and no
			// data bytes follow.
			if (arguments.Length == 6){
				packetData = (byte[])arguments[5];
				packetLen = (UInt16)packetData.Length;
			}
			var packetLength = From16ToBytes(packetLen);

			var retValue = new FileRequestData(filetransfertMode, systemProtocol.currentAddress, socketId, portId);
			// Header order: maximum length, packet number, then data length, each as 2 big-endian
			// bytes. The data follows.
			retValue.SetData(new[]
				{
					maximulLength[0],
					maximulLength[1],
					packetCounter[0],
					packetCounter[1],
					packetLength[0],
					packetLength[1]
				});
			if (packetLen > 0) {
				retValue.AddData(packetData);
			}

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
		/// result[0] : true si le paquet a été accepté
		/// </returns>
		protected override FileResponseData GetDecodedData(byte[] response)
		{
			var retValue = new FileResponseData(true);
			// MESSAGE
			var frameError = (response[10] == 0);
			
			retValue.SetData(new object[]{frameError});
			
			return retValue;
		}
	}
	
	#endregion
}
