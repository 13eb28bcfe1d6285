/*
 * Builds control names and parses values. An AD-prefixed control ID yields a number, which
 * together with a parameter set forms an S-prefixed parameter ID. That ID then becomes a
 * lower-cased control name ending in SketchviewUserControl plus a suffix. The class also strips
 * units from value text and compares enum item lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ATV71SketchviewCommon
{
    #region Class members and methods

    public static class Utilities
    {
        public const uint DefaultTooltipLineLength = 45;
        private const string SketchviewUserControlBaseName = "SketchviewUserControl";

        /// <summary>
        /// Keeps the text before the first space, e.g. "12.5 Hz" gives "12.5". Text without a space
        /// comes back whole, and null or empty gives empty.
        /// </summary>
        public static string GetValueWithoutUnit(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }

            return numericText.Split(' ')[0];
        }

        /// <summary>
        /// Set2 and 7 give "S207". Numbers above 99 are not truncated, so 123 gives "S2123".
        /// </summary>
        public static string BuildSxyzParameterId(ParameterSet parameterSet, int parameterNumber)
        {
            return string.Format(
                "S{0}{1}",
                (int)parameterSet,
                parameterNumber.ToString("d2", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Only "AD" or "ad" followed by digits at the start matches, so "AD12x" gives 12. With
        /// mixed case, no match or too many digits, TryParse fails and the result is 0.
        /// </summary>
        public static int GetADxxParameterControlNumber(string adxxControlId)
        {
            const string RegexPattern = @"^(AD|ad)(?<Index>\d+)";
            var regex = new Regex(RegexPattern, RegexOptions.Compiled);
            var index = regex.Match(adxxControlId).Groups["Index"].Value;
            int result;
            int.TryParse(index, NumberStyles.Integer, CultureInfo.CurrentCulture, out result);

            return result;
        }

        /// <summary>
        /// Set1 and "AD05" give "s105SketchviewUserControl".
        /// </summary>
        public static string BuildSxyzControlName(ParameterSet parameterSet, string adxxControlId)
        {
            var parameterNumber = GetADxxParameterControlNumber(adxxControlId);

            var parameterId = BuildSxyzParameterId(parameterSet, parameterNumber);

            return BuildSketchviewControlName(parameterId);
        }

        public static string BuildSketchviewControlName(string parameterId, string suffix)
        {
            return string.Format("{0}{1}{2}", parameterId.ToLowerInvariant(), SketchviewUserControlBaseName, suffix);
        }

        /// <summary>
        /// Compares items one by one, in order and ordinally. Null on either side, even on both,
        /// counts as unequal, while two empty lists are equal.
        /// </summary>
        public static bool AreEnumItemsEqual(Collection<string> oldEnumItems, Collection<string> newEnumItems)
        {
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

            var equal = true;
            for (int i = 0; i < oldEnumItems.Count; i++)
            {
                if (!string.Equals(oldEnumItems[i], newEnumItems[i]))
                {
                    equal = false;
                    break;
                }
            }

            return equal;
        }

        private static string BuildSketchviewControlName(string parameterId)
        {
            return Utilities.BuildSketchviewControlName(parameterId, string.Empty);
        }
    }

    #endregion
}
