namespace AtvLogicSyncFusionHmi
{
    public partial class PanelSyncFusion
    {
#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSyncFusion));
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection captionButtonsCollection1 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection captionButtonsCollection2 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection captionButtonsCollection3 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection captionButtonsCollection4 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection captionButtonsCollection5 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            this.dockingManager1 = new Syncfusion.Windows.Forms.Tools.DockingManager(this.components);
            this.ZoomPanel = new System.Windows.Forms.Panel();
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.ZoomControl = new Syncfusion.Windows.Forms.Diagram.Controls.OverviewControl(this.components);
            this.picZoomIn = new System.Windows.Forms.PictureBox();
            this.picZoomOut = new System.Windows.Forms.PictureBox();
            this.Zoombar = new System.Windows.Forms.TrackBar();
            this.ExecutionOrderPanel = new System.Windows.Forms.Panel();
            this.splitContainerAdv2 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.EO_listBox = new System.Windows.Forms.ListBox();
            this.incrementDecrementEOPanel = new System.Windows.Forms.Panel();
            this.EO_button_plus = new System.Windows.Forms.Button();
            this.EO_button_minus = new System.Windows.Forms.Button();
            this.EO_button_ok = new System.Windows.Forms.Button();
            this.EO_button_cancel = new System.Windows.Forms.Button();
            this.PalettePanel = new System.Windows.Forms.Panel();
            this.MonitoringDataGrid = new System.Windows.Forms.DataGridView();
            this.MonName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MonLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MonValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MonComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiagramsPanel = new System.Windows.Forms.TabControl();
            this.tabPre = new System.Windows.Forms.TabPage();
            this.diagPre = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram(this.components);
            this.modelPre = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
            this.tabPost = new System.Windows.Forms.TabPage();
            this.diagPost = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram(this.components);
            this.modelPost = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
            this.tabAux = new System.Windows.Forms.TabPage();
            this.diagAux = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram(this.components);
            this.modelAux = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
            this.AtvlogicToolBar = new System.Windows.Forms.ToolBar();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.btnCut = new System.Windows.Forms.ToolBarButton();
            this.btnFind = new System.Windows.Forms.ToolBarButton();
            this.btnCheckAppli = new System.Windows.Forms.ToolBarButton();
            this.btnMonitor = new System.Windows.Forms.ToolBarButton();
            this.btnUpdateMonitor = new System.Windows.Forms.ToolBarButton();
            this.btnAlignLeft = new System.Windows.Forms.ToolBarButton();
            this.btnAlignCenter = new System.Windows.Forms.ToolBarButton();
            this.btnAlignRight = new System.Windows.Forms.ToolBarButton();
            this.btnAlignTop = new System.Windows.Forms.ToolBarButton();
            this.btnAlignMiddle = new System.Windows.Forms.ToolBarButton();
            this.btnAlignBottom = new System.Windows.Forms.ToolBarButton();
            this.btnHorizSpacing = new System.Windows.Forms.ToolBarButton();
            this.btnVertSpacing = new System.Windows.Forms.ToolBarButton();
            this.btnRun = new System.Windows.Forms.ToolBarButton();
            this.AtvlogicImageList = new System.Windows.Forms.ImageList(this.components);
            this.MonitorContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DecimalDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.HexaDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.BinaryDisplay = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dockingManager1)).BeginInit();
            this.ZoomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Zoombar)).BeginInit();
            this.ExecutionOrderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv2)).BeginInit();
            this.splitContainerAdv2.Panel1.SuspendLayout();
            this.splitContainerAdv2.Panel2.SuspendLayout();
            this.splitContainerAdv2.SuspendLayout();
            this.incrementDecrementEOPanel.SuspendLayout();
            this.PalettePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MonitoringDataGrid)).BeginInit();
            this.DiagramsPanel.SuspendLayout();
            this.tabPre.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagPre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelPre)).BeginInit();
            this.tabPost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelPost)).BeginInit();
            this.tabAux.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelAux)).BeginInit();
            this.MonitorContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockingManager1
            // 
            this.dockingManager1.ActiveCaptionFont = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.dockingManager1.AllowTabsMoving = false;
            this.dockingManager1.AutoHideEnabled = false;
            this.dockingManager1.CloseEnabled = false;
            this.dockingManager1.DockLabelAlignment = Syncfusion.Windows.Forms.Tools.DockLabelAlignmentStyle.Up;
            this.dockingManager1.DockLayoutStream = ((System.IO.MemoryStream)(resources.GetObject("dockingManager1.DockLayoutStream")));
            this.dockingManager1.DockTabAlignment = Syncfusion.Windows.Forms.Tools.DockTabAlignmentStyle.Top;
            this.dockingManager1.DockToFill = true;
            this.dockingManager1.EnableAutoHideTabContextMenu = false;
            this.dockingManager1.EnableContextMenu = false;
            this.dockingManager1.EnableDoubleClickOnCaption = false;
            this.dockingManager1.HostControl = this;
            this.dockingManager1.InActiveCaptionFont = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.dockingManager1.MenuButtonEnabled = false;
            this.dockingManager1.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2003;
            this.dockingManager1.DragAllow += new Syncfusion.Windows.Forms.Tools.DragAllowEventHandler(this.OnDragAllow);
            this.dockingManager1.DockAllow += new Syncfusion.Windows.Forms.Tools.DockAllowEventHandler(this.OnDockAllow);
            this.dockingManager1.DockStateChanged += new Syncfusion.Windows.Forms.Tools.DockStateChangeEventHandler(this.OnDockChange);
            this.dockingManager1.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Close, "CloseButton"));
            this.dockingManager1.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Pin, "PinButton"));
            this.dockingManager1.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Menu, "MenuButton"));
            this.dockingManager1.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Maximize, "MaximizeButton"));
            this.dockingManager1.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Restore, "RestoreButton"));
            this.dockingManager1.SetDockLabel(this.ZoomPanel, "Zoom");
            this.dockingManager1.SetAllowFloating(this.ZoomPanel, false);
            this.dockingManager1.SetDockAbility(this.ZoomPanel, "None");
            this.dockingManager1.SetOuterDockAbility(this.ZoomPanel, "None");
            captionButtonsCollection1.MergeWith(this.dockingManager1.CaptionButtons, false);
            this.dockingManager1.SetCustomCaptionButtons(this.ZoomPanel, captionButtonsCollection1);
            this.dockingManager1.SetDockLabel(this.PalettePanel, "PalettePanel");
            this.dockingManager1.SetAllowFloating(this.PalettePanel, false);
            this.dockingManager1.SetDockAbility(this.PalettePanel, "None");
            this.dockingManager1.SetOuterDockAbility(this.PalettePanel, "None");
            captionButtonsCollection2.MergeWith(this.dockingManager1.CaptionButtons, false);
            this.dockingManager1.SetCustomCaptionButtons(this.PalettePanel, captionButtonsCollection2);
            this.dockingManager1.SetDockLabel(this.DiagramsPanel, "DiagramsPanel");
            this.dockingManager1.SetAllowFloating(this.DiagramsPanel, false);
            this.dockingManager1.SetDockAbility(this.DiagramsPanel, "None");
            this.dockingManager1.SetOuterDockAbility(this.DiagramsPanel, "None");
            captionButtonsCollection3.MergeWith(this.dockingManager1.CaptionButtons, false);
            this.dockingManager1.SetCustomCaptionButtons(this.DiagramsPanel, captionButtonsCollection3);
            this.dockingManager1.SetDockLabel(this.AtvlogicToolBar, "AtvlogicToolBar");
            this.dockingManager1.SetAllowFloating(this.AtvlogicToolBar, false);
            this.dockingManager1.SetDockAbility(this.AtvlogicToolBar, "None");
            this.dockingManager1.SetOuterDockAbility(this.AtvlogicToolBar, "None");
            captionButtonsCollection4.MergeWith(this.dockingManager1.CaptionButtons, false);
            this.dockingManager1.SetCustomCaptionButtons(this.AtvlogicToolBar, captionButtonsCollection4);
            this.dockingManager1.SetDockLabel(this.ExecutionOrderPanel, "ExecutionOrderPanel");
            this.dockingManager1.SetAllowFloating(this.ExecutionOrderPanel, false);
            this.dockingManager1.SetDockAbility(this.ExecutionOrderPanel, "None");
            this.dockingManager1.SetOuterDockAbility(this.ExecutionOrderPanel, "None");
            captionButtonsCollection5.MergeWith(this.dockingManager1.CaptionButtons, false);
            this.dockingManager1.SetCustomCaptionButtons(this.ExecutionOrderPanel, captionButtonsCollection5);
            // 
            // Zoom
            // 
            resources.ApplyResources(this.ZoomPanel, "ZoomPanel");
            this.ZoomPanel.Controls.Add(this.splitContainerAdv1);
            this.dockingManager1.SetEnableDocking(this.ZoomPanel, true);
            this.ZoomPanel.Name = "ZoomPanel";
            // 
            // splitContainerAdv1
            // 
            resources.ApplyResources(this.splitContainerAdv1, "splitContainerAdv1");
            this.splitContainerAdv1.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
            this.splitContainerAdv1.IsSplitterFixed = true;
            this.splitContainerAdv1.Name = "splitContainerAdv1";
            this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerAdv1.Panel1
            // 
            this.splitContainerAdv1.Panel1.Controls.Add(this.ZoomControl);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.Controls.Add(this.picZoomIn);
            this.splitContainerAdv1.Panel2.Controls.Add(this.picZoomOut);
            this.splitContainerAdv1.Panel2.Controls.Add(this.Zoombar);
            this.splitContainerAdv1.SplitterDistance = 25;
            // 
            // ZoomControl
            // 
            this.ZoomControl.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ZoomControl.Diagram = null;
            resources.ApplyResources(this.ZoomControl, "ZoomControl");
            this.ZoomControl.ForeColor = System.Drawing.Color.Red;
            this.ZoomControl.Name = "ZoomControl";
            // 
            // picZoomIn
            // 
            resources.ApplyResources(this.picZoomIn, "picZoomIn");
            this.picZoomIn.BackColor = System.Drawing.Color.Transparent;
            this.picZoomIn.Name = "picZoomIn";
            this.picZoomIn.TabStop = false;
            // 
            // picZoomOut
            // 
            resources.ApplyResources(this.picZoomOut, "picZoomOut");
            this.picZoomOut.BackColor = System.Drawing.Color.Transparent;
            this.picZoomOut.Name = "picZoomOut";
            this.picZoomOut.TabStop = false;
            // 
            // Zoombar
            // 
            resources.ApplyResources(this.Zoombar, "Zoombar");
            this.Zoombar.LargeChange = 1;
            this.Zoombar.Maximum = 6;
            this.Zoombar.Name = "Zoombar";
            this.Zoombar.Value = 3;
            this.Zoombar.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // ExecutionOrder
            // 
            resources.ApplyResources(this.ExecutionOrderPanel, "ExecutionOrderPanel");
            this.ExecutionOrderPanel.Controls.Add(this.splitContainerAdv2);
            this.dockingManager1.SetEnableDocking(this.ExecutionOrderPanel, true);
            this.ExecutionOrderPanel.Name = "ExecutionOrderPanel";
            // 
            // splitContainerAdv2
            // 
            resources.ApplyResources(this.splitContainerAdv2, "splitContainerAdv2");
            this.splitContainerAdv2.Name = "splitContainerAdv2";
            // 
            // splitContainerAdv2.Panel1
            // 
            this.splitContainerAdv2.Panel1.Controls.Add(this.EO_listBox);
            this.splitContainerAdv2.Panel1MinSize = 55;
            // 
            // splitContainerAdv2.Panel2
            // 
            this.splitContainerAdv2.Panel2.Controls.Add(this.incrementDecrementEOPanel);
            this.splitContainerAdv2.Panel2.Controls.Add(this.EO_button_ok);
            this.splitContainerAdv2.Panel2.Controls.Add(this.EO_button_cancel);
            this.splitContainerAdv2.Panel2MinSize = 70;
            this.splitContainerAdv2.SplitterDistance = 130;
            // 
            // EO_listBox
            // 
            resources.ApplyResources(this.EO_listBox, "EO_listBox");
            this.EO_listBox.FormattingEnabled = true;
            this.EO_listBox.Name = "EO_listBox";
            // 
            // incrementDecrementEOPanel
            // 
            resources.ApplyResources(this.incrementDecrementEOPanel, "incrementDecrementEOPanel");
            this.incrementDecrementEOPanel.Controls.Add(this.EO_button_plus);
            this.incrementDecrementEOPanel.Controls.Add(this.EO_button_minus);
            this.incrementDecrementEOPanel.Name = "incrementDecrementEOPanel";
            // 
            // EO_button_plus
            // 
            resources.ApplyResources(this.EO_button_plus, "EO_button_plus");
            this.EO_button_plus.Name = "EO_button_plus";
            this.EO_button_plus.UseVisualStyleBackColor = true;
            this.EO_button_plus.Click += new System.EventHandler(this.EO_button_plus_Click);
            // 
            // EO_button_minus
            // 
            resources.ApplyResources(this.EO_button_minus, "EO_button_minus");
            this.EO_button_minus.Name = "EO_button_minus";
            this.EO_button_minus.UseVisualStyleBackColor = true;
            this.EO_button_minus.Click += new System.EventHandler(this.EO_button_minus_Click);
            // 
            // EO_button_ok
            // 
            resources.ApplyResources(this.EO_button_ok, "EO_button_ok");
            this.EO_button_ok.Name = "EO_button_ok";
            this.EO_button_ok.UseVisualStyleBackColor = true;
            this.EO_button_ok.Click += new System.EventHandler(this.EO_button_ok_Click);
            // 
            // EO_button_cancel
            // 
            resources.ApplyResources(this.EO_button_cancel, "EO_button_cancel");
            this.EO_button_cancel.Name = "EO_button_cancel";
            this.EO_button_cancel.UseVisualStyleBackColor = true;
            this.EO_button_cancel.Click += new System.EventHandler(this.EO_button_cancel_Click);
            // 
            // PalettePanel
            // 
            resources.ApplyResources(this.PalettePanel, "PalettePanel");
            this.PalettePanel.Controls.Add(this.MonitoringDataGrid);
            this.dockingManager1.SetEnableDocking(this.PalettePanel, true);
            this.PalettePanel.Name = "PalettePanel";
            // 
            // MonitoringDataGrid
            // 
            this.MonitoringDataGrid.AllowUserToAddRows = false;
            this.MonitoringDataGrid.AllowUserToResizeRows = false;
            this.MonitoringDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.MonitoringDataGrid.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            this.MonitoringDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MonitoringDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MonName,
            this.MonLabel,
            this.MonValue,
            this.MonComment});
            resources.ApplyResources(this.MonitoringDataGrid, "MonitoringDataGrid");
            this.MonitoringDataGrid.Name = "MonitoringDataGrid";
            this.MonitoringDataGrid.RowHeadersVisible = false;
            this.MonitoringDataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MonitoringDataGrid_CellMouseDown);
            this.MonitoringDataGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.MonitoringDataGrid_CellValidating);
            this.MonitoringDataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.MonitoringDataGrid_CellValueChanged);
            this.MonitoringDataGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MonitoringDataGrid_KeyUp);
            // 
            // MonName
            // 
            this.MonName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.MonName.FillWeight = 20F;
            resources.ApplyResources(this.MonName, "MonName");
            this.MonName.Name = "MonName";
            this.MonName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MonLabel
            // 
            this.MonLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.MonLabel.FillWeight = 20F;
            resources.ApplyResources(this.MonLabel, "MonLabel");
            this.MonLabel.Name = "MonLabel";
            this.MonLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MonValue
            // 
            this.MonValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.MonValue.FillWeight = 20F;
            resources.ApplyResources(this.MonValue, "MonValue");
            this.MonValue.Name = "MonValue";
            this.MonValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MonComment
            // 
            this.MonComment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MonComment.FillWeight = 40F;
            resources.ApplyResources(this.MonComment, "MonComment");
            this.MonComment.Name = "MonComment";
            this.MonComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DiagramsPanel
            // 
            resources.ApplyResources(this.DiagramsPanel, "DiagramsPanel");
            this.DiagramsPanel.Controls.Add(this.tabPre);
            this.DiagramsPanel.Controls.Add(this.tabPost);
            this.DiagramsPanel.Controls.Add(this.tabAux);
            this.dockingManager1.SetEnableDocking(this.DiagramsPanel, true);
            this.DiagramsPanel.Name = "DiagramsPanel";
            this.DiagramsPanel.SelectedIndex = 0;
            this.DiagramsPanel.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnTabSelect);
            // 
            // tabPre
            // 
            resources.ApplyResources(this.tabPre, "tabPre");
            this.tabPre.Controls.Add(this.diagPre);
            this.tabPre.Name = "tabPre";
            this.tabPre.UseVisualStyleBackColor = true;
            // 
            // diagPre
            // 
            this.diagPre.AllowDrop = true;
            this.diagPre.Controller.PasteOffset = new System.Drawing.SizeF(10F, 10F);
            resources.ApplyResources(this.diagPre, "diagPre");
            this.diagPre.HScroll = true;
            this.diagPre.LayoutManager = null;
            this.diagPre.Model = this.modelPre;
            this.diagPre.Name = "diagPre";
            this.diagPre.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("diagPre.ScrollVirtualBounds")));
            this.diagPre.ShowRulers = false;
            this.diagPre.SmartSizeBox = false;
            this.diagPre.View.Grid.HorizontalSpacing = 10F;
            this.diagPre.View.Grid.VerticalSpacing = 10F;
            this.diagPre.View.MouseTrackingEnabled = false;
            this.diagPre.View.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("diagPre.View.ScrollVirtualBounds")));
            this.diagPre.VScroll = true;
            // 
            // modelPre
            // 
            this.modelPre.BackgroundStyle.Color = System.Drawing.Color.White;
            this.modelPre.BackgroundStyle.GradientCenter = 0.5F;
            this.modelPre.BackgroundStyle.PathBrushStyle = Syncfusion.Windows.Forms.Diagram.PathGradientBrushStyle.Circular;
            this.modelPre.CanUngroup = false;
            this.modelPre.DocumentScale.DisplayName = "No Scale";
            this.modelPre.DocumentSize.Height = 800F;
            this.modelPre.DocumentSize.Width = 800F;
            this.modelPre.LineStyle.DashPattern = null;
            this.modelPre.LineStyle.LineColor = System.Drawing.Color.Transparent;
            this.modelPre.LogicalSize = new System.Drawing.SizeF(800F, 800F);
            this.modelPre.OptimizeLineBridging = false;
            this.modelPre.RenderingStyle.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.modelPre.ShadowStyle.Color = System.Drawing.Color.DimGray;
            this.modelPre.ShadowStyle.ColorAlphaFactor = byte.MaxValue;
            this.modelPre.ShadowStyle.ForeColor = System.Drawing.Color.DimGray;
            this.modelPre.ShadowStyle.ForeColorAlphaFactor = byte.MaxValue;
            // 
            // tabPost
            // 
            resources.ApplyResources(this.tabPost, "tabPost");
            this.tabPost.Controls.Add(this.diagPost);
            this.tabPost.Name = "tabPost";
            this.tabPost.UseVisualStyleBackColor = true;
            // 
            // diagPost
            // 
            this.diagPost.AllowDrop = true;
            this.diagPost.Controller.PasteOffset = new System.Drawing.SizeF(10F, 10F);
            resources.ApplyResources(this.diagPost, "diagPost");
            this.diagPost.HScroll = true;
            this.diagPost.LayoutManager = null;
            this.diagPost.Model = this.modelPost;
            this.diagPost.Name = "diagPost";
            this.diagPost.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("diagPost.ScrollVirtualBounds")));
            this.diagPost.ShowRulers = false;
            this.diagPost.SmartSizeBox = false;
            this.diagPost.View.Grid.HorizontalSpacing = 10F;
            this.diagPost.View.Grid.VerticalSpacing = 10F;
            this.diagPost.View.MouseTrackingEnabled = false;
            this.diagPost.View.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("diagPost.View.ScrollVirtualBounds")));
            this.diagPost.VScroll = true;
            // 
            // modelPost
            // 
            this.modelPost.BackgroundStyle.Color = System.Drawing.Color.White;
            this.modelPost.BackgroundStyle.GradientCenter = 0.5F;
            this.modelPost.BackgroundStyle.PathBrushStyle = Syncfusion.Windows.Forms.Diagram.PathGradientBrushStyle.Circular;
            this.modelPost.CanUngroup = false;
            this.modelPost.DocumentScale.DisplayName = "No Scale";
            this.modelPost.DocumentSize.Height = 800F;
            this.modelPost.DocumentSize.Width = 800F;
            this.modelPost.LineStyle.DashPattern = null;
            this.modelPost.LineStyle.LineColor = System.Drawing.Color.Transparent;
            this.modelPost.LogicalSize = new System.Drawing.SizeF(800F, 800F);
            this.modelPost.OptimizeLineBridging = false;
            this.modelPost.RenderingStyle.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.modelPost.ShadowStyle.Color = System.Drawing.Color.DimGray;
            this.modelPost.ShadowStyle.ColorAlphaFactor = byte.MaxValue;
            this.modelPost.ShadowStyle.ForeColor = System.Drawing.Color.DimGray;
            this.modelPost.ShadowStyle.ForeColorAlphaFactor = byte.MaxValue;
            // 
            // tabAux
            // 
            resources.ApplyResources(this.tabAux, "tabAux");
            this.tabAux.Controls.Add(this.diagAux);
            this.tabAux.Name = "tabAux";
            this.tabAux.UseVisualStyleBackColor = true;
            // 
            // diagAux
            // 
            this.diagAux.AllowDrop = true;
            this.diagAux.Controller.PasteOffset = new System.Drawing.SizeF(10F, 10F);
            resources.ApplyResources(this.diagAux, "diagAux");
            this.diagAux.HScroll = true;
            this.diagAux.LayoutManager = null;
            this.diagAux.Model = this.modelAux;
            this.diagAux.Name = "diagAux";
            this.diagAux.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("diagAux.ScrollVirtualBounds")));
            this.diagAux.ShowRulers = false;
            this.diagAux.SmartSizeBox = false;
            this.diagAux.View.Grid.HorizontalSpacing = 10F;
            this.diagAux.View.Grid.VerticalSpacing = 10F;
            this.diagAux.View.MouseTrackingEnabled = false;
            this.diagAux.View.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("diagAux.View.ScrollVirtualBounds")));
            this.diagAux.VScroll = true;
            // 
            // modelAux
            // 
            this.modelAux.BackgroundStyle.Color = System.Drawing.Color.White;
            this.modelAux.BackgroundStyle.GradientCenter = 0.5F;
            this.modelAux.BackgroundStyle.PathBrushStyle = Syncfusion.Windows.Forms.Diagram.PathGradientBrushStyle.Circular;
            this.modelAux.CanUngroup = false;
            this.modelAux.DocumentScale.DisplayName = "No Scale";
            this.modelAux.DocumentSize.Height = 800F;
            this.modelAux.DocumentSize.Width = 800F;
            this.modelAux.LineStyle.DashPattern = null;
            this.modelAux.LineStyle.LineColor = System.Drawing.Color.Transparent;
            this.modelAux.LogicalSize = new System.Drawing.SizeF(800F, 800F);
            this.modelAux.OptimizeLineBridging = false;
            this.modelAux.RenderingStyle.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.modelAux.ShadowStyle.Color = System.Drawing.Color.DimGray;
            this.modelAux.ShadowStyle.ColorAlphaFactor = byte.MaxValue;
            this.modelAux.ShadowStyle.ForeColor = System.Drawing.Color.DimGray;
            this.modelAux.ShadowStyle.ForeColorAlphaFactor = byte.MaxValue;
            // 
            // AtvlogicToolBar
            // 
            this.AtvlogicToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnCancel,
            this.btnCut,
            this.btnFind,
            this.btnCheckAppli,
            this.btnMonitor,
            this.btnUpdateMonitor,
			this.btnAlignLeft,
			this.btnAlignCenter,
			this.btnAlignRight,
			this.btnAlignTop,
			this.btnAlignMiddle,
			this.btnAlignBottom,
			this.btnHorizSpacing,
			this.btnVertSpacing,
            this.btnRun});
            this.AtvlogicToolBar.CausesValidation = false;
            resources.ApplyResources(this.AtvlogicToolBar, "AtvlogicToolBar");
            this.dockingManager1.SetEnableDocking(this.AtvlogicToolBar, true);
            this.AtvlogicToolBar.ImageList = this.AtvlogicImageList;
            this.AtvlogicToolBar.Name = "AtvlogicToolBar";
            this.AtvlogicToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.AtvlogicToolBar_ButtonClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnCut
            // 
            resources.ApplyResources(this.btnCut, "btnCut");
            this.btnCut.Name = "btnCut";
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            // 
            // btnCheckAppli
            // 
            resources.ApplyResources(this.btnCheckAppli, "btnCheckAppli");
            this.btnCheckAppli.Name = "btnCheckAppli";
            // 
            // btnMonitor
            // 
            resources.ApplyResources(this.btnMonitor, "btnMonitor");
            this.btnMonitor.Name = "btnMonitor";
            // 
            // btnUpdateMonitor
            // 
            resources.ApplyResources(this.btnUpdateMonitor, "btnUpdateMonitor");
            this.btnUpdateMonitor.Name = "btnUpdateMonitor";
            // 
            // btnAlignLeft
            //
            resources.ApplyResources(this.btnAlignLeft, "btnAlignLeft");
            this.btnAlignLeft.Name = "btnAlignLeft";
            // 
            // btnAlignCenter
            // 
            resources.ApplyResources(this.btnAlignCenter, "btnAlignCenter");
            this.btnAlignCenter.Name = "btnAlignCenter";
            // 
            // btnAlignRight
            // 
            resources.ApplyResources(this.btnAlignRight, "btnAlignRight");
            this.btnAlignRight.Name = "btnAlignRight";
            // 
            // btnAlignTop
            // 
            resources.ApplyResources(this.btnAlignTop, "btnAlignTop");
            this.btnAlignTop.Name = "btnAlignTop";
            // 
            // btnAlignMiddle
            // 
            resources.ApplyResources(this.btnAlignMiddle, "btnAlignMiddle");
            this.btnAlignMiddle.Name = "btnAlignMiddle";
            // 
            // btnAlignBottom
            // 
            resources.ApplyResources(this.btnAlignBottom, "btnAlignBottom");
            this.btnAlignBottom.Name = "btnAlignBottom";
            // 
            // btnHorizSpacing
            // 
            resources.ApplyResources(this.btnHorizSpacing, "btnHorizSpacing");
            this.btnHorizSpacing.Name = "btnHorizSpacing";
            // 
            // btnVertSpacing
            // 
            resources.ApplyResources(this.btnVertSpacing, "btnVertSpacing");
            this.btnVertSpacing.Name = "btnVertSpacing";
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            // 
            // AtvlogicImageList
            // 
            this.AtvlogicImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("AtvlogicImageList.ImageStream")));
            this.AtvlogicImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.AtvlogicImageList.Images.SetKeyName(0, "JUSTLO.bmp");
            this.AtvlogicImageList.Images.SetKeyName(1, "JUSTMID.bmp");
            this.AtvlogicImageList.Images.SetKeyName(2, "JUSTLEFT.bmp");
            this.AtvlogicImageList.Images.SetKeyName(3, "JUSTHORIZ.bmp");
            this.AtvlogicImageList.Images.SetKeyName(4, "JUSTRIGHT.bmp");
            this.AtvlogicImageList.Images.SetKeyName(5, "JUSTUP.bmp");
            this.AtvlogicImageList.Images.SetKeyName(6, "ONBTOP.bmp");
            this.AtvlogicImageList.Images.SetKeyName(7, "UNDO.bmp");
            this.AtvlogicImageList.Images.SetKeyName(8, "BUILD_CHECK.bmp");
            this.AtvlogicImageList.Images.SetKeyName(9, "CopyIcon.ico");
            this.AtvlogicImageList.Images.SetKeyName(10, "CUT.bmp");
            this.AtvlogicImageList.Images.SetKeyName(11, "EDIT.bmp");
            this.AtvlogicImageList.Images.SetKeyName(12, "SEARCH.bmp");
            this.AtvlogicImageList.Images.SetKeyName(13, "JUSTHORIZ.bmp");
            this.AtvlogicImageList.Images.SetKeyName(14, "MONITOR.bmp");
            this.AtvlogicImageList.Images.SetKeyName(15, "ONBOTTOM.bmp");
            this.AtvlogicImageList.Images.SetKeyName(16, "BUILD.bmp");
            this.AtvlogicImageList.Images.SetKeyName(17, "JUSTVERT.bmp");
            this.AtvlogicImageList.Images.SetKeyName(18, "Edit-icon.bmp");
            this.AtvlogicImageList.Images.SetKeyName(19, "EDIT.ico");
            this.AtvlogicImageList.Images.SetKeyName(20, "RUN.bmp");
            this.AtvlogicImageList.Images.SetKeyName(21, "STOP.bmp");
            this.AtvlogicImageList.Images.SetKeyName(22, "green.bmp");
            this.AtvlogicImageList.Images.SetKeyName(23, "red.bmp");
            // 
            // MonitorContextMenu
            // 
            this.MonitorContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MonitorContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DecimalDisplay,
            this.HexaDisplay,
            this.BinaryDisplay});
            this.MonitorContextMenu.Name = "MonitorContextMenu";
            resources.ApplyResources(this.MonitorContextMenu, "MonitorContextMenu");
            this.MonitorContextMenu.Opened += new System.EventHandler(this.MonitorContextMenu_Opened);
            this.MonitorContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MonitorContextMenu_ItemClicked);
            // 
            // DecimalDisplay
            // 
            this.DecimalDisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DecimalDisplay.Name = "DecimalDisplay";
            resources.ApplyResources(this.DecimalDisplay, "DecimalDisplay");
            // 
            // HexaDisplay
            // 
            this.HexaDisplay.Name = "HexaDisplay";
            resources.ApplyResources(this.HexaDisplay, "HexaDisplay");
            // 
            // BinaryDisplay
            // 
            this.BinaryDisplay.Name = "BinaryDisplay";
            resources.ApplyResources(this.BinaryDisplay, "BinaryDisplay");
            // 
            // PanelSyncFusion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PanelSyncFusion";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Modify_value;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Modify_value;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Modify_value;
            this.Load += new System.EventHandler(this.PanelSyncFusion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dockingManager1)).EndInit();
            this.ZoomPanel.ResumeLayout(false);
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            this.splitContainerAdv1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Zoombar)).EndInit();
            this.ExecutionOrderPanel.ResumeLayout(false);
            this.splitContainerAdv2.Panel1.ResumeLayout(false);
            this.splitContainerAdv2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv2)).EndInit();
            this.splitContainerAdv2.ResumeLayout(false);
            this.incrementDecrementEOPanel.ResumeLayout(false);
            this.PalettePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MonitoringDataGrid)).EndInit();
            this.DiagramsPanel.ResumeLayout(false);
            this.tabPre.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diagPre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelPre)).EndInit();
            this.tabPost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diagPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelPost)).EndInit();
            this.tabAux.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diagAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelAux)).EndInit();
            this.MonitorContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
