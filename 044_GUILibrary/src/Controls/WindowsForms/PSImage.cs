/*
 * Provides a user control that draws an image file as its background and shows a tooltip. Both are
 * set by name through IWidgetControl.SetPropertyValue. The image path is resolved against the
 * directory returned by the handler's GetFullAbsoluteBinPath, so SetPropertiesSubscriber must be
 * called before the path is set; otherwise uiHandler is null and ImageFromFile throws
 * NullReferenceException. GetPropertyValue returns only the stored relative path; a request for
 * the tooltip text returns null. On each mouse entry, the tooltip is turned off and back on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GUILibraryInterfaces;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.LinkerWidgetToPM;
using GUILibraryInterfaces.Architecture;

namespace GUILibrary.Controls.WindowsForms
{
    public class PSImage : UserControl, IWidgetControl
    {
        /// <summary>
        /// Holds the path exactly as it was given, before the bin directory is prefixed.
        /// GetPropertyValue returns this value.
        /// </summary>
        protected string imageFilePath;
        protected ToolTip toolTip;
        protected IUIHandler uiHandler;
        protected const string _PSBITMAP_FILE_PROPERTY_NAME = "PSImageFilePath";
        protected const string _PSTOOLTIP_TEXT_PROPERTY_NAME = "PSTooltipText";
        private IContainer components;

        protected readonly Dictionary<string, PropertyModel> propertiesList = new Dictionary<string, PropertyModel>();

        public PSImage()
        {
            InitializeComponent();
            toolTip = new ToolTip();
            propertiesList.Add(_PSBITMAP_FILE_PROPERTY_NAME, new PropertyModel(0));
            propertiesList.Add(_PSTOOLTIP_TEXT_PROPERTY_NAME, new PropertyModel(1));
            propertiesList[_PSBITMAP_FILE_PROPERTY_NAME].AttributeType = "String";
            propertiesList[_PSTOOLTIP_TEXT_PROPERTY_NAME].AttributeType = "String";
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the Path of the Image")]
        [Browsable(true)]
        public PropertyModel PSImageFilePath
        {
            get { return propertiesList[_PSBITMAP_FILE_PROPERTY_NAME]; }

            set { propertiesList[_PSBITMAP_FILE_PROPERTY_NAME] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the text of the tooltip")]
        [Browsable(true)]
        public PropertyModel PSTooltipText
        {
            get { return propertiesList[_PSTOOLTIP_TEXT_PROPERTY_NAME]; }

            set { propertiesList[_PSTOOLTIP_TEXT_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// Forwards to BackgroundImageLayout, because the loaded image is shown as the background
        /// image.
        /// </summary>
        [Category("PSMisceleaneous")]
        [Description("Specify the Image Layout")]
        [Browsable(true)]
        public ImageLayout ImageLayout
        {
            get { return BackgroundImageLayout; }
            set { BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Always reports null, and the setter discards whatever it is given.
        /// </summary>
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

        /// <summary>
        /// An explicit interface implementation, so it can be called only through an IWidgetControl
        /// reference, and it does not switch to the UI thread. A null value returns early and keeps
        /// the previous image or tooltip. A non-string value becomes null through the "as" cast.
        /// </summary>
        void IWidgetControl.SetPropertyValue(string propertyName, object propertyValue)
        {
            if (propertyValue == null)
            {
                return;
            }

            switch (propertyName)
            {
                case _PSBITMAP_FILE_PROPERTY_NAME:
                    imageFilePath = propertyValue as string;
                    // If the path is null, it is combined into just the bin directory plus "\".
                    // File.Exists is false for that, so ImageFromFile returns null and the
                    // background is cleared.
                    BackgroundImage = ImageFromFile(imageFilePath);
                    break;
                case _PSTOOLTIP_TEXT_PROPERTY_NAME:
                    var tooltip = propertyValue as string;
                    toolTip.SetToolTip(this, tooltip);
                    break;
            }
        }

        public virtual object GetPropertyValue(string propertyName)
        {
            object value=null;
            switch (propertyName)
            {
                case _PSBITMAP_FILE_PROPERTY_NAME:
                    value = imageFilePath;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Builds the path as bin directory + "\" + filename, so "img\logo.png" becomes
        /// "&lt;bin&gt;\img\logo.png". A missing file yields null. So does a file GDI+ cannot
        /// decode, because Image.FromFile signals that with OutOfMemoryException, which is caught
        /// here.
        /// </summary>
        private Image ImageFromFile(string filename)
        {
            Image img = null;

            filename = uiHandler.GetFullAbsoluteBinPath() + @"\" + filename;
            if (File.Exists(filename))
            {
                try
                {
                    img = Image.FromFile(filename);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            return img;
        }

        /// <summary>
        /// Turning Active off and on again resets the tooltip, so it can appear again on each
        /// entry.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            toolTip.Active = false;
            toolTip.Active = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches OnMouseEnter here, so the tooltip reset depends on this method running from the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "PSImage";
            
            MouseEnter += OnMouseEnter;
            ResumeLayout(false);
        }
    }
}
