using System;
using System.ComponentModel;

namespace ScopeGUI
{
    /// <summary>
    /// A component that calls the given method when it is disposed, so that a control's own
    /// cleanup runs with the disposal of its components container.
    /// </summary>
    public class Disposer : Component
    {
        private readonly Action<bool> dispose;

        public Disposer(Action<bool> dispose)
        {
            this.dispose = dispose;
        }

        protected override void Dispose(bool disposing)
        {
            dispose(disposing);
            base.Dispose(disposing);
        }
    }
}
