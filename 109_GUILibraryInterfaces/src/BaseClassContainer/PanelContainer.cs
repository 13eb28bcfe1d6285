/*
 * Base WinForms user control for hosted panels. It keeps three name-keyed PropertyModel entries
 * (widget identifier, back color, visibility) that drive SetPropertyValue, a string map of
 * presenter properties, and an optional property-grid filter exposed through
 * ICustomTypeDescriptor. Most Control overrides check InvokeRequired and re-run themselves on the
 * UI thread, so worker threads can drive layout, visibility and culture changes. Values pushed
 * before the window handle exists are held and applied in OnHandleCreated. SetKernel creates the
 * linker and Unload releases it, and WM_HELP messages are routed to the HMI presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GUILibraryInterfaces.LinkerWidgetToPM;
using ArchitectureLayer.Architecture;
using System.Collections;
using Linker;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.UIPresenter;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using GUILibraryInterfaces.DataObjects.FlatGridModel;

namespace GUILibraryInterfaces.BaseClassContainer
{
    public partial class PanelContainer : UserControl, ICustomTypeDescriptor, IPanelContainer
    {
        /// <summary>
        /// Typed delegates used to marshal the culture, layout and suspend/resume calls through
        /// BeginInvoke when the caller is not on the control's thread.
        /// </summary>
        public delegate void ChangeUICultureDelegate(CultureInfo newCulture);
        public delegate void OnLayoutDelegate(LayoutEventArgs e);
        public delegate void SuspendControlDelegate(Control e);
        public delegate void ResumeControlDelegate(Control e);

        /// <summary>
        /// Assigned by SetPropertiesSubscriber; Unload resets it to null.
        /// </summary>
        protected IUIHandler uiHandler = null;
        
        /// <summary>
        /// Used by GetHMIPresenter and the help path; OnDTMHelpRequested only looks a presenter up
        /// with it when it is non-empty.
        /// </summary>
        protected string panelId;

        #region Consts
        /// <summary>
        /// Keys of propertiesList; the same strings are the property names SetPropertyValue acts
        /// on.
        /// </summary>
        private const string _PSWIDGETIDENTIFIER_PROPERTY_NAME = "PSWidgetIdentifer";
        private const string _PSBACKCOLOR = "PSBackColor";
        private const string _PSVISIBLE = "PSVisible";
        /// <summary>
        /// Windows help message, sent for example when F1 is pressed; intercepted in WndProc.
        /// </summary>
        private const int WM_HELP = 0x0053;
        #endregion

        #region Fields
        /// <summary>
        /// Filled with exactly three entries by ListThePropertiesAttributes during construction.
        /// The PS* properties index it directly, so a missing key throws KeyNotFoundException.
        /// </summary>
        readonly Dictionary<string, PropertyModel> propertiesList = new Dictionary<string, PropertyModel>();
        /// <summary>
        /// Presenter property name to value. SetPresenterProperty adds or overwrites, while
        /// OnPresenterPropertyChanged only overwrites.
        /// </summary>
        readonly Dictionary<string, string> presenterPropertiesList = new Dictionary<string, string>();
        /// <summary>
        /// Default names the property grid shows when filtering is on. They are copied into
        /// publishedproperties at construction, so later edits to this array do not change the
        /// filter.
        /// </summary>
        protected string[] _propertiesPanelReferenced = new string[] { "Location", "Size", "MaximumSize", "MinimumSize", "Dock", "Anchor" };
        /// <summary>
        /// Set only by SetFilterProperties; while false, the grid sees every property.
        /// </summary>
        private bool _isNeededToFilterProperties = false;
        /// <summary>
        /// When true, the filter is bypassed even after SetFilterProperties.
        /// </summary>
        protected bool isCustomized;
        protected HMIPresenter hmiPresenter;
        #endregion

        #region Properties

        private IPanelContainerOwner panelContainerOwner;
        /// <summary>
        /// Names kept by FilterProperties; subclasses append their own, as ReferencedPanelContainer
        /// does with PSReferencedPanelId.
        /// </summary>
        protected List<string> publishedproperties;

        ILinker linker;
        protected IKernel kernel;

        private bool displayWarningBeforeClosing;
        private bool canBeClosed = true;
        private bool isUnloaded;

        #endregion

        [System.ComponentModel.Localizable(true)]
        public PanelContainer()
        {
            InitializePanelContainer();
        }

        #region Methods
        /// <summary>
        /// Each call replaces the linker with a new one bound to this panel and the given kernel;
        /// Unload releases it again.
        /// </summary>
        public virtual void SetKernel(IKernel kernel)
        {
            linker = new Linker.Linker(this, kernel);
            this.kernel = kernel;
        }

        #region Init

        /// <summary>
        /// The order matters: InitializeComponent runs first, then the three property entries are
        /// created, then the published list is copied from the defaults. It also turns on user
        /// painting with double buffering; with AllPaintingInWmPaint, the separate background erase
        /// is skipped to reduce flicker.
        /// </summary>
        protected void InitializePanelContainer()
        {
            // Initialization
            InitializeComponent();
            ListThePropertiesAttributes();
           
            publishedproperties = new List<string>(_propertiesPanelReferenced);
            
            //Paint priority optimization
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer,
                true);
        }
        #endregion

        // <summary>Interface linker </summary>
        protected ILinker Linker
        {
            get { return linker; }
            set { linker = value; }
        }

        #region Drag And Drop
        public string PanelId
        {
            get { return panelId; }
            set { panelId = value; }
        }
        #endregion

        #region Retrieving & Storing configuration file
        public virtual void SetConfiguration(string buffer)
        {
        }
        #endregion

        #region IPanelContainer Members

        /// <summary>
        /// Gets or sets the can be closed.
        /// </summary>
        /// <value>The can be closed.</value>
        public bool CanBeClosed
        {
            get
            {
                return canBeClosed;
            }
            set
            {
                canBeClosed = value;
            }
        }
        public bool DisplayWarningBeforeClosing
        {
            get
            {
                return displayWarningBeforeClosing;
            }
            set
            {
                displayWarningBeforeClosing = value;
            }
        }

        /// <summary>
        /// Returns true, so closing is never vetoed by the base panel.
        /// </summary>
        public virtual bool BeforeClosing()
        {
            return true;
        }
        #endregion

        #region ICustomTypeDescriptor Members (To set the property grid)
        /// <summary>
        /// The true argument tells TypeDescriptor to skip this custom descriptor, which would
        /// otherwise call straight back into this method. The result is then cut down to
        /// publishedproperties when filtering is on and the panel is not customized.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // Create a collection object to hold property descriptors
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this, true);

            // Select the property and event descriptors that I want to expose
            // for this object
            if (_isNeededToFilterProperties && !isCustomized)
            {
                pdc = FilterProperties(pdc);
            }
            return pdc;
        }
        /// <summary>
        /// This member and the remaining descriptor members also pass true for the same reason,
        /// returning the standard reflected metadata unchanged.
        /// </summary>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            // Return the events collection unchanged
            return TypeDescriptor.GetEvents(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// Edits made through any descriptor apply to this panel itself.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }
        /// <summary>
        /// Applies the same filter as the parameterless overload, after the attribute filter. For
        /// example, with filtering on, a grid asking for Browsable properties gets only those among
        /// Location, Size, MaximumSize, MinimumSize, Dock, Anchor and any names added by
        /// subclasses.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this, attributes, true);
            if (_isNeededToFilterProperties && !isCustomized)
            {
                pdc = FilterProperties(pdc);
            }
            return pdc;
        }
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The base version only suspends and resumes layout, and ResumeLayout(true) forces a
        /// pending layout pass. ReferencedPanelContainer overrides it to forward to its child.
        /// </summary>
        public virtual void BuildLayout(String context)
        {
            this.SuspendLayout();

            this.ResumeLayout(true);
        }
        public virtual void DestroyLayout()
        {
        }
        /// <summary>
        /// isUnloaded is set before the linker is released and stays true. Once propertiesList is
        /// cleared, the PS* properties and the PSVisible branch of SetPropertyValue find no entry.
        /// The owner is not notified here; RequestToUnload does that.
        /// </summary>
        public virtual void Unload()
        {
            isUnloaded = true;
            if (linker != null)
            {
                linker.Unload();
            }

            propertiesList.Clear();
            linker = null;
            uiHandler = null;
        }
        public bool IsUnloaded
        {
            get { return isUnloaded; }
        }
        /// <summary>
        /// Builds a new collection holding only descriptors whose Name appears in
        /// publishedproperties, keeping the incoming descriptor order. Published names with no
        /// matching property are simply absent, and an empty published list yields an empty
        /// collection.
        /// </summary>
        private PropertyDescriptorCollection FilterProperties(PropertyDescriptorCollection pdc)
        {
            ArrayList currentProperties = new ArrayList();
            
            foreach (string currentName in publishedproperties)
            {
                currentProperties.Add(currentName);
            }

            PropertyDescriptorCollection pdcFiltered = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            foreach (PropertyDescriptor pd in pdc)
            {
                if (currentProperties.Contains(pd.Name))
                {
                    pdcFiltered.Add(pd);
                }
            }

            return pdcFiltered;
        }
        /// <summary>
        /// Passes this control's runtime type and the culture to CultureManager.ApplyResources. Any
        /// exception is caught and dropped, so ChangeUICulture never throws because of it.
        /// </summary>
        private void ChangeUICultureByReflection(CultureInfo culture)
        {
            try
            {
                CultureManager.ApplyResources(GetType(), this, culture);
            }
            catch (Exception)
            {
            }
        }
        #endregion


        /// <summary>
        /// Requires PanelContainerOwner to have been assigned. It tells the owner the panel can be
        /// cleared once the unload state is reached.
        /// </summary>
        protected virtual void RequestToUnload()
        {             
            //enable the clear capability of the panel because unload state has been reached
            panelContainerOwner.RequestUnload();
        }

        #region IWidgetControl Members

        /// <summary>
        /// The base versions ignore action-completion notices.
        /// </summary>
        public virtual void NotifyAsynchronousActionFinished(IActionsControl actionControl, string eventName, string ASyncServiceId, object[] aSyncResults, string optionalSyncServiceId, object[] syncResults)
        {
        
        }

        public virtual void NotifySynchronousActionFinished(IActionsControl actionControl, string eventName, string SyncServiceId, object[] syncResults)
        {
           
        }

        #endregion

        delegate bool ValidateChildrenMethodDelegate();
        delegate void DestroyHandleDelegate();
        #region WinProc Handling

        /// <summary>
        ///  Window message handler
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Only WM_HELP is intercepted. OnDTMHelpRequested may set Cancel, and a cancelled
            // message is not passed to the base window procedure, so the standard help handling
            // (the HelpRequested event) does not run. Every other message goes straight to the
            // base.
            CancelEventArgs e = new CancelEventArgs();

            switch (m.Msg)
            {
                case WM_HELP:
                    {
                        OnDTMHelpRequested(e);
                        if (!e.Cancel)
                        {
                            base.WndProc(ref m);
                        }
                        else
                        {
                            // Discard message... cancel...
                        }
                        break;

                    }


                default:

                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion

        #region Help Notification

        /// <summary>
        /// Runs only when Tag holds a string, which becomes the help key. It uses hmiPresenter if
        /// one was created; otherwise it asks GetHMIPresenter with panelId, which in this class
        /// returns that same field, so only an override can supply another presenter. ShowHelp2's
        /// result becomes Cancel, so true suppresses default help processing.
        /// </summary>
        protected virtual void OnDTMHelpRequested(CancelEventArgs helpEventArgs)
        {
            string tag = this.Tag as string;
            if (tag != null)
            {
                HMIPresenter presenter;
                if (hmiPresenter == null && !string.IsNullOrEmpty(panelId))
                {
                    presenter = GetHMIPresenter(this.panelId);
                }
                else
                {
                    presenter = hmiPresenter;
                }

                if (presenter != null)
                {
                    bool status = presenter.ShowHelp2(tag);
                    helpEventArgs.Cancel = status;
                }
            }
        }

        /// <summary>
        /// Returns the stored presenter only when id equals panelId, otherwise null. panelId must
        /// be non-null here, since Equals is called on it.
        /// </summary>
        public virtual HMIPresenter GetHMIPresenter(string id)
        {
            if (this.panelId.Equals(id))
            {
                return hmiPresenter;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Settings made on e.Graphics before base.OnPaint also apply to Paint event handlers
        /// drawing with the same Graphics.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            //Quality optimization
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            base.OnPaint(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #region Help Notifications

        /// <summary>
        /// Returns the first ';'-separated entry that begins with HHID, minus its first five
        /// characters (the prefix and one separator), or null if none does. For example,
        /// "a;HHID_42;HHID_7" gives "42". Matching is case-sensitive and entries are not trimmed,
        /// so " HHID_1" does not match.
        /// </summary>
        public string GetFormattedHelpContext(string TagValue)
        {
            string[] listTags = TagValue.Split(';');
            foreach (string str in listTags)
            {
                if (str.Contains("HHID"))
                {
                    if (str.StartsWith("HHID", StringComparison.Ordinal))
                    {
                        return str.Remove(0, 5); //HHID-DTM-AD-2203-D
                    }
                }

            }
            return null;
        }

        #endregion

        /// <summary>
        /// Off the UI thread, the base layout runs later through BeginInvoke, so the caller does
        /// not wait for it. InitLayout, DestroyHandle and ValidateChildren instead block through
        /// Invoke.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            OnLayoutDelegate del = base.OnLayout;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(del, new object[] { e });
            }
            else
            {
                base.OnLayout(e);
            }
        }

        /// <summary>
        /// Matches PropertyInfo.SetValue(object, object, object[]), so the Dock setter can be
        /// invoked through reflection on the UI thread.
        /// </summary>
        delegate void SetPropertyDelegate(object obj, object value, object[] index);

        public override DockStyle Dock
        {
            get { return base.Dock; }

            set
            {
                // Off the UI thread, Dock is set again by reflection through Invoke. This
                // re-enters this setter on the UI thread, where base.Dock is assigned, and the
                // caller waits until then.
                SetPropertyDelegate spd = this.GetType().GetProperty("Dock").SetValue;

                if (this.InvokeRequired)
                {
                    object[] parameters = new object[] { this, value, null };
                    this.Invoke(spd, parameters);

                }
                else
                {
                    base.Dock = value;
                }
            }

        }
        delegate void SetVisibleCoreDelegate(bool value);

        /// <summary>
        /// Gets or sets an object that is responsible to this panel container reference.
        /// </summary>
        /// <value>The panel container owner.</value>
        [Browsable(false)]
        public IPanelContainerOwner PanelContainerOwner
        {
            get { return panelContainerOwner; }
            set { panelContainerOwner = value; }
        }
        
        delegate void InitLayoutDelegate();
        
        /// <summary>
        /// Blocks the calling thread through Invoke until the base initialisation has run on the UI
        /// thread.
        /// </summary>
        protected override void InitLayout()
        {
            InitLayoutDelegate del = base.InitLayout;

            if (this.InvokeRequired)
            {
                this.Invoke(del);
            }
            else
            {
                base.InitLayout();
            }
        }
        
        protected override void DestroyHandle()
        {
            DestroyHandleDelegate del = base.DestroyHandle;

            if (this.InvokeRequired)
            {
                this.Invoke(del);
            }
            else
            {
                base.DestroyHandle();
            }
        }

        /// <summary>
        /// Invoke returns the base result boxed as object, hence the cast; the caller gets the same
        /// bool as a direct call.
        /// </summary>
        public override bool ValidateChildren()
        {
            ValidateChildrenMethodDelegate del = base.ValidateChildren;

            bool result;
            if (this.InvokeRequired)
            {
                result = (bool)this.Invoke(del);
            }
            else
            {
                result = base.ValidateChildren();

            }

            return result;
        }

        /// <summary>
        /// A panel hosted directly in a ReferencedPanelContainer does not change its own visibility
        /// here; the value is applied to the wrapper instead, whose own SetVisibleCore then runs.
        /// Any other panel marshals the call to the UI thread if needed.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            SetVisibleCoreDelegate del = base.SetVisibleCore;

            if (this.Parent is ReferencedPanelContainer)
            {
                ReferencedPanelContainer parentReferenced = (ReferencedPanelContainer)this.Parent;
                parentReferenced.Visible = value;
            }
            else
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(del, new object[] { value });
                }
                else
                {
                    base.SetVisibleCore(value);
                }
            }
        }
        #region PS WidgetIdentifierAttributes
        /// <summary>
        /// Content serialization makes the designer write the PropertyModel's own members, as
        /// ReferencedPanelContainer's InitializeComponent does, rather than assign a new object.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("the unique identifier from the refenced panel to display")]
        [System.ComponentModel.Browsable(true)]
        public PropertyModel PSWidgetIdentifer
        {
            get { return propertiesList[_PSWIDGETIDENTIFIER_PROPERTY_NAME]; }
            set { propertiesList[_PSWIDGETIDENTIFIER_PROPERTY_NAME] = value; }
        }
        #endregion

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("the unique identifier from the refenced panel to display")]
        [System.ComponentModel.Browsable(true)]
        public PropertyModel PSBackColor
        {
            get { return propertiesList[_PSBACKCOLOR]; }
            set { propertiesList[_PSBACKCOLOR] = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("the unique identifier from the refenced panel to display")]
        [System.ComponentModel.Browsable(true)]
        public PropertyModel PSVisible
        {
            get { return propertiesList[_PSVISIBLE]; }
            set { propertiesList[_PSVISIBLE] = value; }
        }

        #region Control Added
        /// <summary>
        /// Wired to ControlAdded by InitializeComponent but does nothing.
        /// </summary>
        private void OnControlAdded(object sender, ControlEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// A one-way switch: nothing in this class turns filtering off again.
        /// </summary>
        public void SetFilterProperties()
        {
            _isNeededToFilterProperties = true;
        }

        #region ListThePropertiesAttributes
        /// <summary>
        /// Creates one PropertyModel per PS property from its PSEnumAttributes value. A second call
        /// throws ArgumentException because Dictionary.Add rejects the existing keys.
        /// </summary>
        public void ListThePropertiesAttributes()
        {
            propertiesList.Add(_PSWIDGETIDENTIFIER_PROPERTY_NAME, new PropertyModel((int)PropertyModel.PSEnumAttributes.PSWidgetIdentifierAttributes));

            propertiesList.Add(_PSBACKCOLOR, new PropertyModel((int)PropertyModel.PSEnumAttributes.PSBackColorAttributes));

            propertiesList.Add(_PSVISIBLE, new PropertyModel((int)PropertyModel.PSEnumAttributes.PSVisibleAttributes));
        }
        #endregion

        #region GetPropertiesAttributesList
        /// <summary>
        /// Returns the live dictionary itself, so a caller's changes affect this panel.
        /// </summary>
        public Dictionary<string, PropertyModel> GetAttributesPropertiesList()
        {
            return propertiesList;
        }
        #endregion

        public void SetPropertiesSubscriber(IUIHandler guiHandler)
        {
            uiHandler = guiHandler;
        }

        #region UIs Agents Communucation Methods
        #region Visit Container Controls
        /// <summary>
        /// Applies values that SetPropertyValue cached before the handle existed, visibility first.
        /// The cached fields are never reset, so they are applied again if the handle is recreated.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (_Visible != null)
            {
                Visible = (bool)_Visible;
            }
            if (_BackColor != null)
            {
                BackColor = (Color)_BackColor;
            }
        }

        /// <summary>
        /// Null means no value arrived before handle creation.
        /// </summary>
        private bool? _Visible = null;
        private Color? _BackColor = null;
        #endregion

        /// <summary>
        /// Entry point for values pushed from outside; ApplyProperty calls it. Off the UI thread,
        /// it re-queues itself with BeginInvoke and returns at once. Only PSVisible and PSBackColor
        /// are acted on, and other names, including PSWidgetIdentifer, are ignored.
        /// </summary>
        public virtual void SetPropertyValue(String propertyName, object propertyValue)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    SetPropertyValue(propertyName, propertyValue);
                });
                return;
            }

            // Without a handle, the value is only cached for OnHandleCreated. For example,
            // PSVisible with value true and Operation NOT stores false.
            if (!this.IsHandleCreated)
            {
                switch (propertyName)
                {
                    case _PSVISIBLE:
                        {
                            // propertyValue must be a boxed bool, or the cast throws.
                            if (propertiesList[propertyName].Operation == PropertyModel.OperationValue.NOT)
                            {
                                _Visible = !(bool)propertyValue;
                            }
                            else
                            {
                                _Visible = (bool)propertyValue;
                            }
                            break;
                        }

                    case _PSBACKCOLOR:
                        {
                            // Any object works as long as its ToString gives an R,G,B triple such
                            // as "255,128,0".
                            _BackColor = ConvertStringToColor(propertyValue.ToString());
                            break;
                        }
                }

                return;
            }

            // With a handle, the same rules apply directly to Visible and BackColor.
            switch (propertyName)
            {
                case _PSVISIBLE:
                    {
                        bool currentVisible;
                        if (propertiesList[propertyName].Operation == PropertyModel.OperationValue.NOT)
                        {
                            currentVisible = !(bool)propertyValue;
                        }
                        else
                        {
                            currentVisible = (bool)propertyValue;
                        }
                        this.Visible = currentVisible;
                        break;
                    }

                case _PSBACKCOLOR:
                    {
                        this.BackColor = ConvertStringToColor(propertyValue.ToString());
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// Base defaults: no value, no supported properties, and updates report false.
        /// </summary>
        public virtual object GetPropertyValue(string propertyName)
        {
            return null;
        }

        public virtual bool IsPropertySupported(string propertyName)
        {
            return false;
        }

        public virtual bool UpdatePropertyValue(string propertyName, object propertyValue)
        {
            return false;
        }

        #region IWidgetControl Members

        /// <summary>
        /// Returns null for a name never set through SetPresenterProperty.
        /// </summary>
        public virtual string GetPresenterPropertyValue(string propertyName)
        {
            string value = null;

            if (presenterPropertiesList.ContainsKey(propertyName))
            {
                value = presenterPropertiesList[propertyName];
            }

            return value;
        }

        /// <summary>
        /// Behaves exactly like SetPropertyValue, including its thread marshalling.
        /// </summary>
        public virtual void ApplyProperty(string propertyName, object propertyValue)
        {
            SetPropertyValue(propertyName, propertyValue);
        }

        /// <summary>
        /// Returns null rather than an empty dictionary.
        /// </summary>
        public virtual Dictionary<string, object> GetPropertiesValues()
        {
            return null;
        }

        /// <summary>
        /// Always reports null and ignores assignments.
        /// </summary>
        public Type PropertyObjectType
        {
            get { return null; }
            set { }
        }
        #endregion

        #region IUICulture Members

        /// <summary>
        /// Off the UI thread, the culture change is queued with BeginInvoke and happens after this
        /// method returns.
        /// </summary>
        public virtual void ChangeUICulture(CultureInfo newCulture)
        {
            ChangeUICultureDelegate cdel = ChangeUICultureByReflection;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(cdel, new object[] { newCulture });
            }
            else
            {
                ChangeUICultureByReflection(newCulture);
            }
        }

        /// <summary>
        /// Must be paired with ResumeUI. SuspendLayout nests, so each SuspendUI adds one suspension
        /// to every control in the tree, and layout stays suspended until the same number of
        /// resumes.
        /// </summary>
        public virtual void SuspendUI()
        {
            SuspendControlDelegate sdel = SuspendControl;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(sdel, new object[] { this });
            }
            else
            {
                SuspendControl(this);
            }
        }

        /// <summary>
        /// Walks the whole control tree depth-first, starting at the given control.
        /// </summary>
        private void SuspendControl(Control control)
        {
            control.SuspendLayout();
            foreach (Control cont in control.Controls)
            {
                SuspendControl(cont);
            }
        }

        public virtual void ResumeUI()
        {
            ResumeControlDelegate rdel = ResumeControl;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(rdel, new object[] { this });
            }
            else
            {
                ResumeControl(this);
            }
        }

        /// <summary>
        /// Each control is resumed on its own thread if that differs, and this panel performs a
        /// layout after every resumed control. For example, a panel with two children that each
        /// hold one control causes five ResumeLayout and five PerformLayout calls.
        /// </summary>
        private void ResumeControl(Control control)
        {
            if (control.InvokeRequired)
            {
                ResumeControlDelegate rdel = ResumeControl;
                control.BeginInvoke(rdel, new object[] { control });
            }
            else
            {
                control.ResumeLayout();

                foreach (Control cont in control.Controls)
                {
                    ResumeControl(cont);
                }

                this.PerformLayout();
            }
        }

        #endregion

        public virtual void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
        }

        #region OnLocationChanged
        private void OnLocationChanged(object sender, EventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// Expects decimal "R,G,B" parts; for example, "10,20,30" gives Color.FromArgb(10,20,30)
        /// with full alpha. Any other number of parts, such as "10,20", gives black. Each part must
        /// parse as an Int32 (surrounding spaces are accepted) and lie between 0 and 255, or Parse
        /// or FromArgb throws.
        /// </summary>
        private Color ConvertStringToColor(string stringRGBColor)
        {
            int r = 0, g = 0, b = 0;

            string[] splittingString = stringRGBColor.Split(',');
            if (splittingString.Length == 3)
            {
                r = Int32.Parse(splittingString[0]);
                g = Int32.Parse(splittingString[1]);
                b = Int32.Parse(splittingString[2]);
            }
            return Color.FromArgb(r, g, b);
        }

        #region IPanelContainer Members

        /// <summary>
        /// Maps the interface property onto Control.Visible, so setting it goes through
        /// SetVisibleCore.
        /// </summary>
        bool IPanelContainer.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        #endregion

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// Adds the name if it is new, otherwise overwrites it; GetPresenterPropertyValue reads
        /// this map.
        /// </summary>
        public virtual void SetPresenterProperty(string propertyName, string propertyValue)
        {
            if (!presenterPropertiesList.ContainsKey(propertyName))
            {
                presenterPropertiesList.Add(propertyName, propertyValue);
            }
            else
            {
                presenterPropertiesList[propertyName] = propertyValue;
            }
        }

        /// <summary>
        /// Unlike SetPresenterProperty, this ignores names not already in the map.
        /// </summary>
        public virtual void OnPresenterPropertyChanged(string propertyName, string propertyValue)
        {
            if (presenterPropertiesList.ContainsKey(propertyName))
            {
                presenterPropertiesList[propertyName] = propertyValue;
            }
        }

        /// <summary>
        /// Each call replaces the stored presenter with a new HMIPresenterGeneric for id and this
        /// panel; the help path and GetHMIPresenter then use it.
        /// </summary>
        public virtual HMIPresenter CreateHMIPresenter(string id)
        {
            hmiPresenter = new HMIPresenterGeneric(id,this);
            return hmiPresenter;
        }

        /// <summary>
        /// Does nothing until CreateHMIPresenter has run.
        /// </summary>
        public virtual void ShowHelp(string helpContext)
        {
            if (hmiPresenter != null)
            {
                hmiPresenter.ShowHelp(helpContext);
            }
        }
        #endregion
    }
}
