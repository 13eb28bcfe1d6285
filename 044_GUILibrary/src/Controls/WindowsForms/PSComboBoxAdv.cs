/*
 * Provides a combo box whose item list and selection can be set and read by name through the
 * PropertyModel entries "PSItems" and "PSSelectedItem". SetPropertyValue moves itself onto the UI
 * thread, then either replaces the whole item list or selects the item equal to the given value.
 * GetPropertyValue returns the live Items collection or the current SelectedItem. Each change of
 * SelectedIndex reports "PSSelectedItem" to the IUIHandler registered through
 * SetPropertiesSubscriber, whether the change comes from the user, from SetPropertyValue or from
 * OnValidating. Until a handler is registered, these changes are not reported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.LinkerWidgetToPM;
using GUILibraryInterfaces.Architecture;

namespace GUILibrary.Controls.WindowsForms
{
    public class PSComboBoxAdv : ComboBox, IWidgetControl
    {
        protected Type propertyObjectType;
        protected IUIHandler uiHandler;
        protected const string _PSITEMS_PROPERTY_NAME = "PSItems";
        protected const string _PSSELECTED_ITEM_PROPERTY_NAME = "PSSelectedItem";
        private IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Keyed by the public property names. GetAttributesPropertiesList returns this same
        /// dictionary, so callers read and replace the entries that PSItems and PSSelectedItem
        /// expose.
        /// </summary>
        protected readonly Dictionary<string, PropertyModel> propertiesList = new Dictionary<string, PropertyModel>();

        public PSComboBoxAdv()
        {
            InitializeComponent();
            // Both keys must be added here, because the PSItems and PSSelectedItem getters use the
            // dictionary indexer, which throws KeyNotFoundException for a missing key.
            propertiesList.Add(_PSITEMS_PROPERTY_NAME, new PropertyModel(0));
            propertiesList.Add(_PSSELECTED_ITEM_PROPERTY_NAME, new PropertyModel(1));
            // Both user selections and programmatic SelectedIndex assignments pass through this
            // handler, so both are reported to the subscriber.
            SelectedIndexChanged += OnSelectedIndexChanged;
        }

        /// <summary>
        /// Content visibility makes the designer serialize the PropertyModel's own properties
        /// instead of assigning a new object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the list of items to populate")]
        [Browsable(true)]
        public PropertyModel PSItems
        {
            get { return propertiesList[_PSITEMS_PROPERTY_NAME]; }
            set { propertiesList[_PSITEMS_PROPERTY_NAME] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specify the selected Item")]
        [Browsable(true)]
        public PropertyModel PSSelectedItem
        {
            get { return propertiesList[_PSSELECTED_ITEM_PROPERTY_NAME]; }
            set { propertiesList[_PSSELECTED_ITEM_PROPERTY_NAME] = value; }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Free text that matches no item is replaced by a valid selection. For example, with
            // items "A" and "B", typing "C" selects index 0, so the text becomes "A". Empty text
            // is left unchanged.
            if (!String.IsNullOrEmpty(Text) && (!Items.Contains(Text)))
            {
                if (Items.Count > 0)
                    SelectedIndex = 0;
                else
                {
                    // With no items there is nothing to fall back to, so -1 clears the selection.
                    SelectedIndex = -1;
                }
            }
        }

        public virtual void SetPropertyValue(string propertyName, object propertyValue)
        {
            // When called off the UI thread, the call is queued with BeginInvoke and this call
            // returns at once, so the change has not yet been applied when the caller continues.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    SetPropertyValue(propertyName, propertyValue);
                }));
                return;
            }

            // BeginUpdate and EndUpdate suspend redrawing while the list is rebuilt, so the
            // control repaints once.
            BeginUpdate();
            switch (propertyName)
            {
                case _PSITEMS_PROPERTY_NAME:
                    {
                        // The value must implement IList. Any other type throws
                        // InvalidCastException, and null makes the ArrayList constructor throw
                        // ArgumentNullException. The items are copied, so later changes to the
                        // caller's list do not reach the combo box.
                        var list = new ArrayList((IList)propertyValue);
                        if (Items.Count != 0)
                        {
                            Items.Clear();
                        }
                        Items.AddRange(list.ToArray());
                        break;
                    }

                case _PSSELECTED_ITEM_PROPERTY_NAME:
                    // A null value leaves the current selection alone. A value that no item equals
                    // clears the selection (index -1).
                    if (propertyValue != null)
                    {
                        var index = Items.IndexOf(propertyValue);
                        if (index >= 0)
                            SelectedIndex = index;
                        else
                        {
                            SelectedIndex = -1;
                        }
                    }
                    break;
            }
            EndUpdate();
        }

        public virtual object GetPropertyValue(string propertyName)
        {
            object value = null;
            switch (propertyName)
            {
                case _PSITEMS_PROPERTY_NAME:
                    // Returns the control's own ObjectCollection, not a snapshot, so it reflects
                    // later changes.
                    value = Items;
                    break;

                case _PSSELECTED_ITEM_PROPERTY_NAME:
                    value = SelectedItem;
                    break;
            }

            return value;
        }

        public Type PropertyObjectType
        {
            get
            {
                return propertyObjectType;
            }

            set
            {
                // Null assignments are ignored, so once a type has been set it cannot be cleared.
                if (value != null)
                    propertyObjectType = value;
            }
        }

        public Dictionary<string, PropertyModel> GetAttributesPropertiesList()
        {
            return propertiesList;
        }

        public void SetPropertiesSubscriber(IUIHandler guiHandler)
        {
            uiHandler = guiHandler;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (uiHandler != null)
                uiHandler.OnWidgetPropertyChanged(this, _PSSELECTED_ITEM_PROPERTY_NAME);
        }
    }
}
