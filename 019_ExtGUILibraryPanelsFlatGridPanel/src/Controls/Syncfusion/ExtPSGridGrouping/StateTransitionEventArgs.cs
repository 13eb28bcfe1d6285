using System.ComponentModel;
using ParametersManager.Valorizations.Attributes;

namespace ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping
{
    /// <summary>
    /// States a grid cell goes into and out of.
    /// </summary>
    public enum CellStates
    {
        Edit
    }

    /// <summary>
    /// A cell entering (StateValue true) or leaving (false) a state; cancelling before an edit keeps the
    /// cell from being edited.
    /// </summary>
    public class StateTransitionEventArgs : CancelEventArgs
    {
        public StateTransitionEventArgs(CellStates cellState, bool stateValue, IExtendedAttribute attribute)
        {
            CellState = cellState;
            StateValue = stateValue;
            Attribute = attribute;
        }

        public CellStates CellState { get; private set; }
        public bool StateValue { get; private set; }

        /// <summary>The attribute shown in the cell, or null.</summary>
        public IExtendedAttribute Attribute { get; private set; }
    }
}
