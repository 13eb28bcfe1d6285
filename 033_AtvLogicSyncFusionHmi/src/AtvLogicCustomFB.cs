/*
 * Represents a function block on a Syncfusion diagram as a group of child nodes: input ports on
 * the left, output ports on the right, an optional framed icon between them, and labels for the
 * block number and the comment. The constructor builds all of these from
 * HmiFunctionBlockParameters and fixes the block's size. After a move, callers snap it with
 * SnapToGrid and test the place with IsIntersecting or IsIntersectingAtvCustomFB. They then keep
 * it with ValidateNewPosition, which re-routes attached links, or go back with UndoHmiPos.
 * lastPosition and EnlargedBoundingRect carry the state shared by these steps, and every
 * diagram-wide search goes through GetPanel's current diagram model.
 */
using AtvLogicMain.Hmi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using Syncfusion.Windows.Forms.Diagram;

namespace AtvLogicSyncFusionHmi
{
    [Serializable]
    public class AtvLogicCustomFB : Group
    {
        #region Fields
        /// <summary>
        /// Shared application settings; every size, margin and colour used for layout and hit tests
        /// is read from here.
        /// </summary>
        private static readonly AtvLogicSyncFusionHmi.Properties.Settings settings = AtvLogicSyncFusionHmi.Properties.Settings.Default;
        /// <summary>
        /// Horizontal margin added on each side of the block, giving EnlargedBoundingRect and the
        /// rectangle in IsIntersectingAtvCustomFB a width 50 larger than the block.
        /// </summary>
        private const float boundingRectLeftRightMargin = 25f;
        /// <summary>
        /// Ports in parameter index order; each port is also a child node of this group.
        /// </summary>
        public List<AtvLogicConnexionPoint> Inputs;
        public List<AtvLogicConnexionPoint> Outputs;
        /// <summary>
        /// Block bounds widened by the margin on both sides. Its size is set once in the
        /// constructor, but its position only changes in SnapToGrid (when it moves the block) and
        /// in ValidateNewPosition, which re-centre it on BoundingRect.
        /// </summary>
        public RectangleF EnlargedBoundingRect;
        private Label name;
        private Label comment;
        /// <summary>
        /// Last committed PinPoint. The PinPoint setter fills it while it is still (0,0),
        /// ValidateNewPosition refreshes it, and UndoHmiPos returns to it.
        /// </summary>
        internal PointF lastPosition;
        /// <summary>
        /// Set from the panel's lookup of the block type; null or empty results are stored as an
        /// empty string, so the tooltip never concatenates null.
        /// </summary>
        private string blockTranslatedName;

        /// <summary>
        /// Size of the block body, derived from the larger of the input and output counts; its
        /// width also places the output column and the labels.
        /// </summary>
        private RectangleF customRectangle;
        #endregion

        #region Constructors

        /// <summary>
        /// Deserialization path. It only resets defaults through Initialize, so ports, labels and
        /// GetPanel stay unset here.
        /// </summary>
        protected AtvLogicCustomFB(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.Initialize();
        }

        /// <summary>
        /// Builds the block. The order matters: the flags, port lists and customRectangle must
        /// exist before the label and icon helpers run, because those helpers read them.
        /// </summary>
        public AtvLogicCustomFB(HmiFunctionBlockParameters fbParam, PanelSyncFusion panelsf)
        {
            this.customRectangle = GetHeightAndWidth(Math.Max(fbParam.FBNbInput, fbParam.FBNbOutput));
            int altitude = (int)this.customRectangle.Height;
            // Type names starting with INPUT or OUTPUT mark the terminal blocks. These use the
            // fixed Input_rect height to spread ports, instead of the height derived from the port
            // count.
            if (fbParam.FBTypeName.StartsWith("INPUT"))
            {
                this.IsInputFB = true;
            }
            if (fbParam.FBTypeName.StartsWith("OUTPUT"))
            {
                this.IsOutputFB = true;
            }

            if (this.IsInputFB == true || this.IsOutputFB == true)
            {
                altitude = settings.Input_rect.Height;
            }

            // Capacities only; the lists are filled in the loops below.
            this.Inputs = new List<AtvLogicConnexionPoint>(fbParam.FBNbInput);
            this.Outputs = new List<AtvLogicConnexionPoint>(fbParam.FBNbOutput);

            // Temporary 200 by 200 child held while ports, labels and icon are added and styles
            // set. It is removed before the final bounds are read for EnlargedBoundingRect.
            Syncfusion.Windows.Forms.Diagram.Rectangle cadre = new Syncfusion.Windows.Forms.Diagram.Rectangle(0F, 0F, 200F, 200F);
            this.AppendChild(cadre);

            // RectangleF is a struct, so each port receives its own copy even though this one
            // variable is reused and changed for every port.
            RectangleF portSchema = new RectangleF(0F, 0F, settings.Port_rect.Width, settings.Port_rect.Height);
            // Inputs go in column X = 0. Their Y values come from ComputeHeightPosInterPorts,
            // which has one entry per port, so indexing by i is in range.
            List<float> posInter = AtvLogicCustomFB.ComputeHeightPosInterPorts(fbParam.FBNbInput, altitude);

            for (int i = 0; i < fbParam.FBNbInput; i++)
            {
                portSchema.X = 0;
                portSchema.Y = posInter[i];
                var type = fbParam.GetFBList(true, i).Type;
                AtvLogicConnexionPoint port = new AtvLogicConnexionPoint(GetImagePort(type), portSchema, true, fbParam.GetFBList(true, i).Position, type, fbParam.GetFBList(true, i).Name, fbParam.GetFBList(true, i).HmiName);
                this.Inputs.Add(port);
                this.AppendChild(port);
            }

            // Outputs are spread over the same height as the inputs, but with their own count.
            posInter = AtvLogicCustomFB.ComputeHeightPosInterPorts(fbParam.FBNbOutput, altitude);

            for (int i = 0; i < fbParam.FBNbOutput; i++)
            {
                // Outputs sit one port width to the right of the body width. The icon frame starts
                // at Port_rect.Width - 1, so the body lies between the two port columns.
                portSchema.X = this.customRectangle.Width + settings.Port_rect.Width;
                portSchema.Y = posInter[i];
                var type = fbParam.GetFBList(false, i).Type;
                AtvLogicConnexionPoint port = new AtvLogicConnexionPoint(GetImagePort(type), portSchema, false, fbParam.GetFBList(false, i).Position, type, fbParam.GetFBList(false, i).Name, fbParam.GetFBList(false, i).HmiName);
                this.Outputs.Add(port);
                this.AppendChild(port);
            }

            this.TypeHmiName = fbParam.FBTypeName;
            this.ExecutionNumber = fbParam.FBExecutionOrder;
            this.Comments = fbParam.FBComments;
            this.Name = fbParam.FBName;
            // The panel translates the type name; the result is shown only in the block tooltip.
            var blocTranslatedName = panelsf.AtvLogic.GetFunctionBlockDllName(this.TypeHmiName);
            if (String.IsNullOrEmpty(blocTranslatedName))
            {
                this.blockTranslatedName = string.Empty;
            }
            else
            {
                this.blockTranslatedName = blocTranslatedName;
            }

            this.GetPanel = panelsf;

            // Both label helpers read IsInputFB, IsOutputFB, the port counts and customRectangle,
            // all set above.
            this.ConfigureBlockNumber(fbParam.FBName);
            this.ConfigureComment(fbParam.FBComments);
            // Terminal blocks frame their icon with the fixed Input_rect; other blocks use the
            // body rectangle computed from their port count.
            if (this.IsInputFB == true || this.IsOutputFB == true)
            {
                this.ConfigureIcon(fbParam.FBImage, settings.Input_rect);
            }
            else
            {
                this.ConfigureIcon(fbParam.FBImage, this.customRectangle);
            }

            // The size is fixed by the port layout, so resizing and rotation are turned off and
            // the group's own outline is made transparent.
            this.EditStyle.AllowChangeHeight = false;
            this.EditStyle.AllowChangeWidth = false;
            this.EditStyle.AllowRotate = false;
            this.EditStyle.HideRotationHandle = true;
            this.EditStyle.HidePinPoint = true;
            this.TreatAsObstacle = true;
            this.LineStyle.LineColor = Color.Transparent;
            this.EnableCentralPort = false;
            // These setters only act once the labels exist, which is why they come after
            // ConfigureBlockNumber and ConfigureComment.
            this.DisplayBlockNumber = GetPanel.BDisplayName;
            this.DisplayComments = GetPanel.BDisplayComments;

            this.RemoveChild(cadre);

            // Width is the group width plus 25 on each side. X and Y stay as they were until
            // SnapToGrid or ValidateNewPosition centre the rectangle on the block.
            this.EnlargedBoundingRect.Width = this.BoundingRect.Width + 2 * boundingRectLeftRightMargin;
            this.EnlargedBoundingRect.Height = this.BoundingRect.Height;
        }

        /// <summary>
        /// Defaults for deserialization: execution number -1 with its display on, empty port lists,
        /// and a zero enlarged rectangle. The main constructor does not call this, so
        /// DisplayExecutionNumber starts false there.
        /// </summary>
        private void Initialize()
        {
            this.ExecutionNumber = -1;
            this.DisplayExecutionNumber = true;

            this.Inputs = new List<AtvLogicConnexionPoint>();
            this.Outputs = new List<AtvLogicConnexionPoint>();
            this.EnlargedBoundingRect = new RectangleF(0, 0, 0, 0);
        }

        #endregion

        #region Functions
        /// <summary>
        /// Body height is FB_rect.Height times the number of six-port rows, rounded up. For
        /// example, 6 ports give 1 row, 7 or 12 give 2, 13 give 3, and 0 ports give height 0. Width
        /// and origin always come from FB_rect.
        /// </summary>
        public static RectangleF GetHeightAndWidth(int maxNbIO)
        {
            int prof = (maxNbIO / 6);
            if ((maxNbIO % 6) != 0)
            {
                prof++;
            }
            return new RectangleF(settings.FB_rect.X, settings.FB_rect.Y, settings.FB_rect.Width, prof * settings.FB_rect.Height);
        }

        /// <summary>
        /// Chooses the port image by data type; Undefined and any unlisted type share the
        /// unknown-port image.
        /// </summary>
        private static Bitmap GetImagePort(ConnexionType type)
        {
            switch (type)
            {
                case ConnexionType.Undefined: return global::AtvLogicSyncFusionHmi.Properties.Resources.Port_Unkown;
                case ConnexionType.Boolean: return AtvLogicSyncFusionHmi.Properties.Resources.Port_Bool;
                case ConnexionType.Signed16: return AtvLogicSyncFusionHmi.Properties.Resources.Port_S16;
                case ConnexionType.Unsigned16: return AtvLogicSyncFusionHmi.Properties.Resources.Port_U16;
                default: return AtvLogicSyncFusionHmi.Properties.Resources.Port_Unkown;
            }
        }

        /// <summary>
        /// Returns one Y offset per port, top to bottom, and an empty list for zero ports.
        /// </summary>
        private static List<float> ComputeHeightPosInterPorts(int numberOfPorts, int fbheight)
        {
            List<float> posInter = new List<float>(numberOfPorts);
            if (numberOfPorts > 0)
            {
                // Consecutive ports are spaced half a unit more than one port height.
                float interSpace = settings.Port_rect.Height + 0.5F;
                // Offset that would centre n port heights inside fbheight.
                float posStart = (fbheight - settings.Port_rect.Height * (float)numberOfPorts) / 2.0F;
                float posIntervalle;

                // Steps up in 12.5s until reaching posStart, then steps back once. This gives the
                // largest multiple of 12.5 strictly below posStart, or -12.5 when posStart is zero
                // or negative. For example, with port height 10, fbheight 100 and 3 ports:
                // posStart = 35, the loop stops at 37.5, and the start becomes 25, so the ports
                // sit at 25, 35.5 and 46.
                for (posIntervalle = 0; posIntervalle < posStart; posIntervalle = posIntervalle + 12.5F) { }
                posIntervalle = posIntervalle - 12.5F;
                posStart = posIntervalle;
                for (int i = 0; i < numberOfPorts; i++)
                {
                    posInter.Add(posStart);
                    posStart = posStart + interSpace;
                }
            }
            return posInter;
        }

        /// <summary>
        /// Searches inputs first and then outputs with ordinal string equality, returning the first
        /// port whose Name matches. An input therefore wins over an output of the same name, and
        /// null is returned when nothing matches.
        /// </summary>
        public AtvLogicConnexionPoint GetConnexionPoint(string pointName)
        {
            AtvLogicConnexionPoint result = null;

            foreach (AtvLogicConnexionPoint point in this.Inputs)
            {
                if (string.Equals(point.Name, pointName))
                {
                    result = point;
                    break;
                }
            }

            if (result == null)
            {
                foreach (AtvLogicConnexionPoint point in this.Outputs)
                {
                    if (string.Equals(point.Name, pointName))
                    {
                        result = point;
                        break;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Creates the block number label in custom position. Its colour doubles as the visibility
        /// flag read by DisplayBlockNumber.
        /// </summary>
        private void ConfigureBlockNumber(string txt)
        {
            this.name = new Label(this, txt);
            this.name.Position = Position.Custom;
            this.name.FontStyle.Family = "Arial";
            this.name.FontStyle.Size = 9F;
            this.name.FontColorStyle.Color = settings.Block_number_color;
            this.name.FontStyle.Bold = false;

            if (this.IsInputFB == true)
            {
                this.name.OffsetX = settings.Input_rect.Width + this.name.Size.Width / 2F;
            }
            else if (this.IsOutputFB == true)
            {
                this.name.OffsetX = settings.Port_rect.Width - this.name.Size.Width / 2F;
            }
            else
            {
                // x counts the port columns present (2, 1 or 0). Each one adds half a port width
                // to the label's X offset: with both sides it is width + Port_rect.Width + half
                // the label width, and with neither it is width + half the label width.
                float x = 2.0f;
                if (this.Inputs.Count == 0)
                {
                    x = x - 1.0f;
                }

                if (this.Outputs.Count == 0)
                {
                    x = x - 1.0f;
                }

                this.name.OffsetX = ((this.customRectangle.Width + settings.Port_rect.Width / 2f * x) + this.name.Size.Width / 2f);
            }
            this.name.OffsetY = settings.Offset_block_number.Y;

            this.Labels.Add(this.name);
        }
        /// <summary>
        /// Places the comment below the block, on the right of its body. Terminal blocks use the
        /// Input_rect height. It reads the comment label, so it must not run before
        /// ConfigureComment has created it.
        /// </summary>
        public void LocateComment()
        {
            if (this.IsInputFB == true)
            {
                this.comment.OffsetX = settings.Input_rect.Width + this.comment.Size.Width / 2F;
                this.comment.OffsetY = settings.Input_rect.Height + this.comment.Size.Height / 2F;
            }
            else if (this.IsOutputFB == true)
            {
                this.comment.OffsetX = settings.Port_rect.Width - this.comment.Size.Width / 2F;
                this.comment.OffsetY = settings.Input_rect.Height + this.comment.Size.Height / 2F;
            }
            else
            {
                this.comment.OffsetX = ((this.customRectangle.Width + settings.Port_rect.Width) + this.comment.Size.Width / 2f);
                this.comment.OffsetY = (this.customRectangle.Height + this.comment.Size.Height / 2f);
            }
        }

        /// <summary>
        /// Builds the comment label with the same font and colour as the block number. It is
        /// positioned before being added, so it never shows at a default offset.
        /// </summary>
        private void ConfigureComment(string text)
        {
            this.comment = new Label(this, text);
            this.comment.Position = Position.Custom;
            this.comment.FontStyle.Family = "Arial";
            this.comment.FontStyle.Size = 9F;
            this.comment.FontColorStyle.Color = settings.Block_number_color;
            this.comment.FontStyle.Bold = false;

            this.LocateComment();
            this.Labels.Add(this.comment);
        }

        /// <summary>
        /// A null icon adds nothing, so the block then has no drawn body frame, only its ports and
        /// labels.
        /// </summary>
        private void ConfigureIcon(Bitmap icon, RectangleF rec)
        {
            if (icon != null)
            {
                // Frame starting one unit inside the input column, with a black border and white
                // fill. It is not selectable and has no ports, so clicks and links go to the group
                // and its real ports.
                Syncfusion.Windows.Forms.Diagram.Rectangle bordPorts = new Syncfusion.Windows.Forms.Diagram.Rectangle((float)(settings.Port_rect.Width - 1), 0f, rec.Width, rec.Height);
                bordPorts.DrawPorts = false;
                bordPorts.EnableCentralPort = false;
                bordPorts.EditStyle.AllowSelect = false;
                bordPorts.LineStyle.LineColor = Color.Black;
                bordPorts.FillStyle.Color = Color.White;
                this.AppendChild(bordPorts);
                // Square icon with side rec.Width - 2, inset one unit from the frame and centred
                // vertically. For a 40 by 80 frame it is 38 by 38 at Y = 20.
                RectangleF rectIcon = new RectangleF((float)settings.Port_rect.Width, (rec.Height - rec.Width) / 2f, rec.Width - 2f, rec.Width - 2f);
                BitmapNode bitmap = new BitmapNode(icon, rectIcon);
                bitmap.EnableCentralPort = false;
                bitmap.EditStyle.AllowSelect = false;
                bitmap.LineStyle.LineColor = Color.Transparent;
                this.AppendChild(bitmap);
            }
        }
        /// <summary>
        /// Uses the current diagram's horizontal grid spacing for both axes.
        /// </summary>
        public bool SnapToGrid()
        {
            float gridSize = GetPanel.CurrentDiagram.Controller.View.Grid.HorizontalSpacing;

            return this.SnapToGrid(gridSize);
        }

        /// <summary>
        /// Same as the overload above, but takes the grid spacing from the diagram chosen by
        /// selDiag instead of the current one.
        /// </summary>
        public bool SnapToGrid(WorkspaceType selDiag)
        {
            float gridSize = GetPanel.GetDiagram(selDiag).Controller.View.Grid.HorizontalSpacing;

            return this.SnapToGrid(gridSize);
        }

        /// <summary>
        /// Moves PinPoint so the block's left edge and top edge land on the nearest grid line. It
        /// returns true only when the block actually moved.
        /// </summary>
        private bool SnapToGrid(float gridSize)
        {
            float remainder;

            // Aligns the body's left edge. A block with only outputs shifts the reference by half
            // a port width minus one way, and a block with only inputs shifts it the other way.
            // Blocks with both sides or neither use the plain body edge.
            if (this.Inputs.Count == 0 && this.Outputs.Count == 0)
            {
                remainder = (this.PinPoint.X - (this.customRectangle.Width / 2.0F)) % gridSize;
            }
            else if (this.Inputs.Count == 0)
            {
                remainder = (this.PinPoint.X - (this.customRectangle.Width / 2.0F) - ((settings.Port_rect.Width - 1) / 2.0F)) % gridSize;
            }
            else if (this.Outputs.Count == 0)
            {
                remainder = (this.PinPoint.X - (this.customRectangle.Width / 2.0F) + ((settings.Port_rect.Width - 1) / 2.0F)) % gridSize;
            }
            else
            {
                remainder = (this.PinPoint.X - (this.customRectangle.Width / 2.0F)) % gridSize;
            }


            // Rounds to the nearest line, with ties going down. For grid 10 and a reference at 23,
            // the remainder 3 moves the block -3 to 20. At 27 it moves +3 to 30, and at 25 it
            // moves -5 to 20.
            if (remainder > gridSize / 2.0F)
            {
                remainder = gridSize - remainder;
            }
            else
            {
                remainder = -remainder;
            }

            // Same rounding vertically, using the body's top edge and the horizontal spacing.
            float remainderY = (this.PinPoint.Y - (this.customRectangle.Height / 2.0F)) % gridSize;

            if (remainderY > gridSize / 2.0F)
            {
                remainderY = gridSize - remainderY;
            }
            else
            {
                remainderY = -remainderY;
            }

            // Exact float comparison. When nothing moves, EnlargedBoundingRect is not re-centred
            // here.
            if ((remainder != 0.0F) || (remainderY != 0.0F))
            {
                PointF pinPoint = new PointF(this.PinPoint.X + remainder, this.PinPoint.Y + remainderY);
                this.PinPoint = pinPoint;

                // Re-centres the enlarged rectangle on the new bounds, keeping the same margin on
                // each side.
                this.EnlargedBoundingRect.X = (this.BoundingRect.X + (0.5F * this.BoundingRect.Width)) - (0.5F * this.EnlargedBoundingRect.Width);
                this.EnlargedBoundingRect.Y = (this.BoundingRect.Y + (0.5F * this.BoundingRect.Height)) - (0.5F * this.EnlargedBoundingRect.Height);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns to the last committed position. Links are not re-routed here.
        /// </summary>
        public void UndoHmiPos()
        {
            this.PinPoint = new PointF(lastPosition.X, lastPosition.Y);
        }

        /// <summary>
        /// Commits the current position. Links are re-routed only when the block moved more than
        /// one unit on either axis, and only if the previous position had non-zero X and Y.
        /// </summary>
        public void ValidateNewPosition()
        {
            bool redrawLink = false;

            if ((Math.Abs(this.lastPosition.X - this.PinPoint.X) > 1) || (Math.Abs(this.lastPosition.Y - this.PinPoint.Y) > 1))
            {
                if ((this.lastPosition.X != 0) && (this.lastPosition.Y != 0))
                {
                    redrawLink = true;
                }
            }

            // The new position is stored first, so the next comparison is made against it.
            this.lastPosition = new PointF(this.PinPoint.X, this.PinPoint.Y);

            if (redrawLink)
            {
                this.RedrawLink();
            }

            // Keeps the enlarged rectangle aligned with the committed bounds for later overlap
            // tests.
            this.EnlargedBoundingRect.X = (this.BoundingRect.X + (0.5F * this.BoundingRect.Width)) - (0.5F * this.EnlargedBoundingRect.Width);
            this.EnlargedBoundingRect.Y = (this.BoundingRect.Y + (0.5F * this.BoundingRect.Height)) - (0.5F * this.EnlargedBoundingRect.Height);
        }

        /// <summary>
        /// Sort order for links attached to this block: by the absolute X of the attached port's
        /// centre, then by its Y. Input links come before output links, and each side runs top to
        /// bottom. A link whose ends both belong to another block keeps (0,0).
        /// </summary>
        private int CompareConnector(AtvLogicPolyLineConnector c1, AtvLogicPolyLineConnector c2)
        {
            float posBlock1_1 = 0;
            float posBlock1_2 = 0;
            float posBlock2_1 = 0;
            float posBlock2_2 = 0;

            // Casting a null parent yields null; the start port's parent must otherwise be a
            // block, or the cast throws.
            AtvLogicCustomFB block1 = (AtvLogicCustomFB)c1.startConnector.Parent;
            AtvLogicCustomFB block2 = (AtvLogicCustomFB)c2.startConnector.Parent;

            if (block1 == this)
            {
                posBlock1_1 = (block1.PinPoint.X - block1.PinPointOffset.Width) + c1.startConnector.PinPoint.X + c1.startConnector.Size.Width / 2f;
                posBlock1_2 = (block1.PinPoint.Y - block1.PinPointOffset.Height) + c1.startConnector.PinPoint.Y;
            }
            else if (c1.endConnector.Parent == this)
            {
                posBlock1_1 = (this.PinPoint.X - this.PinPointOffset.Width) + c1.endConnector.PinPoint.X + c1.endConnector.Size.Width / 2f;
                posBlock1_2 = (this.PinPoint.Y - this.PinPointOffset.Height) + c1.endConnector.PinPoint.Y;
            }

            if (block2 == this)
            {
                posBlock2_1 = (block2.PinPoint.X - block2.PinPointOffset.Width) + c2.startConnector.PinPoint.X + c2.startConnector.Size.Width / 2f;
                posBlock2_2 = (block2.PinPoint.Y - block2.PinPointOffset.Height) + c2.startConnector.PinPoint.Y;
            }
            else if (c2.endConnector.Parent == this)
            {
                posBlock2_1 = (this.PinPoint.X - this.PinPointOffset.Width) + c2.endConnector.PinPoint.X + c2.endConnector.Size.Width / 2f;
                posBlock2_2 = (this.PinPoint.Y - this.PinPointOffset.Height) + c2.endConnector.PinPoint.Y;
            }

            // Returns 0 only for identical positions, so links sharing one port compare equal.
            if (posBlock1_1 == posBlock2_1)
            {
                if (posBlock1_2 == posBlock2_2)
                {
                    return 0;
                }
                else if (posBlock1_2 < posBlock2_2)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (posBlock1_1 < posBlock2_1)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Re-routes every link attached to this block, working from both ends of the sorted list.
        /// Each step takes the end whose accumulated UpdateLink total is smaller, with ties going
        /// to the end side.
        /// </summary>
        public void RedrawLink()
        {
            // Only connectors of the current diagram that touch one of this block's ports are
            // included.
            NodeCollection myLinks = BlockLinkList();
            List<AtvLogicPolyLineConnector> linkIOList = new List<AtvLogicPolyLineConnector>(myLinks.Count);

            for (int i = 0; i < myLinks.Count; i++)
            {
                AtvLogicPolyLineConnector myLink = myLinks[i] as AtvLogicPolyLineConnector;

                if (myLink != null)
                {
                    linkIOList.Add(myLink);
                }
            }

            linkIOList.Sort((AtvLogicPolyLineConnector c1, AtvLogicPolyLineConnector c2) => this.CompareConnector(c1, c2));

            // heightFrom and heightTo add up the values returned by UpdateLink. indexFrom walks
            // forward and indexTo walks backward, each over the whole list.
            int heightFrom = 0;
            int heightTo = 0;
            int indexFrom = 0;
            int indexTo = linkIOList.Count - 1;
            // Runs while the side due to move still has links. An empty list skips the loop
            // entirely.
            while ((indexFrom < linkIOList.Count && heightFrom <= heightTo) || (indexTo >= 0 && heightTo < heightFrom))
            {
                // The start side moves when the end side is exhausted or its total is lower.
                // Before each update, every link is marked stale and the links already done on
                // that side are restored in order.
                if (indexTo < 0 || heightFrom < heightTo)
                {
                    for (int i = 0; i < linkIOList.Count; i++)
                    {
                        linkIOList[i].upToDate = false;
                    }

                    for (int i = 0; i < indexFrom; i++)
                    {
                        linkIOList[i].RestaureLink((int)AtvLogicPolyLineConnector.RestaureRefLink.from);
                    }

                    heightFrom = heightFrom + linkIOList[indexFrom].UpdateLink(linkIOList[indexFrom].startConnector, linkIOList[indexFrom].endConnector, (int)AtvLogicPolyLineConnector.RestaureRefLink.from);
                    indexFrom++;
                }
                else
                {
                    // End-side step, mirroring the start side: links beyond indexTo are restored
                    // from the last one backward before updating the next.
                    for (int i = 0; i < linkIOList.Count; i++)
                    {
                        linkIOList[i].upToDate = false;
                    }

                    for (int i = linkIOList.Count - 1; i > indexTo; i--)
                    {
                        linkIOList[i].RestaureLink((int)AtvLogicPolyLineConnector.RestaureRefLink.to);
                    }

                    heightTo = heightTo + linkIOList[indexTo].UpdateLink(linkIOList[indexTo].startConnector, linkIOList[indexTo].endConnector, (int)AtvLogicPolyLineConnector.RestaureRefLink.to);
                    indexTo--;
                }
            }

            // The side with the smaller total is applied to every link at the end; on a tie, or
            // for an empty list, the end side is used.
            if (heightFrom < heightTo)
            {
                for (int i = 0; i < linkIOList.Count; i++)
                {
                    linkIOList[i].RestaureLink((int)AtvLogicPolyLineConnector.RestaureRefLink.from);
                }
            }
            else
            {
                for (int i = linkIOList.Count - 1; i >= 0; i--)
                {
                    linkIOList[i].RestaureLink((int)AtvLogicPolyLineConnector.RestaureRefLink.to);
                }
            }

            // Final pass by the panel on links that leave the same port.
            GetPanel.CreateRoundOnLinksFromSamePort();
        }

        /// <summary>
        /// Scans every node of the current diagram and returns a new collection of the connectors
        /// attached to this block.
        /// </summary>
        public NodeCollection BlockLinkList()
        {
            var nodesList = GetPanel.CurrentDiagram.Model.Nodes;
            var resultList = new NodeCollection();
            foreach (var item in nodesList)
            {
                var polyLine = item as AtvLogicPolyLineConnector;
                if (polyLine != null && this.IsLinkisConnectedToBlock(polyLine))
                {
                    resultList.Add(polyLine);
                }
            }

            return resultList;
        }

        /// <summary>
        /// A connector counts as attached when its head or tail endpoint is among the connections
        /// of any input or output port's central port.
        /// </summary>
        internal bool IsLinkisConnectedToBlock(AtvLogicPolyLineConnector connector)
        {
            foreach (AtvLogicConnexionPoint item in this.Inputs)
            {
                if (item.CentralPort.Connections.Contains(connector.HeadEndPoint) || item.CentralPort.Connections.Contains(connector.TailEndPoint))
                {
                    return true;
                }
            }

            foreach (AtvLogicConnexionPoint item in this.Outputs)
            {
                if (item.CentralPort.Connections.Contains(connector.HeadEndPoint) || item.CentralPort.Connections.Contains(connector.TailEndPoint))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Hit test returning the port under a point given in diagram coordinates, or null.
        /// </summary>
        public AtvLogicConnexionPoint GetPortAtPoint(PointF pt)
        {
            NodeCollection points = this.Nodes;
            AtvLogicConnexionPoint result = null;

            PointF locatePt = pt;
            // Child nodes use coordinates relative to the group, so the point is shifted by the
            // group's origin.
            locatePt.X -= this.BoundingRectangle.X;
            locatePt.Y -= this.BoundingRectangle.Y;

            foreach (Node item in points)
            {
                // A child that contains the point but is not a port sets result back to null, and
                // the search goes on. Icon and frame children are therefore passed over.
                if (item.ContainsPoint(locatePt) && (result = item as AtvLogicConnexionPoint) != null)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when the current position is not allowed. That happens when PinPoint is
        /// outside the page margins, the enlarged bounds overlap another block, or the body crosses
        /// a connector that is not attached here. For user actions, the label-aware test is applied
        /// as well.
        /// </summary>
        public bool IsIntersecting(bool fromUserAction)
        {
            bool intersecting = true;
            var polyLineConnectorsLinkedToBlock = this.BlockLinkList();

            // Page limits measured on the block centre: the left keeps 5 page squares plus the
            // margin, and the right keeps 4. Any failing limit leaves intersecting true.
            if (this.PinPoint.X > settings.PageXMargin + 5f * settings.PageSquare + this.Size.Width / 2.0F)
            {
                if (this.PinPoint.X < GetPanel.CurrentDiagram.Model.DocumentSize.Width - settings.PageXMargin - (0.5F * this.Size.Width) - 4f * settings.PageSquare)
                {
                    if (this.PinPoint.Y > settings.PageYMargin + this.Size.Height / 2.0F)
                    {
                        if (this.PinPoint.Y < GetPanel.CurrentDiagram.Model.DocumentSize.Height - settings.PageYMargin - this.Size.Height / 2.0F)
                        {
                            intersecting = false;
                            // All nodes are checked without stopping early; any single hit sets
                            // the flag.
                            foreach (Node item in GetPanel.CurrentDiagram.Model.Nodes)
                            {
                                AtvLogicCustomFB block;
                                if ((block = item as AtvLogicCustomFB) != null)
                                {
                                    // Other blocks are told apart by Name, so a block sharing this
                                    // block's name is never counted. This block uses its enlarged
                                    // bounds, while the other block uses its plain bounds.
                                    if (!string.Equals(item.Name, this.Name) && this.EnlargedBoundingRect.IntersectsWith(block.BoundingRect))
                                    {
                                        intersecting = true;
                                    }
                                }
                                else
                                {
                                    AtvLogicPolyLineConnector polyLine;
                                    // Links attached to this block are excluded, since they
                                    // necessarily meet it.
                                    if ((polyLine = item as AtvLogicPolyLineConnector) != null && !polyLineConnectorsLinkedToBlock.Contains(item))
                                    {
                                        foreach (object seg in polyLine.LineSegments)
                                        {
                                            // Segment points are relative to the connector, so its
                                            // origin is added before testing against the block's
                                            // plain bounds.
                                            PointF ptKF = new PointF(((LineSegment)seg).Point1.X + item.BoundingRectangle.X, ((LineSegment)seg).Point1.Y + item.BoundingRectangle.Y);
                                            PointF ptKT = new PointF(((LineSegment)seg).Point2.X + item.BoundingRectangle.X, ((LineSegment)seg).Point2.Y + item.BoundingRectangle.Y);
                                            PointF[] IntersectionPoints;

                                            if (Syncfusion.Windows.Forms.Diagram.Geometry.GetLineIntersect(ptKF, ptKT, this.BoundingRect, out IntersectionPoints) != 0)
                                            {
                                                intersecting = true;
                                            }
                                        }
                                    }
                                }
                            }

                            // The label-aware test is run only when everything else passed.
                            if (!intersecting)
                            {
                                if (fromUserAction)
                                {
                                    intersecting = this.IsIntersectingBlockNumber();
                                }
                            }
                        }
                    }
                }
            }
            return intersecting;
        }

        /// <summary>
        /// Lighter overlap test: only other blocks are checked, with no page limits or connectors.
        /// It builds its own 25-unit widened rectangle from the current bounds, so it does not rely
        /// on where EnlargedBoundingRect was last placed.
        /// </summary>
        public bool IsIntersectingAtvCustomFB(bool fromUserAction)
        {
            bool intersecting = false;
            NodeCollection nodesList = GetPanel.CurrentDiagram.Model.Nodes;
            // The same widening as EnlargedBoundingRect, but recomputed around the present bounds.
            RectangleF rectBlockCourant = new RectangleF(this.BoundingRect.X - boundingRectLeftRightMargin, this.BoundingRect.Y, this.BoundingRect.Width + 2 * boundingRectLeftRightMargin, this.BoundingRect.Height);

            foreach (Node item in nodesList)
            {
                AtvLogicCustomFB block;
                if ((block = item as AtvLogicCustomFB) != null && !string.Equals(item.Name, this.Name))
                {
                    if (rectBlockCourant.IntersectsWith(block.BoundingRect))
                    {
                        intersecting = true;
                    }
                }
            }

            if (!intersecting)
            {
                if (fromUserAction)
                {
                    intersecting = this.IsIntersectingBlockNumber();
                }
            }
            return intersecting;
        }

        /// <summary>
        /// Finds the first diagram rectangle overlapping this block whose name starts with 'I'
        /// (case-sensitive). It writes that rectangle's pin point, moved right by half of one more
        /// than a port width, and returns true. Otherwise point is unchanged and false is returned.
        /// </summary>
        internal bool GetInputLocation(ref PointF point)
        {
            var nodesList = GetPanel.CurrentDiagram.Model.Nodes;

            foreach (Node item in nodesList)
            {
                // Reading Name[0] requires overlapping rectangle nodes to have a non-empty name.
                if ((item is Syncfusion.Windows.Forms.Diagram.Rectangle) && this.RefreshRect.IntersectsWith(item.RefreshRect) && item.Name[0] == 'I')
                {
                    point = item.PinPoint;
                    point.X = point.X + ((settings.Port_rect.Width + 1f) / 2f);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mirror of GetInputLocation for names starting with 'O', moving the point left by the
        /// same amount.
        /// </summary>
        internal bool GetOutputLocation(ref PointF point)
        {
            var nodesList = GetPanel.CurrentDiagram.Model.Nodes;

            foreach (Node item in nodesList)
            {
                if ((item is Syncfusion.Windows.Forms.Diagram.Rectangle) && this.RefreshRect.IntersectsWith(item.RefreshRect) && item.Name[0] == 'O')
                {
                    point = item.PinPoint;
                    point.X = point.X - ((settings.Port_rect.Width + 1f) / 2f);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the tooltip for a mouse position. A port shows its HmiName at the port's tooltip
        /// origin. Elsewhere on the block it shows block details at the bottom-right corner.
        /// Outside the block it returns false with Point.Empty and an empty string.
        /// </summary>
        public bool ActiveToolTip(PointF mousePosition, out Point tooltipPosition, out string comments)
        {
            bool result = false;
            tooltipPosition = Point.Empty;
            comments = String.Empty;

            // The port check comes first, so the port text wins over the block text.
            AtvLogicConnexionPoint port = this.GetPortAtPoint(mousePosition);
            if (port != null)
            {
                // Model coordinates are turned into view coordinates by subtracting the view
                // origin, truncated to int.
                tooltipPosition = port.ComputeToolTipOrigin(this.BoundingRectangle);
                tooltipPosition.X = tooltipPosition.X - (int)GetPanel.CurrentDiagram.Controller.View.Origin.X;
                tooltipPosition.Y = tooltipPosition.Y - (int)GetPanel.CurrentDiagram.Controller.View.Origin.Y;
                comments = port.HmiName;
                result = true;
            }
            else if (this.BoundingRectangle.Contains(mousePosition))
            {
                tooltipPosition = new Point((int)this.BoundingRectangle.Right, (int)this.BoundingRectangle.Bottom);
                tooltipPosition.X = tooltipPosition.X - (int)GetPanel.CurrentDiagram.Controller.View.Origin.X;
                tooltipPosition.Y = tooltipPosition.Y - (int)GetPanel.CurrentDiagram.Controller.View.Origin.Y;
                if (this.IsOutputFB == true || this.IsInputFB == true)
                {
                    var tooltipText = new StringBuilder();
                    // The terminal number comes from the vertical position: PinPoint.Y divided by
                    // twice FB_rect.Width, truncated. For example, with a width of 20, Y = 130
                    // gives 3, shown as I3 or O3.
                    var num = (int)(this.PinPoint.Y / (settings.FB_rect.Width * 2));
                    if (this.IsInputFB == true)
                    {
                        tooltipText = new StringBuilder(string.Format(CultureInfo.CurrentCulture, "{0} : I{1}{2}", Properties.Resources.Port, num, Environment.NewLine));
                    }
                    else
                    {
                        tooltipText = new StringBuilder(string.Format(CultureInfo.CurrentCulture, "{0} : O{1}{2}", Properties.Resources.Port, num, Environment.NewLine));
                    }

                    // Only a match after the first character counts as discrete, because IndexOf
                    // returns 0 for a match at the start and the test is > 0.
                    if (this.TypeHmiName.IndexOf(Properties.Resources.Discrete, StringComparison.InvariantCultureIgnoreCase) > 0)
                    {
                        tooltipText.AppendFormat(CultureInfo.CurrentCulture, "{0} : {1}{2}", Properties.Resources.DataType, Properties.Resources.Discrete, Environment.NewLine);
                    }
                    else
                    {
                        tooltipText.AppendFormat(CultureInfo.CurrentCulture, "{0} : {1}{2}", Properties.Resources.DataType, Properties.Resources.Analogic, Environment.NewLine);
                    }

                    // The virtual number is fetched for the kernel of the diagram currently shown.
                    int idKernel = GetPanel.GetDiagramKernelId(GetPanel.CurrentDiagram);
                    var valueVirtual = GetPanel.AtvLogic.GetVirtualPortValue(this.Name, idKernel);
                    tooltipText.AppendFormat(CultureInfo.CurrentCulture, "{0} : {1}", Properties.Resources.VirtualNumber, valueVirtual);

                    result = true;
                    comments = tooltipText.ToString();
                }
                else
                {
                    // Regular blocks show their translated name. The result is true only if the
                    // execution number is displayed, so otherwise this text is built but false is
                    // returned.
                    comments = blockTranslatedName + Environment.NewLine;
                    if (this.DisplayExecutionNumber)
                    {
                        comments += string.Format(CultureInfo.CurrentCulture, "{0}#{1}", Environment.NewLine, this.ExecutionNumber);
                        result = true;
                    }
                }

            }

            return result;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Pass-through that makes the base bounds readable and settable through this type.
        /// </summary>
        public new RectangleF BoundingRect
        {
            get { return base.BoundingRect; }
            set { base.BoundingRect = value; }
        }

        public string TypeHmiName { get; private set; }
        public string Comments { get; set; }

        public bool DisplayExecutionNumber { get; set; }

        public int ExecutionNumber { get; set; }

        /// <summary>
        /// Visibility is encoded in the label colour: shown means Block_number_color and hidden
        /// means Transparent. Without a label, the getter is false and the setter does nothing.
        /// </summary>
        public bool DisplayBlockNumber
        {
            get
            {
                return this.name != null && this.name.FontColorStyle.Color == settings.Block_number_color;
            }
            set
            {
                if (this.name != null)
                {
                    if (value == true)
                    {
                        this.name.FontColorStyle.Color = settings.Block_number_color;
                    }
                    else
                    {
                        this.name.FontColorStyle.Color = Color.Transparent;
                    }
                }
            }
        }

        /// <summary>
        /// Same colour-based visibility for the comment label.
        /// </summary>
        public bool DisplayComments
        {
            get
            {
                return this.comment != null && this.comment.FontColorStyle.Color == settings.Block_number_color;
            }
            set
            {
                if (this.comment != null)
                {
                    if (value == true)
                    {
                        this.comment.FontColorStyle.Color = settings.Block_number_color;
                    }
                    else
                    {
                        this.comment.FontColorStyle.Color = Color.Transparent;
                    }
                }
            }
        }

        public bool IsInputFB { get; private set; }

        public bool IsOutputFB { get; private set; }

        /// <summary>
        /// Hides the base PinPoint to record the first position. A set made through a base-typed
        /// reference bypasses this bookkeeping.
        /// </summary>
        public new PointF PinPoint
        {
            get
            {
                return base.PinPoint;
            }
            set
            {
                base.PinPoint = new PointF(value.X, value.Y);

                // (0,0) is treated as "not yet placed", so only the first placement is recorded
                // here; later commits go through ValidateNewPosition.
                if (lastPosition == PointF.Empty)
                {
                    lastPosition.X = this.PinPoint.X;
                    lastPosition.Y = this.PinPoint.Y;
                }
            }
        }

        /// <summary>
        /// Panel that owns the block. Diagram lookups, AtvLogic calls and display flags all go
        /// through it.
        /// </summary>
        public PanelSyncFusion GetPanel { get; private set; }

        #endregion

        #region Serialization Functions

        /// <summary>
        /// Writes only what the base group writes. On load, the deserializing constructor starts
        /// with empty port lists and execution number -1.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        #endregion Serialization Functions

        #region CompareTo functions

        /// <summary>
        /// Compares pin points on Y when the method is y, and on X for any other value, returning
        /// -1, 0 or 1.
        /// </summary>
        internal int CompareTo(AtvLogicCustomFB block2, AtvLogicBlockComparer.ComparisonType comparisonMethod)
        {
            if (comparisonMethod == AtvLogicBlockComparer.ComparisonType.y)
            {
                if (this.PinPoint.Y > block2.PinPoint.Y)
                {
                    return 1;
                }
                else if (this.PinPoint.Y == block2.PinPoint.Y)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (this.PinPoint.X > block2.PinPoint.X)
                {
                    return 1;
                }
                else if (this.PinPoint.X == block2.PinPoint.X)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Test the elements of the diagram and verify if this block is picked up by 
        /// other elements.
        /// </summary>
        /// <returns><c>true</c> this block is intersecting</returns>
        private bool IsIntersectingBlockNumber()
        {
            // Returns at the first hit. Each connector overwrites the flag with its own result,
            // and the outer loop stops as soon as it is true.
            bool intersecting = false;
            foreach (Node item in GetPanel.CurrentDiagram.Model.Nodes)
            {
                AtvLogicCustomFB block;
                if ((block = item as AtvLogicCustomFB) != null)
                {
                    if (!string.Equals(block.Name, this.Name))
                    {
                        // Both rectangles are grown by 12 upward and 7 to the right. This block
                        // starts from EnlargedBoundingRect, while the other block starts from its
                        // BoundingRectangle.
                        RectangleF enlargedRectBlockCourant = new RectangleF(this.EnlargedBoundingRect.X, this.EnlargedBoundingRect.Y - 12, this.EnlargedBoundingRect.Width + 7, this.EnlargedBoundingRect.Height + 12);
                        RectangleF enlargedRectOtherBlock = new RectangleF(block.BoundingRectangle.X, block.BoundingRectangle.Y - 12, block.BoundingRectangle.Width + 7, block.BoundingRectangle.Height + 12);
                        if (enlargedRectBlockCourant.IntersectsWith(enlargedRectOtherBlock))
                        {
                            intersecting = true;
                        }
                    }
                }
                else
                {
                    AtvLogicPolyLineConnector connecteur;
                    if ((connecteur = item as AtvLogicPolyLineConnector) != null)
                    {
                        // Against connectors, this block's plain bounds are grown the same way.
                        RectangleF enlargedRect = new RectangleF(this.BoundingRectangle.X, this.BoundingRectangle.Y - 12, this.BoundingRectangle.Width + 7, this.BoundingRectangle.Height + 12);

                        // Each pair of consecutive segments gives the stretch between their end
                        // points, converted to model coordinates.
                        for (int index = 0; index < connecteur.LineSegments.Count - 1; index++)
                        {
                            LineSegment seg = connecteur.LineSegments[index] as LineSegment;
                            LineSegment nextseg = connecteur.LineSegments[index + 1] as LineSegment;
                            if (seg != null && nextseg != null)
                            {
                                PointF ptF = connecteur.ConvertToModelCoordinates(seg.Point2);
                                PointF ptT = connecteur.ConvertToModelCoordinates(nextseg.Point2);

                                // Ensures the first point is not right of or below the second
                                // before the rectangle origin is taken.
                                if ((ptF.X > ptT.X) || (ptF.Y > ptT.Y))
                                {
                                    PointF tpt = ptF;
                                    ptF = ptT;
                                    ptT = tpt;
                                }

                                // The stretch is padded by one unit on each side so that
                                // horizontal or vertical runs still have area.
                                RectangleF rectLigne = new RectangleF(ptF.X - 1, ptF.Y - 1, Math.Abs(ptT.X - ptF.X) + 2, Math.Abs(ptT.Y - ptF.Y) + 2);
                                intersecting = rectLigne.IntersectsWith(enlargedRect);
                            }

                            if (intersecting == true)
                            {
                                break;
                            }
                        }

                        // For a single segment, the segment loop does nothing, so the rectangle
                        // spanned by the two ends is used. Its origin is the smaller X and the
                        // smaller Y of the two ends.
                        if (connecteur.LineSegments.Count == 1)
                        {
                            PointF tpt = PointF.Empty;
                            if (connecteur.HeadEndPoint.Location.X < connecteur.TailEndPoint.Location.X && connecteur.HeadEndPoint.Location.Y < connecteur.TailEndPoint.Location.Y)
                            {
                                tpt = connecteur.HeadEndPoint.Location;
                            }
                            else
                            {
                                tpt = new PointF(Math.Min(connecteur.HeadEndPoint.Location.X, connecteur.TailEndPoint.Location.X), Math.Min(connecteur.HeadEndPoint.Location.Y, connecteur.TailEndPoint.Location.Y));
                            }

                            RectangleF rectLigne = new RectangleF(tpt.X - 1, tpt.Y - 1, Math.Abs(connecteur.HeadEndPoint.Location.X - connecteur.TailEndPoint.Location.X) + 2, Math.Abs(connecteur.HeadEndPoint.Location.Y - connecteur.TailEndPoint.Location.Y) + 2);
                            intersecting = rectLigne.IntersectsWith(enlargedRect);
                        }
                    }
                }

                if (intersecting == true)
                {
                    break;
                }
            }
            return intersecting;
        }

        #endregion
    }
}
