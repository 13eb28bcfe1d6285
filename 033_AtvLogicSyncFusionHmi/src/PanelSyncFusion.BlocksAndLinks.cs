/*
 * Keeps the Syncfusion diagram in step with the atvLogic kernel for function blocks and links.
 * Blocks are created in the kernel first, then inserted, snapped and checked in the view, and
 * finally recorded at their snapped pin point. Links are rebuilt as polyline connectors between
 * named connection points. Resizing, copy, delete, paste and select-all act on the current
 * diagram's selection and send each change to atvLogic with the workspace id from
 * GetDiagramKernelId. Paste takes two steps: PreProcessPaste builds and moves a preview rectangle,
 * and ProcessPaste uses it up. Deletes and pastes end with CreateRoundOnLinksFromSamePort, which
 * redraws junction circles where links from one port branch apart.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using AtvLogicSyncFusionHmi.Properties;
using AtvLogicMain.Hmi;
using GUILibraryInterfaces.FunctionalPanel;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;

namespace AtvLogicSyncFusionHmi
{
  /// <summary>
  /// This class implements IHmiKernelFMK interface. It provides the map editor.
  /// </summary>
  public partial class PanelSyncFusion : FunctionalPanel, IHmiKernelFmk
  {
    /// <summary>
    /// Adds a block of type TypeName at pos unless the type name starts with the input or output
    /// prefix from settings; those two kinds do nothing here. The kernel is asked first
    /// (TryAddFunctionBlock) for the block's parameters and name. The view node is then inserted
    /// and snapped, and is either dropped if it overlaps or committed to the kernel at its snapped
    /// pin point.
    /// </summary>
    private void CreateNewAtvLogicCustomFB(PointF pos, string TypeName, int workspaceId)
    {
      if (!TypeName.StartsWith(settings.InputFBStartName) && !TypeName.StartsWith(settings.OutputTypeStartName))
      {
        HmiFunctionBlockParameters FBBase = atvLogic.TryAddFunctionBlock(pos, TypeName, workspaceId);
        AtvLogicCustomFB fb = new AtvLogicCustomFB(FBBase, this);
        // The flag is cleared only for the InsertNode call and set again straight after it.
        bEnableRemoveNode = false;
        InsertNode(CurrentDiagram, fb, pos);
        bEnableRemoveNode = true;
        fb.SnapToGrid();
        // An overlapping block is removed from the model only if it is actually a child
        // (GetChildIndex returns -1 otherwise), and the final AddFunctionBlock call is skipped.
        if (fb.IsIntersecting(true))
        {
          if (CurrentDiagram.Model.GetChildIndex(fb) != -1)
          {
            CurrentDiagram.Model.RemoveChild(fb);
          }
        }
        else
        {
          fb.ValidateNewPosition();
          // The node is looked up again by name so that AddFunctionBlock receives the pin point
          // left after snapping and validation, together with the name the kernel chose in
          // FBBase.FBName.
          Node child = CurrentDiagram.Model.GetChildByName(fb.Name);
          if (child != null)
          {
            atvLogic.AddFunctionBlock(child.PinPoint, TypeName, FBBase.FBName, workspaceId);
          }
        }
      }
    }

    /// <summary>
    /// Tests whether a link could be drawn, without adding anything to the diagram. Both blocks
    /// must exist by name, both ports must resolve to connection points, and a throwaway two-point
    /// connector must be accepted by each central port. Any missing piece gives false, and the test
    /// connector is never appended to the model.
    /// </summary>
    private static bool TryCreateNewAtvLink(HmiFBLink link, Diagram diagram)
    {
      // result starts true and each failed check only sets it false, so the single return at the
      // end reports whether every check passed.
      bool    result = true;
      AtvLogicConnexionPoint ConnexionPointOrigin = null;
      AtvLogicConnexionPoint ConnexionPointDestination = null;

      if (null == diagram)
      {
        result = false;
      }
      else if (null == link)
      {
        result = false;
      }
      else
      {
        Node FBOrigine = null;
        Node FBDestination = null;
        if (!String.IsNullOrEmpty(link.FBOriginName))
        {
          FBOrigine = diagram.Model.GetChildByName(link.FBOriginName);
        }
        if (!String.IsNullOrEmpty(link.FBDestinationName))
        {
          FBDestination = diagram.Model.GetChildByName(link.FBDestinationName);
        }
        if ((null == FBOrigine) || (null == FBDestination))
        {
          result = false;
        }
        else
        {
          if (!String.IsNullOrEmpty(link.FBOriginPort))
          {
            // Nodes found by block name are expected to be AtvLogicCustomFB; the direct cast
            // throws for any other node type.
            ConnexionPointOrigin = ((AtvLogicCustomFB)FBOrigine).GetConnexionPoint(link.FBOriginPort);
          }
          if (!String.IsNullOrEmpty(link.FBOriginPort))
          {
            ConnexionPointDestination = ((AtvLogicCustomFB)FBDestination).GetConnexionPoint(link.FBDestinationPort);
          }
          if ((null == ConnexionPointOrigin) || (null == ConnexionPointDestination))
          {
            result = false;
          }
          else
          {
            AtvLogicPolyLineConnector anewConnector = new AtvLogicPolyLineConnector(new PointF[2]);
            // The tail is offered to the origin port and the head to the destination port; if
            // either TryConnect returns false, the link is reported as not creatable.
            if ((!ConnexionPointOrigin.CentralPort.TryConnect(anewConnector.TailEndPoint))
            ||  (!ConnexionPointDestination.CentralPort.TryConnect(anewConnector.HeadEndPoint)))
            {
              result = false;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Builds the real connector for a kernel link and adds it to the diagram. When called off the
    /// UI thread, the call is passed to Invoke with delegateCreateNewAtvLink, which waits, so the
    /// link exists once the caller's call returns.
    /// </summary>
    private void CreateNewAtvLink(HmiFBLink link, Diagram diagram)
    {
	  if (InvokeRequired)
	  {
        Invoke(delegateCreateNewAtvLink, new Object[] { link, diagram });
	    return;
	  }

      Node FBOrigine = diagram.Model.GetChildByName(link.FBOriginName);
      Node FBDestination = diagram.Model.GetChildByName(link.FBDestinationName);
      // If either block cannot be found by name, nothing is created and no error is raised.
      if (null != FBOrigine && null != FBDestination)
      {
        AtvLogicConnexionPoint ConnexionPointOrigin = ((AtvLogicCustomFB)FBOrigine).GetConnexionPoint(link.FBOriginPort);
        AtvLogicConnexionPoint ConnexionPointDestination = ((AtvLogicCustomFB)FBDestination).GetConnexionPoint(link.FBDestinationPort);
        try
        {
          // The stored route is copied to an array. An empty route makes a fresh two-point
          // connector whose path UpdateLink computes. A stored route is used as it is, typed by
          // the destination point, with both end connection points recorded on the connector.
          PointF[] copiedPoints = new PointF[link.PointsList.Count];
          link.PointsList.CopyTo(copiedPoints, 0);

          AtvLogicPolyLineConnector anewConnector;
		  if (copiedPoints.Length == 0)
		  {
            anewConnector = new AtvLogicPolyLineConnector(new PointF[2]);
		    anewConnector.UpdateLink(ConnexionPointOrigin, ConnexionPointDestination, -1);
		  }
		  else
		  {
            anewConnector = new AtvLogicPolyLineConnector(copiedPoints, ConnexionPointDestination.Type);
            anewConnector.startConnector = ConnexionPointOrigin;
            anewConnector.endConnector = ConnexionPointDestination;
		  }

          // Unlike TryCreateNewAtvLink, Connect is used here, attaching the tail to the origin
          // port and the head to the destination port.
          ConnexionPointOrigin.CentralPort.Connect(anewConnector.TailEndPoint);
          ConnexionPointDestination.CentralPort.Connect(anewConnector.HeadEndPoint);

          // The connector takes the kernel link id as its name; ProcessDelete later passes this
          // name to RemoveLink.
          anewConnector.Name = link.LinkId;
          // The origin point's type sets the colouring unless it is Undefined, in which case the
          // destination's type is used; both cases use the kernel's false and true link colours.
          if (ConnexionPointOrigin.Type != ConnexionType.Undefined)
          {
            anewConnector.Configure(ConnexionPointOrigin.Type, atvLogic.BooleanFalseLinkArgbColor, atvLogic.BooleanTrueLinkArgbColor);
          }
          else
          {
            anewConnector.Configure(ConnexionPointDestination.Type, atvLogic.BooleanFalseLinkArgbColor, atvLogic.BooleanTrueLinkArgbColor);
          }
          diagram.Model.AppendChild(anewConnector);

          // In monitoring and simulation modes the connector is made non-editable after it has
          // been added to the model.
          if (hmiMode == HmiMode.Monitoring || hmiMode == HmiMode.Simulation)
          {
            anewConnector.EditStyle.Enabled = false;
          }
        }
        catch (NullReferenceException)
        {
        }
      }
    }

    /// <summary>
    /// Applies a drag of the right or bottom resize line to the page size. A drag shorter than one
    /// step of settings.IncDecDiagSize moves the line back to xlineresize or ylineresize and leaves
    /// the page unchanged. A longer drag changes the page by the drag distance cut down to whole
    /// steps, clamped to a minimum size. Output blocks then follow the right edge, and the new size
    /// is sent to the kernel.
    /// </summary>
    private void CheckResizeOperation()
    {
      float diffleft = 0.0f;
      float difftop = 0.0f;
      bool refresh = false;
      CurrentDiagram.BeginUpdate();
      foreach (Node node in CurrentDiagram.Controller.SelectionList)
      {
        if (String.Equals(node.Name, settings.Deco_line_resize_right))
        {
          float diff = (xlineresize - node.PinPoint.X);
          // C# remainder keeps the sign of diff. With a step of 10, a line dragged 25 to the right
          // gives diff = -25, -25 % 10 = -5 and diffleft = 20, so the page widens by 20. A drag of
          // 7 gives diffleft = 0, and the line is moved back by diff.
          diffleft = (diff % settings.IncDecDiagSize.Width) - diff;
          if (diffleft == 0.0f)
            node.Translate(diff, 0.0f);
        }
        if (String.Equals(node.Name, settings.Deco_line_resize_down))
        {
          float diff = (ylineresize - node.PinPoint.Y);
          difftop = (diff % settings.IncDecDiagSize.Height) - diff;
          if (difftop == 0.0f)
            node.Translate(0.0f, diff);
        }
      }
      if ((diffleft != 0.0f) || (difftop != 0.0f))
      {
        if (diffleft != 0.0f)
        {
          bool performTranslate = true;
          PageSize newSize = CurrentDiagram.Model.DocumentSize;
          // The width never goes below 600: a width of 650 with diffleft -100 turns diffleft into
          // -50.
          if ((newSize.Width + diffleft) < 600.0f)
            diffleft = 600.0f - newSize.Width;
          newSize.SetSize(newSize.Width + diffleft, newSize.Height, newSize.HeightMeasureUnit);
          SetDecoration(CurrentDiagram);
          // On shrinking, if any ordinary block (neither input nor output) now intersects, the
          // width change is undone by subtracting diffleft, and output blocks are not moved.
          if (diffleft < 0.0f)
          {
            foreach (Node fbNode in CurrentDiagram.Model.Nodes)
            {
              AtvLogicCustomFB fB;
              if (((fB = fbNode as AtvLogicCustomFB) != null) && (!fB.IsOutputFB) && (!fB.IsInputFB))
              {
                if (fB.IsIntersecting(true))
                {
                  newSize = CurrentDiagram.Model.DocumentSize;
                  newSize.SetSize(newSize.Width - diffleft, newSize.Height, newSize.HeightMeasureUnit);
                  SetDecoration(CurrentDiagram);
                  performTranslate = false;
                  break;
                }
              }
            }
          }
          // Connectors reaching within four page squares of the new right edge are marked not up
          // to date, and output blocks are shifted by diffleft so they follow the edge.
          if (performTranslate)
          {
            foreach (Node node in CurrentDiagram.Model.Nodes)
            {
              AtvLogicPolyLineConnector aplc;
              AtvLogicCustomFB fB;
              if ((aplc = node as AtvLogicPolyLineConnector) != null)
              {
                if (node.BoundingRectangle.Right > CurrentDiagram.Model.DocumentSize.Width - 4 * settings.PageSquare)
                {
                  aplc.upToDate = false;
                }
              }
              else
              {
                if (((fB = node as AtvLogicCustomFB) != null) && (fB.IsOutputFB))
                {
                  node.Translate(diffleft, 0.0f);
                }
              }
            }
            // A second pass, run after every shift, makes output blocks redraw their links and
            // brings both output and input blocks to the front.
            foreach (Node node in CurrentDiagram.Model.Nodes)
            {
              AtvLogicCustomFB fB;
              if ((fB = node as AtvLogicCustomFB) != null)
              {
                if (fB.IsOutputFB)
                {
                  fB.RedrawLink();
                  CurrentDiagram.Model.BringToFront(node);
                }
                else if (fB.IsInputFB)
                {
                  CurrentDiagram.Model.BringToFront(node);
                }
              }
            }
            refresh = true;
          }
        }
        if (difftop != 0.0f)
        {
          PageSize newSize = CurrentDiagram.Model.DocumentSize;
          float WidthSize;
          // The minimum height is (2 × the larger of numberOfOutputs and numberOfInputs + 4) block
          // widths. With 3 outputs, 2 inputs and an FB_rect width of 20, that is (6 + 4) × 20 =
          // 200.
          if (numberOfOutputs > numberOfInputs)
          {
            WidthSize = ((numberOfOutputs * 2) + 4) * settings.FB_rect.Width;
          }
          else
          {
            WidthSize = ((numberOfInputs * 2) + 4) * settings.FB_rect.Width;
          }
          if ((newSize.Height + difftop) < WidthSize)
            difftop = WidthSize - newSize.Height;
          newSize.SetSize(newSize.Width, newSize.Height + difftop, newSize.HeightMeasureUnit);
          SetDecoration(CurrentDiagram);
          // A height shrink that makes an ordinary block intersect is undone in the same way as
          // for the width.
          if (difftop < 0.0f)
          {
            foreach (Node fbNode in CurrentDiagram.Model.Nodes)
            {
              AtvLogicCustomFB fB;
              if (((fB = fbNode as AtvLogicCustomFB) != null) && (!fB.IsOutputFB) && (!fB.IsInputFB))
              {
                if (fB.IsIntersecting(true))
                {
                  newSize = CurrentDiagram.Model.DocumentSize;
                  newSize.SetSize(newSize.Width, newSize.Height - difftop, newSize.HeightMeasureUnit);
                  SetDecoration(CurrentDiagram);
                  break;
                }
              }
            }
          }
          foreach (Node fbNode in CurrentDiagram.Model.Nodes)
          {
            AtvLogicCustomFB fB;
            if ((fB = fbNode as AtvLogicCustomFB) != null)
            {
              if (fB.IsOutputFB || fB.IsInputFB)
              {
                CurrentDiagram.Model.BringToFront(fbNode);
              }
            }
          }
        }
        {
          // This block runs whenever either dimension changed, bringing input and output blocks to
          // the front once more after both adjustments.
          foreach (Node fbNode in CurrentDiagram.Model.Nodes)
          {
            AtvLogicCustomFB fB;
            if ((fB = fbNode as AtvLogicCustomFB) != null)
            {
              if (fB.IsOutputFB || fB.IsInputFB)
              {
                CurrentDiagram.Model.BringToFront(fbNode);
              }
            }
          }
        }
        // The kernel receives the final document size for this diagram's workspace, with any
        // undone shrink already reverted.
        atvLogic.ChangeWorkspaceSize(
          new SizeF(
            CurrentDiagram.Model.DocumentSize.Width,
            CurrentDiagram.Model.DocumentSize.Height),
          GetDiagramKernelId(CurrentDiagram));
        refresh = true;
      }
      if (refresh)
      {
        // The zoom control's bounds are set to its own viewport bounds, truncated to whole
        // numbers.
        ZoomControl.SetBounds((int)(this.ZoomControl.ViewportBounds.X), 
          (int)(this.ZoomControl.ViewportBounds.Y),
          (int)(this.ZoomControl.ViewportBounds.Width),
          (int)(this.ZoomControl.ViewportBounds.Height));
      }
      // Closes the BeginUpdate from the top of the method; the method has no early return, so
      // every path reaches this call.
      CurrentDiagram.EndUpdate();
    }

    /// <summary>
    /// Collects the names of the selected function blocks, leaving connectors and other nodes out,
    /// and hands them to the kernel's CopyElements for this diagram's workspace.
    /// </summary>
    private void ProcessCopy(Diagram diagram)
    {
      Collection<String> names = new Collection<String>();
      foreach (Node node in diagram.Controller.SelectionList)
      {
        if (node is AtvLogicCustomFB)
        {
          names.Add(node.Name);
        }
      }
      atvLogic.CopyElements(names, GetDiagramKernelId(diagram));
    }

    /// <summary>
    /// Removes selected blocks and connectors from both the kernel and the view, between
    /// StartMultipleActions and StopMultipleActions. The selection is first split into two lists,
    /// so no removal happens while SelectionList is being enumerated. Blocks are removed before
    /// connectors, and each view removal is skipped if the node is no longer a child of the model.
    /// </summary>
    private void ProcessDelete(Diagram diagram)
    {
      atvLogic.StartMultipleActions();
      List<AtvLogicCustomFB> AtvFBToRemoveList = new List<AtvLogicCustomFB>(diagram.Controller.SelectionList.Count);
      List<AtvLogicPolyLineConnector> AtvLinkToRemoveList = new List<AtvLogicPolyLineConnector>(diagram.Controller.SelectionList.Count);
      Collection<Node> TempList = new Collection<Node>();
      int workspaceId;
      foreach (Node node in diagram.Controller.SelectionList)
      {
        AtvLogicCustomFB anAtvFB;
        if((anAtvFB = node as AtvLogicCustomFB) != null)  
        {
          TempList.Add(node);
          AtvFBToRemoveList.Add(anAtvFB);
        }
        else
        {
          AtvLogicPolyLineConnector anAtvLink;
          if ((anAtvLink = node as AtvLogicPolyLineConnector) != null)
          {
            AtvLinkToRemoveList.Add(anAtvLink);
          }
        }
      }
      workspaceId = GetDiagramKernelId(diagram);
      foreach (AtvLogicCustomFB anAtvFB in AtvFBToRemoveList)
      {
        AtvLogic.RemoveFunctionBlock(anAtvFB.Name, workspaceId);
        if (diagram.Model.GetChildIndex(anAtvFB) != -1)
        {
          diagram.Model.RemoveChild(anAtvFB);
        }
      }
      foreach (AtvLogicPolyLineConnector anAtvLink in AtvLinkToRemoveList)
      {
        AtvLogic.RemoveLink(anAtvLink.Name, workspaceId);
        if (diagram.Model.GetChildIndex(anAtvLink) != -1)
        {
          diagram.Model.RemoveChild(anAtvLink);
        }
      }
      // Junction circles are rebuilt after the removals, still before StopMultipleActions.
      CreateRoundOnLinksFromSamePort();
      atvLogic.StopMultipleActions();
    }

    /// <summary>
    /// Second step of paste: if a preview rectangle exists, it is removed, and the offset from
    /// prePastePinPoint to its final pin point, plus 11.5 on X, goes to PasteElements. A rectangle
    /// at (300, 200) with prePastePinPoint (120, 80) gives a delta of (191.5, 120).
    /// </summary>
    private void ProcessPaste()
    {
      if (null != rectPaste)
      {
        CurrentDiagram.Model.RemoveChild(rectPaste);
        PointF posDelta = new PointF((rectPaste.PinPoint.X - prePastePinPoint.X + 11.5f), 
          (rectPaste.PinPoint.Y - prePastePinPoint.Y));
        atvLogic.PasteElements(posDelta, GetDiagramKernelId(CurrentDiagram));
        CreateRoundOnLinksFromSamePort();
        // Clearing rectPaste ends this paste, so the next PreProcessPaste builds a new preview.
        rectPaste = null;
      }
    }

    /// <summary>
    /// First step of paste, called repeatedly. An existing preview rectangle only follows the
    /// mouse. Otherwise the kernel's pending elements give a bounding box from which the preview is
    /// built, snapped to the grid and inserted. Nothing happens if the kernel returns no elements.
    /// </summary>
    private void PreProcessPaste()
    {
      if (null != rectPaste)
      {
        rectPaste.PinPoint = CurrentDiagram.Controller.MouseLocation;
      }
      else
      {
        Collection<FBMinimalInfos> pasteElements = atvLogic.PrePasteElements();
        if (pasteElements.Count > 0)
        {
          float minLeft = 0.0f;
          float minTop = 0.0f;
          float maxRight = 0.0f;
          float maxBottom = 0.0f;
          bool firstPositionRead = true;
          foreach (FBMinimalInfos obj in pasteElements)
          {
            // Each block's extent is the GetHeightAndWidth size for its largest input/output
            // count, centred on its pin point. The first block seeds the box and later blocks
            // widen it; a block at (100, 50) sized 40 × 20 spans 80 to 120 by 40 to 60.
            RectangleF fbRect = AtvLogicCustomFB.GetHeightAndWidth(obj.MaxInputOutputs);
            if (firstPositionRead)
            {
              minLeft = obj.PinPoint.X - fbRect.Width / 2;
              minTop = obj.PinPoint.Y - fbRect.Height / 2;
              maxRight = obj.PinPoint.X + fbRect.Width / 2;
              maxBottom = obj.PinPoint.Y + fbRect.Height / 2;
              firstPositionRead = false;
            }
            else
            {
              if (minLeft > (obj.PinPoint.X - fbRect.Width / 2))
              {
                minLeft = obj.PinPoint.X - fbRect.Width / 2;
              }
              if (minTop > (obj.PinPoint.Y - fbRect.Height / 2))
              {
                minTop = obj.PinPoint.Y - fbRect.Height / 2;
              }
              if (maxRight < (obj.PinPoint.X + fbRect.Width / 2))
              {
                maxRight = obj.PinPoint.X + fbRect.Width / 2;
              }
              if (maxBottom < (obj.PinPoint.Y + fbRect.Height / 2))
              {
                maxBottom = obj.PinPoint.Y + fbRect.Height / 2;
              }
            }
          }
          // prePastePinPoint is the box centre shifted right by one port width; ProcessPaste
          // measures the move from this point.
          prePastePinPoint = new PointF((minLeft + (maxRight - minLeft) / 2 + settings.Port_rect.Width),
                               (minTop + (maxBottom - minTop) / 2));
          // The preview is the box widened by one port width on each side and made 2 shorter; it
          // is created at the origin and placed further down.
          rectPaste = new Syncfusion.Windows.Forms.Diagram.Rectangle(0.0f, 0.0f,
                            (maxRight - minLeft + settings.Port_rect.Width * 2),
                            (maxBottom - minTop - 2));
          rectPaste.LineStyle.LineWidth = 1;
          rectPaste.EditStyle.DefaultHandleEditMode = HandleEditMode.FormattedBehavior;
          rectPaste.FillStyle.Color = Color.Transparent;
          rectPaste.FillStyle.ForeColor = Color.Transparent;
          rectPaste.EditStyle.AllowSelect = false;
          rectPaste.EditStyle.HidePinPoint = true;
          rectPaste.Name = "rectPaste";
          System.Drawing.PointF newLocation = CurrentDiagram.Controller.MouseLocation;
          // middleRect is the box's top-left corner if the box were centred on the mouse. The
          // fraction that puts it on the horizontal grid spacing is added to the mouse point on
          // both axes: with spacing 10 and a top-left X of 43, Round(4.3) - 4.3 = -0.3, so X moves
          // by -3.
          PointF middleRect = new PointF(newLocation.X - (maxRight - minLeft) / 2,
                            newLocation.Y - (maxBottom - minTop) / 2);
          float interval = CurrentDiagram.Controller.View.Grid.HorizontalSpacing;
          float deltaX = (float)Math.Round((double)(middleRect.X / interval)) - (middleRect.X / interval);
          deltaX = deltaX * interval;
          float deltaY = (float)Math.Round((double)(middleRect.Y / interval)) - (middleRect.Y / interval);
          deltaY = deltaY * interval;
          newLocation.X += deltaX;
          newLocation.Y += deltaY;
          rectPaste.PinPoint = newLocation;
          // The outline is green when CheckPositionOfPasteRect accepts the place and red
          // otherwise; the rectangle is inserted in both cases.
          if (CheckPositionOfPasteRect())
            rectPaste.LineStyle.LineColor = Color.Green;
          else
            rectPaste.LineStyle.LineColor = Color.Red;
          // A negative InsertNode result means the preview was not inserted, so rectPaste is reset
          // and the next call starts over; on success the selection is cleared.
          if (InsertNode(CurrentDiagram, rectPaste, newLocation) >= 0)
          {
            CurrentDiagram.Controller.SelectionList.Clear();
          }
          else
          {
            rectPaste = null;
          }
        }
      }
    }

    /// <summary>
    /// Replaces the selection with every block whose name starts with settings.ClassicFBStartName;
    /// connectors and blocks without that prefix stay unselected.
    /// </summary>
    private static void ProcessSelectAll(Diagram diagram)
    {
      diagram.Controller.SelectionList.Clear();
      for (int fbIndex = 0; fbIndex < diagram.Model.Nodes.Count; ++fbIndex)
      {
        AtvLogicCustomFB fB;
        if (((fB = diagram.Model.Nodes[fbIndex] as AtvLogicCustomFB) != null) && (fB.Name.StartsWith(settings.ClassicFBStartName)))
        {
          diagram.Controller.SelectionList.Add(fB);
        }
      }
    }

    /// <summary>
    /// Set this first selected node different from other selected nodes.
    /// </summary>
    public void SetFirstNodeSelectedInColor()
    {
      // With an empty selection firstNode stays null, so every block rectangle is reset to a black
      // outline of width 1.
      Node firstNode = null;
      
      if (CurrentDiagram.Controller.SelectionList.Count != 0)
        firstNode = CurrentDiagram.Controller.SelectionList.First;

      foreach (Node node in CurrentDiagram.Model.Nodes)
      {
        // Only nodes that are both a Group and an AtvLogicCustomFB are touched, and only their
        // Rectangle children; input and output blocks stay black even when selected first.
        var group = node as Group;      
        if (group != null)
        {
          var fB = node as AtvLogicCustomFB;
          if (fB != null)
          {
            for (int i = 0; i < group.ChildCount; i++)
            {
              Syncfusion.Windows.Forms.Diagram.Rectangle rectangle;
              if ((rectangle = group.GetChild(i) as Syncfusion.Windows.Forms.Diagram.Rectangle) != null)
              {
                if ((node == firstNode) && (!fB.IsInputFB) && (!fB.IsOutputFB))
                {
                  rectangle.LineStyle.LineColor = settings.FirstNodeSelectedColor;
                  rectangle.LineStyle.LineWidth = 2;
                }
                else
                {
                  rectangle.LineStyle.LineWidth = 1;
                  rectangle.LineStyle.LineColor = Color.Black;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Starts the recursive pass at the first segment, with no circle expected at its start point.
    /// </summary>
    private void CreateRoundOnLinks(List<AtvLogicPolyLineConnector> links, Diagram diagram)
    {
      CreateRoundOnLinks(links, 0, false, diagram);
    }

    /// <summary>
    /// Works recursively. At segment index iteration, links are grouped by the absolute end point
    /// of that segment. If there is more than one group, the links split there, and circles are
    /// appended at the branch points along the shared segment. Each group that still holds several
    /// links is then followed at the next segment. isACircleOnPoint1 says whether the caller
    /// expects a circle at the shared start point.
    /// </summary>
    private void CreateRoundOnLinks(List<AtvLogicPolyLineConnector> links, int iteration, bool isACircleOnPoint1, 
      Diagram diagram)
    {
      if (links.Count > 0)
      {
        // Circles are one unit wider than the first link's line width and take that link's colour.
        float lineSize = links[0].LineStyle.LineWidth + 1;

        List<List<AtvLogicPolyLineConnector>> ListLinkWhithSamePoint = new List<List<AtvLogicPolyLineConnector>>();
        List<System.Drawing.PointF> CheckPoint = new List<System.Drawing.PointF>();
        for (int i = 0; i < links.Count; i++)
        {
          // Links with no segment at this index are left out of the grouping.
          if (iteration < links[i].LineSegments.Count)
          {
            Syncfusion.Windows.Forms.Diagram.LineSegment point = links[i].GetLineSegmentAt(iteration);

            // Segment points are relative to the connector's bounding box, so the box origin is
            // added to compare links in diagram coordinates; points match only when exactly equal.
            System.Drawing.PointF pointCurrent = new System.Drawing.PointF(point.Point2.X + links[i].BoundingRectangle.X, point.Point2.Y + links[i].BoundingRectangle.Y);
            bool bPointIsFound = false;

            for (int j = 0; j < CheckPoint.Count; j++)
            {
              if (CheckPoint[j] == pointCurrent)
              {
                ListLinkWhithSamePoint[j].Add(links[i]);
                bPointIsFound = true;
                break;
              }
            }
            if (!bPointIsFound)
            {
              CheckPoint.Add(pointCurrent);
              List<AtvLogicPolyLineConnector> tempListLink = new List<AtvLogicPolyLineConnector>();
              tempListLink.Add(links[i]);
              ListLinkWhithSamePoint.Add(tempListLink);
            }
          }
        }

        int interval;
        int highestBranchIndex = -1;
        int lowestBranchIndex = -1;
        if (ListLinkWhithSamePoint.Count > 1)
        {
          int x = (int)(ListLinkWhithSamePoint[0][0].GetLineSegmentAt(iteration).Point1.X + 
          ListLinkWhithSamePoint[0][0].BoundingRectangle.X);
          int y = (int)(ListLinkWhithSamePoint[0][0].GetLineSegmentAt(iteration).Point1.Y +
          ListLinkWhithSamePoint[0][0].BoundingRectangle.Y);
          int newX = 0;
          int newY = 0;
          // Even segment indexes are treated as horizontal and odd ones as vertical, so only X or
          // only Y is compared. interval is the shared start coordinate, taken from the first link
          // of the first group.
          bool createHoriz = (iteration % 2) == 0;
          if (createHoriz)
          {
            interval = x;
          }
          else
          {
            interval = y;
          }
          // lowestBranch and highestBranch track the branch coordinates seen so far, starting from
          // the shared start point.
          int lowestBranch = interval;
          int highestBranch = interval;
          bool drawCircle = false;
          for (int i = 0; i < ListLinkWhithSamePoint.Count; i++)
          {
            int current;

            newX = (int)(ListLinkWhithSamePoint[i][0].GetLineSegmentAt(iteration).Point2.X +
          ListLinkWhithSamePoint[i][0].BoundingRectangle.X);
            newY = (int)(ListLinkWhithSamePoint[i][0].GetLineSegmentAt(iteration).Point2.Y +
          ListLinkWhithSamePoint[i][0].BoundingRectangle.Y);
            if (createHoriz)
            {
              current = newX;
            }
            else
            {
              current = newY;
            }

            float tempX = 0.0f;
            float tempY = 0.0f;
            // A group reaching past the highest branch gets a circle at the old highest coordinate
            // on its own line, and a group between the extremes gets one at its own end point.
            // Horizontally from X 0, ends at 50 and then 80 put a circle at X 50 for the second
            // group and none for the first.
            if (current > highestBranch)
            {
              // When a start-point circle is expected and a branch on the other side has already
              // been seen, this group gets no circle: drawCircle is cleared, nothing is appended,
              // and the else branch below sets it back to true.
              if ((highestBranch == interval) && (lowestBranch < interval) && isACircleOnPoint1)
              {
                drawCircle = false;
              }
              else if (createHoriz)
              {
                tempX = 0.0f + highestBranch;
                tempY = newY;
              }
              else
              {
                tempX = newX;
                tempY = 0.0f + highestBranch;
              }
              highestBranch = current;
              highestBranchIndex = i;
            }
            else if (current < lowestBranch)
            {
              if ((lowestBranch == interval) && (highestBranch > interval) && isACircleOnPoint1)
              {
                drawCircle = false;
              }
              else if (createHoriz)
              {
                tempX = 0.0f + lowestBranch;
                tempY = newY;
              }
              else
              {
                tempX = newX;
                tempY = 0.0f + lowestBranch;
              }
              lowestBranch = current;
              lowestBranchIndex = i;
            }
            else
            {
              tempX = newX;
              tempY = newY;
            }
            // drawCircle starts false, so the first group handled never gets a circle, and the
            // flag stays true after that except in the cases above.
            if (drawCircle)
            {
              diagram.Model.AppendChild(new CustomLinkCircle(tempX, tempY, lineSize, links[0].LineStyle.LineColor));
            }
            else
            {
              drawCircle = true;
            }
          }
        }
        else
        {
          // With a single group nothing splits at this segment; marking it as highest passes
          // needPoint1 false to the next level.
          highestBranchIndex = 0;
        }

        // Groups that were the highest or lowest branch recurse with needPoint1 false, and the
        // others with true.
        for (int i = 0; i < ListLinkWhithSamePoint.Count; i++)
        {
          if (ListLinkWhithSamePoint[i].Count > 1)
          {
            bool needPoint1 = true;
            if ((i == highestBranchIndex) || (i == lowestBranchIndex))
              needPoint1 = false;
            CreateRoundOnLinks(ListLinkWhithSamePoint[i], iteration + 1, needPoint1, diagram);
          }
        }
      }
    }

    /// <summary>
    /// Used to create round cicles on links if the destination is the same for more than one link
    /// </summary>
    public void CreateRoundOnLinksFromSamePort()
    {

      // Off the UI thread, the work is posted with BeginInvoke and the method returns at once
      // without waiting.
      if (InvokeRequired)
      {
        BeginInvoke(createRoundOnLinksSamePortDelegate);
        return;
      }
      int workspaceId = GetDiagramKernelId(CurrentDiagram);
      // A negative workspace id means the current diagram has no kernel workspace, and nothing is
      // done.
      if (workspaceId >= 0)
      {
        // The selection is copied before the workspace overload runs and is restored afterwards in
        // the same order, whatever that overload does to it.
        NodeCollection OldSelectionList = new NodeCollection();
        foreach (Node node in CurrentDiagram.Controller.SelectionList)
        {
          OldSelectionList.Add(node);
        }
        CreateRoundOnLinksFromSamePort(workspaceId);
        CurrentDiagram.Controller.SelectionList.Clear();
        foreach (Node node in OldSelectionList)
        {
          CurrentDiagram.Controller.SelectionList.Add(node);
        }
      }
    }

    /// <summary>
    /// Set upToDate value of AtvLogicPolyLineConnector links of FB list
    /// </summary>
    /// <param name="nodeCollection">Nodes whose function block links are updated</param>
    /// <param name="state">Value given to the links</param>
    public static void SetLinkSelectionState(NodeCollection nodeCollection, bool state)
    {
      // A link shared by two blocks in the collection is simply set twice to the same value; nodes
      // that are not AtvLogicCustomFB and list entries that are not connectors are skipped.
      for (int i = 0; i < nodeCollection.Count; i++)
      {
        AtvLogicCustomFB anAtvFB;
        if ((anAtvFB = nodeCollection[i] as AtvLogicCustomFB) != null)
        {
          NodeCollection linkList = anAtvFB.BlockLinkList();
          for (int j = 0; j < linkList.Count; j++)
          {
            AtvLogicPolyLineConnector atvMultiline;
            if ((atvMultiline = linkList[j] as AtvLogicPolyLineConnector) != null)
            {
              atvMultiline.upToDate = state;
            }
          }
        }
      }
    }
  }
}
