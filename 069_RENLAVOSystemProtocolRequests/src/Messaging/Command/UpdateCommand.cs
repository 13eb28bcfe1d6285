/*
 * Shared base for command requests whose reply is a six-byte status and velocity frame. Subclasses
 * supply only the outgoing payload. The socket is opened per action id, and the reply is decoded
 * here.
 */
using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Command
{
	internal abstract class UpdateCommand : MessagingRequest
	{
		#region Constructors
		
		protected UpdateCommand(IKernel kernel, string requestId, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper
		                        , byte deviceServiceId, byte deviceServiceCode
		                       ) :
			base(kernel, requestId, ownerProtocol, messagingWrapper
			     , deviceServiceId, deviceServiceCode)
		{
		}

		#endregion
		
		#region Messaging

		protected override byte GetSocketId(string actionId)
		{
			// Recherche de l'identifiant du socket.
			return systemProtocol.socketIdManagement.OpenSocket(actionId, true);
		}

		protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
		{
			var retValue = new ApplicationDatas();

			// Any length other than exactly six bytes fails the decode, and Objects is left unset.
			if (messagingBytes.Length == 6) {
				byte b0, b1, b2, b3;
				b0 = messagingBytes[0];
				b1 = messagingBytes[1];
				b2 = messagingBytes[2];
				b3 = messagingBytes[3];
				// Both values are big-endian: bytes 00 00 01 02 00 64 give status 258 and velocity
				// 100.
				var status = (uint) (b0 << 24 | b1 << 16 | b2 << 8 | b3);
				var velocity = (ushort) (messagingBytes[4] << 8 | messagingBytes[5]);
				object[] ArraObj = new object[2];
				ArraObj[0] = status;
				ArraObj[1] = velocity;
				retValue.Objects = ArraObj;
				retValue.Success = true;
			} else {
				retValue.Success = false;
			}
			return retValue;
		}

		#endregion
	}
}
