namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
	#region Class
	
	/// <summary>
	/// Contains the datas for the file transfer mode.
	/// </summary>
	internal class FileRequestData
	{
		#region Fields
		
		/// <summary>
		/// La variable est en lecture seule.
		/// </summary>
		private readonly byte destinationAddress;
		
		/// <summary>
		/// La variable est en lecture seule.
		/// </summary>
		private readonly byte portId;
		
		/// <summary>
		/// La variable est en lecture seule.
		/// </summary>
		private readonly byte socketId;
		
		/// <summary>
		/// La variable est en lecture seule.
		/// </summary>
		private readonly byte sourceAddress;
		
		#endregion
		
		#region Constructors
		/// <summary>
		/// Creates a new instance of the Datas for the file transfer mode.
		/// </summary>
		/// <param name="destinationAddress">
		/// The address of the destination.
		/// </param>
		/// <param name="sourceAddress">
		/// The address of the source.
		/// </param>
		/// <param name="socketId">
		/// The identifier of the socket.
		/// </param>
		/// <param name="portId">
		/// The port.
		/// </param>
		public FileRequestData(byte destinationAddress, byte sourceAddress, byte socketId, byte portId)
		{
			this.destinationAddress = destinationAddress;
			this.sourceAddress = sourceAddress;
			this.socketId = socketId;
			this.portId = portId;
		}
		#endregion
		
		#region Properts
		
		public byte DestinationAddress
		{
			get
			{
				return destinationAddress;
			}
		}
		
		public byte SourceAddress
		{
			get
			{
				return sourceAddress;
			}
		}
		
		public byte SocketId
		{
			get
			{
				return socketId;
			}
		}
		
		public byte PortId
		{
			get
			{
				return portId;
			}
		}
		
		/// <summary>
		/// La donnée necessaire a la requête de transfert fichier.
		/// </summary>
		public byte[] Data
		{
			get;
			private set;
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// Sets the datas for the file transfer mode.
		/// </summary>
		/// <param name="data">
		/// The datas to add to the file transfer request.
		/// </param>
		public void SetData(params byte[] data)
		{
			// Stores the caller's array without copying it, so changing that array later changes
			// the request.
			Data = data;
		}

		/// <summary>
		/// Sets the new data to add to the request.
		/// </summary>
		/// <param name="data">
		/// The data to add.
		/// </param>
		public void AddData(params byte[] data)
		{
			// Appends to the current data. If nothing was set before, the result is just the new
			// bytes.
			var length = 0;
			var oldlength = 0;
			if (Data != null)
			{
				oldlength = Data.Length;
				length += oldlength;
			}
			length += data.Length;

			var buffer = new byte[length];
			if (Data != null)
			{
				Data.CopyTo(buffer, 0);
			}
			// A null argument throws here. Each call makes a new array, so repeated appends copy
			// the data again each time.
			data.CopyTo(buffer, oldlength);
            Data = buffer;
		}

	    #endregion
	}
	
	#endregion
}
