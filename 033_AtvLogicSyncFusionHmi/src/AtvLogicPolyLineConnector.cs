/*
 * Routes and draws a link between a start connection point and an end connection point, each on a
 * function block in a Syncfusion diagram. UpdateLink calls TableUpdate, which rebuilds a grid over
 * the page and marks the edge columns, the reserved regions around blocks, the other routed links,
 * each block with its pin zones, and finally the two endpoints. UpdateLink then runs the grid's
 * Dijkstra search and turns the path into polyline points, which it may save under serial number 1
 * or 2, reports to the panel's AtvLogic object and applies to the shape. RestaureLink puts a saved
 * route back, and MoveSegment limits how a dragged segment may move against lines, blocks and
 * other links. Configure, ChangeLabel, ActivateLabel and HideLabel set line colour, width and the
 * value labels through ColorizeConnector and WriteLabel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using AtvLogicMain.Hmi;
using AtvLogicSyncFusionHmi.Properties;

using static AtvLogicSyncFusionHmi.ExtendedDiagramTable;

namespace AtvLogicSyncFusionHmi
{
    /// <summary>
    /// A polyline link whose shape comes from a grid path search; Initialize locks its end points
    /// and whole-link moves, leaving SetPoints and MoveSegment as the ways its shape changes here.
    /// </summary>
    internal class AtvLogicPolyLineConnector : PolyLineConnector
    {
        /// <summary>
        /// Pins this link joins; UpdateLink assigns both, MoveSegment and the label offset code
        /// read them, and UpdateConnector compares startConnector across links to tell links
        /// sharing a start pin from the others.
        /// </summary>
        public AtvLogicConnexionPoint startConnector;
        public AtvLogicConnexionPoint endConnector;
        /// <summary>
        /// Set to true on every return path of MoveSegment, including rejected moves; nothing in
        /// this class clears it.
        /// </summary>
        public bool segmentHasMoved;
        /// <summary>
        /// True when the shape matches a routing result; Initialize, UpdateLink and RestaureLink
        /// set it, and UpdateConnector draws another link into the grid only while that link has it
        /// set.
        /// </summary>
        public bool upToDate { get; set; }
        /// <summary>
        /// Picks line colour, width and label behaviour in ColorizeConnector and WriteLabel.
        /// </summary>
        public ConnexionType connexionType;

        /// <summary>
        /// Serial numbers of the two saved routes (UpdateLink saves, RestaureLink puts back).
        /// </summary>
        public enum RestaureRefLink
        {
            from = 1,
            to = 2
        }

        /// <summary>
        /// Routing grid, replaced by each TableUpdate; cells are indexed with a table Point's X as
        /// the row and its Y as the column.
        /// </summary>
        private ExtendedDiagramTable table;
        /// <summary>
        /// Label text; for Boolean links the exact strings TRUE and FALSE also choose the line
        /// colour.
        /// </summary>
        private string value = string.Empty;
        /// <summary>
        /// Copies of routes saved by UpdateLink under serial numbers 1 and 2; each stays null until
        /// a path is found under its number.
        /// </summary>
        private PointF[] pointsSave1;
        private PointF[] pointsSave2;
        private Color falseLinkColor;
        private Color trueLinkColor;
        /// <summary>
        /// Starts hidden, so a new Boolean link is black and a 16-bit link shows no labels until
        /// ActivateLabel is called.
        /// </summary>
        private bool labelHidden = true;

        // Constructors
        public AtvLogicPolyLineConnector(PointF[] pointFs):base(pointFs)
        {
            // Initialize runs first so Configure recolours using the reset label state; zero for
            // both colours selects the default colours.
            Initialize();
            Configure(ConnexionType.Undefined, 0, 0);
        }
        public AtvLogicPolyLineConnector(PointF[] pointFs, ConnexionType type) : base(pointFs)
        {
            Initialize();
            Configure(type, 0, 0);
        }

        // Public class members
        public void Configure(ConnexionType type, int booleanFalseLinkColor, int booleanTrueLinkColor)
        {
            LineStyle.EndCap = LineCap.Square;
            connexionType = type;
            // A zero colour argument means the default, red for FALSE and the green 0,149,48 for
            // TRUE; any other int is read as a packed 32-bit ARGB value, so its top byte sets
            // alpha.
            falseLinkColor = ((booleanFalseLinkColor == 0) ? Color.Red : Color.FromArgb(booleanFalseLinkColor));
            trueLinkColor = ((booleanTrueLinkColor == 0) ? Color.FromArgb(0, 149, 48) : Color.FromArgb(booleanTrueLinkColor));
            // Recolours at once so a change of type shows without waiting for a label update.
            ColorizeConnector();
        }

        
        /// <summary>
        /// Skips the rebuild when the text is unchanged, so repeated identical values don't clear
        /// and recreate the labels.
        /// </summary>
        public void ChangeLabel(string newLabel)
        {
            if (value != newLabel)
            {
                value = newLabel;
                WriteLabel();
            }
        }

        /// <summary>
        /// Shows the value: Boolean links switch to the TRUE or FALSE colour, 16-bit links get
        /// their two text labels.
        /// </summary>
        public void ActivateLabel()
        {
            labelHidden = false;
            WriteLabel();
        }

        /// <summary>
        /// Hides the value again: Boolean links fall back to black and WriteLabel clears any text
        /// labels.
        /// </summary>
        public void HideLabel()
        {
            labelHidden = true;
            WriteLabel();
        }

        /// <summary>
        /// Builds the grid for routing one link from startPoint to endPoint; unless both pins have
        /// AtvLogicCustomFB parents nothing is done and the previous table stays in the field.
        /// </summary>
        public void TableUpdate(AtvLogicConnexionPoint startPoint, AtvLogicConnexionPoint endPoint)
        {
            AtvLogicCustomFB connectEndParent;
            if ((connectEndParent = endPoint.Parent as AtvLogicCustomFB) != null)
            {
                AtvLogicCustomFB connectStartParent;
                if ((connectStartParent = startPoint.Parent as AtvLogicCustomFB) != null)
                {

                    #region Initializer contenant les dimensions en propriétés
                    // Cells are half a page square: with a document height of 1100, PageYMargin 50
                    // and PageSquare 20, a cell is 10 units and the table has (1100 - 100) / 10 =
                    // 100 rows; the int cast drops any partial cell.
                    int coef = 2;
                    float yMargin = connectEndParent.GetPanel.Settings.PageYMargin;
                    float xMargin = connectEndParent.GetPanel.Settings.PageXMargin;
                    float tableSquare = connectEndParent.GetPanel.Settings.PageSquare;
                    tableSquare /= coef;
                    int tableHeight = (int)((connectEndParent.GetPanel.CurrentDiagram.Model.DocumentSize.Height - 2 * yMargin) / tableSquare);
                    int tableWidth = (int)((connectEndParent.GetPanel.CurrentDiagram.Model.DocumentSize.Width - 2 * xMargin) / tableSquare);
                    // The table carries the margins and cell size so ConvertDiagramToTablePoint
                    // can map diagram coordinates onto these cells.
                    table = new ExtendedDiagramTable(tableHeight, tableWidth)
                    {
                        PageYMargin = yMargin,
                        PageXMargin = xMargin,
                        PageSquare = tableSquare
                    };
                    #endregion

                    #region Master loop
                    // Obtain nodes
                    NodeCollection tableOfNodes = connectEndParent.GetPanel.CurrentDiagram.Model.Nodes;
                    // Obtain a width and a height
                    int width = table.Width;
                    int height = table.Height;
                    #endregion

                    #region Body functions of the loop
                    // ORs FunctionBlockOK into the two outermost columns on each side of every
                    // row, keeping any flags already in those cells.
                    for (int i = 0; i < table.Height; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            table[i, j] |= (System.Convert.ToInt32(CellState.FunctionBlockOK));
                            table[i, table.Width - j - 1] |= (System.Convert.ToInt32(CellState.FunctionBlockOK));
                        }
                    }

                    // The settings-based regions around every function block of the start block's
                    // model are reserved before blocks and links are drawn into the grid.
                    Model nodeParent = connectStartParent.Parent as Model;
                    if (nodeParent != null)
                    {
                        foreach (var item in nodeParent.Nodes)
                        {
                            AtvLogicCustomFB functionBlock;
                            if ((functionBlock = item as AtvLogicCustomFB) != null)
                            {
                                UpdateBlockNumberRegion(functionBlock);
                            }
                        }
                    }

                    // Obtain absolute point of connection points
                    float connectStartPointX = (connectStartParent.PinPoint.X - connectStartParent.PinPointOffset.Width) + startPoint.PinPoint.X + startPoint.Size.Width / 2;
                    // A pin's diagram position is its block's origin (PinPoint minus
                    // PinPointOffset) plus the pin's own PinPoint; the start X is moved right by
                    // half the pin width and the end X left by half, placing both points on the
                    // pins' outer sides.
                    float connectStartPointY = (connectStartParent.PinPoint.Y - connectStartParent.PinPointOffset.Height) + startPoint.PinPoint.Y;
                    float connectEndPointX = (connectEndParent.PinPoint.X - connectEndParent.PinPointOffset.Width) + endPoint.PinPoint.X - endPoint.Size.Width / 2;
                    float connectEndPointY = (connectEndParent.PinPoint.Y - connectEndParent.PinPointOffset.Height) + endPoint.PinPoint.Y;
                    // Convert absolute points to table points
                    Point startPointTablePoint = table.ConvertDiagramToTablePoint(new PointF(connectStartPointX, connectStartPointY));
                    Point endPointTablePoint = table.ConvertDiagramToTablePoint(new PointF(connectEndPointX, connectEndPointY));
                    // ydeb and xdeb receive the start cell's row and column and yfin and xfin the
                    // end cell's; UpdateFunctionBlock reads ydeb and yfin to keep the routed
                    // link's own pin rows unreserved.
                    table.ydeb = startPointTablePoint.X;
                    table.xdeb = startPointTablePoint.Y;
                    table.yfin = endPointTablePoint.X;
                    table.xfin = endPointTablePoint.Y;

                    // Loop on nodes
                    foreach (Node node in tableOfNodes)
                    {
                        // Find connector
                        AtvLogicPolyLineConnector connector;
                        // Other links are drawn in so the new path avoids them; the node list
                        // isn't filtered, so if this link is among the nodes its current segments
                        // are drawn too.
                        if ((connector = node as AtvLogicPolyLineConnector) != null)
                        {
                            UpdateConnector(startPoint, node, connector);
                        }
                        // Find function block
                        AtvLogicCustomFB functionBlock;
                        if ((functionBlock = node as AtvLogicCustomFB) != null)
                        {
                            // Each block draws its body, pin columns and optional pin zones; coef
                            // is passed on as the step that widens those zones.
                            UpdateFunctionBlock(connectEndParent, connectStartParent, coef, functionBlock);
                        }
                    }
                    // Overwrites, rather than ORs, every cell in the end block's rows from just
                    // right of the block to the grid's right edge with FunctionBlockOK, replacing
                    // what earlier steps wrote there.
                    if (table.CellProtectFunctionBlockOutputToDiagramBorder)
                    {
                        // Protect the zone between the end block and the right border of the diagram
                        Point endBlockTopLeft = table.ConvertDiagramToTablePoint(new PointF(connectEndParent.BoundingRectangle.X, connectEndParent.BoundingRectangle.Y));
                        Point endBlockBottomRight = table.ConvertDiagramToTablePoint(new PointF(connectEndParent.BoundingRectangle.X + connectEndParent.BoundingRectangle.Width, connectEndParent.BoundingRectangle.Y + connectEndParent.BoundingRectangle.Height));
                        for (int row = endBlockTopLeft.X; row <= endBlockBottomRight.X; row++)
                        {
                            for (int column = endBlockBottomRight.Y + 1; column < tableWidth; column++)
                            {
                                table[row, column] = System.Convert.ToInt32(CellState.FunctionBlockOK);
                            }
                        }
                    }
                    // Write marks
                    table[table.ydeb, table.xdeb] = System.Convert.ToInt32(CellState.ConnectorStart);
                    // The endpoint marks are written last so no block or link mark, such as the
                    // FunctionBlockNOK put on an output pin cell by UpdateFunctionBlock, can
                    // replace them.
                    table[table.yfin, table.xfin] = System.Convert.ToInt32(CellState.ConnectorEnd);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Permet de determiner le chemin des liens
        /// </summary>
        /// <param name="startPoint">point de depart</param>
        /// <param name="endPoint">point d'arrivée</param>
        /// <param name="serialNumber">numero de l'utilisation</param>
        public int UpdateLink(AtvLogicConnexionPoint startPoint, AtvLogicConnexionPoint endPoint, int serialNumber)
        {
            // Stays 0 when either pin lacks an AtvLogicCustomFB parent; otherwise it is whatever
            // FindDijkstraPath returns.
            int result = 0;
            // The pins are stored before any check, so MoveSegment and the label code use them
            // even when routing is skipped.
            startConnector = startPoint;
            endConnector = endPoint;
            AtvLogicCustomFB connectStartParent;
            if ((connectStartParent = startPoint.Parent as AtvLogicCustomFB) != null)
            {
                AtvLogicCustomFB connectEndParent;
                if ((connectEndParent = endPoint.Parent as AtvLogicCustomFB) != null)
                {
                    // Calculate absolute points of connection points
                    float connectStartPointX = (connectStartParent.PinPoint.X - connectStartParent.PinPointOffset.Width) + startPoint.PinPoint.X + startPoint.Size.Width / 2;
                    float connectStartPointY = (connectStartParent.PinPoint.Y - connectStartParent.PinPointOffset.Height) + startPoint.PinPoint.Y;
                    float connectEndPointX = (connectEndParent.PinPoint.X - connectEndParent.PinPointOffset.Width) + endPoint.PinPoint.X - endPoint.Size.Width / 2;
                    float connectEndPointY = (connectEndParent.PinPoint.Y - connectEndParent.PinPointOffset.Height) + endPoint.PinPoint.Y;
                    PointF startPointAbsolute = new PointF(connectStartPointX, connectStartPointY);
                    PointF endPointAbsolute = new PointF(connectEndPointX, connectEndPointY);

                    // Must come before the search: TableUpdate replaces the table field that the
                    // calls below work on.
                    TableUpdate(startPoint, endPoint);

                    // Resets the search state on the fresh grid before searching.
                    table.InitDijkstraPath();
                    result = table.FindDijkstraPath();
                    var list = table.GetPath();
                    // An empty path leaves the current points and the saved routes untouched,
                    // though upToDate is still set below.
                    if (list.Count > 0)
                    {
                        // Set new points
                        PointF[] points = new PointF[list.Count];
                        foreach (var item in list)
                        {
                            // Each path item is added to the start pin's diagram position and
                            // written to the mirrored index, reversing the list order; with items
                            // a, b, c the points become c, b, a.
                            points[list.Count - list.IndexOf(item) - 1] = new PointF(item.X + connectStartPointX, item.Y + connectStartPointY);
                        }

                        // Save points
                        if (serialNumber == 1)
                        {
                            // Serial number 1 fills pointsSave1 and 2 fills pointsSave2, any other
                            // number saves nothing; elements are copied into a new array, so the
                            // saved route is not the array passed on below.
                            pointsSave1 = new PointF[points.Length];
                            for (int i = 0; i < points.Length; i++)
                            {
                                pointsSave1[i] = points[i];
                            }
                        }
                        else if (serialNumber == 2)
                        {
                            pointsSave2 = new PointF[points.Length];
                            for(int i =0; i < points.Length; i++)
                            {
                                pointsSave2[i] = points[i];
                            }
                        }
                        #region FONCTIONNALITE CORE / NoyauHMI
                        PanelSyncFusion panelSyncFusion = connectEndParent.GetPanel;
                        // Reports the route to the panel's AtvLogic object under this link's Name
                        // and the current workspace number before the shape itself changes.
                        panelSyncFusion.AtvLogic.UpdateLinkPoints(base.Name, (int)panelSyncFusion.CurrentWorkspace, points);
                        #endregion
                        this.SetPoints(points, false);
                    }
                    // Set even when no path was found, so other links' grids then include this
                    // link with its current shape.
                    upToDate = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Puts back a route saved by UpdateLink: 1 selects pointsSave1 and any other value
        /// pointsSave2, so that slot must already hold a route; the copy keeps the saved array
        /// reusable, and unlike UpdateLink nothing is reported to AtvLogic.
        /// </summary>
        public void RestaureLink(int serialNumber)
        {
            if (serialNumber == 1)
            {
                PointF[] points = new PointF[pointsSave1.Length];
                for (int i = 0; i < pointsSave1.Length; i++)
                {
                    points[i] = pointsSave1[i];
                }
                this.SetPoints(points, false);
            }
            else
            {
                PointF[] points = new PointF[pointsSave2.Length];
                for (int i = 0; i < pointsSave2.Length; i++)
                {
                    points[i] = pointsSave2[i];
                }
                this.SetPoints(points, false);

            }
            // Marks the restored shape as current so other links route around it again.
            upToDate = true;
        }


        // Protected class members
        protected override PointF[] MoveSegment(int lineSegmentIndex, SizeF szOffset)
        {
            // Returns the point array for moving segment lineSegmentIndex by szOffset; a rejected
            // move returns the base result for a zero offset, so the shape is unchanged.
            LineSegment lineSegmentAt = GetLineSegmentAt(lineSegmentIndex);
            PointF point = lineSegmentAt.Point1;
            PointF point2 = lineSegmentAt.Point2;
            // A segment with equal X ends is vertical and may only move sideways, one with equal Y
            // ends is horizontal and may only move up or down; a slanted one gets a zero offset.
            // E.g. dragging a vertical segment by (7, 4) becomes (7, 0).
            if (point.X == point2.X)
            {
                szOffset.Height = 0f;
            }
            else if (point.Y == point2.Y)
            {
                szOffset.Width = 0f;
            }
            else
            {
                szOffset = new SizeF(0f, 0f);
            }
            // Relies on startConnector having an AtvLogicCustomFB parent, as UpdateLink assigns
            // it.
            Diagram currentDiagram = ((AtvLogicCustomFB)startConnector.Parent).GetPanel.CurrentDiagram;
            // Trial shape: the move is computed into a throwaway connector whose segments are
            // tested before anything is applied.
            PolyLineConnector polyLineConnector = new PolyLineConnector(base.MoveSegment(lineSegmentIndex, szOffset));
            foreach (Node node in currentDiagram.Model.Nodes)
            {
                // Any crossing between a trial segment and a Line node's bounding rectangle
                // rejects the move.
                if (node is Line)
                {
                    foreach (LineSegment lineSegment in polyLineConnector.LineSegments)
                    {
                        // Segment points are local, so the bounding rectangle origins of both this
                        // link and the trial connector are added to them before the intersection
                        // test.
                        PointF point3 = new PointF(lineSegment.Point1.X + base.BoundingRectangle.X + polyLineConnector.BoundingRectangle.X, lineSegment.Point1.Y + base.BoundingRectangle.Y + polyLineConnector.BoundingRectangle.Y);
                        PointF point4 = new PointF(lineSegment.Point2.X + base.BoundingRectangle.X + polyLineConnector.BoundingRectangle.X, lineSegment.Point2.Y + base.BoundingRectangle.Y + polyLineConnector.BoundingRectangle.Y);
                        if (Geometry.GetLineIntersect(point3, point4, node.BoundingRectangle, out PointF[] points) != 0)
                        {
                            segmentHasMoved = true;
                            return base.MoveSegment(lineSegmentIndex, new SizeF(0f, 0f));
                        }
                    }
                    continue;
                }
                if (node is AtvLogicCustomFB)
                {
                    // The block rectangle is narrowed by 12 units on each side, so only crossings
                    // at least that far inside the left and right edges reject the move.
                    RectangleF rect = new RectangleF(node.BoundingRectangle.X + 12f, node.BoundingRectangle.Y, node.BoundingRectangle.Width - 24f, node.BoundingRectangle.Height);
                    foreach (LineSegment lineSegment2 in polyLineConnector.LineSegments)
                    {
                        PointF pt = new PointF(lineSegment2.Point1.X + base.BoundingRectangle.X + polyLineConnector.BoundingRectangle.X, lineSegment2.Point1.Y + base.BoundingRectangle.Y + polyLineConnector.BoundingRectangle.Y);
                        PointF pt2 = new PointF(lineSegment2.Point2.X + base.BoundingRectangle.X + polyLineConnector.BoundingRectangle.X, lineSegment2.Point2.Y + base.BoundingRectangle.Y + polyLineConnector.BoundingRectangle.Y);
                        if (Geometry.GetLineIntersect(pt, pt2, rect, out PointF[] points2) != 0)
                        {
                            segmentHasMoved = true;
                            return base.MoveSegment(lineSegmentIndex, new SizeF(0f, 0f));
                        }
                    }
                    continue;
                }
                AtvLogicPolyLineConnector connector;
                // Another routed link: a moved segment may not lie on top of one of its segments,
                // except that a link sharing this link's start pin makes the segment snap onto its
                // own.
                if ((connector = node as AtvLogicPolyLineConnector) != null && node != this)
                {
                    // Move the points of the connector when adding a stairs effect
                    if (szOffset.Height == 0)
                    {
                        // Height 0 means a sideways move, so the other link's odd-index segments
                        // (1, 3, ...) are compared with this segment's new X.
                        for (int i = 1; i < connector.LineSegments.Count; i += 2)
                        {
                            LineSegment segment = connector.LineSegments[i] as LineSegment;
                            if (segment != null)
                            {
                                int checkHorizontalPointsAreOnIndex = 0;
                                // Compares diagram X values: the other segment's X plus its link's
                                // origin against this segment's X plus this link's origin and the
                                // sideways offset, with a 5 unit tolerance.
                                if (System.Math.Abs((segment.Point1.X + node.BoundingRectangle.X) - (point.X + base.BoundingRectangle.X + szOffset.Width)) < 5f)
                                {
                                    // Brings the other segment's Y values into this link's local
                                    // frame.
                                    float offsetY = node.BoundingRectangle.Y - base.BoundingRectangle.Y - szOffset.Height;
                                    // Each of the four comparisons adds 1 when the other segment's
                                    // end has the greater Y and subtracts 1 otherwise; +4 or -4
                                    // means the Y ranges don't meet. E.g. other ends 10 and 20
                                    // against ours 0 and 30 give +1 -1 +1 -1 = 0, an overlap; ends
                                    // 40 and 50 give +4.
                                    if (segment.Point1.Y + offsetY > point.Y)
                                    {
                                        checkHorizontalPointsAreOnIndex++;
                                    }
                                    else
                                    {
                                        checkHorizontalPointsAreOnIndex--;
                                    }
                                    if (segment.Point1.Y + offsetY > point2.Y)
                                    {
                                        checkHorizontalPointsAreOnIndex++;
                                    }
                                    else
                                    {
                                        checkHorizontalPointsAreOnIndex--;
                                    }
                                    if (segment.Point2.Y + offsetY > point.Y)
                                    {
                                        checkHorizontalPointsAreOnIndex++;
                                    }
                                    else
                                    {
                                        checkHorizontalPointsAreOnIndex--;
                                    }
                                    if (segment.Point2.Y + offsetY > point2.Y)
                                    {
                                        checkHorizontalPointsAreOnIndex++;
                                    }
                                    else
                                    {
                                        checkHorizontalPointsAreOnIndex--;
                                    }
                                    // On overlap, a link sharing the start pin sets the offset to
                                    // the difference between the two segments' first X values and
                                    // the trial shape is rebuilt; overlap with any other link
                                    // rejects the move.
                                    if (Math.Abs(checkHorizontalPointsAreOnIndex) != 4)
                                    {
                                        if (connector.startConnector == startConnector)
                                        {
                                            szOffset.Width = (segment.Point1.X - point.X);
                                            polyLineConnector = new PolyLineConnector(base.MoveSegment(lineSegmentIndex, szOffset));
                                        }
                                        else
                                        {
                                            segmentHasMoved = true;
                                            return base.MoveSegment(lineSegmentIndex, new SizeF(0f, 0f));
                                        }
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        // An up or down move compares the other link's even-index segments (0, 2,
                        // ...) with this segment's new Y, using the same four-way count along X.
                        for (int j = 0; j < connector.LineSegments.Count; j += 2)
                        {
                            LineSegment segment2 = connector.LineSegments[j] as LineSegment;
                            if (segment2 != null)
                            {
                                int checkVerticalPointAreOnIndex = 0;
                                if (System.Math.Abs((segment2.Point1.Y + node.BoundingRectangle.Y) - (point.Y + base.BoundingRectangle.Y + szOffset.Height)) < 5f)
                                {
                                    // Brings the other segment's X values into this link's local
                                    // frame.
                                    float offsetX = node.BoundingRectangle.X - base.BoundingRectangle.X - szOffset.Width;
                                    if (segment2.Point1.X + offsetX > point.X)
                                    {
                                        checkVerticalPointAreOnIndex++;
                                    }
                                    else
                                    {
                                        checkVerticalPointAreOnIndex--;
                                    }
                                    if (segment2.Point1.X + offsetX > point2.X)
                                    {
                                        checkVerticalPointAreOnIndex++;
                                    }
                                    else
                                    {
                                        checkVerticalPointAreOnIndex--;
                                    }
                                    if (segment2.Point2.X + offsetX > point.X)
                                    {
                                        checkVerticalPointAreOnIndex++;
                                    }
                                    else
                                    {
                                        checkVerticalPointAreOnIndex--;
                                    }
                                    if (segment2.Point2.X + offsetX > point2.X)
                                    {
                                        checkVerticalPointAreOnIndex++;
                                    }
                                    else
                                    {
                                        checkVerticalPointAreOnIndex--;
                                    }
                                    // Same rule as the sideways case: snap onto a link sharing the
                                    // start pin, reject the move for any other link.
                                    if (Math.Abs(checkVerticalPointAreOnIndex) != 4)
                                    {
                                        if (connector.startConnector == startConnector)
                                        {
                                            // The difference is measured along Y, so it is written
                                            // into Height.
                                            szOffset.Height = segment2.Point1.Y - point.Y;
                                            polyLineConnector = new PolyLineConnector(base.MoveSegment(lineSegmentIndex, szOffset));
                                        }
                                        else
                                        {
                                            segmentHasMoved = true;
                                            return base.MoveSegment(lineSegmentIndex, new SizeF(0f, 0f));
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            // No obstacle rejected the move, so the base applies the offset, snapped above when a
            // sibling link was met.
            segmentHasMoved = true;
            return base.MoveSegment(lineSegmentIndex, szOffset);
        }


        // Private class members
        #region Private Class Members
        private void Initialize()
        {
            // Turns off bridges and the central port and forbids resizing, whole-link moves and
            // end point moves, so the link keeps the shape routing gives it; the link is also
            // marked as an obstacle.
            BridgeStyle = BridgeStyle.None;
            EnableCentralPort = false;
            LineBridgingEnabled = false;
            HeadDecorator.FillStyle.Color = Color.Black;
            HeadDecorator.Size = new SizeF(10f, 5f);
            EditStyle.AllowSelect = true;
            EditStyle.AllowChangeHeight = false;
            EditStyle.AllowChangeWidth = false;
            EditStyle.AllowMoveX = false;
            EditStyle.AllowMoveY = false;
            EditStyle.HidePinPoint = true;
            EditStyle.HideRotationHandle = true;
            TreatAsObstacle = true;
            // The head leaves toward the west and the tail toward the east.
            this.HeadingHead = CompassHeading.West;
            this.HeadingTail = CompassHeading.East;
            HeadEndPoint.AllowMoveX = false;
            HeadEndPoint.AllowMoveY = false;
            TailEndPoint.AllowMoveX = false;
            TailEndPoint.AllowMoveY = false;

            // Resets state to defaults; both constructors follow with Configure, which sets
            // connexionType again.
            upToDate = true;
            connexionType = ConnexionType.Undefined;
            value = string.Empty;
            labelHidden = true;
        }

        /// <summary>
        /// Draws one block into the grid: pin cells, its left and right pin columns, optional pin
        /// zones and borders, then the blocked body; echelle sets how fast the pin zones widen.
        /// </summary>
        private void UpdateFunctionBlock(AtvLogicCustomFB connectEndParent, AtvLogicCustomFB connectStartParent, int echelle, AtvLogicCustomFB functionBlock)
        {
            #region Prévision de réservation de zone pour les correspondances
            #region Déclaration
            // -1 means no pin seen yet; afterwards the start value holds the row of the first pin
            // iterated and the end value the row of the last.
            int startConnectorIn = -1;
            int endConnectorIn = -1;
            int startConnectorOut = -1;
            int endConnectorOut = -1;
            #endregion
            #region Pour les connecteurs input
            foreach (var input in functionBlock.Inputs)
            {
                // Take a position
                AtvLogicCustomFB pParent;
                if ((pParent = input.Parent as AtvLogicCustomFB) != null)
                {
                    float pPinPointX = (pParent.PinPoint.X - pParent.PinPointOffset.Width) + input.PinPoint.X + input.Size.Width / 2;
                    float pPinPointY = (pParent.PinPoint.Y - pParent.PinPointOffset.Height) + input.PinPoint.Y;

                    // Convert positions to table positions
                    Point p1 = table.ConvertDiagramToTablePoint(new PointF(pPinPointX, pPinPointY));

                    // Reserving cells for multi links outputs                    
                    table[p1.X, p1.Y - 1] = System.Convert.ToInt32(CellState.FunctionBlockNOK);
                    // Input pins block the cell one column to their left; the first input row read
                    // becomes startConnectorIn and each later one replaces endConnectorIn.
                    if (startConnectorIn <= -1)
                        startConnectorIn = p1.X;
                    endConnectorIn = p1.X;
                }
            }
            #endregion
            #region Pour les connecteurs output
            startConnectorOut = -1;
            endConnectorOut = -1;
            foreach (var output in functionBlock.Outputs)
            {
                // Take a position
                AtvLogicCustomFB pParent;
                if ((pParent = output.Parent as AtvLogicCustomFB) != null)
                {
                    float pPinPointX = (pParent.PinPoint.X - pParent.PinPointOffset.Width) + output.PinPoint.X + output.Size.Width / 2;
                    float pPinPointY = (pParent.PinPoint.Y - pParent.PinPointOffset.Height) + output.PinPoint.Y;

                    // Convert positions to table positions
                    Point p = table.ConvertDiagramToTablePoint(new PointF(pPinPointX, pPinPointY));

                    // Output pins block their own cell; TableUpdate later overwrites the routed
                    // link's start cell with the start mark.
                    table[p.X, p.Y] = System.Convert.ToInt32(CellState.FunctionBlockNOK);
                    if (startConnectorOut <= -1)
                        startConnectorOut = p.X;
                    endConnectorOut = p.X;
                }
            }
            #endregion
            // The block's corner cells; their Y values give the left and right pin columns used
            // below.
            Point functionBlockTopLeft = table.ConvertDiagramToTablePoint(new PointF(functionBlock.BoundingRectangle.X, functionBlock.BoundingRectangle.Y));
            Point functionBlockBottomRight = table.ConvertDiagramToTablePoint(new PointF(functionBlock.BoundingRectangle.X + functionBlock.BoundingRectangle.Width, functionBlock.BoundingRectangle.Y + functionBlock.BoundingRectangle.Height));
            #region Réservation des correspondances ( Ins, Outs, around )
            // Blocks the left column from the first to the last input row; with no inputs both
            // rows are -1, the loop runs once for k = -1 and the row guard skips it.
            for (int k = startConnectorIn; k <= endConnectorIn; k++)
            {
                if (k > 0 && k < table.Height)
                {
                    table[k, functionBlockTopLeft.Y] = System.Convert.ToInt32(CellState.FunctionBlockNOK);
                }
            }
            #region Pour le contournement , left part first
            // Reopens the cells just above and below the input run with FunctionBlockOK,
            // overwriting their contents; with no inputs the rows -2 and 0 both fail the > 0 test.
            if (startConnectorIn - 1 > 0 && startConnectorIn - 1 < table.Height)
            {
                table[startConnectorIn - 1, functionBlockTopLeft.Y] = System.Convert.ToInt32(CellState.FunctionBlockOK);
            }
            #endregion
            #region Pour le contournement , right part after
            if (endConnectorIn + 1 > 0 && endConnectorIn + 1 < table.Height)
            {
                table[endConnectorIn + 1, functionBlockTopLeft.Y] = System.Convert.ToInt32(CellState.FunctionBlockOK);
            }
            #endregion

            // Blocks the right column over the output rows, then the rows directly above and below
            // the first output row.
            for (int k = startConnectorOut; k <= endConnectorOut; k++)
            {
                if (k > 0 && k < table.Height)
                {
                    table[k, functionBlockBottomRight.Y] = System.Convert.ToInt32(CellState.FunctionBlockNOK);
                }
            }
            #region Pour le contournement , left part first
            if (startConnectorOut - 1 > 0 && startConnectorOut - 1 < table.Height)
            {
                table[startConnectorOut - 1, functionBlockBottomRight.Y] = System.Convert.ToInt32(CellState.FunctionBlockNOK);
            }
            #endregion
            #region Pour le contournement , right part after
            if (startConnectorOut + 1 > 0 && startConnectorOut + 1 < table.Height)
            {
                table[startConnectorOut + 1, functionBlockBottomRight.Y] = System.Convert.ToInt32(CellState.FunctionBlockNOK);
            }
            #endregion
            #endregion
            #endregion

            #region Protection de la zone de connectivité
            #region Associé
            // Reserves pin zones: rows are taken in pairs from both ends of the pin run inward,
            // each reaching (i + echelle) / echelle + 1 columns out from the pin column, so inner
            // pairs reach at least as far as outer ones.
            if (table.CellProtectConnectorArea)
            {
                if (startConnectorIn != -1)
                {
                    // On the end block, the row where the routed link arrives is excluded so its
                    // own approach stays open.
                    int pSource = -1;
                    if (functionBlock == connectEndParent)
                    {
                        pSource = table.yfin;
                    }

                    int count = 0;
                    // E.g. echelle 2 with inputs on rows 10 to 13: pass 0 reserves rows 10 and 13
                    // for (0 + 2) / 2 + 1 = 2 columns, pass 1 rows 11 and 12 for 3 / 2 + 1 = 2,
                    // then count + j is 4 and the loop ends. A skipped pSource row doesn't advance
                    // its counter, so i bounds the loop.
                    for (int j = 0, i = 0; (count + j) < (endConnectorIn - startConnectorIn + 1) && i < (endConnectorIn - startConnectorIn + 1); i++)
                    {
                        int cValue = 0x00010000;

                        if (startConnectorIn + count != pSource)
                        {
                            for (int z = 0; z < (i + echelle) / echelle + 1; z++)
                            {
                                // Limits                            
                                if (functionBlockTopLeft.Y - z <= 0)
                                {
                                    // Stops before column 0, so the zone never writes the first
                                    // column.
                                    break;
                                }
                                if (startConnectorIn + count < table.Height)
                                {
                                    // Precedence makes this (cell & ReservedZone) | 0x00010000:
                                    // bits outside ReservedZone are cleared and that bit is set.
                                    table[startConnectorIn + count, functionBlockTopLeft.Y - z] = table[startConnectorIn + count, functionBlockTopLeft.Y - z] & table.ReservedZone | cValue;
                                }
                            }
                            count++;
                        }
                        // The same reservation from the bottom of the run upward; j counts rows
                        // taken from that end.
                        if (endConnectorIn - j != pSource)
                        {
                            for (int z = 0; z < (i + echelle) / echelle + 1; z++)
                            {
                                // Limits                            
                                if (functionBlockTopLeft.Y - z <= 0)
                                {
                                    break;
                                }
                                if (endConnectorIn - j > 0)
                                {
                                    table[endConnectorIn - j, functionBlockTopLeft.Y - z] = table[endConnectorIn - j, functionBlockTopLeft.Y - z] & table.ReservedZone | cValue;
                                }
                            }
                            j++;
                        }
                    }
                }

                if (startConnectorOut != -1)
                {
                    int pSource = -1;
                    if (functionBlock == connectStartParent)
                    {
                        // On the start block, the routed link's departure row is left open.
                        pSource = table.ydeb;
                    }

                    int count = 0;

                    // Outputs get the mirror image: the zone grows right of the output column and
                    // stops at the table's right edge.
                    for (int j = 0, i = 0; (count + j) < (endConnectorOut - startConnectorOut + 1) && i < (endConnectorOut - startConnectorOut + 1); i++)
                    {
                        int cValue = 0x00010000;
                        if (startConnectorOut + count != pSource)
                        {
                            // Write platform only outside
                            for (int z = 0; z < (i + echelle) / echelle + 1; z++)
                            {
                                // Limits
                                if (functionBlockBottomRight.Y + z >= table.Width)
                                {
                                    break;
                                }
                                if (startConnectorOut + count < table.Height)
                                {
                                    table[startConnectorOut + count, functionBlockBottomRight.Y + z] = table[startConnectorOut + count, functionBlockBottomRight.Y + z] & table.ReservedZone | cValue;
                                }
                            }
                            count++;
                        }
                        if (endConnectorOut - j != pSource)
                        {
                            for (int z = 0; z < (i + echelle) / echelle + 1; z++)
                            {
                                // Limits
                                if (functionBlockBottomRight.Y + z >= table.Width)
                                {
                                    break;
                                }
                                if (endConnectorOut - j > 0)
                                {
                                    table[endConnectorOut - j, functionBlockBottomRight.Y + z] = table[endConnectorOut - j, functionBlockBottomRight.Y + z] & table.ReservedZone | cValue;
                                }
                            }
                            j++;
                        }
                    }
                }


            }
            #endregion
            #endregion

            #region Protection de la zone entourant les sorties
            // ORs FunctionBlockOK into the rows directly above and below the block across its full
            // width, keeping flags already there.
            if (table.CellProtectFunctionBlockBorders)
            {
                #region Protection des coins des sorties
                for (int j = functionBlockTopLeft.Y; j <= functionBlockBottomRight.Y; j++)
                {
                    if (j < table.Width)
                    {
                        table[functionBlockTopLeft.X - 1, j] |= System.Convert.ToInt32(CellState.FunctionBlockOK);
                        if (functionBlockBottomRight.X + 1 < table.Height)
                        {
                            table[functionBlockBottomRight.X + 1, j] |= System.Convert.ToInt32(CellState.FunctionBlockOK);
                        }
                    }
                }
                #endregion
            }
            #endregion
            #region Logic form, to treat on the following code
            // Write platform
            for (int i = functionBlockTopLeft.X; i <= functionBlockBottomRight.X; i++)
            {
                // Fills the body, rows top to bottom inclusive and columns strictly between the
                // pin columns, with FunctionBlockNOK; the pin columns keep the marks set above.
                for (int j = functionBlockTopLeft.Y + 1; j < functionBlockBottomRight.Y; j++)
                {
                    if (i < table.Height && j < table.Width)
                    {
                        table[i, j] = System.Convert.ToInt32(CellState.FunctionBlockNOK);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Draws another link's current segments into the grid; a link whose upToDate is false is
        /// skipped entirely.
        /// </summary>
        private void UpdateConnector(AtvLogicConnexionPoint startPoint, Node nodechecked, AtvLogicPolyLineConnector connector)
        {
            if (connector.upToDate)
            {
                foreach (LineSegment s in connector.LineSegments)
                {
                    // Segment points are local to that link, so its bounding rectangle origin is
                    // added before conversion.
                    Point p1 = table.ConvertDiagramToTablePoint(new PointF(s.Point1.X + nodechecked.BoundingRectangle.X, s.Point1.Y + nodechecked.BoundingRectangle.Y));
                    Point p2 = table.ConvertDiagramToTablePoint(new PointF(s.Point2.X + nodechecked.BoundingRectangle.X, s.Point2.Y + nodechecked.BoundingRectangle.Y));

                    // A vertical line
                    if (p1.X == p2.X)
                    {
                        // Both ends share a table row (Point X), so the run steps along columns
                        // from the smaller to the larger Y.
                        int min;
                        int max;
                        if (p1.Y < p2.Y)
                        {
                            min = p1.Y;
                            max = p2.Y;
                        }
                        else
                        {
                            min = p2.Y;
                            max = p1.Y;
                        }
                        Point p = new Point(p1.X, min);
                        // Each cell is checked for the segment
                        if (connector.startConnector != startPoint)
                        {
                            // Links not sharing this route's start pin also block both end cells
                            // of each run with FunctionBlockNOK.
                            table[p.X, p.Y] |= System.Convert.ToInt32(CellState.FunctionBlockNOK);
                        }
                        int i = min;
                        // Each step flags the cell left and the next cell: 32 and 128 for links
                        // sharing the start pin, 2 and 8 otherwise. E.g. another link on row 5
                        // from column 3 to 6 gives (5,3) 2, (5,4) 8 and 2, (5,5) 8 and 2, (5,6) 8,
                        // plus FunctionBlockNOK at both ends.
                        while (i < max && i < table.Width)
                        {
                            if (connector.startConnector == startPoint)
                            {
                                table[p.X, p.Y] |= 32;
                            }
                            else
                            {
                                table[p.X, p.Y] |= 2;
                            }
                            p = new Point(p1.X, ++i);
                            if (connector.startConnector == startPoint)
                            {
                                table[p.X, p.Y] |= 128;
                            }
                            else
                            {
                                table[p.X, p.Y] |= 8;
                            }
                        }
                        if (connector.startConnector != startPoint)
                        {
                            table[p.X, p.Y] |= System.Convert.ToInt32(CellState.FunctionBlockNOK);
                        }
                    }
                    // An horizontal line
                    else if (p1.Y == p2.Y)
                    {
                        // Both ends share a column, so the run steps along rows; the flag pairs
                        // are 64 and 16 for links sharing the start pin and 4 and 1 otherwise.
                        // Segments sharing neither row nor column are not drawn.
                        int min;
                        int max;
                        if (p1.X < p2.X)
                        {
                            min = p1.X;
                            max = p2.X;
                        }
                        else
                        {
                            min = p2.X;
                            max = p1.X;
                        }
                        Point p = new Point(min, p1.Y);
                        if (connector.startConnector != startPoint)
                        {
                            table[p.X, p.Y] |= System.Convert.ToInt32(CellState.FunctionBlockNOK);
                        }
                        int i = min;
                        while (i < max && i < table.Height)
                        {
                            if (connector.startConnector == startPoint)
                            {
                                table[p.X, p.Y] |= 64;
                            }
                            else
                            {
                                table[p.X, p.Y] |= 4;
                            }
                            p = new Point(++i, p1.Y);
                            if (connector.startConnector == startPoint)
                            {
                                table[p.X, p.Y] |= 16;
                            }
                            else
                            {
                                table[p.X, p.Y] |= 1;
                            }
                        }
                        if (connector.startConnector != startPoint)
                        {
                            table[p.X, p.Y] |= System.Convert.ToInt32(CellState.FunctionBlockNOK);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets colour and width from connexionType; only Boolean links depend on the label, taking
        /// the TRUE or FALSE colour when it is shown and the text matches exactly, and black
        /// otherwise, so a hidden TRUE link is black.
        /// </summary>
        private void ColorizeConnector()
        {
            switch (this.connexionType)
            {
                #region Binary form
                case ConnexionType.Boolean:
                    if ((!labelHidden) && string.Equals(value, "TRUE"))
                    {
                        this.LineStyle.LineColor = trueLinkColor;
                    }
                    else if ((!labelHidden) && string.Equals(value, "FALSE"))
                    {
                        this.LineStyle.LineColor = falseLinkColor;
                    }
                    else
                    {
                        this.LineStyle.LineColor = Color.Black;
                    }
                    this.LineStyle.LineWidth = 2;
                    break;
                #endregion
                #region Int form
                // 16-bit links use fixed wide colours; their value appears only as text labels.
                case ConnexionType.Signed16:
                    this.LineStyle.LineColor = Color.Blue;
                    this.LineStyle.LineWidth = 5;
                    break;
                #endregion
                #region Comment form
                case ConnexionType.Unsigned16:
                    this.LineStyle.LineColor = Color.Green;
                    this.LineStyle.LineWidth = 5;
                    break;
                #endregion
                #region Police gris
                // Undefined and any other type are drawn thin and gray.
                default:
                    this.LineStyle.LineColor = Color.Gray;
                    this.LineStyle.LineWidth = 2;
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Clears all labels on each call, so hiding or a type change removes old text.
        /// </summary>
        private void WriteLabel()
        {
            Labels.Clear();
            Color fontColor = Color.Black;
            // Half-transparent white background, alpha 127.
            Color backgroundColor = Color.FromArgb(127, 255, 255, 255);
            bool shouldBeWritten = false;

            switch (connexionType)
            {
                #region Binary form
                case ConnexionType.Boolean:
                    // Boolean values show through line colour alone, never as text.
                    ColorizeConnector();
                    break;
                #endregion
                case ConnexionType.Unsigned16:
                case ConnexionType.Signed16:
                    // 16-bit values get text only while shown; their colour stays as
                    // ColorizeConnector last set it.
                    if (!labelHidden)
                    {
                        shouldBeWritten = true;
                    }
                    break;
                default:
                    break;
            }

            if (shouldBeWritten)
            {
                Label leftLabel = new Label(this, value)
                {
                    Position = Position.Custom,
                    FontStyle =
                    {
                        Family = "Arial",
                        Size = 9,
                        Bold = true
                    },
                    FontColorStyle =
                    {
                        Color = fontColor
                    },
                    BackgroundStyle =
                    {
                        Color = backgroundColor
                    },
                };
                // One label is placed at the start pin and a clone of it at the end pin, so both
                // ends show the value.
                CalculateLabelOffsets(leftLabel, true);
                base.Labels.Add(leftLabel);

                Label rightLabel = (Label)leftLabel.Clone();
                CalculateLabelOffsets(rightLabel, false);
                base.Labels.Add(rightLabel);
            }
        }

        /// <summary>
        /// Offsets are relative to this link: its origin (PinPoint minus PinPointOffset) is
        /// subtracted from the pin's diagram position, and the start label moves right by half its
        /// width while the end label moves left. Reads startConnector and endConnector; a pin
        /// parent that isn't a Node leaves the offsets as they were.
        /// </summary>
        private void CalculateLabelOffsets(Label label, bool isStartConnector)
        {
            if (isStartConnector)
            {
                Node startConnectorNode = this.startConnector.Parent as Node;
                if (startConnectorNode != null)
                {
                    label.OffsetX = base.PinPointOffset.Width - base.PinPoint.X + startConnectorNode.PinPoint.X - startConnectorNode.PinPointOffset.Width + startConnector.PinPoint.X + endConnector.PinPointOffset.Width + label.Size.Width / 2;
                    label.OffsetY = base.PinPointOffset.Height - base.PinPoint.Y + startConnectorNode.PinPoint.Y - startConnectorNode.PinPointOffset.Height + startConnector.PinPoint.Y;
                }
            }
            else
            {
                Node endConnectorNode = this.endConnector.Parent as Node;
                if (endConnectorNode != null)
                {
                    label.OffsetX = base.PinPointOffset.Width - base.PinPoint.X + endConnectorNode.PinPoint.X - endConnectorNode.PinPointOffset.Width + endConnector.PinPoint.X - endConnector.PinPointOffset.Width - label.Size.Width / 2;
                    label.OffsetY = base.PinPointOffset.Height - base.PinPoint.Y + endConnectorNode.PinPoint.Y - endConnectorNode.PinPointOffset.Height + endConnector.PinPoint.Y;
                }
            }
        }

        /// <summary>
        /// Reserves the space the Offset_block_number and Port_rect settings describe around a
        /// block, so routed links pass around it.
        /// </summary>
        private void UpdateBlockNumberRegion(AtvLogicCustomFB customFunctionBlock)
        {
            Point blockNumberOffset = Settings.Default.Offset_block_number;
            // Margins around the block: X is |Offset_block_number.X + 17| and Y is
            // |Offset_block_number.Y| + 7; an offset of (-30, -12) gives 13 and 19.
            int awayFromTheFuncBlockX = Math.Abs(blockNumberOffset.X + 10 + 7);
            int awayFromTheFuncBlockY = Math.Abs(blockNumberOffset.Y) + 7;

            // Blocks flagged IsOutputFB get two regions left of the block, one near the top edge
            // and one from just below mid-height plus a port height down to the bottom; other
            // blocks get one region past the top-right corner.
            if (customFunctionBlock.IsOutputFB)
            {
                Point topLeftCorner = table.ConvertDiagramToTablePoint(new PointF(customFunctionBlock.BoundingRectangle.X - Settings.Default.Port_rect.Width - awayFromTheFuncBlockX, customFunctionBlock.BoundingRectangle.Y - awayFromTheFuncBlockY));
                Point bottomRightCorner = table.ConvertDiagramToTablePoint(new PointF(customFunctionBlock.BoundingRectangle.X, customFunctionBlock.BoundingRectangle.Y + 7));
                ProtectRegionFromLinks(topLeftCorner, bottomRightCorner);

                topLeftCorner = table.ConvertDiagramToTablePoint(new PointF(customFunctionBlock.BoundingRectangle.X - Settings.Default.Port_rect.Width - awayFromTheFuncBlockX, customFunctionBlock.BoundingRectangle.Y + customFunctionBlock.BoundingRectangle.Height / 2 + Settings.Default.Port_rect.Height));
                bottomRightCorner = table.ConvertDiagramToTablePoint(new PointF(customFunctionBlock.BoundingRectangle.X, customFunctionBlock.BoundingRectangle.Y + customFunctionBlock.BoundingRectangle.Height));
                ProtectRegionFromLinks(topLeftCorner, bottomRightCorner);
            }
            else
            {
                Point topLeftCorner = table.ConvertDiagramToTablePoint(new PointF(customFunctionBlock.BoundingRectangle.X + customFunctionBlock.BoundingRectangle.Width - Settings.Default.Port_rect.Width, customFunctionBlock.BoundingRectangle.Y - awayFromTheFuncBlockY));
                Point bottomRightCorner = table.ConvertDiagramToTablePoint(new PointF(customFunctionBlock.BoundingRectangle.X + customFunctionBlock.BoundingRectangle.Width + awayFromTheFuncBlockX, customFunctionBlock.BoundingRectangle.Y + 7));
                ProtectRegionFromLinks(topLeftCorner, bottomRightCorner);
            }
        }

        /// <summary>
        /// ORs FunctionBlockNOK into rows topLeft.X to bottomRight.X inclusive and columns strictly
        /// between topLeft.Y and bottomRight.Y, so the edge columns stay free; corners one column
        /// apart or closer write nothing.
        /// </summary>
        private void ProtectRegionFromLinks(Point topLeft, Point bottomRight)
        {
            int value = System.Convert.ToInt32(CellState.FunctionBlockNOK);
            for (int i = topLeft.X; i <= bottomRight.X; i++)
            {
                for (int j = topLeft.Y + 1; j < bottomRight.Y; j++)
                {
                    table[i, j] = table[i, j] | value;
                }
            }
        }
        #endregion Private class members
    }
}
