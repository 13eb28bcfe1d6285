using System;

namespace CommonDomain.HelpManager.Architecture
{
    /// <summary>
    /// Defines the delegates related to HelpManager
    /// </summary>
    public class Delegates
    {
        public Delegates()
        {
        }

        /// <summary>
        /// Delegate that is raised when DisplayHelp event is fired
        /// </summary>
        /// <param name="DeviceID">Identifier of the device.</param>
        public delegate void DisplayHelpHandler(string DeviceID);

        /// <summary>
        /// Raised with the topic id when manual help is requested.
        /// </summary>
        public delegate void HelpManualActionHandler(string TopicId);
    }
}
