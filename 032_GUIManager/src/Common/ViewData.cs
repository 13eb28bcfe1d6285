using GUIManager.Services;

namespace GUIManager.Common
{
	/// <summary>
	/// Data of a graphical view.
	/// </summary>
	public class ViewData
	{
        /// <summary>
        /// Construct 
        /// </summary>
        /// <param name="viewId"></param>
        /// <param name="graphicalService"></param>
		public ViewData(string viewId, GUIGraphicalService graphicalService)
		{
			// The id and service are fixed at construction; ViewData exposes no setter.
			id = viewId;
            this.graphicalService = graphicalService;
		}
		
		/// <summary>
		/// Gets the View's identifier
		/// </summary>
		public string Id
		{
			get { return id; }
		}
        /// <summary>
        /// Get the graphicalService of the view
        /// </summary>
        public GUIGraphicalService GraphicalService
        {
            get { return this.graphicalService; }
        }
		
		#region Internal fields
		string id;
        GUIGraphicalService graphicalService;
		#endregion		
	}
}
