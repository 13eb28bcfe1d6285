/*
 * Builds two lookup tables from a device parameter model. One holds a category per safety level,
 * with its popup title and consequence text. The other holds an entry per parameter id, naming its
 * category and holding its hazard and avoidance texts. FillSafetyDictionaries clears both tables,
 * then reads the four level groups, registering every parameter of each group under that level.
 * Last, it walks the subgroups of the message group to attach texts to ids that are already
 * registered. Because of this order, message texts for an id that no level group lists are
 * dropped. Both tables are handed out live through the properties, not as copies.
 */
using System.Collections.Generic;
using static DD.FM.Architecture.SafetyParams;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;

namespace GUIDeviceLibrary.SafetyPopup
{
    public class SafetyMessages
    {
        #region Categories types

        /// <summary>
        /// Holds the level-wide data for one safety type; it is immutable once constructed.
        /// </summary>
        public class SafetyCategory
        {
            public SafetyCategory(eSafetyType type, string title, string statementOfConsequence)
            {
                Type = type;
                Title = title;
                StatementOfConsequence = statementOfConsequence;
            }

            #region Properties
            public eSafetyType Type { get; private set; }
            public string Title { get; private set; }
            public string StatementOfConsequence { get; private set; }
            #endregion
        }

        /// <summary>
        /// Mnemo and Category are fixed at construction. The statements start null and are filled
        /// later by UpdateSafetyParameters only when a message subgroup names this id.
        /// </summary>
        public class SafetyParameter
        {
            public SafetyParameter(string mnemo, SafetyCategory category)
            {
                Mnemo = mnemo;
                Category = category;
            }

            #region Properties
            public string Mnemo { get; private set; }
            public SafetyCategory Category { get; private set; }
            public string StatementOfHazard { get; set; }
            public string StatementOfAvoidance { get; set; }
            /// <summary>
            /// Stays null unless some message subgroup gives a non-empty bottom text for this id.
            /// </summary>
            public string StatementOfAvoidanceBottom { get; set; }
            #endregion
        }
        #endregion

        #region Constants
        /// <summary>
        /// Names of groups and attributes looked up in the device parameter model.
        /// </summary>
        private const string _SAFETY_DANGER_GROUP = "Safety.Danger";
        private const string _SAFETY_WARNING_GROUP = "Safety.Warning";
        private const string _SAFETY_CAUTION_GROUP = "Safety.Caution";
        private const string _SAFETY_CAUTIONEXCLAM_GROUP = "Safety.CautionWithoutExclamationMark";
        private const string _SAFETY_PARAM_MSG_GROUP = "Safety.ParameterMessage";
        private const string _SAFETY_POPUPTITLE_ATTRIB = "PopupTitle";
        private const string _SAFETY_CONSEQUENCE_ATTRIB = "StatementOfConsequence";
        private const string _SAFETY_PARAMETERID_ATTRIB = "ParameterId";
        private const string _SAFETY_HAZARD_ATTRIB = "StatementOfHazard";
        private const string _SAFETY_AVOIDANCE_ATTRIB = "StatementOfAvoidance";
        #endregion

        /// <summary>
        /// Keyed by level, so there is at most one category per level.
        /// </summary>
        private Dictionary<eSafetyType, SafetyCategory> m_safetyGroups = new Dictionary<eSafetyType, SafetyCategory>();
        /// <summary>
        /// Keyed by parameter id. The first level group that lists an id decides its category,
        /// because later duplicates are skipped.
        /// </summary>
        private Dictionary<string, SafetyParameter> m_safetyParams = new Dictionary<string, SafetyParameter>();

        /// <summary>
        /// Returns the live dictionary. Changes made by callers alter the tables, and the next fill
        /// clears them.
        /// </summary>
        public IDictionary<eSafetyType, SafetyCategory> SafetyCategories { get { return m_safetyGroups; } }
        public IDictionary<string, SafetyParameter> SafetyParameters { get { return m_safetyParams; } }

        /// <summary>
        /// A null model leaves both tables empty, and a missing group is simply skipped. The
        /// message group must be read last because it only updates entries created by the level
        /// groups.
        /// </summary>
        public void FillSafetyDictionaries(IModel devicePM)
        {
            //Cleaning dictionaries
            m_safetyGroups.Clear();
            m_safetyParams.Clear();
            if (devicePM != null)
            {
                // Add Danger
                IGroup safetyGroup = devicePM.GetGroup(_SAFETY_DANGER_GROUP);
                if (safetyGroup != null)
                    AddSafetyCategory(eSafetyType.eDanger, safetyGroup);
                // Add Warning
                safetyGroup = devicePM.GetGroup(_SAFETY_WARNING_GROUP);
                if (safetyGroup != null)
                    AddSafetyCategory(eSafetyType.eWarning, safetyGroup);
                // Add Caution
                safetyGroup = devicePM.GetGroup(_SAFETY_CAUTION_GROUP);
                if (safetyGroup != null)
                    AddSafetyCategory(eSafetyType.eCaution, safetyGroup);
                // Add Caution without exclam
                safetyGroup = devicePM.GetGroup(_SAFETY_CAUTIONEXCLAM_GROUP);
                if (safetyGroup != null)
                    AddSafetyCategory(eSafetyType.eCautionWithoutExclam, safetyGroup);
                // Add Message params
                safetyGroup = devicePM.GetGroup(_SAFETY_PARAM_MSG_GROUP);
                if (safetyGroup != null)
                {
                    IList<IGroup> safetyParams = safetyGroup.GetSubgroups();
                    if (safetyParams != null)
                        UpdateSafetyParameters(safetyParams);
                }
            }
        }

        #region AddingGroupParametersToDictionaries

        /// <summary>
        /// A missing title or consequence attribute gives an empty string. If the level already has
        /// a category, that category is reused and the new attribute values are ignored.
        /// </summary>
        private void AddSafetyCategory(eSafetyType type, IGroup safetyGroup)
        {
            // Add category type
            string popupTitle = string.Empty;
            string statementOfConsequence = string.Empty;

            ParametersManager.Valorizations.Attributes.IExtendedAttribute safetyAttribute = safetyGroup.GetAttribute(_SAFETY_POPUPTITLE_ATTRIB);
            if (safetyAttribute != null)
                popupTitle = safetyAttribute.AsString();

            safetyAttribute = safetyGroup.GetAttribute(_SAFETY_CONSEQUENCE_ATTRIB);
            if (safetyAttribute != null)
                statementOfConsequence = safetyAttribute.AsString();

            SafetyCategory category;
            if (!m_safetyGroups.ContainsKey(type))
            {
                category = new SafetyCategory(type, popupTitle, statementOfConsequence);
                m_safetyGroups.Add(type, category);
            }
            else
                category = m_safetyGroups[type];

            // Add params
            IList<ParametersManager.Valorizations.Parameters.IParameter> safetyParams = safetyGroup.GetParameters();
            if (safetyParams != null)
            {
                foreach (ParametersManager.Valorizations.Parameters.IParameter parameterItem
                    in safetyParams)
                {
                    // Example: if parameter P1 appears in both Safety.Danger and Safety.Warning,
                    // it stays a Danger parameter, since Danger is read first.
                    if (!m_safetyParams.ContainsKey(parameterItem.Id))
                        m_safetyParams.Add(parameterItem.Id, new SafetyParameter(parameterItem.Id,
                                               category));
                }
            }
        }

        /// <summary>
        /// Each subgroup describes one parameter. Attributes it lacks become empty strings, so a
        /// subgroup without ParameterId looks up the empty id and normally matches nothing.
        /// </summary>
        private void UpdateSafetyParameters(IList<IGroup> safetyParams)
        {
            foreach (IGroup param in safetyParams)
            {
                string paramId = string.Empty;
                string statementOfHazard = string.Empty;
                string statementOfAvoidance = string.Empty;
                string statementOfAvoidanceBottom = string.Empty;

                ParametersManager.Valorizations.Attributes.IExtendedAttribute safetyAttribute = param.GetAttribute(_SAFETY_PARAMETERID_ATTRIB);
                if (safetyAttribute != null)
                    paramId = safetyAttribute.AsString();

                safetyAttribute = param.GetAttribute(_SAFETY_HAZARD_ATTRIB);
                if (safetyAttribute != null)
                    statementOfHazard = safetyAttribute.AsString();

                safetyAttribute = param.GetAttribute(_SAFETY_AVOIDANCE_ATTRIB);
                if (safetyAttribute != null)
                    statementOfAvoidance = safetyAttribute.AsString();

                safetyAttribute = param.GetAttribute("StatementOfAvoidanceBottom");
                if (safetyAttribute != null)
                    statementOfAvoidanceBottom = safetyAttribute.AsString();

                // update params
                if (m_safetyParams.ContainsKey(paramId))
                {
                    // Hazard and avoidance are overwritten every time, even with an empty string.
                    // Bottom is written only when non-empty. So if two subgroups share an id, the
                    // second replaces the hazard and avoidance but keeps the first one's bottom
                    // text when it has none.
                    m_safetyParams[paramId].StatementOfHazard = statementOfHazard;
                    m_safetyParams[paramId].StatementOfAvoidance = statementOfAvoidance;
                    if(!string.IsNullOrEmpty(statementOfAvoidanceBottom))
                        m_safetyParams[paramId].StatementOfAvoidanceBottom = statementOfAvoidanceBottom;
                }
            }
        }
        #endregion
    }
}
