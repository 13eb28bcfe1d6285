/*
 * Provides a text box whose text is set and read by name ("PSText") through IWidgetControl, and
 * which reports edits to the registered IUIHandler. Reports are sent when the Validating event
 * fires and when Enter is pressed. Both paths go through the virtual OnValidating(object,
 * CancelEventArgs), so a subclass such as PSNumericTextBox can rewrite the text before
 * NotifyOnTextChanged runs. Text set through SetPropertyValue is not reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.LinkerWidgetToPM;

namespace GUILibrary.Controls.WindowsForms
{
    public class PSTextBox : TextBox, IWidgetControl
    {
        private IContainer components;
        private IUIHandler handlerIGUIEvents;
        protected const string _PSTEXT_PROPERTY_NAME = "PSText";

        protected readonly Dictionary<string, PropertyModel> propertiesList = new Dictionary<string, PropertyModel>();

        public PSTextBox()
        {
            InitializeComponent();
            // The handler is this class's own virtual overload, not
            // Control.OnValidating(CancelEventArgs), so subclass overrides of it run on the
            // Validating event too.
            Validating += OnValidating;
            int index = 0;
            // The post-increment passes 0 as the entry's number.
            propertiesList.Add(_PSTEXT_PROPERTY_NAME, new PropertyModel(index++));
            propertiesList[_PSTEXT_PROPERTY_NAME].AttributeType = "String";
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the Text of the TexBox")]
        [Browsable(true)]
        public PropertyModel PSText
        {
            get { return propertiesList[_PSTEXT_PROPERTY_NAME]; }
            set { propertiesList[_PSTEXT_PROPERTY_NAME] = value; }
        }

        public virtual void SetPropertyValue(string propertyName, object propertyValue)
        {
            // Calls from other threads are re-queued with BeginInvoke and return before the text
            // changes.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    SetPropertyValue(propertyName, propertyValue); 
                }));
                return;
            }

            // Convert.ToString turns any value into text, for example 42 into "42", and returns an
            // empty string for null. A null value therefore clears the text rather than being
            // skipped.
            var value = Convert.ToString(propertyValue);
            if (value != null && propertyName == _PSTEXT_PROPERTY_NAME)
            {
                Text = value;
            }
        }

        public virtual object GetPropertyValue(string propertyName)
        {
            object value = null;
            if (propertyName == _PSTEXT_PROPERTY_NAME)
            {
                value = Text;
            }
            return value;
        }

        public Type PropertyObjectType
        {
            get { return null; }
            set { }
        }

        public Dictionary<string, PropertyModel> GetAttributesPropertiesList()
        {
            return propertiesList;
        }

        public void SetPropertiesSubscriber(IUIHandler guiHandler)
        {
            handlerIGUIEvents = guiHandler;
        }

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
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Enter runs validation at once, with null arguments, so the handler is notified without
        /// focus leaving the control.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            BaseKeyPress(e);
            if (e.KeyChar.Equals('\r'))
            {
                OnValidating(this, null);
            }
        }

        /// <summary>
        /// Lets subclasses run the plain TextBox key handling without this class's Enter handling.
        /// </summary>
        protected void BaseKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// The arguments may be null when this is reached from OnKeyPress, so overrides must not
        /// rely on them.
        /// </summary>
        protected virtual void OnValidating(object sender, CancelEventArgs e)
        {
            NotifyOnTextChanged();
        }

        /// <summary>
        /// Does nothing until SetPropertiesSubscriber has supplied a handler.
        /// </summary>
        public void NotifyOnTextChanged()
        {
            if (handlerIGUIEvents != null)
            {
                handlerIGUIEvents.OnWidgetPropertyChanged(this, _PSTEXT_PROPERTY_NAME);
            }
        }
    }
}
