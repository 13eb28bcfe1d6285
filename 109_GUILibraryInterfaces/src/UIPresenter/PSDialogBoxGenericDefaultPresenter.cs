using KernelInterfaces.Techno;

namespace GUILibraryInterfaces.UIPresenter
{
	/// <summary>
	/// PSDialogBoxGenericDefaultPresenter permet de présenter un dialogue standard
	/// </summary>
	public class PSDialogBoxGenericDefaultPresenter: PSDialogBoxGenericPresenter
	{
		/// <summary>
		/// Any request other than a "DialogResult" info request throws here.
		/// </summary>
		public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
		{
			//the interactive part is not used
			throw new System.NotImplementedException();
		}
	}
}
