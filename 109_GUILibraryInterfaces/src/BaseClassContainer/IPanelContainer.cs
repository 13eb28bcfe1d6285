/*
 * Combines the widget, culture and linker-owner contracts into the interface a hosted panel
 * offers. Callers build and tear down its layout, unload it, ask before closing, and pass string
 * presenter properties keyed by name. The object set through PanelContainerOwner is the one the
 * panel reports back to.
 */
using System;
using GUILibraryInterfaces.LinkerWidgetToPM;
using GUILibraryInterfaces.Architecture;
using System.Drawing.Design;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.UIPresenter;


namespace GUILibraryInterfaces.BaseClassContainer
{
    /// <summary>
    /// IPanelContainer
    /// </summary>
    public interface IPanelContainer : IWidgetControl , IUICulture , Linker.ILinkerOwner
    {
        #region Properties

        /// <summary>
        /// Gets or sets an object that is responsible to this panel container reference.
        /// </summary>
        /// <value>The panel container owner.</value>
        IPanelContainerOwner PanelContainerOwner
        {
            get;
            set;
        }
        #endregion

        #region Methods
        void BuildLayout(String context);
        void DestroyLayout();
        void Unload();
        /// <summary>
        /// Reports whether Unload has run. PanelContainer sets it at the start of Unload and never
        /// clears it.
        /// </summary>
        bool IsUnloaded { get; }
        #endregion

        bool Visible { get; set; }

        bool CanBeClosed
        {
            get;
            set;
        }

        bool DisplayWarningBeforeClosing
        {
            get;
            set;
        }

        bool BeforeClosing();

        void SetPresenterProperty(string propertyName, string propertyValue);

        void OnPresenterPropertyChanged(string propertyName, string propertyValue);

        HMIPresenter CreateHMIPresenter(string panelId);
	}
}
