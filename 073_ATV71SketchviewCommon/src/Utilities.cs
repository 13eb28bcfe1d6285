/*
 * Turns ADxx control ids into Sxyz parameter ids and control names, strips units from numeric
 * text, and compares enumeration lists. BuildSxyzControlName chains the steps: for Set2 and "AD5",
 * 5 is parsed, "S205" is built, then lowercased and joined to give "s205SketchviewUserControl".
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ATV71SketchviewCommon
{
	public static class Utilities
	{
		public const uint DefaultTooltipLineLength = 45;
		#region ADxx

		private const string SketchviewUserControlBaseName = "SketchviewUserControl";

		public static string GetValueWithoutUnit(string numericText)
		{
			if (string.IsNullOrEmpty(numericText))
			{
				return string.Empty;
			}

			// Keeps the text before the first space, so "12.5 Hz" gives "12.5"; text without a
			// space is returned whole.
			return numericText.Split(' ')[0];
		}

		#endregion


		#region Sxyz
		public static string BuildSxyzParameterId(ParameterSet parameterSet, int parameterNumber)
		{
			// The "d2" format sets a minimum width, so 7 becomes "07" while 123 stays "123".
			return string.Format(CultureInfo.InvariantCulture, "S{0}{1}", (int)parameterSet, parameterNumber.ToString("d2", CultureInfo.InvariantCulture));
		}

		public static int GetADxxParameterControlNumber(string adxxControlId)
		{
			var rex = new Regex(@"^(AD|ad)(?<Index>\d+)", RegexOptions.Compiled);

			var index = rex.Match(adxxControlId).Groups["Index"].Value;

			int parameterControlNumber;
			// With no match the group value is empty, TryParse fails and the result is 0; digits
			// that overflow int also give 0.
			int.TryParse(index, NumberStyles.Integer, CultureInfo.CurrentCulture, out parameterControlNumber);

			return parameterControlNumber;
		}

		public static string BuildSxyzControlName(ParameterSet parameterSet, string adxxControlId)
		{
			var parameterNumber = GetADxxParameterControlNumber(adxxControlId);
			var parameterId = BuildSxyzParameterId(parameterSet, parameterNumber);

			return BuildSketchviewControlName(parameterId);
		}


		public static string BuildSketchviewControlName(string parameterId, string suffix)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", parameterId.ToLowerInvariant(), SketchviewUserControlBaseName, suffix);
		}

		private static string BuildSketchviewControlName(string parameterId)
		{
			return BuildSketchviewControlName(parameterId, string.Empty);
		}
		#endregion

		/// <summary>
		/// A null list on either side, or on both, counts as not equal. Items are compared in order
		/// and case-sensitively.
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

			var areEqual = true;
			for (int i = 0; i < oldEnumItems.Count; i++)
			{
				if (!String.Equals(oldEnumItems[i], newEnumItems[i]))
				{
					areEqual = false;
					break;
				}
			}

			return areEqual;
		}
	}
}
