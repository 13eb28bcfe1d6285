/*
 * Immutable result of DownloadFile.GetSubBuffer: one slice of the file bytes, plus a flag set when
 * fewer than a full chunk remained, which lets DownloadFile's send loop stop.
 */
namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
	#region Class
	
	internal class DownloadPacketData
	{
		#region Fields
		
		private readonly byte[] buffer;
		/// <summary>
		/// If the file length is an exact multiple of the chunk size, this flag comes only with a
		/// later, empty slice.
		/// </summary>
		private readonly bool lastPacketReached;
		
		#endregion
		
		#region Constructors
		
		public DownloadPacketData(bool lastPacketReached, byte[] buffer)
		{
			this.lastPacketReached = lastPacketReached;
			this.buffer = buffer;
		}
		
		#endregion
		
		#region Properties
		
		public bool LastPacketReached
		{
			get
			{
				return lastPacketReached;
			}
		}
		
		public byte[] Buffer
		{
			get
			{
				return buffer;
			}
		}
		
		#endregion
	}
	
	#endregion
}
