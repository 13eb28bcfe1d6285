using System;

namespace ArchitectureLayer.Architecture.States
{
    /// <summary>
    /// Handle activation changes
    /// </summary>
    /// <param name="source">State which changes</param>
    /// <param name="newValue">State new activated</param>
    public delegate void IValueChangedHandler(IActivable source, bool newValue);

    /// <summary>
    /// IHM activable interface
    /// </summary>
    public interface IActivable
    {
        /// <summary>
        /// Gets the activated
        /// </summary>
        bool Activated
        {
            get;
        }

        /// <summary>
        /// Gets the identifier
        /// </summary>
        String Id
        {
            get;
        }

        /// <summary>
        /// Change "Activated" of an activated architecture element
        /// </summary>
        /// <param name="newActivated">New activated of this architecture element</param>
        void ChangeValue(bool newActivated);

        /// <summary>
        /// Activated changed event
        /// </summary>
        event IValueChangedHandler ValueChanged;
    }
}
