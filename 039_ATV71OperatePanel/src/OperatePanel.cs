/*
 * Holds the state that the OperatePanel partial class shares across its handlers: the presenter,
 * observer flag, lock, teardown flag and safety-dialog tracking.
 */
using System.Windows.Forms;
using ATV71OperateCommonUtilities;
using DD.FM.Architecture;
using GUILibrary.Controls.WindowsForms;
using GUILibraryInterfaces.FunctionalPanel;

namespace ATV71OperatePanel
{
    public partial class OperatePanel : FunctionalPanel
    {
        private ATV71OperatePanelHMIPresenter hmiPresenter;
        private bool userIsObserver;
        private object lockObj;
        private bool layoutDestroyed;
        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// Set true when the safety warning is confirmed, and reset to false once a value is sent
        /// for validation.
        /// </summary>
        private bool safetyCheckDone;
        private bool isSafetyParam;
        private string currentParameter;
    }
}
