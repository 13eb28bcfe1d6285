/*
 * A user control showing a flow-layout toolbar with one checkable button per representation mode,
 * keyed by mode id in representationButtons. Each button's tooltip and image are bound to two
 * attributes through attributesControlsDictionary, and the attributes' ValueChanged events refresh
 * those properties. Every public mutator re-posts itself to the UI thread with BeginInvoke when
 * called from another thread, so calls from a worker thread return before the change is applied. A
 * click checks only the clicked button and raises OnRepresentationModeSelected with its mode id.
 * Release detaches the attribute handlers and empties both maps.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Tools;
using System.ComponentModel;
using ParametersManager.Valorizations.Attributes;
using System.IO;
using System.Drawing;

namespace RENLAVO.ParametersList.Panel
{
    public class RepresentationModePanel : UserControl
    {
        /// <summary>
        /// The third argument is the clicked button's Name, which AddRepresentationMode sets to the
        /// representation id.
        /// </summary>
        public delegate void OnRepresentationModeSelectedHandler(object sender, EventArgs e, string representationModeId);
        public event OnRepresentationModeSelectedHandler OnRepresentationModeSelected;
        /// <summary>
        /// Representation id to its button. Ids must be unique: a duplicate makes Add throw at the
        /// end of AddRepresentationMode.
        /// </summary>
        private readonly Dictionary<String, ToolStripButton> representationButtons = new Dictionary<string, ToolStripButton>();
        private const String _LABEL_PROPERTY_NAME = "Label"; // label
        /// <summary>
        /// The label attribute is registered under this tag, so the label text ends up as the
        /// button's tooltip rather than visible text.
        /// </summary>
        private const String _TOOLTIP_PROPERTY_NAME = "ToolTip"; // ToolTip
        private const String _BITMAP_PROPERTY_NAME = "Bitmap";
        /// <summary>
        /// Each attribute maps to the button it drives and the tag of the property it sets. An
        /// attribute instance can be registered only once, because Add throws on a key that is
        /// already present.
        /// </summary>
        private readonly Dictionary<IAttribute, KeyValuePair<ToolStripButton, String>> attributesControlsDictionary = new Dictionary<IAttribute, KeyValuePair<ToolStripButton, String>>();
        private String currentRepresentationModeId;
        private ToolStripEx toolStripEx;
        private String bitmapsFolderPath;
        /// <summary>
        /// Folder in which icon file names are looked up. Set it before adding modes: the first
        /// image load happens inside AddRepresentationMode.
        /// </summary>
        public String BitmapsFolderPath
        {
            get
            {
                return bitmapsFolderPath;
            }
            set
            {
                bitmapsFolderPath = value;
            }
        }

        public RepresentationModePanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RepresentationModePanel));
            toolStripEx = new ToolStripEx();
            SuspendLayout();
            toolStripEx.BackColor = Color.Transparent;
            resources.ApplyResources(toolStripEx, "toolStripEx");
            toolStripEx.ForeColor = Color.MidnightBlue;
            toolStripEx.Image = null;
            toolStripEx.ImageScalingSize = new Size(24, 24);
            toolStripEx.LauncherStyle = LauncherStyle.Metro;
            toolStripEx.LayoutStyle = ToolStripLayoutStyle.Flow;
            toolStripEx.Name = "toolStripEx";
            toolStripEx.Office12Mode = false;
            toolStripEx.OfficeColorScheme = ToolStripEx.ColorScheme.Black;
            toolStripEx.RenderMode = ToolStripRenderMode.System;
            toolStripEx.ShowCaption = false;
            toolStripEx.ShowItemToolTips = true;
            toolStripEx.ShowLauncher = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            Controls.Add(toolStripEx);
            Name = "RepresentationModePanel";
            ResumeLayout(false);
            PerformLayout();
        }

        private delegate void InvokeAddRepresentationMode(String representationId, IExtendedAttribute labelAttr, IExtendedAttribute iconAttr);
        private delegate void InvokeOnAttributeChanged(Object sender, IAttribute attribute);
        private delegate void InvokeRemoveRepresentationMode(String representationId);
        private delegate void InvokeSetCurrentRepresentationMode(String represModeId);
        private delegate void InvokeSetCurrentRepresentationModeAvailabilty(Dictionary<String, Boolean> reprModesAvailability);
        private delegate void InvokeUpdateButtonsSelection(ToolStripButton selectedButton);

        /// <summary>
        /// Unchecks every button, then checks the given one. Passing null leaves all buttons
        /// unchecked.
        /// </summary>
        private void UpdateButtonsSelection(ToolStripButton selectedButton)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeUpdateButtonsSelection(UpdateButtonsSelection), new Object[] {selectedButton});
                return;
            }
            foreach (ToolStripButton toolStripButton in representationButtons.Values)
            {
                toolStripButton.Checked = false;
                toolStripButton.CheckState = CheckState.Unchecked;
            }
            if (selectedButton != null)
            {
                selectedButton.Checked = true;
                selectedButton.CheckState = CheckState.Checked;
            }
        }

        /// <summary>
        /// Stops the attributes from calling back into this panel. Button Click handlers and the
        /// toolbar items are left as they are.
        /// </summary>
        public void Release()
        {
            representationButtons.Clear();
            foreach (IAttribute attribute in attributesControlsDictionary.Keys)
            {
                attribute.ValueChanged -= OnAttributeChanged;
            }
            attributesControlsDictionary.Clear();
        }

        /// <summary>
        /// The new button starts disabled. It becomes clickable only once
        /// SetCurrentRepresentationModeAvailabilty sets its id to true.
        /// </summary>
        public void AddRepresentationMode(String representationId, IExtendedAttribute labelAttr, IExtendedAttribute iconAttr)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeAddRepresentationMode(AddRepresentationMode), new Object[] { representationId, labelAttr, iconAttr });
                return;
            }
            ToolStripButton toolStripButton = new ToolStripButton
            {
                Name = representationId,
                Size = new Size(33,33),
                Enabled = false,
                Checked = false,
                CheckState = CheckState.Unchecked,
                Margin = new Padding(2,4,2,4),
                BackColor = System.Drawing.Color.Transparent
            };
            toolStripEx.Items.Add(toolStripButton);
            toolStripButton.Click += ButtonRepresentationMode_OnClick;
            KeyValuePair<ToolStripButton, String> labelCtrlKeyValue = new KeyValuePair<ToolStripButton, String>(toolStripButton, _TOOLTIP_PROPERTY_NAME);
            attributesControlsDictionary.Add(labelAttr, labelCtrlKeyValue);
            labelAttr.ValueChanged += OnAttributeChanged;
            // Called directly so that the attribute's current value is shown at once, instead of
            // only after its next change.
            OnAttributeChanged(this, labelAttr);
            KeyValuePair<ToolStripButton, String> imgCtrlKeyValue = new KeyValuePair<ToolStripButton, String>(toolStripButton, _BITMAP_PROPERTY_NAME);
            attributesControlsDictionary.Add(iconAttr, imgCtrlKeyValue);
            iconAttr.ValueChanged += OnAttributeChanged;
            OnAttributeChanged(this, iconAttr);
            representationButtons.Add(representationId, toolStripButton);
        }

        /// <summary>
        /// An unknown id throws KeyNotFoundException.
        /// </summary>
        public void RemoveRepresentationMode(String representationId)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeRemoveRepresentationMode(RemoveRepresentationMode), new Object[] { representationId });
                return;
            }
            ToolStripButton toolStripButton = representationButtons[representationId];
            toolStripButton.Click -= ButtonRepresentationMode_OnClick;
            // Matching attributes are collected first, because removing entries from the
            // dictionary while enumerating its Keys would throw InvalidOperationException.
            List<IAttribute> list = new List<IAttribute>();
            foreach (IAttribute attribute in attributesControlsDictionary.Keys)
            {
                if (attributesControlsDictionary[attribute].Key == toolStripButton)
                {
                    list.Add(attribute);
                }
            }
            foreach (IAttribute attribute in list)
            {
                attribute.ValueChanged -= OnAttributeChanged;
                attributesControlsDictionary.Remove(attribute);
            }
            list.Clear();
            toolStripEx.Items.Remove(toolStripButton);
            representationButtons.Remove(representationId);
        }

        /// <summary>
        /// Null clears the check marks and keeps the stored current id. An unknown id throws
        /// KeyNotFoundException after the existing marks have already been cleared.
        /// </summary>
        public void SetCurrentRepresentationMode(String represModeId)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeSetCurrentRepresentationMode(SetCurrentRepresentationMode), new Object[] { represModeId });
                return;
            }
            UpdateButtonsSelection(null);
            if (represModeId != null)
            {
                ToolStripButton toolStripButton = representationButtons[represModeId];
                toolStripButton.Checked = true;
                toolStripButton.CheckState = CheckState.Checked;
                currentRepresentationModeId = represModeId;
            }
        }

        /// <summary>
        /// Every key must be a registered id, or the indexer throws. Modes that are not in the
        /// dictionary keep their enabled state.
        /// </summary>
        public void SetCurrentRepresentationModeAvailabilty(Dictionary<String, Boolean> reprModesAvailability)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeSetCurrentRepresentationModeAvailabilty(SetCurrentRepresentationModeAvailabilty), new Object[] { reprModesAvailability });
                return;
            }
            foreach (String key in reprModesAvailability.Keys)
            {
                representationButtons[key].Enabled = reprModesAvailability[key];
            }
        }

        public void SetColors(Color mainColor, Color darkColor)
        {
        }

        /// <summary>
        /// Attributes that are no longer in the map are ignored. This matters for a call queued by
        /// BeginInvoke that runs after RemoveRepresentationMode.
        /// </summary>
        private void OnAttributeChanged(Object sender, IAttribute attribute)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeOnAttributeChanged(OnAttributeChanged), new Object[] {sender, attribute});
                return;
            }
            if (attributesControlsDictionary.ContainsKey(attribute))
            {
                KeyValuePair<ToolStripButton, String> keyValuePair = attributesControlsDictionary[attribute];
                if (keyValuePair.Value == _BITMAP_PROPERTY_NAME)
                {
                    // For example, a folder "icons" and the value "a.png" give "icons\a.png" on
                    // Windows.
                    String path = BitmapsFolderPath + Path.DirectorySeparatorChar + attribute.AsString();
                    try
                    {
                        // If the file is missing, or loading it throws, the button keeps its
                        // previous image.
                        if (File.Exists(path))
                        {
                            keyValuePair.Key.Image = Image.FromFile(path);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (keyValuePair.Value == _TOOLTIP_PROPERTY_NAME)
                {
                    keyValuePair.Key.ToolTipText = attribute.AsString();
                }
            }
        }

        /// <summary>
        /// Selection is updated before the event is raised. currentRepresentationModeId changes
        /// only after every handler has returned.
        /// </summary>
        private void ButtonRepresentationMode_OnClick(Object sender, EventArgs e)
        {
            ToolStripButton toolStripButton = (ToolStripButton) sender;
            UpdateButtonsSelection(toolStripButton);
            String value = toolStripButton.Name;
            if (OnRepresentationModeSelected != null)
            {
                OnRepresentationModeSelected(sender, e, value);
            }
            currentRepresentationModeId = value;
        }
    }
}
