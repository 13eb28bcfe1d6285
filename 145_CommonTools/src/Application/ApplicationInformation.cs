using System.Collections.Generic;

namespace CommonTools.Application
{
    /// <summary>
    /// Folders and settings registered for an application of a vendor (Bin, Data, Temp, ...) for
    /// the life of the process.
    /// </summary>
    public static class ApplicationInformation
    {
        private static readonly Dictionary<string, string> informations = new Dictionary<string, string>();

        public static void SetAppInfomation(string vendorName, string applicationId, string informationKey, string value)
        {
            lock (informations)
            {
                informations[BuildKey(vendorName, applicationId, informationKey)] = value;
            }
        }

        /// <summary>
        /// Null when nothing is registered under the key.
        /// </summary>
        public static string GetAppInformation(string vendorName, string applicationId, string informationKey)
        {
            string value;
            lock (informations)
            {
                informations.TryGetValue(BuildKey(vendorName, applicationId, informationKey), out value);
            }
            return value;
        }

        /// <summary>
        /// Same as GetAppInformation, for the vendor that registered the application.
        /// </summary>
        public static string GetAppInformation(string applicationId, string informationKey)
        {
            string suffix = "|" + applicationId + "|" + informationKey;
            lock (informations)
            {
                foreach (KeyValuePair<string, string> information in informations)
                {
                    if (information.Key.EndsWith(suffix))
                    {
                        return information.Value;
                    }
                }
            }
            return null;
        }

        private static string BuildKey(string vendorName, string applicationId, string informationKey)
        {
            return vendorName + "|" + applicationId + "|" + informationKey;
        }
    }
}
