using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ParameterSetSwitchingCommon
{
    /// <summary>
    /// Provides static utility methods.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Specifies the default line length for tooltips.
        /// </summary>
        public const uint DefaultTooltipLineLength = 45;

        /// <summary>
        /// The name of a parameter set switch control used by the WPF 'Visual Tree'.
        /// </summary>
        private const string SwitchControlBaseName = "SwitchControl";

        #region Public static methods

        /// <summary>
        /// Returns the value of a (numeric) text as a string excluding any possible unit. This method could have been
        /// implemented as an extension method.
        /// </summary>
        /// <param name="numericText">If <paramref name="numericText"/> is null then an empty string is returned.</param>
        /// <returns>The numeric value as a string. For example "1500 rpm" would return "1500". "1,5 s" would return "1,5".</returns>
        public static string GetValueWithoutUnit(string numericText)
        {
            // Null and empty input both return an empty string, which also covers the empty
            // "unknown value" of an unlimited parameter.
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }

            // Only a single space separates value and unit; "1500 rpm" gives "1500", while
            // "1500rpm" is returned unchanged.
            return numericText.Split(' ')[0];
        }

        /// <summary>
        /// Builds an 'Sxyz' parameter ID. Example: 'S102' for parameter 'Set 1 - 02'
        /// </summary>
        /// <param name="parameterSet">The parameter set.</param>
        /// <param name="parameterNumber">
        /// The parameter number e.g. '01' to '10' dependent on the SoMove firmware. The parameter number
        /// also acts as a citizen introduced index.
        /// </param>
        /// <returns>The built ID.</returns>
        public static string BuildSxyzParameterId(ParameterSet parameterSet, int parameterNumber)
        {
            // The set is written as its enum number and the parameter number is padded to two
            // digits: Set1 with 2 gives "S102". Numbers of 100 or more are not truncated.
            return string.Format("S{0}{1}", (int)parameterSet, parameterNumber.ToString("d2", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Gets the control parameter number for an ADxx ID. Returns 0 if the ID could not be parsed.
        /// </summary>
        /// <param name="adxxControlId">
        /// The ID of the 'AD...' to extract from. Forms can be AD0, AD4, AD0L, AD0O, AD0B...
        /// </param>
        /// <returns>The parameter number.</returns>
        public static int GetADxxParameterControlNumber(string adxxControlId)
        {
            // The pattern accepts "AD" or "ad" only, not mixed case, and reads the digits right
            // after the prefix, so "AD4L" gives 4.
            Regex parameterNumberExtractor =
                new Regex("^(AD|ad)(?<Index>\\d+)", RegexOptions.Compiled);

            int parameterControlNumber = 0;

            // Match never returns null, so a non-matching ID falls through to the parse step
            // below.
            if ((adxxControlId == null) || parameterNumberExtractor.Match(adxxControlId) == null)
            {
                return parameterControlNumber;
            }

            // When the match fails, the Index group is empty and TryParse sets the number to 0,
            // which gives the documented result of 0 for unparsable IDs.
            int.TryParse(parameterNumberExtractor.Match(adxxControlId).Groups["Index"].Value, NumberStyles.Integer, CultureInfo.CurrentCulture, out parameterControlNumber);

            return parameterControlNumber;
        }

        /// <summary>
        /// Builds an 'Sxyz' parameter ID control name. Example: 's102switchcontrol' for parameter 'Set 1 - 02' hence the
        /// result is in lower case. The result can be used to identify the 'parameter set' switch control in the 'Visual Tree'.
        /// </summary>
        /// <param name="parameterSet">The parameter set.</param>
        /// <param name="adxxControlId">
        /// The ID of the 'AD...' to extract from. Forms can be AD0, AD4, AD0L, AD0O, AD0B...
        /// </param>
        /// <returns>The built ID string.</returns>
        public static string BuildSxyzControlName(ParameterSet parameterSet, string adxxControlId)
        {
            // An ID that cannot be parsed gives number 0, so the name is built as if the parameter
            // number were 00.
            int parameterControlNumber = Utilities.GetADxxParameterControlNumber(adxxControlId);

            return BuildSwitchControlName(Utilities.BuildSxyzParameterId(parameterSet, parameterControlNumber));
        }

        /// <summary>
        /// Builds an 'Sxyz' parameter set control name.
        /// </summary>
        /// <param name="parameterId">The 'Sxyz' parameter ID to extract from. Forms can be S102H, S102S, S102L, S102O, S102B...</param>
        /// <param name="suffix">The IDs affix</param>
        /// <returns>The built string.</returns>
        public static string BuildParamSetControlName(string parameterId, string suffix)
        {
            // Only the parameter ID is lowercased; the base name and the suffix keep their case,
            // so "S102" with suffix "" gives "s102SwitchControl".
            return string.Format("{0}{1}{2}", parameterId.ToLowerInvariant(), Utilities.SwitchControlBaseName, suffix);
        }

        /// <summary>
        /// Determines whether two collections contain the same strings values in the same order.
        /// </summary>
        /// <param name="oldEnumItems">The old enumeration items.</param>
        /// <param name="newEnumItems">The new enumeration items.</param>
        /// <returns>True if the same.</returns>
        public static bool AreEnumItemsEqual(Collection<string> oldEnumItems, Collection<string> newEnumItems)
        {
            // Two null collections are reported as different, not equal.
            if (oldEnumItems == null)
            {
                return false;
            }

            if (newEnumItems == null)
            {
                return false;
            }

            if (oldEnumItems.Count != newEnumItems.Count)
            {
                return false;
            }

            bool result = true;
            for (int index = 0; index < oldEnumItems.Count; index++)
            {
                // The comparison is ordinal and case-sensitive, so "Fast" and "fast" count as
                // different items.
                if (!string.Equals(oldEnumItems[index], newEnumItems[index]))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
        #endregion

        #region Private static methods

        /// <summary>
        /// Builds an 'Sxyz' parameter ID switch control name.
        /// </summary>
        /// <param name="parameterId">The 'Sxyz' parameter ID to extract from. Forms can be S102H, S102S, S102L, S102O, S102B...</param>
        /// <returns>The built string.</returns>
        private static string BuildSwitchControlName(string parameterId)
        {
            return Utilities.BuildParamSetControlName(parameterId, string.Empty);
        }
        #endregion
    }
}
