using ArchitectureLayer.Architecture;
using ArchitectureLayer.HMI;
using ArchitectureLayer.Services;
using GUIManager.Architecture;
using GUIManager.PanelsShapeService;

namespace GUIManager.Services
{
	/// <summary>
	/// Graphical service of a view (or of a dialog box) of the views catalog. Its screen is the panel
	/// the view names, with its presenter; a dialog box is shown modal and ends with its result.
	/// </summary>
	public class GUIGraphicalService : GraphicalService
	{
		private readonly GUIManagerBrick guiManagerBrick;
		private readonly string panelId;

		/// <param name="panelId">The panel of the view; null when the service id is the panel id (dialog boxes).</param>
		public GUIGraphicalService(GUIManagerBrick guiManagerBrick, string serviceId, IArchitectureElement owner, string panelId)
			: base(serviceId, owner)
		{
			this.guiManagerBrick = guiManagerBrick;
			this.panelId = panelId ?? serviceId;
		}

		/// <summary>
		/// A dialog box is shown modal here and its screen is returned once the dialog is closed; the
		/// screens of its earlier showings, all closed, are released first.
		/// </summary>
		protected override IDomainScreen BuildScreen()
		{
			bool isDialogBox = guiManagerBrick.IsDialogBox(panelId);
			if (isDialogBox)
			{
				UnloadAllScreens();
			}
			PanelScreen screen = new PanelScreen(guiManagerBrick, panelId);
			screen.CreatePanel();
			if (isDialogBox)
			{
				screen.ShowDialogBox();
			}
			return screen;
		}
	}
}
