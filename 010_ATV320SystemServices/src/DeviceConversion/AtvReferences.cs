/*
 * Maps ATV312 and ATV31 drive references to ATV320 references and answers whether a reference is
 * supported. Each lookup first tries the reference as given; if that fails and the reference
 * contains "319", it tries again with every "319" removed. Is31ReferenceSupports stores its answer
 * in IsATV31Reference. AtvReferencesManager.GetMappingATVDevice uses that flag to choose the ATV31
 * or the ATV312 table, so the check has to run before the mapping is asked for.
 */
using System.Collections.Generic;

namespace ATV320SystemServices.DeviceConversion
{
    internal abstract class AtvReferences
    {
        /// <summary>
        /// Keys are source references; ATV312 values are plain ATV320 references, while ATV31
        /// values carry the "W*" ending as stored.
        /// </summary>
        Dictionary<string, string> atv312To320Mappings;
        Dictionary<string, string> atv31To320Mappings;
        string series319 = "319";
        public AtvReferences()
        {
            atv312To320Mappings = new Dictionary<string, string>()
            {
                { "ATV312H018M2","ATV320U02M2"},
                { "ATV312H037M2","ATV320U04M2"},
                { "ATV312H055M2","ATV320U06M2"},
                { "ATV312H075M2","ATV320U07M2"},
                { "ATV312HU11M2","ATV320U11M2"},
                { "ATV312HU15M2","ATV320U15M2"},
                { "ATV312HU22M2","ATV320U22M2"},
                { "ATV312H018M3","ATV320U02M3"},
                { "ATV312H037M3","ATV320U04M3"},
                { "ATV312H055M3","ATV320U06M3"},
                { "ATV312H075M3","ATV320U07M3"},
                { "ATV312HU11M3","ATV320U11M3"},
                { "ATV312HU15M3","ATV320U15M3"},
                { "ATV312HU22M3","ATV320U22M3"},
                { "ATV312HU30M3","ATV320U30M3"},
                { "ATV312HU40M3","ATV320U40M3"},
                { "ATV312HU55M3","ATV320U55M3"},
                { "ATV312HU75M3","ATV320U75M3"},
                { "ATV312HD11M3","ATV320D11M3"},
                { "ATV312HD15M3","ATV320D15M3"},
                { "ATV312H037N4","ATV320U04N4"},
                { "ATV312H055N4","ATV320U06N4"},
                { "ATV312H075N4","ATV320U07N4"},
                { "ATV312HU11N4","ATV320U11N4"},
                { "ATV312HU15N4","ATV320U15N4"},
                { "ATV312HU22N4","ATV320U22N4"},
                { "ATV312HU30N4","ATV320U30N4"},
                { "ATV312HU40N4","ATV320U40N4"},
                { "ATV312HU55N4","ATV320U55N4"},
                { "ATV312HU75N4","ATV320U75N4"},
                { "ATV312HD11N4","ATV320D11N4"},
                { "ATV312HD15N4","ATV320D15N4"},
                { "ATV312H075S6","ATV320U07S6"},
                { "ATV312HU15S6","ATV320U15S6"},
                { "ATV312HU22S6","ATV320U22S6"},
                { "ATV312HU40S6","ATV320U40S6"},
                { "ATV312HU55S6","ATV320U55S6"},
                { "ATV312HU75S6","ATV320U75S6"},
                { "ATV312HD11S6","ATV320D11S6"},
                { "ATV312HD15S6","ATV320D15S6"},
            };

            atv31To320Mappings = new Dictionary<string, string>()
            {
                { "ATV31C018M2","ATV320U02M2W*"},
                { "ATV31C037M2","ATV320U04M2W*"},
                { "ATV31C055M2","ATV320U06M2W*"},
                { "ATV31C075M2","ATV320U07M2W*"},
                { "ATV31CU11M2","ATV320U11M2W*"},
                { "ATV31CU15M2","ATV320U15M2W*"},
                { "ATV31CU22M2","ATV320U22M2W*"},
                { "ATV31C037N4","ATV320U04N4W*"},
                { "ATV31C055N4","ATV320U06N4W*"},
                { "ATV31C075N4","ATV320U07N4W*"},
                { "ATV31CU11N4","ATV320U11N4W*"},
                { "ATV31CU15N4","ATV320U15N4W*"},
                { "ATV31CU22N4","ATV320U22N4W*"},
                { "ATV31CU30N4","ATV320U30N4W*"},
                { "ATV31CU40N4","ATV320U40N4W*"},
                { "ATV31CU55N4","ATV320U55N4W*"},
                { "ATV31CU75N4","ATV320U75N4W*"},
            };

        }

        /// <summary>
        /// Check the reference is present in ATV312to320 mapping dictionary or not.
        /// </summary>
        /// <param name="reference">ATV312 reference</param>
        /// <returns></returns>
        public virtual bool Is312ReferenceSupports(string reference)
        {
            bool isSupported = false;
            if (!string.IsNullOrEmpty(reference))
            {
                isSupported = atv312To320Mappings.ContainsKey(reference);
                if (!isSupported)
                {
                    // Example: "ATV312HU11M2319" is not a key but contains "319"; removing it
                    // gives "ATV312HU11M2", which is a key.
                    if (reference.Contains(series319))
                    {
                        reference = reference.Replace(series319, string.Empty);
                        isSupported = atv312To320Mappings.ContainsKey(reference);
                    }
                }
            }
            
            return isSupported;
        }
        /// <summary>
        /// Check the reference is 320 reference.
        /// </summary>
        /// <param name="atv320Reference">ATV320 reference</param>
        /// <returns></returns>
        public virtual bool Is320ReferenceSupports(string atv320Reference)
        {
            bool isSupported = false;
            string ParentDriveSerie = string.Empty;
            if (!string.IsNullOrEmpty(atv320Reference))
            {
                // Only the ATV312 mapping values are consulted. A reference matches when it starts
                // with one of them and the text left after removing that value is exactly "B" or
                // "C": "ATV320U02M2B" leaves "B" and is supported, "ATV320U02M2" leaves "" and is
                // not.
                foreach (var item in atv312To320Mappings.Values)
                {
                    if (atv320Reference.StartsWith(item))
                    {
                        ParentDriveSerie = atv320Reference.Replace(item, "");
                        if ((ParentDriveSerie.Equals("B") || ParentDriveSerie.Equals("C")))
                        {
                            isSupported = true;
                            break;
                        }
                    }
                }
            }

            return isSupported;
        }
        /// <summary>
        /// Check the reference is present in ATV31to320 mapping dictionary or not.
        /// </summary>
        /// <param name="reference">ATV31 reference</param>
        /// <returns></returns>
        public virtual bool Is31ReferenceSupports(string reference)
        {
            bool isSupported = false;
            if (!string.IsNullOrEmpty(reference))
            {
                isSupported = atv31To320Mappings.ContainsKey(reference);
                if (!isSupported)
                {
                    if (reference.Contains(series319))
                    {
                        reference = reference.Replace(series319, string.Empty);
                        isSupported = atv31To320Mappings.ContainsKey(reference);
                    }
                }
            }
            // Also assigns the answer to IsATV31Reference, which therefore keeps the result of the
            // last call and is false until the first call.
            return IsATV31Reference = isSupported;
        }
        internal bool IsATV31Reference { get; private set; }

        /// <summary>
        /// Returns an empty string when no mapping exists, using the same "319" retry as
        /// Is312ReferenceSupports.
        /// </summary>
        protected string Get320MatchReferenceFor312(string atv312Reference)
        {
            string matchReference = string.Empty;
            if (atv312To320Mappings.ContainsKey(atv312Reference))
            {
                matchReference = atv312To320Mappings[atv312Reference];
            }
            else
            {
                if (atv312Reference.Contains(series319))
                {
                    atv312Reference = atv312Reference.Replace(series319, string.Empty);
                    if (atv312To320Mappings.ContainsKey(atv312Reference))
                    {
                        matchReference = atv312To320Mappings[atv312Reference];
                    }
                }
            }
            return matchReference;
        }
        /// <summary>
        /// Same lookup as Get320MatchReferenceFor312 on the ATV31 table; the "W*" ending of the
        /// value is returned unchanged.
        /// </summary>
        protected string Get320MatchReferenceFor31(string atv31Reference)
        {
            string matchReference = string.Empty;
            if (atv31To320Mappings.ContainsKey(atv31Reference))
            {
                matchReference = atv31To320Mappings[atv31Reference];
            }
            else
            {
                if (atv31Reference.Contains(series319))
                {
                    atv31Reference = atv31Reference.Replace(series319, string.Empty);
                    if (atv31To320Mappings.ContainsKey(atv31Reference))
                    {
                        matchReference = atv31To320Mappings[atv31Reference];
                    }
                }

            }

            return matchReference;
        }
        public abstract string GetMappingATVDevice(string atv31Reference);
        
    }

    internal class AtvReferencesManager : AtvReferences
    {

        /// <summary>
        /// The argument is looked up in the ATV31 table only when the last Is31ReferenceSupports
        /// call returned true, and in the ATV312 table otherwise. Example: after
        /// Is31ReferenceSupports("ATV31CU11M2") returns true, this returns "ATV320U11M2W*".
        /// </summary>
        public override string GetMappingATVDevice(string atv31Reference)
        {
            if (!IsATV31Reference)
            {
                return Get320MatchReferenceFor312(atv31Reference);
            }
            else
            {
                return Get320MatchReferenceFor31(atv31Reference);
            }
        }
    }
}
