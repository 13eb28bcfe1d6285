using System.Globalization;
using ArchitectureLayer.Architecture;
using GUIManager.Architecture;

#region Ports
namespace GUIManager.Architecture
{
	/// <summary>
	/// interface du composant de gestion de l'internationalisation.
	/// </summary>
	public interface IGUICulturePort: IFunctionalPort
	{
		/// <summary>
		/// Suspend UI.
		/// </summary>
		void SupendUI();
		
		/// <summary>
		/// Resume UI.
		/// </summary>
		void ResumeUI();
		
		/// <summary>
		/// Change UI culture.
		/// </summary>
		/// <param name="newCulture">The new culture.</param>
		void ChangeUICulture(CultureInfo newCulture);
		
	}
}
#endregion
