using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;

using UIMessagesLibrary;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.Common;
using UIMessagesLibrary.UISpecificMessages;
using Linker;

namespace HMIDeviceLibrary.Wizard
{
    /// <summary>
    /// This class defines a wizard page which is contained into 
    /// the descendants of the FunctionalPanel.
    /// <remarks> It is until the GetActivePage method that the Wizard system is aware of the existence of
    /// the current page through the GetActivePageId and GetActivePage methods.
    /// </remarks>
    /// </summary>
    public class WizardPage : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        /// <summary>
        /// BuildLayout sets this and DestroyLayout clears it, so OnSetActive builds the layout only
        /// once per build and destroy cycle.
        /// </summary>
        private bool _layoutBuilt;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Child wizard pages owned by this page. AddPage fills this list and Unload empties it.
        /// </summary>
        private readonly List<WizardPage> _pages = new List<WizardPage>();

        public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);

        public WizardPage()
        {
            InitializeComponent();
        }

        #region Wizard Properties

        /// <summary>
        /// Rename wizard property name to wizard page property name
        /// </summary>
        [Category("Appearance")]
        public string Title { get; set; }

        /// <summary>
        /// Rename wizard property name to wizard page property name
        /// </summary>
        [Category("Appearance")]
        public Image Image { get; set; }

        /// <summary>
        /// Rename wizard property name to wizard page property name
        /// </summary>
        [Category("Appearance")]
        public string Description { get; set; }

        public Wizard Wizard { get; set; }

        public string PagePanelId { get; set; }

        public string WizardContext { get; private set; }

        public bool HasAdvancePage { get; set; }

        public string Id { get; set; }

        

        #endregion

        #region PanelContainer Methods

        public override void BuildLayout(string context)
        {
            _layoutBuilt = true;

            base.BuildLayout(context);
        }

        public override void DestroyLayout()
        {
            // Clearing the flag makes the next OnSetActive rebuild the layout. Child pages are
            // torn down before the base layout.
            _layoutBuilt = false;
            IsAdvancePage = false;
           
            foreach (var page in _pages)
            {
                page.DestroyLayout();
            }
            base.DestroyLayout();
        }

        public override void Unload()
        {
            // Children are unloaded and then dropped, so both GetChildPage overloads return null
            // until pages are added again.
            IsAdvancePage = false;

            foreach (var page in _pages)
            {
                page.Unload();
            }
            _pages.Clear();

            base.Unload();
        }

        #endregion
      
      
        #region Manage Buttons
      
        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool AdvancedButtonEnable
        {
            // Every button and progress property forwards to Wizard, so each one throws a
            // NullReferenceException if Wizard has not been set.
            get { return Wizard.AdvancedButtonEnable; }
            set { Wizard.AdvancedButtonEnable = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool BackButtonEnable
        {
            get { return Wizard.BackButtonEnable; }
            set { Wizard.BackButtonEnable = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool NextButtonEnable
        {
            get { return Wizard.NextButtonEnable; }
            set { Wizard.NextButtonEnable = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool FinishButtonEnable
        {
            get { return Wizard.FinishButtonEnable; }
            set { Wizard.FinishButtonEnable = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool OKButtonEnable
        {
            get { return Wizard.OKButtonEnable; }
            set { Wizard.OKButtonEnable = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool CancelButtonEnable
        {
            get { return Wizard.CancelButtonEnable; }
            set { Wizard.CancelButtonEnable = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool AdvancedButtonVisible
        {
            get { return Wizard.AdvancedButtonVisible; }
            set { Wizard.AdvancedButtonVisible = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool BackButtonVisible
        {
            get { return Wizard.BackButtonVisible; }
            set { Wizard.BackButtonVisible = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool NextButtonVisible
        {
            get { return Wizard.NextButtonVisible; }
            set { Wizard.NextButtonVisible = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool FinishButtonVisible
        {
            get { return Wizard.FinishButtonVisible; }
            set { Wizard.FinishButtonVisible = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool OKButtonVisible
        {
            get { return Wizard.OKButtonVisible; }
            set { Wizard.OKButtonVisible = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool CancelButtonVisible
        {
            get { return Wizard.CancelButtonVisible; }
            set { Wizard.CancelButtonVisible = value; }
        }

        /// <summary>
        /// Call the same property of the wizard. Renamed to describe wizard page behavior.
        /// </summary>
        protected virtual bool ShowProgress
        {
            get { return Wizard.ShowProgress; }
            set { Wizard.ShowProgress = value; }
        }

        /// <summary>
        /// Used with the AdvancedButtonEnable and AdvancedButtonVisible in the OnSetActive  to manage the Advanced button visibility. 
        /// </summary>
        internal bool IsAdvancePage { get; set; }
      
        #endregion

        #region Wizard Navigation Events

        /// <summary>
        /// Return the current page pages.
        /// </summary>
        public IList<WizardPage> Page
        {
            get { return _pages; }
        }

        /// <summary>
        /// Method called to signal the activation of this wizard page
        /// </summary>
        public virtual void OnSetActive(CancelEventArgs e)
        {
            // When the page is activated before BuildLayout has run, the layout is built here with
            // an empty context.
            Focus();

            if (!_layoutBuilt)
            {
                BuildLayout(string.Empty);
            }

            // An advance page shows only OK and Cancel; a regular page shows only Back, Next and
            // Finish.
            OKButtonEnable = IsAdvancePage;
            CancelButtonEnable = IsAdvancePage;
            OKButtonVisible = IsAdvancePage;
            CancelButtonVisible = IsAdvancePage;
            AdvancedButtonVisible = !IsAdvancePage;
            FinishButtonVisible = !IsAdvancePage;
            NextButtonVisible = !IsAdvancePage;
            BackButtonVisible = !IsAdvancePage;

            // This overrides the value set just above, so the Advanced button depends on
            // HasAdvancePage alone.
            AdvancedButtonVisible = HasAdvancePage;
            AdvancedButtonEnable = HasAdvancePage;

            // The active index is zero-based while the progress is one-based: index 2 of 5 pages
            // shows "Step 3 / 5".
            int nPageId = Wizard.GetActiveIndex();

            int nPageCount = Wizard.Pages.Count;
         
            Wizard.SetProgress(nPageId+1);
            Wizard.SetProgress(string.Format("Step {0} / {1}",nPageId+1,nPageCount));

            // With a single page (index 0, count 1) both Back and Next end up disabled; the first
            // of several pages gets Next only, and the last gets Back only.
            if (nPageId == 0)
            {
                BackButtonEnable = false;
                NextButtonEnable = !(nPageId == nPageCount - 1);
            }
            else if (nPageId == nPageCount - 1)
            {
                NextButtonEnable = false;
                BackButtonEnable = nPageId != 0;
            }
            else
            {
                BackButtonEnable = true;
                NextButtonEnable = true;
            }
        }

        /// <summary>
        /// Method called to signal the next button is pressed
        /// </summary>
        public virtual void OnWizardNext(WizardPageEventArgs e)
        {
        }

        /// <summary>
        /// Method called to signal the back button is pressed, Wizard class update active Index
        /// </summary>
        public virtual void OnWizardBack(WizardPageEventArgs e)
        {
            
        }

        /// <summary>
        /// Method called when the finish button is pressed.
        /// </summary>
        public virtual void OnWizardFinish(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Method called when the OK button is pressed.
        /// </summary>
        public virtual void OnWizardOk(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Method called to signal the cancel button is pressed
        /// </summary>
        public virtual void OnWizardCancel(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Method called to signal the query cancel is pressed
        /// </summary>
        public virtual void OnQueryCancel(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Method called to signal the set context button to Wizard type for filling wizard context
        /// </summary>
        public virtual void OnSetContext(string context)
        {
            // WizardContext can only be set here; AddPage calls this before it adds a child page.
            WizardContext = context;
        }

        #endregion

        #region Wizard Pages Management

        /// <summary>
        /// Parse all childpage add one by one page method to wizard page.
        /// Used internally to notify the wizard page that it owns child page(s).
        /// </summary>
        /// <remarks>The wizard context is setting before page adding.
        /// </remarks>
        internal void AddPage(WizardPage childPage,string wizardContext)
        {
            // The context is set before the child joins the list, so a child is never listed
            // without its context. Duplicates are not rejected.
            childPage.OnSetContext(wizardContext);
            _pages.Add(childPage);
        }

        /// <summary>
        /// Return the first wizard child page.
        /// </summary>
        internal WizardPage GetChildPage()
        {
            if (_pages.Count > 0)
            {
                return _pages[0];
            }

            return null;
        }

        /// <summary>
        /// Return the wizard page which have the corresponding child page Id. Null if we can't find the child page for the specified page Id.
        /// </summary>
        internal WizardPage GetChildPage(string childId)
        {
            // Returns the first match. The comparison is ordinal and case-sensitive, and a child
            // whose Id is null throws a NullReferenceException.
            foreach (var childPage in _pages)
            {
                if (childPage.Id.Equals(childId))
                {
                    return childPage;
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Call this method to show an advance page.
        /// </summary>
        /// <param name="advancePageId">The id of the advance page we want to show. The id of the WizardPage.</param>
        public void ShowAdvancePage(string advancePageId)
        {
            Wizard.ShowAdvancePage(advancePageId);
        }

        public void SetBannerColor(Color backcolor1,Color backcolor2)
        {
            Wizard.SetBannerColor(backcolor1, backcolor2);
        }
      
        public string GetActivePageId()
        {
            // Returns an empty string rather than null when there is no wizard or no active page.
            if (Wizard != null && Wizard.GetActivePage() != null)
            {
                return Wizard.GetActivePage().Id;
            }
            return string.Empty;
        }
        public WizardPage GetActivePage()
        {
            // Unlike GetParentPage, this tolerates a missing Wizard and returns null.
            if (Wizard != null)
            {
                return Wizard.GetActivePage();
            }
            return null;
        }
        /// <summary>
        /// Call this method to request the current wizard page's parent page.
        /// </summary>
        /// <returns>Parent Wizard page of the current wizard page.</returns>
        public WizardPage GetParentPage()
        {
            return Wizard.GetParentPage(this);
        }

        /// <summary>
        /// Used to notify the wizard page that it owns another wizard page
        /// </summary>
        public bool HasMultipleAdvancePage { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage));
            this.SuspendLayout();
            // 
            // WizardPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizardPage";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Embeded in WizardPage since WizardPage is dynamically loaded an unloaded inside Wizard
    /// </summary>
    public class WizardPageEventArgs : CancelEventArgs
    {
        public string NewPage
        {
            get;
            set;
        }
    }
}
