/*
 * Helpers for the function-block panel that build and query its three diagrams (Pre, Post, Aux).
 * SetDecoration draws the framing bands, the numbered input and output boxes and two movable
 * resize lines around a diagram. InitializePalette lays out the FB tiles that GetIconFromPalette
 * later reads icons back from. The box names I1..In and O1..On written by SetDecoration are what
 * GetRectanglePositionFromIndex looks up and what GetIndexFromRectangleName parses. GetDiagram,
 * GetWorkspace and GetDiagramKernelId map between diagrams, workspace types and kernel ids.
 * SetKernel subscribes to a synchronization attribute that Unload releases, so the two calls are
 * meant to pair.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DD.FM;

using GUILibraryInterfaces.FunctionalPanel;

using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

using AtvLogicMain.Hmi;

using AtvLogicInterfaces;
using AtvLogicComFmk;
using AtvLogicSyncFusionHmi.Properties;

using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Tools;

using SF = Syncfusion.Windows.Forms.Diagram;

namespace AtvLogicSyncFusionHmi
{
    /// <summary>
    /// Class PanelSyncFusion
    /// </summary>
    public partial class PanelSyncFusion : FunctionalPanel, IHmiKernelFmk, ISynchronizeInvoke
    {
        #region IHmiKernelFmk

        /// <summary>
        /// Set style of decoration
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="color"> Color of decoration</param>
        private void SetDecoration(Diagram diagram, Color color)
        {
            // Left and right bands are 90 wide and top and bottom bands 25 high; the other corners
            // mirror this one. For an 800 x 600 document: Rightrect (710, 25), Downrect (90, 575),
            // Downrect2 (710, 575).
            PointF Leftrect = new PointF(90f, 25f);
            PointF Rightrect = new PointF(diagram.Model.DocumentSize.Width - Leftrect.X, Leftrect.Y);
            PointF Downrect = new PointF(Leftrect.X, diagram.Model.DocumentSize.Height - Leftrect.Y);
            PointF Downrect2 = new PointF(Rightrect.X, Downrect.Y);

            // Top band spans the full width at height 25: (0, 0, 800, 25) for an 800 x 600
            // document, and the bottom band is (0, 575, 800, 25). Bands are filled in the given
            // color and cannot be selected, so the user cannot move them.
            SF.Rectangle UpRectangle = new SF.Rectangle(0, 0, diagram.Model.DocumentSize.Width, Leftrect.Y);
            UpRectangle.Name = settings.Deco_Rectangle_Up;
            UpRectangle.DrawPorts = false;
            UpRectangle.EditStyle.AllowSelect = false;
            UpRectangle.LineStyle.LineColor = color;
            UpRectangle.FillStyle.Color = color;
            UpRectangle.EnableCentralPort = false;

            SF.Rectangle DownRectangle = new SF.Rectangle(0, Downrect.Y, diagram.Model.DocumentSize.Width, Leftrect.Y);
            DownRectangle.Name = settings.Deco_Rectangle_Down;
            DownRectangle.DrawPorts = false;
            DownRectangle.EditStyle.AllowSelect = false;
            DownRectangle.LineStyle.LineColor = color;
            DownRectangle.FillStyle.Color = color;
            DownRectangle.EnableCentralPort = false;

            // Side bands run the full height: right band (710, 0, 90, 600) and left band (0, 0,
            // 90, 600) for an 800 x 600 document.
            SF.Rectangle RightRectangle = new SF.Rectangle(Rightrect.X, 0, Leftrect.X, diagram.Model.DocumentSize.Height);
            RightRectangle.Name = settings.Deco_Rectangle_Right;
            RightRectangle.DrawPorts = false;
            RightRectangle.EditStyle.AllowSelect = false;
            RightRectangle.LineStyle.LineColor = color;
            RightRectangle.FillStyle.Color = color;
            RightRectangle.EnableCentralPort = false;

            SF.Rectangle LeftRectangle = new SF.Rectangle(0, 0, Leftrect.X, diagram.Model.DocumentSize.Height);
            LeftRectangle.Name = settings.Deco_Rectangle_Left;
            LeftRectangle.DrawPorts = false;
            LeftRectangle.EditStyle.AllowSelect = false;
            LeftRectangle.LineStyle.LineColor = color;
            LeftRectangle.FillStyle.Color = color;
            LeftRectangle.EnableCentralPort = false;

            // The four lines join the corner points above, tracing the inner border where the
            // bands meet the drawing area.
            SF.Line upline = new SF.Line(Leftrect, Rightrect);
            upline.Name = "Deco_line_up";
            upline.DrawPorts = false;
            upline.EditStyle.AllowSelect = false;
            upline.EnableCentralPort = false;

            SF.Line downline = new SF.Line(Downrect, Downrect2);
            downline.Name = "Deco_line_down";
            downline.DrawPorts = false;
            downline.EditStyle.AllowSelect = false;
            downline.EnableCentralPort = false;

            SF.Line leftline = new SF.Line(Leftrect, Downrect);
            leftline.Name = "Deco_line_left";
            leftline.DrawPorts = false;
            leftline.EditStyle.AllowSelect = false;
            leftline.EnableCentralPort = false;

            SF.Line rightline = new SF.Line(Rightrect, Downrect2);
            rightline.Name = "Deco_line_right";
            rightline.DrawPorts = false;
            rightline.EditStyle.AllowSelect = false;
            rightline.EnableCentralPort = false;

            // Each decoration goes through SetOrReplaceNode under the fixed name set above.
            this.SetOrReplaceNode(diagram, UpRectangle);
            this.SetOrReplaceNode(diagram, DownRectangle);
            this.SetOrReplaceNode(diagram, RightRectangle);
            this.SetOrReplaceNode(diagram, LeftRectangle);
            this.SetOrReplaceNode(diagram, upline);
            this.SetOrReplaceNode(diagram, downline);
            this.SetOrReplaceNode(diagram, leftline);
            this.SetOrReplaceNode(diagram, rightline);

            //Add numbers
            for (int i = 0; i < this.numberOfInputs; i++)
            {
                // Input boxes are stacked down the inner edge of the left band: side w =
                // FB_rect.Width, one box every 2w, the first at y = 2w.
                string label = "I" + (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                SF.Label rightlabel = new SF.Label(RightRectangle, label);
                rightlabel.Position = SF.Position.Custom;
                // Offsets put the number text in the band beside its box: with w = 10 and i = 1,
                // OffsetX = (90 - 10) / 2 = 40 and OffsetY = 20 + 5 + 20 = 45, the vertical middle
                // of the box drawn at y = 40.
                rightlabel.OffsetX = (Leftrect.X - settings.FB_rect.Width) / 2;
                rightlabel.OffsetY = settings.FB_rect.Width * 2 + settings.FB_rect.Width / 2 + i * 2 * settings.FB_rect.Width;
                rightlabel.FontStyle.Family = "Courier";
                rightlabel.FontStyle.Size = 11;
                rightlabel.FontColorStyle.Color = Color.White;
                rightlabel.FontStyle.Bold = true;
                LeftRectangle.Labels.Add(rightlabel);

                // The box touches the inner border: x = 90 - w, y = (2i + 2)w; with w = 10 and i =
                // 1 it is (80, 40, 10, 10).
                SF.Rectangle inputnumber = new SF.Rectangle(Leftrect.X - settings.FB_rect.Width, (i * 2 + 2) * settings.FB_rect.Width, settings.FB_rect.Width, settings.FB_rect.Width);
                inputnumber.Name = "Deco_" + label;
                inputnumber.DrawPorts = false;
                inputnumber.EditStyle.AllowSelect = false;
                inputnumber.LineStyle.LineColor = Color.Black;
                inputnumber.FillStyle.Color = Color.White;
                inputnumber.EnableCentralPort = false;
                // This later assignment overrides the Deco_ name, so the box ends up named I1, I2
                // and so on, the names GetRectanglePositionFromIndex looks up and
                // GetIndexFromRectangleName parses.
                inputnumber.Name = label;
                this.SetOrReplaceNode(diagram, inputnumber);
                // Brings the box above the band rectangles added earlier so they do not hide it.
                diagram.Model.BringToFront(inputnumber);
            }
            for (int i = 0; i < this.numberOfOutputs; i++)
            {
                string label = "O" + (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                SF.Label leftlabel = new SF.Label(LeftRectangle, label);
                leftlabel.Position = SF.Position.Custom;
                // Output text sits to the right of its box: OffsetX = w + (90 - w) / 2, so 50 with
                // w = 10; OffsetY follows the same 2w spacing as the inputs.
                leftlabel.OffsetX = settings.FB_rect.Width + (Leftrect.X - settings.FB_rect.Width) / 2;
                leftlabel.OffsetY = settings.FB_rect.Width * 2 + settings.FB_rect.Width / 2 + i * 2 * settings.FB_rect.Width;
                leftlabel.FontStyle.Family = "Courier";
                leftlabel.FontStyle.Size = 11;
                leftlabel.FontColorStyle.Color = Color.White;
                leftlabel.FontStyle.Bold = true;
                RightRectangle.Labels.Add(leftlabel);

                // Output boxes start at x = Rightrect.X, inside the right band, mirroring the
                // input boxes on the left.
                SF.Rectangle outputnumer = new SF.Rectangle(Rightrect.X, (i * 2 + 2) * settings.FB_rect.Width, settings.FB_rect.Width, settings.FB_rect.Width);
                outputnumer.Name = "Deco_" + label;
                outputnumer.DrawPorts = false;
                outputnumer.EditStyle.AllowSelect = false;
                outputnumer.LineStyle.LineColor = Color.Black;
                outputnumer.FillStyle.Color = Color.White;
                outputnumer.EnableCentralPort = false;
                // As for inputs, the final name is O1, O2 and so on.
                outputnumer.Name = label;
                this.SetOrReplaceNode(diagram, outputnumer);
                diagram.Model.BringToFront(outputnumer);
            }

            //Resize Port Line

            PointF DownRightResize = new PointF(diagram.Model.DocumentSize.Width - 1, 0);
            // The resize lines lie one unit inside the bottom and right document edges and are
            // drawn 3 wide.
            PointF DownLeftResize = new PointF(diagram.Model.DocumentSize.Width - 1, diagram.Model.DocumentSize.Height - 1);
            PointF DownLeftResize2 = new PointF(0, diagram.Model.DocumentSize.Height - 1);
            SF.Line downresize = new SF.Line(DownLeftResize2, DownLeftResize);

            downresize.Name = settings.Deco_line_resize_down;
            downresize.DrawPorts = false;
            // The bottom line can be selected but only moved vertically: size, rotation, vertices
            // and handles are locked and AllowMoveX is off.
            downresize.EditStyle.AllowChangeHeight = false;
            downresize.EditStyle.AllowChangeWidth = false;
            downresize.EditStyle.AllowMoveX = false;
            downresize.EditStyle.AllowRotate = false;
            downresize.EditStyle.AllowVertexEdit = false;
            downresize.EditStyle.AspectRatio = false;
            downresize.EditStyle.DefaultHandleEditMode = SF.HandleEditMode.None;
            downresize.EditStyle.AllowSelect = true;
            downresize.EditStyle.HidePinPoint = true;
            downresize.EditStyle.HideRotationHandle = true;
            downresize.EnableCentralPort = false;
            downresize.LineStyle.LineWidth = 3;

            this.SetOrReplaceNode(diagram, downresize);
            // Stores the bottom line's pin Y as placed, in ylineresize.
            ylineresize = downresize.PinPoint.Y;

            SF.Line resize = new SF.Line(DownRightResize, DownLeftResize);
            resize.Name = settings.Deco_line_resize_right;
            resize.DrawPorts = false;
            resize.EditStyle.AllowChangeHeight = false;
            resize.EditStyle.AllowChangeWidth = false;
            // Mirror of the bottom line: the right line may only move horizontally, since
            // AllowMoveY is off.
            resize.EditStyle.AllowMoveY = false;
            resize.EditStyle.AllowRotate = false;
            resize.EditStyle.AllowVertexEdit = false;
            resize.EditStyle.AspectRatio = false;
            resize.EditStyle.DefaultHandleEditMode = SF.HandleEditMode.None;
            resize.EditStyle.AllowSelect = true;
            resize.EditStyle.HidePinPoint = true;
            resize.EditStyle.HideRotationHandle = true;
            resize.EnableCentralPort = false;
            resize.LineStyle.LineWidth = 3;

            this.SetOrReplaceNode(diagram, resize);

            // Stores the right line's pin X as placed, in xlineresize.
            xlineresize = resize.PinPoint.X;
        }

        /// <summary>
        /// Set style of decoration with default color
        /// </summary>
        /// <param name="diagram"></param>
        private void SetDecoration(Diagram diagram)
        {
            // Uses the stieColor field as the band color.
            SetDecoration(diagram, stieColor);
        }

        /// <summary>
        /// Initializes the palette.
        /// </summary>
        /// <param name="paletteDescription"> Collection of FB with name and image describe as a palette </param>
        private void InitializePalette(Collection<FbPaletteDescription> paletteDescription)
        {
            // paletteList is cleared first so index equals the position of the tile just added and
            // paletteList[index] below returns it.
            this.paletteList.Clear();
            this.paletteTooltip = new System.Windows.Forms.ToolTip();
            // Tiles are 42 x 42 and laid out in rows from (2, 2), leaving a 2-pixel margin.
            int index = 0;
            int positionX = 2;
            int positionY = 2;

            foreach (var palette in paletteDescription)
            {
                // Entries without an image or a name get no tile and advance neither index nor the
                // layout.
                if (palette.Image != null && !string.IsNullOrEmpty(palette.Name))
                {
                    // Wraps when the next tile would pass the right margin. With a 130-wide panel
                    // x = 2, 44 and 86 fit (86 + 42 = 128 is not over 128); x = 128 would reach
                    // 170, so the fourth tile goes to (2, 44).
                    if (positionX + 42 > this.PalettePanel.Size.Width - 2)
                    {
                        positionX = 2;
                        positionY = positionY + 42;
                    }

                    PaletteGroupView palet = new PaletteGroupView(components);
                    // Each tile gets the panel's hover handlers.
                    palet.MouseMove += new System.Windows.Forms.MouseEventHandler(this.palette_MouseMove);
                    palet.MouseLeave += new System.EventHandler(this.palette_MouseLeave);
                    palet.LoadPalette(new SF.SymbolPalette());
                    palet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    palet.Cursor = System.Windows.Forms.Cursors.Hand;
                    palet.FlatLook = true;
                    palet.Font = new Font("Microsoft Sans Serif", 0.1F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    palet.ImageSpacing = 0;
                    palet.ItemXSpacing = 0;
                    palet.ItemYSpacing = 0;
                    palet.Location = new System.Drawing.Point(positionX, positionY);
                    palet.Name = palette.Name;
                    palet.RightToLeft = System.Windows.Forms.RightToLeft.No;
                    palet.Size = new System.Drawing.Size(42, 42);
                    palet.TabIndex = index;
                    palet.Text = palette.Name;
                    palet.TextSpacing = 0;
                    // The FB image becomes the stretched tile background; GetIconFromPalette reads
                    // it back by tile Name.
                    palet.BackgroundImage = palette.Image;
                    palet.BackgroundImageLayout = ImageLayout.Stretch;
                    palet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    this.paletteList.Add(palet);
                    this.PalettePanel.Controls.Add(this.paletteList[index]);

                    // Each tile's palette holds one transparent 22 x 22 rectangle named after the
                    // FB, the symbol the tile supplies.
                    SF.Rectangle paletteRect = new SF.Rectangle(1, 1, 22, 22);
                    paletteRect.Name = palette.Name;
                    paletteRect.DrawPorts = false;
                    paletteRect.LineStyle.LineColor = Color.Transparent;
                    paletteRect.FillStyle.Color = Color.Transparent;
                    this.paletteList[index].Palette.AppendChild(paletteRect);
                    index++;
                    positionX = positionX + 42;
                }
            }
        }

        public override void SetKernel(IKernel kernel)
        {
            base.SetKernel(kernel);

            // We take the first parameter manager in the kernel, we must have only one parameter manager
            foreach (ParametersManagerBrick pm in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
            {
                // Get environment model
                if (pm.parameterManagerPort.GetModel(EnvironmentModelId) != null)
                {
                    // Only the first parameter manager exposing the environment model is used: a
                    // missing synchronization attribute ends the search, while a found one is
                    // subscribed and applied before returning.
                    this.synchronizedAttr = pm.parameterManagerPort.GetAttribute(SynchronizationAttributePath);
                    if (this.synchronizedAttr == null)
                    {
                        break;
                    }
                    this.synchronizedAttr.ValueChanged += this.OnSynchronizationChanged;
                    // Calling the handler directly applies the current synchronization value
                    // without waiting for a change.
                    this.OnSynchronizationChanged(this, this.synchronizedAttr);
                    return;
                }
            }
        }

        public override void Unload()
        {
            base.Unload();

            // Unsubscribes and clears the reference, so the handler stops firing for this panel
            // and a second Unload does nothing.
            if (this.synchronizedAttr != null)
            {
                this.synchronizedAttr.ValueChanged -= this.OnSynchronizationChanged;
                this.synchronizedAttr = null;
            }
        }

        /// <summary>
        /// Change the dockstate of ZoomPanel. The panel can be autohided or not
        /// </summary>
        /// <param name="autoHideEnabled"> True if the panel has to be in AutoHide mode </param>
        private void SetZoomAutoHide(bool autoHideEnabled)
        {
            // Does nothing when the requested mode is already set, so no function state is sent
            // again.
            if (zoomAutoHide != autoHideEnabled)
            {
                AtvLogicComFmkBrick atvlComFMK = this.GetAtvLogicComFmkBrick();

                this.zoomAutoHide = autoHideEnabled;
                this.dockingManager1.SetAutoHideMode(ZoomPanel, autoHideEnabled);
                // A hidden zoom panel is shown first, with the visibility change wrapped in
                // BeginUpdate and EndUpdate on the current diagram, and the zoom function is then
                // reported as checked.
                if (!ZoomPanel.Visible)
                {
                    this.CurrentDiagram.BeginUpdate();
                    this.dockingManager1.SetDockVisibility(ZoomPanel, true);
                    this.CurrentDiagram.EndUpdate();
                    atvlComFMK.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceActivateZoom, settings.CheckedAttributePath, "true");
                }

                // The zoom function is reported enabled only when auto hide is off: true sends
                // "false" and false sends "true".
                if (autoHideEnabled)
                {
                    atvlComFMK.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceActivateZoom, settings.EnabledAttributePath, "false");
                }
                else
                {
                    atvlComFMK.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceActivateZoom, settings.EnabledAttributePath, "true");
                }
            }
        }

        /// <summary>
        /// Fill the connector dictionary of the diagram witch corresponds to the given workspace. It looks for AtvLogicPolyLineConnector.
        /// </summary>
        /// <param name="workspace">Contain the workspace (PRE, POST or AUX) of the diagram completed.</param>
        private void FillDictionary(AtvLogicMain.Hmi.WorkspaceType workspace)
        {
            Diagram thisDiag;

            // Picks the diagram and clears only that workspace's dictionary; Invalid or any other
            // value leaves thisDiag null, so nothing is cleared or filled.
            switch (workspace)
            {
                case WorkspaceType.Pre:
                    thisDiag = diagPre;
                    connectorsPreDictionary.Clear();
                    break;
                case WorkspaceType.Post:
                    thisDiag = diagPost;
                    connectorsPostDictionary.Clear();
                    break;
                case WorkspaceType.Aux:
                    thisDiag = diagAux;
                    this.connectorsAuxDictionary.Clear();
                    break;
                default:
                    thisDiag = null;
                    break;
            }

            if (thisDiag != null)
            {
                // Only top-level model nodes that are AtvLogicPolyLineConnector are kept, keyed by
                // node Name, and each gets ActivateLabel called.
                foreach (SF.Node node in thisDiag.Model.Nodes)
                {
                    AtvLogicPolyLineConnector connector;
                    if ((connector = node as AtvLogicPolyLineConnector) != null)
                    {

                        switch (workspace)
                        {
                            case WorkspaceType.Pre:
                                connectorsPreDictionary.Add(node.Name, connector);
                                break;
                            case WorkspaceType.Post:
                                connectorsPostDictionary.Add(node.Name, connector);
                                break;
                            case WorkspaceType.Aux:
                                connectorsAuxDictionary.Add(node.Name, connector);
                                break;
                            default:
                                break;
                        }
                        connector.ActivateLabel();
                    }
                }
            }
        }

        /// <summary>
        /// Enable or disable diagrams if the state is false or true
        /// </summary>
        /// <param name="state">Contain the true/false boolean</param>
        private void DiagramsEnabled(bool state)
        {
            // All three diagrams always share the same enabled state.
            diagPre.Enabled = state;
            diagPost.Enabled = state;
            diagAux.Enabled = state;
        }

        /// <summary>
        /// Change color of diagrams
        /// </summary>
        /// <param name="newColor"></param>
        private void DiagramChangeColor(Color newColor)
        {
            // The same background color goes to all three diagram models.
            diagPre.Model.BackgroundStyle.Color = newColor;
            diagPost.Model.BackgroundStyle.Color = newColor;
            diagAux.Model.BackgroundStyle.Color = newColor;
        }

        /// <summary>
        /// Enable or disable toolbox buttons depending on kernel editing state.
        /// </summary>
        /// <param name="state">True if button activated</param>
        private void ToolboxEnabled(bool state)
        {
            // Nothing happens until the toolbar exists.
            if (this.AtvlogicToolBar != null)
            {
                for (int i = 0; i < AtvlogicToolBar.Buttons.Count; i++)
                {
                    AtvlogicToolBar.Buttons[i].Enabled = state;
                }
            }
        }

        private void PaletteButtonsVisible(bool state)
        {
            // Shows or hides every control in the palette panel, including the tiles
            // InitializePalette adds.
            for (int i = 0; i < this.PalettePanel.Controls.Count; i++)
            {
                PalettePanel.Controls[i].Visible = state;
            }
        }

        /// <summary>
        /// After confirmation, remove the HMI message, disable the menu buttons, delete all FBs and set the kernel in edit mode
        /// </summary>
        private void HMIEnterInEditMode()
        {
            // Show dialog box
            MsgConf mc_status = new MsgConf(MsgIco.Warning, MsgStyle.OKCancel, MsgBt.Cancel, Resources.Warning);
            // Only OK proceeds; Cancel, the default button, leaves everything unchanged.
            if (this.GetAtvLogicComFmkBrick().functionManager.DisplayMessageDialogBox(mc_status, new List<string>() { Resources.FunctionBlockLostWarning }) == MsgBt.OK)
            {
                if (hmiMessage != null)
                {
                    // Detaches the message node from its root before the reference is dropped.
                    this.hmiMessage.Root.RemoveChild(hmiMessage);
                }
                // After the message is cleared, the steps run in order: menu buttons off, all FBs
                // deleted, then the kernel enters edit mode last.
                hmiMessage = null;

                // Disable button
                this.DisableHmiButtonMenu(false);

                // Delete all instances of FBs
                this.DeleteAllFunctionBlocks();

                // Finaly enter in edition
                this.AtvLogic.KerEnterInEditMode();
            }
        }

        /// <summary>
        /// Launch dialog box for finding FB
        /// </summary>
        private void LaunchFindDialogBox()
        {
            // Sends the find dialog the current diagram and its kernel id from GetDiagramKernelId
            // (0, 1, 2, or -1 for an unknown diagram).
            object[] data = new object[]
            {
                this.CurrentDiagram,
                this.GetDiagramKernelId(this.CurrentDiagram)
            };

            IAtvLogicKerComFmk com = this.atvLogic.GetComFmk();

            // The dialog is skipped when no communication framework is returned.
            if (com != null)
            {
                com.DisplayDialogBox(settings.FindDialogBox, data);
            }
        }

        /// <summary>
        /// Return, if exist, the FB on the mouse localization
        /// </summary>
        /// <param name="evtArgs">MouseArgs which contain the position of the event</param>
        /// <returns>Return the FB</returns>
        private AtvLogicCustomFB GetAtvLogicFBOnMouse(MouseEventArgs evtArgs)
        {
            // Returns the first AtvLogicCustomFB in the order GetNodesAtPoint yields; other nodes
            // under the point are passed over, and null comes back if none is an FB.
            SF.NodeCollection nodes = this.CurrentDiagram.Controller.GetNodesAtPoint(evtArgs.Location);
            if (nodes != null)
            {
                foreach (SF.Node node in nodes)
                {
                    AtvLogicCustomFB atvlFB;
                    if ((atvlFB = node as AtvLogicCustomFB) != null)
                    {
                        return atvlFB;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Maps an index pair to a box pin position: isInputIndex 1 looks up I(positionIndex + 1)
        /// and shifts X right by (Port_rect.Width - 1) / 2; 0 looks up the O box and shifts left;
        /// other values look up O but shift right. Example: input, positionIndex 2, Port_rect.Width
        /// 11, I3 pin X 85 gives X = 90. A null diagram or missing box returns (0, 0).
        /// </summary>
        public static PointF GetRectanglePositionFromIndex(int isInputIndex, int positionIndex, Diagram diagram)
        {
            PointF pinPosition = new PointF();

            if (diagram != null)
            {
                int indexOfRectanngle = positionIndex + 1;
                string rectangleName;
                SF.Node rectangle;

                if (isInputIndex == 1)
                {
                    rectangleName = "I" + indexOfRectanngle;
                }
                else
                {
                    rectangleName = "O" + indexOfRectanngle;
                }
                rectangle = diagram.Model.GetChildByName(rectangleName);

                if (rectangle != null)
                {
                    pinPosition.X = rectangle.PinPoint.X;
                    pinPosition.Y = rectangle.PinPoint.Y;
                    if (isInputIndex == 0)
                    {
                        pinPosition.X = pinPosition.X - (settings.Port_rect.Width - 1) / 2f;
                    }
                    else
                    {
                        pinPosition.X = pinPosition.X + (settings.Port_rect.Width - 1) / 2f;
                    }
                }
            }

            return pinPosition;
        }

        private static PointF GetIndexFromRectangleName(string rectangleName)
        {
            PointF portIndex = new PointF();

            try
            {
                // An empty name makes the indexer throw IndexOutOfRangeException, caught below to
                // return (0, 0).
                if (rectangleName[0] == 'I')
                    portIndex.X = 1;
                else
                    portIndex.X = 0;

                Int32.TryParse(rectangleName.Substring(1), out int intValue);
                portIndex.Y = intValue - 1;
            }
            catch (IndexOutOfRangeException)
            {
                portIndex = new PointF();
            }

            return portIndex;
        }

        /// <summary>
        /// This method configures the localIKernel for the tools that needs it
        /// </summary>
        private void ConfigureIKernel(Diagram diagram)
        {
            // Only the first tool with each configured name is given the kernel; the cast requires
            // that tool to be of the matching type.
            SF.Tool[] lstTool = diagram.Controller.GetAllTools();

            foreach (SF.Tool tool in lstTool)
            {
                if (string.Equals(tool.Name, settings.CustomSelectToolName))
                {
                    ((AtvLogicSelectTool)tool).ConfigureIKernel(this.AtvLogic);
                    break;
                }
            }

            foreach (SF.Tool tool in lstTool)
            {
                if (string.Equals(tool.Name, settings.CustomLinkToolName))
                {
                    ((AtvLogicCustomPolyLineConnectorTool)tool).ConfigureIKernel(this.AtvLogic);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the pin point at ptLocation using the default MeasureUnits value, then appends the
        /// node to the model; returns the index AppendChild gives, or -1 for a null node without
        /// touching the model.
        /// </summary>
        private static int InsertNode(SF.IViewer localDiagram, SF.Node node, PointF ptLocation)
        {
            int intIdx = -1;

            if (node != null)
            {
                SF.MeasureUnits unitIndependentLengths = default(SF.MeasureUnits);
                ((SF.IUnitIndependent)node).SetPinPoint(ptLocation, unitIndependentLengths);
                intIdx = localDiagram.Model.AppendChild(node);
            }

            return intIdx;
        }

        #endregion IHmiKernelFmk

        /// <summary>
        /// Gets the active diagram according to selected tab in the group control.
        /// </summary>
        /// <value>The current diagram.</value>
        public Diagram CurrentDiagram
        {
            get
            {
                // The diagram is taken as the first control of the selected tab; an empty tab or a
                // first control of another type gives null.
                if (DiagramsPanel.SelectedTab.Controls.Count > 0)
                {
                    return DiagramsPanel.SelectedTab.Controls[0] as Diagram;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the icon from palette.
        /// </summary>
        /// <param name="TypeName">The name of the FB</param>
        /// <returns>The image Bitmap of the FB</returns>
        private Bitmap GetIconFromPalette(string TypeName)
        {
            // Input and output prefixes are checked before the palette, so those types always get
            // the fixed bool icons; otherwise the tile with the same Name supplies its background
            // image, and DefaultFB covers unmatched types.
            if (TypeName.StartsWith(settings.InputTypeStartName))
            {
                return Resources.Input_Bool;
            }
            else if (TypeName.StartsWith(settings.OutputTypeStartName))
            {
                return Resources.Output_Bool;
            }
            else
            {
                foreach (var palette in paletteList)
                {
                    if (string.Equals(palette.Name, TypeName))
                    {
                        return (Bitmap)palette.BackgroundImage;
                    }
                }
            }
            return Resources.DefaultFB;
        }

        /// <summary>
        /// Gets the diagram.
        /// </summary>
        /// <param name="diag">The diag workspace type</param>
        /// <returns></returns>
        internal Diagram GetDiagram(WorkspaceType diag)
        {
            Diagram value = null;

            // Invalid and any unlisted value return null.
            switch (diag)
            {
                case WorkspaceType.Invalid:
                    break;
                case WorkspaceType.Pre:
                    value = diagPre;
                    break;
                case WorkspaceType.Post:
                    value = diagPost;
                    break;
                case WorkspaceType.Aux:
                    value = diagAux;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Gets the workspace of the diagram.
        /// </summary>
        /// <param name="diag">The diag.</param>
        /// <returns></returns>
        private WorkspaceType GetWorkspace(Diagram diag)
        {
            WorkspaceType value = WorkspaceType.Invalid;
            // Compared by reference against the three panel diagrams; any other diagram, or null,
            // gives Invalid.
            if (diag == diagPre)
            {
                value = WorkspaceType.Pre;
            }
            else if (diag == diagPost)
            {
                value = WorkspaceType.Post;
            }
            else if (diag == diagAux)
            {
                value = WorkspaceType.Aux;
            }
            return value;
        }

        /// <summary>
        /// Gets the diagram kernel id.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns></returns>
        public int GetDiagramKernelId(Diagram diagram)
        {
            // Ids follow Pre 0, Post 1, Aux 2; -1 marks a diagram that is none of them, as
            // LaunchFindDialogBox may send.
            int value = -1;
            if (diagram == diagPre)
            {
                value = 0;
            }
            else if (diagram == diagPost)
            {
                value = 1;
            }
            else if (diagram == diagAux)
            {
                value = 2;
            }
            return value;
        }
    }
}
