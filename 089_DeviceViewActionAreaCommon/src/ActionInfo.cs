using System;
using System.Collections.Generic;

namespace DeviceView.ActionArea.Common
{
    /// <summary>
    /// DeviceView.ActionArea.Common.ActionInfo represent a class to store an Actionarea informations
    /// </summary>
    [Serializable]
    public class ActionInfo
    {
        /// <summary>
        /// Gets the device id.
        /// </summary>
        /// <value>
        /// The device identifier.
        /// </value>
        public string DeviceId { get; private set; }
        /// <summary>
        /// Gets or sets the supported actions.
        /// </summary>
        /// <value>
        /// The supported actions.
        /// </value>
        public Dictionary<string, string> SupportedActions { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionInfo"/> class.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        public ActionInfo(string deviceId)
        {
            // The device id is stored as given, without a null or empty check.
            DeviceId = deviceId;
            // Starts with a capacity of one, which only presizes the table; it still grows past
            // one entry. The setter can replace the dictionary, so callers cannot rely on it
            // staying non-null.
            SupportedActions = new Dictionary<string, string>(1);
        }
    }
}
