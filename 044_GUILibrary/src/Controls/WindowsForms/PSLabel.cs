/*
 * Provides a label whose text is set and read by name ("PSText") through IWidgetControl.
 * SetPropertyValue moves itself onto the UI thread and writes base.Text directly, which bypasses
 * the overridden Text setter. That setter ignores ordinary assignments once the PSText entry has
 * an AttributeName, except in design mode. So after an attribute name is assigned, only
 * SetPropertyValue changes the shown text. Text changes are not reported to the handler.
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
    public class PSLabel : Label, IWidgetControl
    {
        private IContainer components;
        private IUIHandler uiHandler;
        protected const string _PSTEXT_PROPERTY_NAME = "PSText";

        protected readonly Dictionary<string, PropertyModel> propertiesList = new Dictionary<string, PropertyModel>();

        public PSLabel()
        {
            InitializeComponent();
            propertiesList.Add(_PSTEXT_PROPERTY_NAME, new PropertyModel(0));
            // Marks the single PSText entry as a string-typed attribute.
            propertiesList[_PSTEXT_PROPERTY_NAME].AttributeType = "String";
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the Text of the Label")]
        [Browsable(true)]
        public PropertyModel PSText
        {
            get { return propertiesList[_PSTEXT_PROPERTY_NAME]; }
            set { propertiesList[_PSTEXT_PROPERTY_NAME] = value; }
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
            uiHandler = guiHandler;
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

            // The "as" cast drops any non-string value, so for example an int 5 leaves the text
            // unchanged.
            var value = propertyValue as string;
            if (value != null && propertyName == _PSTEXT_PROPERTY_NAME)
            {
                // Writes through base.Text to avoid the override below, which would ignore the
                // value once an AttributeName is set.
                base.Text = value;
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
        /// Accepts a new value only while PSText has a null or empty AttributeName, or in the
        /// designer. After an AttributeName is set, Text = "x" is silently ignored.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (String.IsNullOrEmpty(propertiesList[_PSTEXT_PROPERTY_NAME].AttributeName) || DesignMode)
                {
                    base.Text = value;
                }
            }
        }
    }
}
