namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
	#region Class
	
	/// <summary>
	/// Contains the datas for the file transfer mode.
	/// </summary>
	internal class FileResponseData
	{
		#region Fields
		
		/// <summary>
		/// La variable est en lecture seule.
		/// </summary>
		private readonly bool success;
		
		#endregion
		
		#region Constructors
		/// <summary>
		/// Creates a new instance of the Datas for the file transfer mode.
		/// </summary>
		/// <param name="success">
		/// Whether the response was decoded successfully.
		/// </param>
		public FileResponseData(bool success)
		{
			this.success = success;
		}
		#endregion
		
		#region Properts

		public bool Success
		{
			get{ return success; }
		}

		/// <summary>
		/// Read by DecodeResponse only when Success is false. Every decoder here creates the object
		/// with true, so it is never set.
		/// </summary>
		public object ErrorObject
	    {
		    get;
			set;
	    }

	    /// <summary>
		/// La donnée necessaire a la requête de transfert fichier.
		/// </summary>
		public object[] Data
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
		public void SetData(params object[] data)
		{
			Data = data;
		}
		
		#endregion
	}
	
	#endregion
}
