using System;

using ArchitectureLayer.Architecture;

namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
	#region Class
	
	/// <summary>
	/// Opening handshake for an upload, with subcode 0x03. It also sends the file length as 16
	/// bits.
	/// </summary>
	[Kernel(typeof(IModeProvider))]
	internal class BeginUpload : FileRequest
	{
		#region Constants
		
		/// <summary>
		/// Cet octet indique si le transfert est un upload ou un téléchargement
		/// </summary>
		public const byte FILETRANSFERT_SUBCODE = 0x03;
		
		/// <summary>
		/// La longueur minimale de la réponse a la requête.
		/// </summary>
		private const int MINIMUM_RESPONSE_LENGTH = 14;
		
		/// <summary>
		/// La longueur minimale du tableau des paramètres.
		/// </summary>
		private const int MINIMUM_ARGUMENTS_LENGTH = 8;
		
		/// <summary>
		/// Le type du téléchargement.
		/// </summary>
		public const string REQUEST_ID = "BeginUpload";
		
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
		public BeginUpload(IKernel kernel, SystemProtocol ownerProtocol) :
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
		/// Tableau des arguments permettant de génerer les paramètres de la requête.
		/// </param>
		/// <returns>
		/// Tableau des données encodées
		/// </returns>
		protected override FileRequestData GetEncodedData(Object[] arguments)
		{
			var filetransfertMode = (Byte)arguments[0];
			var filename = (string)arguments[1];
			var socketId = this.systemProtocol.socketIdManagement.OpenSocket(filename, false);
			var portId = (Byte)arguments[2];
			var transferPriority = (Byte)arguments[3];
			var authentificationMode = (Byte)arguments[4];
			var aquisitionMode = (Byte)arguments[5];
			var optimisationMode = (Byte)arguments[6];
			// The file length is a ushort, so files are limited to 65535 bytes in this request.
			var fileLength = From16ToBytes((UInt16)arguments[7]);

			var retValue = new FileRequestData(filetransfertMode, systemProtocol.currentAddress, socketId, portId);
			retValue.SetData(new[]
				{
					transferPriority,
					authentificationMode,
					aquisitionMode,
					optimisationMode,
					fileLength[0],
					fileLength[1]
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
		/// result[0] : Longueur maximale d'un packet
		/// result[1] : Longueur du fichier
		/// </returns>
		protected override FileResponseData GetDecodedData(Byte[] response)
		{
			var retValue = new FileResponseData(true);
			// MESSAGE
			var maximulLength = FromByteTo16(response[10], response[11]);
			// Reads bytes 12 and 13, which the 14-byte minimum guarantees are present.
			var lowerFileLength = FromByteTo16(response[12], response[13]);

			retValue.SetData(new object[] {maximulLength, lowerFileLength});
			return retValue;
		}
	}
	
	#endregion
}
