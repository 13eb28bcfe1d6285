/*
 * Stateless string helpers: one strips a unit from displayed numeric text, the other compares two
 * choice lists in order.
 */
using System;
using System.Collections.ObjectModel;

namespace ATV320OperateCommon
{
    public static class Utilities
    {
        public static string GetValueWithoutUnit(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }
            string value = string.Empty;
            // Splits on single spaces and keeps the first token, so "50.0 Hz" gives "50.0"; text
            // starting with a space yields an empty string.
            string[] stringValues = numericText.Split(new char[] { ' ' });
            if (stringValues.Length > 0)
            {
                value = stringValues[0];
            }
            return value;
        }

        public static bool AreEnumItemsEqual(Collection<string> oldEnumItems, Collection<string> newEnumItems)
        {
            bool result = true;
            // Null on either side counts as unequal, even when both are null; otherwise the lists
            // must have the same count and match at each index.
            if ((null == oldEnumItems) || (null == newEnumItems) || (oldEnumItems.Count != newEnumItems.Count))
            {
                result = false;
            }
            else
            {
                for (int indexItem = 0; indexItem < oldEnumItems.Count; indexItem++)
                {
                    // Static string.Equals compares ordinally, so a difference in case alone makes
                    // the lists unequal.
                    if (!string.Equals(oldEnumItems[indexItem], newEnumItems[indexItem]))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }
    }
}
