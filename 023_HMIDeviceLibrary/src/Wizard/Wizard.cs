/*
 * Hosts a multi-page wizard inside a functional panel. BuildLayout asks WizardHMIPresenter for a
 * wizard description through a synchronous GetPanels request. It resolves each described page, and
 * any advance sub-pages, to WizardPage panels, and registers the top-level ones in order.
 * Navigation buttons first call into the active page's OnWizardNext, OnWizardBack or
 * OnWizardFinish, and SetActivePage then swaps the page shown in pagePanel and refreshes the
 * banner. Advance sub-pages sit outside the ordered list and are reached through a stack of parent
 * pages, which OK and Cancel pop to return. CreateHMIPresenter must run before BuildLayout,
 * because building the layout reads the presenter it stores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.Wizard
{
    /// <summary>
    /// Sealed wizard panel, kept out of the designer toolbox. The page set comes at run time from
    /// the presenter, not from the designer.
    /// </summary>
    [ToolboxItem(false)]
    public sealed class Wizard : FunctionalPanel
    {
        /// <summary>
        /// Top-level pages in navigation order. Next, Back, progress and FindPage work only on this
        /// list, so advance sub-pages are never in it.
        /// </summary>
        private readonly IList<WizardPage> _pages = new List<WizardPage>();
        /// <summary>
        /// Parent pages of the advance pages currently open. The top entry is the page to return to
        /// when OK or Cancel closes an advance page.
        /// </summary>
        private readonly Stack<WizardPage> _stackedPage = new Stack<WizardPage>();
        /// <summary>
        /// Page currently shown. It is set before the page's OnSetActive runs and restored if that
        /// call cancels.
        /// </summary>
        private WizardPage _activePage;
        private bool _advancedButtonVisible;
        private bool _backButtonVisible;
        /// <summary>
        /// Accumulates, by OR, every flag set ever passed to SetEnableWizardButtons. It does not
        /// reflect the buttons' current state.
        /// </summary>
        private WizardButtons _buttonEnableState;
        private WizardButtons _buttonVisibleState;
        private bool _cancelButtonVisible;
        private bool _enableAdvancedButton;
        private bool _enableBackButton;
        private bool _enableCancelButton;
        private bool _enableFinishButton;
        private bool _enableNextButton;
        private bool _enableOkButton;
        private bool _finishButtonVisible;
        private bool _nextButtonVisible;
        private bool _okButtonVisible;
        private WizardHMIPresenter _presenter;
        private bool _showProgress;
        /// <summary>
        /// Context string from the fetched wizard description. It is handed to each page through
        /// OnSetContext when the page is registered.
        /// </summary>
        private String wizardContext;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private Panel pagePanel;
        private CPanel panelAction;
        private Label progressStatus;
        private ProgressBar progressBar;
        private Button nextButton;
        private Button backButton;
        private Button finishButton;
        private Button advanceButton;
        private Button okButton;
        private Button cancelButton;
        private CPanel panelBanner;
        private Label lblDescription;
        private Label lblTitle;
        private TableLayoutPanel tblBanner;
        private Panel pnlPicture;
        private PictureBox pictureBox;
        private TableLayoutPanel tblActionArea;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;

        public Wizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry point that runs BuildLayout with an empty context. Page context still comes from
        /// the fetched description.
        /// </summary>
        public void ShowWizard()
        {
            BuildLayout("");
        }

        /// <summary>
        /// Builds the page list from the presenter's description, then shows the first page. Pages
        /// accumulate in _pages and only Unload clears them, so calling this twice without Unload
        /// registers the pages again.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // Uses the presenter stored by CreateHMIPresenter. It returns null when the request
            // yields no usable answer, which falls through to the no-pages branch.
            UIMessagesLibrary.CommonObjects.Wizard pages = _presenter.GetPages();

            if (pages != null)
            {
                // Stored before any AddPages call, because AddPages passes this value to each
                // page.
                wizardContext = pages.Context;  
                foreach (UIMessagesLibrary.CommonObjects.WizardPage page in pages.Pages)
                {
                    // Page ids that do not resolve to a WizardPage panel are skipped silently, so
                    // they never appear in the navigation order.
                    var panel = GetPanel(page.PagePanelId) as WizardPage;
                    if (panel != null)
                    {
                        panel.Wizard = this;
                        panel.PagePanelId = page.PagePanelId;
                        panel.HasAdvancePage = page.HasAdvancePage;
                        panel.HasMultipleAdvancePage = page.HasMultipleAdvancePage;
                        panel.Id = page.Id;
                        // A top-level page is marked as not an advance page even when the same
                        // panel was earlier set up as someone's sub-page. That flag drives
                        // GetActiveIndex.
                        panel.IsAdvancePage = false;
                        // Sub-pages are attached to their parent page rather than to the wizard.
                        // They are reachable only through the Advanced button or ShowAdvancePage.
                        if (page.HasAdvancePage || page.HasMultipleAdvancePage)
                        {
                            foreach (UIMessagesLibrary.CommonObjects.WizardPage subPage in page.Child)
                            {
                                var subPanel = GetPanel(subPage.PagePanelId) as WizardPage;
                                if (subPanel != null)
                                {
                                    subPanel.Id = subPage.Id;
                                    subPanel.PagePanelId = subPage.PagePanelId; 
                                    subPanel.IsAdvancePage = true;
                                    panel.AddPage(subPanel, wizardContext);
                                }
                            }
                        }
                        AddPages(panel);
                    }
                }
            }
            // With nothing to show, only Finish is enabled and every other button is disabled. The
            // progress bar and active page are left untouched.
            if (_pages.Count == 0)
            {
                SetEnableWizardButtons(WizardButtons.Finish);
                return;
            }
            // The progress range is one step per top-level page. For example, 4 pages give a range
            // of 0 to 4.
            progressBar.Minimum = 0;
            progressBar.Maximum = _pages.Count;
            ShowProgress = true;
            SetActivePage(0);
        }

        /// <summary>
        /// Pages were added to pagePanel lazily by SetActivePage. Clearing its controls detaches
        /// any page that has been shown.
        /// </summary>
        public override void DestroyLayout()
        {
            foreach (var page in _pages)
            {
                page.DestroyLayout();
            }
            pagePanel.Controls.Clear();
            base.DestroyLayout();
        }

        /// <summary>
        /// Resets all navigation state so the next BuildLayout starts with no pages, no open
        /// advance pages and no active page.
        /// </summary>
        public override void Unload()
        {
            foreach (var page in _pages)
            {
                page.Unload();
            }
            _pages.Clear();
            _stackedPage.Clear();
            _activePage = null;
            base.Unload();
        }

        /// <summary>
        /// Must be called before BuildLayout. The presenter created here is the one BuildLayout
        /// queries for pages.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            _presenter = new WizardHMIPresenter(id, this);
            return _presenter;
        }

        public IList<WizardPage> Pages
        {
            get { return _pages; }
        }

        /// <summary>
        /// Each of the following Enable and Visible properties caches the value and pushes it to
        /// its button. SetEnableWizardButtons and SetVisibleWizardButtons change the buttons
        /// directly without touching these fields, so a getter reports only the last value set
        /// through the property.
        /// </summary>
        public bool AdvancedButtonEnable
        {
            get { return _enableAdvancedButton; }
            set
            {
                _enableAdvancedButton = value;
                advanceButton.Enabled = _enableAdvancedButton;
            }
        }

        public bool BackButtonEnable
        {
            get { return _enableBackButton; }
            set
            {
                _enableBackButton = value;
                backButton.Enabled = _enableBackButton;
            }
        }

        public bool NextButtonEnable
        {
            get { return _enableNextButton; }
            set
            {
                _enableNextButton = value;
                nextButton.Enabled = _enableNextButton;
            }
        }

        public bool FinishButtonEnable
        {
            get { return _enableFinishButton; }
            set
            {
                _enableFinishButton = value;
                finishButton.Enabled = _enableFinishButton;
            }
        }

        public bool OKButtonEnable
        {
            get { return _enableOkButton; }
            set
            {
                _enableOkButton = value;
                okButton.Enabled = _enableOkButton;
            }
        }

        public bool CancelButtonEnable
        {
            get { return _enableCancelButton; }
            set
            {
                _enableCancelButton = value;
                cancelButton.Enabled = _enableCancelButton;
            }
        }

        public bool AdvancedButtonVisible
        {
            get { return _advancedButtonVisible; }
            set
            {
                _advancedButtonVisible = value;
                advanceButton.Visible = _advancedButtonVisible;
            }
        }

        public bool BackButtonVisible
        {
            get { return _backButtonVisible; }
            set
            {
                _backButtonVisible = value;
                backButton.Visible = _backButtonVisible;
            }
        }

        public bool NextButtonVisible
        {
            get { return _nextButtonVisible; }
            set
            {
                _nextButtonVisible = value;
                nextButton.Visible = _nextButtonVisible;
            }
        }

        public bool FinishButtonVisible
        {
            get { return _finishButtonVisible; }
            set
            {
                _finishButtonVisible = value;
                finishButton.Visible = _finishButtonVisible;
            }
        }

        public bool OKButtonVisible
        {
            get { return _okButtonVisible; }
            set
            {
                _okButtonVisible = value;
                okButton.Visible = _okButtonVisible;
            }
        }

        public bool CancelButtonVisible
        {
            get { return _cancelButtonVisible; }
            set
            {
                _cancelButtonVisible = value;
                cancelButton.Visible = _cancelButtonVisible;
            }
        }

        /// <summary>
        /// Shows or hides the progress bar and its status label together.
        /// </summary>
        public bool ShowProgress
        {
            get { return _showProgress; }
            set
            {
                _showProgress = value;
                progressBar.Visible = _showProgress;
                progressStatus.Visible = _showProgress;
            }
        }

        /// <summary>
        /// Context is applied before the page joins the list, so a page is never navigable without
        /// it. Call order among AddPages calls defines the Next and Back order.
        /// </summary>
        public void AddPages(WizardPage wizardPage)
        {
            wizardPage.OnSetContext(wizardContext);
            _pages.Add(wizardPage);
        }

        /// <summary>
        /// Sets every button from the given flags alone, so any button not named is disabled. For
        /// example, passing Back|Next enables those two and disables Finish, Advanced, OK and
        /// Cancel.
        /// </summary>
        internal void SetEnableWizardButtons(WizardButtons buttons)
        {
            _buttonEnableState |= buttons;

            backButton.Enabled = (buttons & WizardButtons.Back) == WizardButtons.Back;
            nextButton.Enabled = (buttons & WizardButtons.Next) == WizardButtons.Next;
            finishButton.Enabled = (buttons & WizardButtons.Finish) == WizardButtons.Finish;
            advanceButton.Enabled = (buttons & WizardButtons.Advanced) == WizardButtons.Advanced;
            okButton.Enabled = (buttons & WizardButtons.Ok) == WizardButtons.Ok;
            cancelButton.Enabled = (buttons & WizardButtons.Cancel) == WizardButtons.Cancel;
        }

        /// <summary>
        /// Same as SetEnableWizardButtons but for visibility: buttons not named in the flags are
        /// hidden.
        /// </summary>
        internal void SetVisibleWizardButtons(WizardButtons buttons)
        {
            _buttonVisibleState |= buttons;

            backButton.Visible = (buttons & WizardButtons.Back) == WizardButtons.Back;
            nextButton.Visible = (buttons & WizardButtons.Next) == WizardButtons.Next;
            finishButton.Visible = (buttons & WizardButtons.Finish) == WizardButtons.Finish;
            advanceButton.Visible = (buttons & WizardButtons.Advanced) == WizardButtons.Advanced;
            okButton.Visible = (buttons & WizardButtons.Ok) == WizardButtons.Ok;
            cancelButton.Visible = (buttons & WizardButtons.Cancel) == WizardButtons.Cancel;
        }

        /// <summary>
        /// Returns the position in _pages used for Next and Back. While an advance page is shown,
        /// the position of its parent on the stack top is used instead, so navigation moves
        /// relative to that parent. It returns -1 when no match is found, and it expects an active
        /// page.
        /// </summary>
        internal int GetActiveIndex()
        {
            WizardPage page = GetActivePage();
            if (page.IsAdvancePage)
            {
                WizardPage parent = _stackedPage.Peek();
                for (int i = 0; i < _pages.Count; i++)
                {
                    if (parent == _pages[i])
                    {
                        return i;    
                    }
                }
            }
            else
            {
                for (int i = 0; i < _pages.Count; i++)
                {
                    if (page == _pages[i])
                    {
                        return i;
                    }
                }   
            }
            
            return -1;
        }

        internal WizardPage GetActivePage()
        {
            return _activePage;
        }

        /// <summary>
        /// Linear search of top-level pages by PagePanelId, returning the first match. Advance
        /// sub-pages cannot be found here.
        /// </summary>
        private WizardPage FindPage(String pageId)
        {
            foreach (WizardPage page in _pages)
            {
                if (page.PagePanelId == pageId)
                {
                    return page;
                }
            }
            return null;
        }

        public void SetActivePage(int pageIndex)
        {
            // Rejects indexes outside the page list. For example, with 3 pages only 0, 1 and 2 are
            // accepted.
            if (pageIndex < 0 || pageIndex >= _pages.Count)
            {
                throw new ArgumentOutOfRangeException("pageIndex");
            }
            WizardPage selectedPage = _pages[pageIndex];
            SetActivePage(selectedPage);
        }

        private void SetActivePage(String newPageName)
        {
            WizardPage newPage = FindPage(newPageName);
            if (newPage == null)
            {
                // Raised when a navigation handler names a page id that is not a top-level page.
                throw new Exception(string.Format("Can't find page named {0}", newPageName));
            }
            SetActivePage(newPage);
        }

        /// <summary>
        /// Switches the displayed page inside a suspended layout so the host does not re-layout
        /// after each visibility change.
        /// </summary>
        private void SetActivePage(WizardPage newPage)
        {
            SuspendLayout();
            WizardPage oldPage = _activePage;
            // Pages are added to pagePanel on first display only, which is why DestroyLayout
            // clears pagePanel.
            if (!pagePanel.Controls.Contains(newPage))
            {
                pagePanel.Controls.Add(newPage);
            }

            newPage.Visible = true;
            newPage.Dock = DockStyle.Fill;
            // Assigned before OnSetActive so the page can see itself as active. GetParentPage, for
            // example, answers only for the active page.
            _activePage = newPage;

            var args = new CancelEventArgs();
            newPage.OnSetActive(args);
            // A page can refuse activation by setting Cancel. The previous page then stays active,
            // and the refused page stays in pagePanel but hidden.
            if (args.Cancel)
            {
                newPage.Visible = false;
                _activePage = oldPage;
            }

            // Hides every other top-level page, so at most one page in the list is visible after
            // the switch.
            foreach (WizardPage page in _pages)
            {
                if (page != _activePage)
                {
                    page.Visible = false;
                }
            }

            // Hidden separately because the old page may be an advance sub-page, which the loop
            // over _pages never reaches.
            if (oldPage != null && oldPage != _activePage)
            {
                oldPage.Visible = false;
            }

            // The banner always mirrors whichever page ended up active, including the old page
            // after a cancel.
            if (_activePage != null)
            {
                lblTitle.Text = _activePage.Title;
                lblDescription.Text = _activePage.Description;
                pictureBox.Image = _activePage.Image;
            }
                
            ResumeLayout();
        }

        /// <summary>
        /// Computes the proposed target of a Next or Back step. A target outside the list leaves
        /// the current index in place. For example, with 3 pages and active index 2, Next gives 3,
        /// which is out of range, so the target stays 2.
        /// </summary>
        private WizardPageEventArgs PreChangePage(int delta)
        {
            int activePageIndex = GetActiveIndex();

            int newPageIndex = activePageIndex + delta;
            if (newPageIndex < 0 || newPageIndex >= _pages.Count)
            {
                newPageIndex = activePageIndex;
            }
            WizardPage page = _pages[newPageIndex];

            // The target is passed by PagePanelId, so the active page's handler may change NewPage
            // or set Cancel before PostChangePage acts.
            var args = new WizardPageEventArgs {NewPage = page.PagePanelId, Cancel = false};
            return args;
        }

        /// <summary>
        /// Resolves the possibly changed NewPage through FindPage, so a redirect must name a
        /// top-level page.
        /// </summary>
        private void PostChangePage(WizardPageEventArgs e)
        {
            if (!e.Cancel)
            {
                SetActivePage(e.NewPage);
            }
        }

        /// <summary>
        /// The active page's handler runs between computing the target and switching to it, so it
        /// can veto or redirect the step.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            WizardPageEventArgs args = PreChangePage(1);
            _activePage.OnWizardNext(args);
            PostChangePage(args);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            WizardPageEventArgs args = PreChangePage(-1);
            _activePage.OnWizardBack(args);
            PostChangePage(args);
        }

        /// <summary>
        /// The active page may cancel finishing. Otherwise the WizardFinish event is raised with
        /// fresh arguments.
        /// </summary>
        private void finishButton_Click(object sender, EventArgs e)
        {
            if (_activePage != null)
            {
                var args = new CancelEventArgs();
                _activePage.OnWizardFinish(args);
                if (args.Cancel)
                {
                    return;
                }
            }
            if (WizardFinish != null)
            {
                var args = new CancelEventArgs();
                WizardFinish(this, args);
            }
        }

        /// <summary>
        /// With no advance page open, Cancel finishes the wizard just like Finish does. Inside an
        /// advance page it returns to the parent and hides OK and Cancel again.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (_stackedPage.Count == 0)
            {
                var args = new CancelEventArgs();
                _activePage.OnWizardFinish(args);
                if (args.Cancel)
                {
                    return;
                }
                if (WizardFinish != null)
                {
                    var eventArgs = new CancelEventArgs();
                    WizardFinish(this, eventArgs);
                }
            }
            else
            {
                // Popped before SetActivePage, so the parent is no longer on the stack when it
                // becomes active and GetActiveIndex sees it as a top-level page.
                WizardPage parentPage = _stackedPage.Pop();
                OKButtonVisible = false;
                CancelButtonVisible = false;
                SetActivePage(parentPage);
            }
        }

        /// <summary>
        /// OK behaves exactly like Cancel here. Any difference between them has to come from the
        /// pages themselves.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (_stackedPage.Count == 0)
            {
                var args = new CancelEventArgs();
                _activePage.OnWizardFinish(args);
                if (args.Cancel)
                {
                    return;
                }
                if (WizardFinish != null)
                {
                    var eventArgs = new CancelEventArgs();
                    WizardFinish(this, eventArgs);
                }
            }
            else
            {
                WizardPage parentPage = _stackedPage.Pop();
                OKButtonVisible = false;
                CancelButtonVisible = false;
                SetActivePage(parentPage);
            }
        }

        /// <summary>
        /// Opens the single advance page of the active page. It does nothing for pages without
        /// HasAdvancePage.
        /// </summary>
        private void advanceButton_Click(object sender, EventArgs e)
        {
            if (_activePage.HasAdvancePage)
            {
                // The parent is pushed before the child is activated, so the child's OnSetActive
                // can already find its parent through GetParentPage.
                _stackedPage.Push(_activePage);
                WizardPage childPage = _activePage.GetChildPage();
                if (childPage != null)
                {
                    childPage.Wizard = this;
                    SetActivePage(childPage);
                }
                else
                {
                    // Undoes the push when the parent has no child page, which keeps the stack
                    // matched to the open advance pages.
                    _stackedPage.Pop();
                }
            }
        }

        /// <summary>
        /// The value must lie within the bar's current Minimum and Maximum, otherwise ProgressBar
        /// throws.
        /// </summary>
        public void SetProgress(int value)
        {
            progressBar.Value = value;
        }

        /// <summary>
        /// Returns the stack top only when asked about the active page. For any other page, or when
        /// no advance page is open, it returns null.
        /// </summary>
        internal WizardPage GetParentPage(WizardPage page)
        {
            WizardPage parent = null;
            if (_activePage == page && _stackedPage != null && _stackedPage.Count > 0)
            {   
                parent = _stackedPage.Peek();
            }
            return parent;
        }

        /// <summary>
        /// Rejects an inverted range before touching the bar, so a failed call leaves the current
        /// range unchanged.
        /// </summary>
        public void SetProgress(int min, int max, int value)
        {
            if (min > max)
            {
                throw new ArgumentException("Min is greater than max for progress bar");
            }
            progressBar.Minimum = min;
            progressBar.Maximum = max;
            progressBar.Value = value;
        }

        public void SetProgress(string status)
        {
            progressStatus.Text = status;
        }

        /// <summary>
        /// Opens the advance page with the given id, for pages that have several advance pages. It
        /// does nothing unless the active page has HasMultipleAdvancePage. Unlike the Advanced
        /// button, there is no undo of the push if no child is returned.
        /// </summary>
        public void ShowAdvancePage(string advancePageId)
        {
            if (_activePage.HasMultipleAdvancePage)
            {
                _stackedPage.Push(_activePage);

                WizardPage childPage = _activePage.GetChildPage(advancePageId);
                childPage.Wizard = this;
                SetActivePage(childPage);
            }
        }

        /// <summary>
        /// Sets the two ends of the banner gradient.
        /// </summary>
        public void SetBannerColor(Color backcolor1, Color backcolor2)
        {
            panelBanner.BackColor = backcolor1;
            panelBanner.BackColor2 = backcolor2;
        }

        /// <summary>
        /// The base handling, which raises SizeChanged, is deferred to a later pass of the message
        /// loop. Before the handle exists it is not run at all.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker) (() => { base.OnSizeChanged(e); }));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three rows: the banner with picture, title and description; pagePanel hosting
        /// the pages; and the action area with progress and buttons. It also wires each button's
        /// Click to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Wizard));
            tableLayoutPanel = new TableLayoutPanel();
            pagePanel = new Panel();
            panelAction = new CPanel();
            tblActionArea = new TableLayoutPanel();
            panel1 = new Panel();
            progressBar = new ProgressBar();
            progressStatus = new Label();
            panel2 = new Panel();
            advanceButton = new Button();
            panel3 = new Panel();
            finishButton = new Button();
            cancelButton = new Button();
            panel4 = new Panel();
            backButton = new Button();
            panel5 = new Panel();
            nextButton = new Button();
            okButton = new Button();
            panelBanner = new CPanel();
            tblBanner = new TableLayoutPanel();
            pnlPicture = new Panel();
            pictureBox = new PictureBox();
            lblDescription = new Label();
            lblTitle = new Label();
            tableLayoutPanel.SuspendLayout();
            panelAction.SuspendLayout();
            tblActionArea.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            panel5.SuspendLayout();
            panelBanner.SuspendLayout();
            tblBanner.SuspendLayout();
            pnlPicture.SuspendLayout();
            ((ISupportInitialize) pictureBox).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(pagePanel, 0, 1);
            tableLayoutPanel.Controls.Add(panelAction, 0, 2);
            tableLayoutPanel.Controls.Add(panelBanner, 0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // pagePanel
            // 
            resources.ApplyResources(pagePanel, "pagePanel");
            pagePanel.Name = "pagePanel";
            // 
            // panelAction
            // 
            panelAction.BackColor = Color.Gainsboro;
            panelAction.BackColor2 = Color.Silver;
            panelAction.BorderColor = Color.DarkGray;
            panelAction.BorderStyle = BorderStyle.FixedSingle;
            panelAction.Controls.Add(tblActionArea);
            panelAction.Curvature = 4;
            resources.ApplyResources(panelAction, "panelAction");
            panelAction.GradientMode = LinearGradientMode.Vertical;
            panelAction.Name = "panelAction";
            // 
            // tblActionArea
            // 
            resources.ApplyResources(tblActionArea, "tblActionArea");
            tblActionArea.Controls.Add(panel1, 0, 0);
            tblActionArea.Controls.Add(panel2, 2, 0);
            tblActionArea.Controls.Add(panel3, 6, 0);
            tblActionArea.Controls.Add(panel4, 4, 0);
            tblActionArea.Controls.Add(panel5, 5, 0);
            tblActionArea.Name = "tblActionArea";
            // 
            // panel1
            // 
            panel1.Controls.Add(progressBar);
            panel1.Controls.Add(progressStatus);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // progressBar
            // 
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.Name = "progressBar";
            progressBar.Value = 10;
            // 
            // progressStatus
            // 
            resources.ApplyResources(progressStatus, "progressStatus");
            progressStatus.ForeColor = SystemColors.ControlText;
            progressStatus.Name = "progressStatus";
            // 
            // panel2
            // 
            panel2.Controls.Add(advanceButton);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // advanceButton
            // 
            advanceButton.Image = Properties.Resources.AdvancedIcon;
            resources.ApplyResources(advanceButton, "advanceButton");
            advanceButton.Name = "advanceButton";
            advanceButton.UseVisualStyleBackColor = true;
            advanceButton.Click += advanceButton_Click;
            // 
            // panel3
            // 
            panel3.Controls.Add(finishButton);
            panel3.Controls.Add(cancelButton);
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            // 
            // finishButton
            // 
            finishButton.Image = Properties.Resources.Home_Icon;
            resources.ApplyResources(finishButton, "finishButton");
            finishButton.Name = "finishButton";
            finishButton.UseVisualStyleBackColor = true;
            finishButton.Click += finishButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.Image = Properties.Resources.Cancel;
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += cancelButton_Click;
            // 
            // panel4
            // 
            panel4.Controls.Add(backButton);
            resources.ApplyResources(panel4, "panel4");
            panel4.Name = "panel4";
            // 
            // backButton
            // 
            backButton.Image = Properties.Resources.Previous_Arrow;
            resources.ApplyResources(backButton, "backButton");
            backButton.Name = "backButton";
            backButton.UseVisualStyleBackColor = true;
            backButton.Click += backButton_Click;
            // 
            // panel5
            // 
            panel5.Controls.Add(nextButton);
            panel5.Controls.Add(okButton);
            resources.ApplyResources(panel5, "panel5");
            panel5.Name = "panel5";
            // 
            // nextButton
            // 
            nextButton.Image = Properties.Resources.Next_Arrow;
            resources.ApplyResources(nextButton, "nextButton");
            nextButton.Name = "nextButton";
            nextButton.UseVisualStyleBackColor = true;
            nextButton.Click += nextButton_Click;
            // 
            // okButton
            // 
            okButton.Image = Properties.Resources.Update;
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OKButton_Click;
            // 
            // panelBanner
            // 
            panelBanner.BackColor = Color.FromArgb(135, 210, 0);
            panelBanner.BackColor2 = Color.FromArgb(0, 149, 48);
            resources.ApplyResources(panelBanner, "panelBanner");
            panelBanner.BorderColor = Color.FromArgb(0, 149, 48);
            panelBanner.BorderStyle = BorderStyle.FixedSingle;
            panelBanner.Controls.Add(tblBanner);
            panelBanner.Curvature = 4;
            panelBanner.GradientMode = LinearGradientMode.Vertical;
            panelBanner.Name = "panelBanner";
            // 
            // tblBanner
            // 
            resources.ApplyResources(tblBanner, "tblBanner");
            tblBanner.Controls.Add(pnlPicture, 1, 0);
            tblBanner.Controls.Add(lblDescription, 2, 1);
            tblBanner.Controls.Add(lblTitle, 2, 0);
            tblBanner.Name = "tblBanner";
            // 
            // pnlPicture
            // 
            pnlPicture.Controls.Add(pictureBox);
            resources.ApplyResources(pnlPicture, "pnlPicture");
            pnlPicture.Name = "pnlPicture";
            tblBanner.SetRowSpan(pnlPicture, 2);
            // 
            // pictureBox
            // 
            pictureBox.BackColor = Color.Transparent;
            resources.ApplyResources(pictureBox, "pictureBox");
            pictureBox.Name = "pictureBox";
            pictureBox.TabStop = false;
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.ForeColor = SystemColors.ActiveCaptionText;
            lblDescription.Name = "lblDescription";
            // 
            // lblTitle
            // 
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.ForeColor = SystemColors.ButtonHighlight;
            lblTitle.Name = "lblTitle";
            // 
            // Wizard
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "Wizard";
            PSBackColor.AttributeName = "";
            PSBackColor.AttributeType = "";
            PSBackColor.Operation = default(OperationValue);
            PSVisible.AttributeName = "";
            PSVisible.AttributeType = "";
            PSVisible.Operation = default(OperationValue);
            PSWidgetIdentifer.AttributeName = "";
            PSWidgetIdentifer.AttributeType = "";
            PSWidgetIdentifer.Operation = default(OperationValue);
            tableLayoutPanel.ResumeLayout(false);
            panelAction.ResumeLayout(false);
            tblActionArea.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panelBanner.ResumeLayout(false);
            tblBanner.ResumeLayout(false);
            pnlPicture.ResumeLayout(false);
            ((ISupportInitialize) pictureBox).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Fires when the finish button is clicked. The buttons wizard
        /// specific logic executes first and then this event is fired.
        /// </summary>
        [Category("Wizard")]
        public event CancelEventHandler WizardFinish;
    }

    /// <summary>
    /// Presenter for the wizard panel. Its only added work is fetching the wizard description for
    /// BuildLayout.
    /// </summary>
    public class WizardHMIPresenter : HMIPresenter
    {
        private readonly Wizard _wizard;

        public WizardHMIPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            // Holds null when the container is not a Wizard.
            _wizard = panelContainer as Wizard;
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        /// <summary>
        /// Sends one GetPanels info request and waits for the reply. It returns null when there is
        /// no response, the first response is not a GetInfoRsp, or its Value is not a wizard
        /// description. Only the first response is examined.
        /// </summary>
        internal UIMessagesLibrary.CommonObjects.Wizard GetPages()
        {
            UIMessagesLibrary.CommonObjects.Wizard pages = null;

            var getPanels = new GetInfoRqst(panelId) {InfoId = "GetPanels"};
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[]
                                                                 {
                                                                     getPanels
                                                                 });
            if (responses != null && responses.Length > 0)
            {
                var response = responses[0] as GetInfoRsp;
                if (response != null)
                {
                    pages = response.Value as UIMessagesLibrary.CommonObjects.Wizard;
                }
            }
            return pages;
        }
    }
}
