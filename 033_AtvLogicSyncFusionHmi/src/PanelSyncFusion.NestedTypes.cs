/*
 * Declares nested helper types of the panel: a shared settings accessor, a holder pairing a
 * palette image with a name, private delegate types whose signatures match panel operations, and
 * two Syncfusion diagram shapes. The shapes are a small fixed circle of one colour and a fixed
 * green rectangle carrying bold white text; neither can be moved, resized or selected by the user.
 */
using GUILibraryInterfaces.FunctionalPanel;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using AtvLogicMain.Hmi;
using ParametersManager.Valorizations.Attributes;
using MSDTD = System.Diagnostics.Trace;
using ME = AtvLogicSyncFusionHmi.Properties.Resources;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using ParametersManager.Valorizations;

namespace AtvLogicSyncFusionHmi
{
    public partial class PanelSyncFusion : FunctionalPanel, AtvLogicMain.Hmi.IHmiKernelFmk, System.ComponentModel.ISynchronizeInvoke
    {
        #region ------------- Properties -------------
        /// <summary>
        /// Returns the static instance, so every panel shares one settings object and a change made
        /// through one panel is seen by all.
        /// </summary>
        public Properties.Settings Settings { get { return settings; } }
        /// <summary>
        /// Properties.Settings.Default is the application-wide settings object; the static readonly
        /// field fixes that reference once, at type initialization.
        /// </summary>
        static readonly Properties.Settings settings = Properties.Settings.Default;
        #endregion

        #region -------------- private member definition --------------
        #region classe private FbPaletteDescription

        /// <summary>
        /// Description Fb 
        /// </summary>
        private class FbPaletteDescription
        {
            public Bitmap Image;
            public string Name;

            /// <summary>
            /// Stores both arguments as given, with no null checks; the fields stay public and
            /// writable afterwards.
            /// </summary>
            public FbPaletteDescription(Bitmap image, string name)
            {
                this.Image = image;
                this.Name = name;
            }
        }
        #endregion
        #endregion

        #region -------------- IHmiKernelFmk member functions implementation --------------

        /// <summary>
        /// These delegate types match the parameter lists and return types of panel operations, so
        /// a call can be wrapped in a Delegate, the form that ISynchronizeInvoke.Invoke accepts,
        /// with its arguments passed as an object array in declaration order.
        /// </summary>
        private delegate void InvokeChangeWorkspaceSize(SizeF newSize, WorkspaceType selDiag);
        private delegate void InvokeClearSelectionList();
        private delegate void InvokeCreateNewAtvLink(HmiFBLink link, Diagram diagram);
        private delegate void InvokeCreateRoundOnLinks(int diagramId);
        private delegate void InvokeCreateRoundOnLinksSamePort();
        private delegate void InvokeDisableDiagram();
        private delegate void InvokeForceRemoveFB(WorkspaceType selDiag, string name);
        private delegate void InvokeHideExecutionOrder();
        /// <summary>
        /// Invoke returns object, so the PointF result must be cast back by the caller; the same
        /// holds for the bool results of the other delegates.
        /// </summary>
        private delegate PointF InvokeIAddNewFB(WorkspaceType selDiag, PointF position, HmiFunctionBlockParameters fbParam, bool fromUserAction);
        private delegate void InvokeIChangeHmiMode(HmiMode mode);
        private delegate void InvokeIDeleteAllFunctionBlocks();
        private delegate void InvokeIDisableHmiButtonMenu(bool disable);
        private delegate void InvokeIForceAddNewFB(WorkspaceType selDiag, PointF position, HmiFunctionBlockParameters fbParam);
        private delegate bool InvokeIMoveFB(WorkspaceType selDiag, string name, PointF position);
        private delegate void InvokeInitializePanelOnAtvLogicImport();
        private delegate bool InvokeIsFunctionBlockAtPointLegal(PointF point, WorkspaceType workspaceType);
        private delegate void InvokeOnSynchronizationChanged(object sender, IAttribute attribute);
        private delegate bool InvokeRemoveFB(WorkspaceType selDiag, string name);
        /// <summary>
        /// Six arguments: the object array handed to Invoke must list them in this exact order and
        /// with these types.
        /// </summary>
        private delegate void InvokeSetHmiPreferences(bool displayGrid, bool displayComment, bool displayNumber, float gridSize, bool zoomAutoHide, int zoom);

        #region Syncfusion element
        internal class CustomLinkCircle : Ellipse
        {
            /// <summary>
            /// The centre and radius are turned into a bounding box; for example, x=10, y=20,
            /// radius=3 gives a box at (7,17) sized 6 by 6.
            /// </summary>
            public CustomLinkCircle(float x, float y, float radius, Color color)
                : base(x - radius, y - radius, radius * 2, radius * 2)
            {
                // All editing is locked except deletion, so the circle can be removed with its
                // diagram content but never reshaped or picked by the user.
                this.EditStyle.AllowChangeHeight = false;
                this.EditStyle.AllowChangeWidth = false;
                this.EditStyle.AllowDelete = true;
                this.EditStyle.AllowMoveX = false;
                this.EditStyle.AllowMoveY = false;
                this.EditStyle.AllowRotate = false;
                this.EditStyle.AllowSelect = false;
                this.EditStyle.AllowVertexEdit = false;

                this.EditStyle.DefaultHandleEditMode = HandleEditMode.None;
                this.EditStyle.HidePinPoint = true;
                this.EditStyle.HideRotationHandle = true;
                // Fill, fore colour and outline all use the one colour, so the circle is drawn as
                // a single solid disk.
                this.FillStyle.Color = color;
                this.FillStyle.ForeColor = color;

                this.LineStyle.LineColor = color;

                this.ZOrder = 0;
            }
        }

        internal class HMIMessage : Syncfusion.Windows.Forms.Diagram.Rectangle
        {
            private Syncfusion.Windows.Forms.Diagram.Label messagelabel;

            public HMIMessage(float x, float y, float width, float height, string message) : base(x, y, width, height)
            {
                // The label is created with this shape as its owner; it is only added to Labels at
                // the end, after its font has been set.
                messagelabel = new Syncfusion.Windows.Forms.Diagram.Label(this, message);
                messagelabel.FontStyle.Family = "Courier";
                messagelabel.FontStyle.Size = 12;
                messagelabel.FontColorStyle.Color = Color.White;
                messagelabel.FontStyle.Bold = true;

                this.FillStyle.Color = Color.Green;
                // A transparent outline leaves only the green fill visible around the text.
                this.LineStyle.LineColor = Color.Transparent;
                // Unlike CustomLinkCircle, AllowDelete is not set here, so deletion keeps the
                // library default.
                this.EditStyle.AllowMoveX = false;
                this.EditStyle.AllowMoveY = false;
                this.EditStyle.AllowChangeHeight = false;
                this.EditStyle.AllowChangeWidth = false;
                this.EditStyle.AllowSelect = false;
                this.EditStyle.DefaultHandleEditMode = HandleEditMode.None;

                this.Labels.Add(messagelabel);
            }
        }
        #endregion
        #endregion
    }
}
