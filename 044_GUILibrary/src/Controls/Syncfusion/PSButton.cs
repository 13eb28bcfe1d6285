/*
 * Wraps a ButtonAdv as a widget whose five named PropertyModel entries and single click action are
 * driven by outside handlers. Callers set properties by name through SetPropertyValue, which
 * re-posts itself to the UI thread when needed. Before the window handle exists, values are
 * buffered in fields and applied in OnHandleCreated; after that, they go straight to the control.
 * For Visible and Enabled, a Clear operation inverts the boolean given. Clicks are forwarded to
 * the action subscriber along with the EVTClick ActionProperty, and the Text override drops
 * ordinary assignments once PSLabel names an attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.LinkerWidgetToPM;
using Syncfusion.Windows.Forms;

namespace GUILibrary.Controls.Syncfusion
{
    public class PSButton : ButtonAdv, IWidgetControl, IActionsControl
    {
        #region Widget Interface Section

        /// <summary>
        /// This is stored by SetPropertiesSubscriber.
        /// </summary>
        private IUIHandler handlerIGUIEvents;

        private const string _PSLABEL_PROPERTY_NAME = "PSLabel";
        private const string _PSTOOLTIP_PROPERTY_NAME = "PSToolTip";
        private const string _PSBITMAP_PROPERTY_NAME = "PSBitmap";
        private const string _PSVISIBLE_PROPERTY_NAME = "PSVisible";
        private const string _PSENABLED_PROPERTY_NAME = "PSEnabled";

        /// <summary>
        /// The dictionary is keyed by the property-name constants. Indexing it with any other name
        /// throws KeyNotFoundException, including in SetPropertyValue.
        /// </summary>
        private readonly Dictionary<string, PropertyModel> propertiesList = new Dictionary<string, PropertyModel>();

        #endregion

        #region Actions Interface Section

        private IUIHandler handlerActionEvents;

        private const string _EVENT_CLICK_ACTION_NAME = "EVTClick";

        /// <summary>
        /// It holds the single EVTClick entry. The EVTClick setter may replace it with null, which
        /// OnButtonClick checks for.
        /// </summary>
        private readonly Dictionary<string, ActionProperty> eventActionsList = new Dictionary<string, ActionProperty>();

        #endregion

        #region Members

        private ToolTip toolTip;
        private string imagePath;
        private string _Text;
        /// <summary>
        /// The flag marks that a label arrived before the handle existed, so a null label is still
        /// applied.
        /// </summary>
        private bool textUpdated;
        private bool imageUpdated;
        /// <summary>
        /// Null means never set, so OnHandleCreated leaves the control's own value in place.
        /// </summary>
        private bool? _Visible;
        private bool? _Enabled;
        private IContainer components;

        #endregion

        #region Constructor
        /// <summary>
        /// All entries are added before InitializeComponent and before the handlers are attached,
        /// so the property getters and SetPropertyValue can index them.
        /// </summary>
        public PSButton()
        {
            toolTip = new ToolTip();

            propertiesList.Add(_PSTOOLTIP_PROPERTY_NAME, new PropertyModel(0));
            propertiesList.Add(_PSLABEL_PROPERTY_NAME, new PropertyModel(1));
            propertiesList.Add(_PSBITMAP_PROPERTY_NAME, new PropertyModel(2));
            propertiesList.Add(_PSVISIBLE_PROPERTY_NAME, new PropertyModel(3));
            propertiesList.Add(_PSENABLED_PROPERTY_NAME, new PropertyModel(4));

            eventActionsList.Add(_EVENT_CLICK_ACTION_NAME, new ActionProperty());

            InitializeComponent();

            Click += OnButtonClick;
            MouseEnter += Button_OnMouseEnter;
        }
        #endregion
        #region Control Events Section

        #region Control Events Section
        /// <summary>
        /// Values buffered by SetPropertyValue while no handle existed are replayed here, after the
        /// base handle creation completes.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (textUpdated)
            {
                base.Text = _Text;
            }

            if (_Visible.HasValue)
            {
                Visible = _Visible.Value;
            }

            if (_Enabled.HasValue)
            {
                Enabled = _Enabled.Value;
            }

            if (imageUpdated)
            {
                // A path that does not exist clears the image rather than throwing.
                Image = File.Exists(imagePath) ? Image.FromFile(imagePath) : null;
            }
        }

        #endregion

        #region Widget Control Implementation

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the Label value of the Caption Button")]
        [Browsable(true)]
        public PropertyModel PSLabel
        {
            // Designer serialization uses Content, so the PropertyModel's members are saved rather
            // than a new instance.
            get { return propertiesList[_PSLABEL_PROPERTY_NAME]; }
            set { propertiesList[_PSLABEL_PROPERTY_NAME] = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the Label value of the Tooltip")]
        [Browsable(true)]
        public PropertyModel PSToolTip
        {
            get { return propertiesList[_PSTOOLTIP_PROPERTY_NAME]; }
            set { propertiesList[_PSTOOLTIP_PROPERTY_NAME] = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the Bitmap File Path value")]
        [Browsable(true)]
        public PropertyModel PSBitmap
        {
            get { return propertiesList[_PSBITMAP_PROPERTY_NAME]; }
            set { propertiesList[_PSBITMAP_PROPERTY_NAME] = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Determines whether the control is visible or hidden")]
        [Browsable(true)]
        public PropertyModel PSVisible
        {
            get { return propertiesList[_PSVISIBLE_PROPERTY_NAME]; }
            set { propertiesList[_PSVISIBLE_PROPERTY_NAME] = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates whether the control is enabled")]
        [Browsable(true)]
        public PropertyModel PSEnabled
        {
            get { return propertiesList[_PSENABLED_PROPERTY_NAME]; }
            set { propertiesList[_PSENABLED_PROPERTY_NAME] = value; }
        }

        public void ListTheActionMembers()
        {
        }

        /// <summary>
        /// Off the UI thread, BeginInvoke queues the same call and returns at once, so the change
        /// is applied later. A wrong value type makes the cast throw InvalidCastException.
        /// </summary>
        public virtual void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => { SetPropertyValue(propertyName, propertyValue); }));
            }
            else
            {
                // The operation is read from the model at call time and only affects the two
                // boolean properties.
                PropertyModel.OperationValue operation = propertiesList[propertyName].Operation;

                if (!IsHandleCreated)
                {
                    switch (propertyName)
                    {
                        case _PSLABEL_PROPERTY_NAME:
                            textUpdated = true;
                            _Text = (string)propertyValue;
                            break;
                        case _PSTOOLTIP_PROPERTY_NAME:
                            // The tooltip is set at once in both branches rather than buffered.
                            toolTip.SetToolTip(this, (string)propertyValue);
                            break;
                        case _PSBITMAP_PROPERTY_NAME:
                            imageUpdated = true;
                            imagePath = (string)propertyValue;
                            break;
                        case _PSVISIBLE_PROPERTY_NAME:
                            // For example, Clear with true stores false, so the button is hidden
                            // when the handle is created.
                            _Visible = (PropertyModel.OperationValue.Clear == operation)
                                           ? !(bool)propertyValue
                                           : (bool)propertyValue;

                            break;
                        case _PSENABLED_PROPERTY_NAME:
                            _Enabled = (PropertyModel.OperationValue.Clear == operation)
                                           ? !(bool)propertyValue
                                           : (bool)propertyValue;
                            break;
                    }
                }
                else
                {
                    switch (propertyName)
                    {
                        case _PSLABEL_PROPERTY_NAME:
                            // This writes base.Text directly, bypassing the Text override that can
                            // ignore assignments.
                            base.Text = (string)propertyValue;
                            break;
                        case _PSTOOLTIP_PROPERTY_NAME:
                            toolTip.SetToolTip(this, (string)propertyValue);
                            break;
                        case _PSBITMAP_PROPERTY_NAME:
                            imagePath = (string)propertyValue;
                            // Each call reloads the file, and a missing path sets the image to
                            // null.
                            Image = File.Exists(imagePath) ? Image.FromFile(imagePath) : null;
                            break;
                        case _PSVISIBLE_PROPERTY_NAME:
                            // Clear inverts the value, so Clear with true hides the control and
                            // Clear with false shows it.
                            if (PropertyModel.OperationValue.Clear == operation)
                            {
                                Visible = (!(bool)propertyValue);
                            }
                            else
                            {
                                Visible = ((bool)propertyValue);
                            }
                            break;
                        case _PSENABLED_PROPERTY_NAME:
                            if (PropertyModel.OperationValue.Clear == operation)
                            {
                                Enabled = (!(bool)propertyValue);
                            }
                            else
                            {
                                Enabled = ((bool)propertyValue);
                            }
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// The method reads the control's current values, and an unknown name returns null instead
        /// of throwing. PSBitmap returns the last path given, even when no file was loaded from it.
        /// </summary>
        public virtual object GetPropertyValue(string propertyName)
        {
            object returnValue = null;

            switch (propertyName)
            {
                case _PSLABEL_PROPERTY_NAME:
                    returnValue = Text;
                    break;
                case _PSTOOLTIP_PROPERTY_NAME:
                    returnValue = toolTip.GetToolTip(this);
                    break;
                case _PSBITMAP_PROPERTY_NAME:
                    returnValue = ImagePath;
                    break;
                case _PSVISIBLE_PROPERTY_NAME:
                    returnValue = Visible;
                    break;
                case _PSENABLED_PROPERTY_NAME:
                    returnValue = Enabled;
                    break;
            }

            return returnValue;
        }

        public string ImagePath
        {
            get { return imagePath; }
        }

        /// <summary>
        /// This returns the live dictionary, so caller changes affect this button.
        /// </summary>
        public Dictionary<string, PropertyModel> GetAttributesPropertiesList()
        {
            return propertiesList;
        }

        public void SetPropertiesSubscriber(IUIHandler guiHandler)
        {
            handlerIGUIEvents = guiHandler;
        }

        #endregion

        #region Action Control Implementation


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the action Id on the Click event ")]
        [Browsable(true)]
        public ActionProperty EVTClick
        {
            get { return eventActionsList[_EVENT_CLICK_ACTION_NAME]; }
            set { eventActionsList[_EVENT_CLICK_ACTION_NAME] = value; }
        }

        public Dictionary<string, ActionProperty> GetEventActionsList()
        {
            return eventActionsList;
        }

        public void SetActionSubscriber(IUIHandler handlerIGUIOccured)
        {
            handlerActionEvents = handlerIGUIOccured;
        }
        #endregion
        #region Event Implementations

        /// <summary>
        /// Both the subscriber and the EVTClick entry must be non-null; otherwise the click is
        /// ignored.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            if (handlerActionEvents != null && eventActionsList[_EVENT_CLICK_ACTION_NAME] != null)
            {
                handlerActionEvents.OnWidgetAction(this, _EVENT_CLICK_ACTION_NAME, eventActionsList[_EVENT_CLICK_ACTION_NAME]);
            }
        }

        private void Button_OnMouseEnter(object sender, EventArgs e)
        {
            // Toggling Active off and on restarts the ToolTip every time the pointer enters.
            toolTip.Active = false; toolTip.Active = true;
        }

        #endregion
        #endregion




        #region overriding
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                // The text Label has no Attribute Name provided change is not needed,
                // This is useful for a button that uses Bitmap only.
                if (string.IsNullOrEmpty(propertiesList[_PSLABEL_PROPERTY_NAME].AttributeName) || this.DesignMode)
                {
                    base.Text = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// This only creates the components container; it assigns no other state.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
