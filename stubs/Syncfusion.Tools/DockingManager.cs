// Stand-in for Syncfusion.Windows.Forms.Tools.DockingManager (part of an outside control library that no
// package registry serves): keeps the docking settings of the panels of a host control and shows or hides
// them; panels stay where the host's layout puts them (nothing floats).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum DockAbility { None, AllowFloating, All }
    public enum DockLabelAlignmentStyle { Left, Up, Right, Down }
    public enum DockTabAlignmentStyle { Top, Bottom, Left, Right }
    public enum CaptionButtonType { Close, Pin, Menu, Maximize, Restore, Custom }

    public class CaptionButton
    {
        public CaptionButton(CaptionButtonType type, string name)
        {
            Type = type;
            Name = name;
        }

        public CaptionButtonType Type { get; private set; }
        public string Name { get; private set; }
    }

    public class CaptionButtonsCollection : List<CaptionButton>
    {
        /// <summary>Adds the buttons of another collection that this one lacks (all of them when replacing).</summary>
        public void MergeWith(CaptionButtonsCollection other, bool replace)
        {
            if (replace)
            {
                Clear();
            }
            foreach (CaptionButton button in other)
            {
                if (!Exists(b => b.Type == button.Type))
                {
                    Add(button);
                }
            }
        }
    }

    public class DragAllowEventArgs : CancelEventArgs
    {
        public DragAllowEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
    }

    public class DockAllowEventArgs : CancelEventArgs
    {
        public DockAllowEventArgs(Control targetControl)
        {
            TargetControl = targetControl;
        }

        public Control TargetControl { get; private set; }
    }

    public class DockStateChangeEventArgs : EventArgs
    {
        public DockStateChangeEventArgs(Control[] controls)
        {
            Controls = controls;
        }

        public Control[] Controls { get; private set; }
    }

    public delegate void DragAllowEventHandler(object sender, DragAllowEventArgs arg);
    public delegate void DockAllowEventHandler(object sender, DockAllowEventArgs arg);
    public delegate void DockStateChangeEventHandler(object sender, DockStateChangeEventArgs arg);

    public class DockingManager : Component, ISupportInitialize
    {
        private class DockSettings
        {
            public string Label;
            public bool AllowFloating = true;
            public DockAbility Ability = DockAbility.All;
            public DockAbility OuterAbility = DockAbility.All;
            public bool AutoHide;
            public CaptionButtonsCollection Buttons;
        }

        private readonly Dictionary<Control, DockSettings> docked = new Dictionary<Control, DockSettings>();

        /// <summary>
        /// None of these three events is ever raised in this stub, so handlers attached to them
        /// never run; Syncfusion raises them as the user drags, docks and undocks panels.
        /// </summary>
        public event DragAllowEventHandler DragAllow;
        public event DockAllowEventHandler DockAllow;
        public event DockStateChangeEventHandler DockStateChanged;

        public DockingManager()
        {
            CaptionButtons = new CaptionButtonsCollection();
        }

        public DockingManager(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public ContainerControl HostControl { get; set; }
        public CaptionButtonsCollection CaptionButtons { get; private set; }
        /// <summary>
        /// These settings are only stored, and nothing in this stub draws captions, tabs or menus
        /// with them, whereas Syncfusion applies them to the frames of the docked panels.
        /// </summary>
        public Font ActiveCaptionFont { get; set; }
        public Font InActiveCaptionFont { get; set; }
        public bool AllowTabsMoving { get; set; }
        public bool AutoHideEnabled { get; set; }
        public bool CloseEnabled { get; set; }
        public DockLabelAlignmentStyle DockLabelAlignment { get; set; }
        public DockTabAlignmentStyle DockTabAlignment { get; set; }
        public MemoryStream DockLayoutStream { get; set; }
        public bool DockToFill { get; set; }
        public bool EnableAutoHideTabContextMenu { get; set; }
        public bool EnableContextMenu { get; set; }
        public bool EnableDoubleClickOnCaption { get; set; }
        public bool MenuButtonEnabled { get; set; }
        public VisualStyle VisualStyle { get; set; }

        private DockSettings Of(Control control)
        {
            DockSettings settings;
            if (!docked.TryGetValue(control, out settings))
            {
                settings = new DockSettings();
                docked[control] = settings;
            }
            return settings;
        }

        /// <summary>Takes the control under this manager, inside the host control.</summary>
        public void SetEnableDocking(Control control, bool enable)
        {
            if (enable)
            {
                Of(control);
                if (HostControl != null && control.Parent == null)
                {
                    HostControl.Controls.Add(control);
                }
            }
            else
            {
                docked.Remove(control);
            }
        }

        public void SetDockLabel(Control control, string label)
        {
            Of(control).Label = label;
        }

        public void SetAllowFloating(Control control, bool allow)
        {
            Of(control).AllowFloating = allow;
        }

        public void SetDockAbility(Control control, string ability)
        {
            SetDockAbility(control, (DockAbility)Enum.Parse(typeof(DockAbility), ability));
        }

        public void SetDockAbility(Control control, DockAbility ability)
        {
            Of(control).Ability = ability;
        }

        public void SetOuterDockAbility(Control control, string ability)
        {
            Of(control).OuterAbility = (DockAbility)Enum.Parse(typeof(DockAbility), ability);
        }

        public void SetCustomCaptionButtons(Control control, CaptionButtonsCollection buttons)
        {
            Of(control).Buttons = buttons;
        }

        public void SetDockVisibility(Control control, bool visible)
        {
            control.Visible = visible && !Of(control).AutoHide;
        }

        /// <summary>An auto-hidden panel is folded away until it is shown again.</summary>
        public void SetAutoHideMode(Control control, bool autoHide)
        {
            // Here auto-hide only makes the panel invisible, while Syncfusion folds an auto-hidden
            // panel into a tab on the host's edge that brings it back when pointed at.
            Of(control).AutoHide = autoHide && AutoHideEnabled;
            if (Of(control).AutoHide)
            {
                control.Visible = false;
            }
        }

        /// <summary>Whether the control sits in a window of its own rather than in the host.</summary>
        public bool IsFloating(Control control)
        {
            return control != null && HostControl != null && control.FindForm() != null && control.FindForm() != HostControl.FindForm();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
