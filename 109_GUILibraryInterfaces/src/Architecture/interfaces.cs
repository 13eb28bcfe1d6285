using GUILibraryInterfaces.LinkerWidgetToPM;
using System.Windows.Forms;
using GUILibraryInterfaces.Common;
using System.Globalization;

namespace GUILibraryInterfaces.Architecture
{
    public interface IHelpManager
    {
        void ShowHelp(string deviceID);
        void ShowHelp(Control control, string deviceID);
        bool ShowHelp2(Control control, string deviceID);
        object GetFromExtraDataPM(string attributeFullPath);
    }

    /// <summary>
    /// PanelContainer marshals each of these calls to the UI thread.
    /// </summary>
    public interface IUICulture
    {
        void ChangeUICulture(CultureInfo newCulture);
        /// <summary>
        /// Pair every SuspendUI with a ResumeUI, because layout suspension nests.
        /// </summary>
        void SuspendUI();
        void ResumeUI();
    }

    /// <summary>
    /// This interface is implemented by the Ui handler
    /// </summary>
    public interface IUIHandler
    {
        /// <summary>
        /// Occurs when [on widget property changed].
        /// </summary>
        /// <param name="widget">The widget.</param>
        /// <param name="propertyName">Name of the property.</param>
        void OnWidgetPropertyChanged(IWidgetControl widget , string propertyName);

        /// <summary>
        /// Called when [widget action].
        /// </summary>
        /// <param name="widget">The widget.</param>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="action">The ActionProperty instance that contains informations about the event name</param>
        void OnWidgetAction(IActionsControl widget , string eventName , ActionProperty action);

		/// <summary>
		/// Get the full path to DTM BIN
		/// </summary>
		/// <returns></returns>
		object GetFullAbsoluteBinPath();
    }

    public interface IHelpInfo
    {
        event ActionEventHandler ActionEvents;

        void OnActionChnage(string topicId);
    }
}
