/*
 * Common base for the file transfer requests under service 0x04, with each subclass fixing its
 * subcode and length limits. EncodeInNativeFormat asks the subclass for addresses, socket, port
 * and payload through GetEncodedData. It then builds a nine-byte header followed by that payload.
 * DecodeResponse checks the echoed subcode and status byte before handing the frame to
 * GetDecodedData. It flattens the result into the object array that DownloadFile reads: [true,
 * values...] or [false, error].
 */
using System;
using System.Collections;

using ArchitectureLayer.Architecture;

namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
	internal abstract class FileRequest : IOCTransaction
	{
		#region Constants
		
		/// <summary>
		/// Ce masque sert a notifier le serveur de fermer la connection après envoi de la réponse
		/// </summary>
		protected  const byte MASK_CLOSESOCKET_NO = 0x40;
		protected  const byte MASK_CLOSESOCKET_YES = 0xBF;
		protected  const byte MASK_OPENSOCKET_NO = 0x80;
		protected  const byte MASK_OPENSOCKET_YES = 0x7F;
		
		/// <summary>
		/// Les octet de statut de l'échange en réponse à la requête
		/// </summary>
		protected  const byte RESPONSE_CODE_FAIL = 0xFD;
		protected  const byte RESPONSE_CODE_SUCCESS = 0xFE;
		
		/// <summary>
		/// Identificateur de ce type de requete 
		/// </summary>
		private  const byte SERVICE_ID = 0x04;
		
		#endregion

		#region Fields

		private readonly int minimumResponseLength;

		private readonly int minimumArgumentsLength;
	    #endregion

		#region Fields
		/// <summary>
		/// Cet octet indique si le transfert est un upload ou un téléchargement
		/// </summary>
		private readonly byte subCode;
		#endregion
		
		#region Constructors
		
		protected FileRequest(string id
		                      , IKernel kernel
		                      , SystemProtocol ownerProtocol
		                      , byte subCode
		                      , int minimumArgumentsLength
		                      , int minimumResponseLength) :
		                              base(id, kernel, ownerProtocol)
		{
			this.minimumResponseLength = minimumResponseLength;
			this.minimumArgumentsLength = minimumArgumentsLength;
			this.subCode = subCode;
		}
		#endregion

		#region Request members

		protected abstract FileResponseData GetDecodedData(byte[] response);
		protected abstract FileRequestData GetEncodedData(object[] arguments);

		protected override object[] DecodeResponse(byte[] response)
		{
			object[] retValue;
			var readStatus = true;
			object return_nok = null;

			FileResponseData fileResponse = null;

			// Byte 8 must echo this request's subcode (0x00 BeginDownload, 0x01 DownloadPacket and
			// so on), so a reply meant for another step of the transfer is rejected.
			if (response[8] != subCode)
			{
				readStatus = false;
				return_nok = UNEXPECTED_SERVICE_RESPONSE;
			}

			if (readStatus)
			{
				var responseCode = response[9];				
				switch (responseCode)
				{
					case RESPONSE_CODE_FAIL:
						readStatus = false;
						// On failure the error code is read big-endian from bytes 10 and 11 and
						// becomes the second element of the result.
						var Err = FromByteTo16(response[10], response[11]);
						return_nok = Err;
						break;
					case RESPONSE_CODE_SUCCESS:
						// minimumResponseLength comes from the subclass and covers the bytes its
						// decoder reads, e.g. 12 for BeginDownload reading bytes 10 and 11, 14 for
						// BeginUpload reading up to byte 13.
						if (response.Length < minimumResponseLength)
						{
							readStatus = false;
							return_nok = UNEXPECTED_SERVICE_RESPONSE;
						}
						else
						{
							fileResponse = GetDecodedData(response);
							readStatus = fileResponse.Success;
							if (!readStatus)
							{
								return_nok = fileResponse.ErrorObject;
							}
						}
						break;
					default:
						readStatus = false;
					    return_nok = UNEXPECTED_SERVICE_RESPONSE;
						break;
				}
			}
			if (readStatus)
			{
				// Flattening example: BeginUpload data {maxLen, fileLen} becomes {true, maxLen,
				// fileLen}; a null Data yields just {true}.
				var length = 1;
				var data = fileResponse.Data;
				if (data != null)
				{
					length += data.Length;
				}
				retValue = new object[length];
				retValue[0] = true;
				if (data != null)
				{
					data.CopyTo(retValue, 1);
				}
			}
			else
			{
				retValue = new object[] { false, return_nok };
			}
			return retValue;			
		}
		
		public override byte[] EncodeInNativeFormat(params object[] arguments)
		{
			FileRequestData fileRequest = GetEncodedData(arguments);
			var transactionId = systemProtocol.GetCurrentTransactionId();
			var headerVersionSize = systemProtocol.GetHeaderVersionSize();

			var sendingArguments = fileRequest.Data;
			
			// Nine bytes hold the header written by FILL_REQUEST; the payload starts at index 9,
			// so BeginDownload's four data bytes give a 13-byte frame.
			var totalLength = 9;
			if (sendingArguments != null)
			{
				totalLength +=  sendingArguments.Length;
			}
			var result = new byte[totalLength];

			FILL_REQUEST(result
			             , fileRequest.DestinationAddress
			             , fileRequest.SourceAddress
			             , SERVICE_ID
			             , fileRequest.SocketId
			             , transactionId
			             , headerVersionSize
			             , fileRequest.PortId
			             , new [] { subCode });
			if (sendingArguments != null)
			{
				sendingArguments.CopyTo(result, 9);
			}
			// Written after FILL_REQUEST, so byte 6 ends up holding the real frame length, payload
			// included.
			result[6] = (byte)totalLength;
			return result;
		}

		#endregion
		
		#region Presentation

		
		/// <summary>
		/// Recursive text dump: {1, "a", {2, 3}, null} prints as "[1;a;[2;3];null]". Strings are
		/// printed whole rather than walked as characters, and a null argument gives "".
		/// </summary>
		public static string PrintArray(IEnumerable arrayToPrint)
		{
			var strToPrint = "";
			if (arrayToPrint != null) {
				strToPrint += "[";
				foreach (var o in arrayToPrint)
				{
					if (strToPrint.Length > 1)
					{
						strToPrint += ";";
					}
					if (o is string)
					{
						strToPrint += (string)o;
					}
					else
					{
						if (typeof(IEnumerable).IsInstanceOfType(o))
						{
							strToPrint += PrintArray((IEnumerable)o);
						}
						else
						{
							strToPrint += o == null ? "null" : o.ToString();
						}
					}
				}
				strToPrint += "]";
			}
			return strToPrint;
		}
		
		#endregion
		
		protected override int GetMinimumLengthResponse()
		{
			// Ten bytes cover indexes 0 to 9, the subcode and status that DecodeResponse reads
			// first.
			return 10;
		}

		protected override byte GetServiceId()
		{
			return SERVICE_ID;
		}
		#region Utilitary

		/// <summary>
		/// Big-endian: byte0 0x01 and byte1 0x2C give 256 + 44 = 300.
		/// </summary>
		protected static UInt16 FromByteTo16(byte byte0, byte byte1)
		{
			return (UInt16)((UInt16)(byte0 * 256) + byte1);
		}
		
		/// <summary>
		/// Inverse of FromByteTo16: 300 gives {0x01, 0x2C}, high byte first.
		/// </summary>
		protected static Byte[] From16ToBytes(UInt16 input)
		{
			return new byte[] { (byte)((input & 65280) >> 8), (byte)(input & 255) };
		}
		#endregion
	}
}
