using System;
using ParameterSetSwitchingCommon;

namespace ParameterSetSwitchingControls
{
    /// <summary>
    /// The numeric editor of a parameter set switching row: the common spin editor, reporting its spins
    /// as Incremented and Decremented and its focus as GotFocus.
    /// </summary>
    public class SpinEditControl : GUILibrary.Controls.WindowsForms.SpinEditControl
    {
        public SpinEditControl()
        {
            OnIncrement += (sender, e) => Raise(Incremented, e.Value);
            OnDecrement += (sender, e) => Raise(Decremented, e.Value);
            foreach (System.Windows.Forms.Control control in Controls)
            {
                control.GotFocus += (sender, e) => Raise(GotFocus, e);
            }
        }

        #region E V E N T S

        public new event EventHandler<EventArgs> GotFocus;

        public event EventHandler<EventArgs<string>> Incremented;

        public event EventHandler<EventArgs<string>> Decremented;

        #endregion

        /// <summary>True while the shown value differs from the validated one.</summary>
        public bool ControlNotValidated
        {
            get { return !ControlValidated; }
        }

        public void RestorePreviouslyValidatedValue()
        {
            Value = previouslyValidatedValue;
        }

        private void Raise(EventHandler<EventArgs<string>> handler, string value)
        {
            if (handler != null)
            {
                handler(this, new EventArgs<string>(value));
            }
        }

        private void Raise(EventHandler<EventArgs> handler, EventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
