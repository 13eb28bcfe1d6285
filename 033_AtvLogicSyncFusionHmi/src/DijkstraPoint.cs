namespace AtvLogicSyncFusionHmi
{
	/// <summary>
	/// A DijkstraPoint instance is a point contained in the Dijkstra table.
	/// </summary>
	public class DijkstraPoint
	{
		//---------------------------------------------------------

		/// <summary>
		/// Infinite value.
		/// </summary>
		public const int Infinity = 65530;


        /// <summary>
        /// Distance to the root for the up direction.
        /// </summary>
        public int UpDistance;

        /// <summary>
        /// Value of the weight for up direction.
        /// </summary>
        public int UpWeight;

        /// <summary>
        /// Up direction value.
        /// </summary>
        public ExtendedDiagramTable.Direction UpDirection;

        /// <summary>
        /// True if the point is a pivot for up direction.
        /// </summary>
        public bool UpPivot;

        /// <summary>
        /// Up predecessor.
        /// </summary>
        public DijkstraPoint UpPredecessor;

        /// <summary>
        /// Up successor.
        /// </summary>
        public DijkstraPoint UpSuccessor;


        //---------------------------------------------------------


        /// <summary>
        /// Distance to the root for the down direction.
        /// </summary>
        public int DownDistance;

        /// <summary>
        /// Value of the weight for down direction.
        /// </summary>
        public int DownWeight;

        /// <summary>
        /// Down direction value.
        /// </summary>
        public ExtendedDiagramTable.Direction DownDirection;

        /// <summary>
        /// True if the point is a pivot for down direction.
        /// </summary>
        public bool DownPivot;

        /// <summary>
        /// Down predecessor.
        /// </summary>
        public DijkstraPoint DownPredecessor;

        /// <summary>
        /// Down successor.
        /// </summary>
        public DijkstraPoint DownSuccessor;


        //---------------------------------------------------------


        /// <summary>
        /// Distance to the root for the left direction.
        /// </summary>
        public int LeftDistance;

        /// <summary>
        /// Value of the weight for left direction.
        /// </summary>
        public int LeftWeight;

        /// <summary>
        /// Left direction value.
        /// </summary>
        public ExtendedDiagramTable.Direction LeftDirection;

        /// <summary>
        /// True if the point is a pivot for left direction.
        /// </summary>
        public bool LeftPivot;

        /// <summary>
        /// Left predecessor.
        /// </summary>
        public DijkstraPoint LeftPredecessor;

        /// <summary>
        /// Left successor.
        /// </summary>
        public DijkstraPoint LeftSuccessor;


        //---------------------------------------------------------


        /// <summary>
        /// Distance to the root for the right direction.
        /// </summary>
        public int RightDistance;

        /// <summary>
        /// Value of the weight for right direction.
        /// </summary>
        public int RightWeight;

        /// <summary>
        /// Right direction value.
        /// </summary>
        public ExtendedDiagramTable.Direction RightDirection;

        /// <summary>
        /// True if the point is a pivot for right direction.
        /// </summary>
        public bool RightPivot;

        /// <summary>
        /// Right predecessor.
        /// </summary>
        public DijkstraPoint RightPredecessor;

        /// <summary>
        /// Right successor.
        /// </summary>
        public DijkstraPoint RightSuccessor;


        //---------------------------------------------------------


        /// <summary>
        /// Coordinate of the point on the x axe.
        /// </summary>
        public int X;

        /// <summary>
        /// Coordinate of the point on the y axe.
        /// </summary>
        public int Y;

        /// <summary>
        /// Id of the point in the table.
        /// </summary>
        public int Id;
        //---------------------------------------------------------

        /// <summary>
		/// Initializes a new instance of the DijkstraPoint class.
		/// </summary>
		/// <param name="x">Abscissa.</param>
        /// <param name="y">Ordinate.</param>
        /// <param name="id">Id in the table</param>
		public DijkstraPoint(int x, int y, int id)
		{
            // Every direction starts with distance and weight at Infinity and is not marked as a
            // pivot. This way a point counts as unreached from every side until the search updates
            // it. Each of the four directions keeps its own distance, weight, pivot flag,
            // predecessor and successor. This lets one grid point hold a separate best path for
            // each side. Predecessors and successors start as null, and the direction fields keep
            // the enum default.
            this.UpDistance     = Infinity;
            this.UpWeight       = Infinity;
            this.UpPivot        = false;

            this.DownDistance   = Infinity;
            this.DownWeight     = Infinity;
            this.DownPivot      = false;

            this.LeftDistance   = Infinity;
            this.LeftWeight     = Infinity;
            this.LeftPivot      = false;

            this.RightDistance  = Infinity;
            this.RightWeight    = Infinity;
            this.RightPivot     = false;

			// X and Y are stored as given. The constructor does not check them against the table
			// bounds or against each other.
			this.X = x;
            this.Y = y;
            // The id is the point's position in the table. Nothing here checks that ids are
            // unique, so the table that creates the points must keep them distinct.
            this.Id = id;
		}


        //---------------------------------------------------------
    }


}
