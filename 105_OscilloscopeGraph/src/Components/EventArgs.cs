using System;

namespace Oscilloscope.Graph.Components
{
     /// <summary>
    /// EventArgs for tool to be enabled or not
    /// </summary>
    public class ToolEnabledEventArgs : EventArgs
    {
        /// <summary>
        /// Tool Name
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Tool Enabled
        /// </summary>
        public bool Enabled { get; private set; }
        /// <summary>
        /// Initilize Tool Enabled EvetArgs
        /// </summary>
        /// <param name="name"></param>
        /// <param name="enabled"></param>
        public ToolEnabledEventArgs(String name, bool enabled)
        {
            // Both values are fixed at construction, since the setters are private, so a handler
            // cannot change what later handlers see.
            Name = name;
            Enabled = enabled;
        }
    }
     /// <summary>
    /// EventArgs for tool to be checked or not
    /// </summary>
    public class ToolCheckedEventArgs : EventArgs
    {
        /// <summary>
        /// Tool Name
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Tool Checked
        /// </summary>
        public bool Checked { get; private set; }

        /// <summary>
        /// Initialize Tool Checked EvetArgs
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isChecked"></param>
        public ToolCheckedEventArgs(String name, bool isChecked)
        {
            // Name and Checked are set once here and stay read-only to subscribers.
            Name = name;
            Checked = isChecked;
        }
    }
}
