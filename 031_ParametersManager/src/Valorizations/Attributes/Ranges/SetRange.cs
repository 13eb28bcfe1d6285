/*
 * Holds a set of loose values for Range, keyed in a Hashtable with an increasing rank, so Values
 * returns them in insertion order. Membership uses the values' Equals, so a boxed Int16 5 does not
 * match an Int32 5.
 */
using System;
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes.Ranges
{
	sealed class SetRange : IValueRange, ISetRange
	{
		/// <summary>
		/// Only ever grows, so a value removed and added again moves to the end: add a, b, c,
		/// remove a, add a gives b, c, a.
		/// </summary>
		int rank = 0;
		System.Collections.Hashtable values = new System.Collections.Hashtable();

		private class SetRangeValueComparer : Comparer<System.Collections.DictionaryEntry>
		{
			public override int Compare(System.Collections.DictionaryEntry x, System.Collections.DictionaryEntry y)
			{
				// Ranks are stored as boxed ints, so sorting by them restores insertion order.
				return ((int)x.Value).CompareTo((int)y.Value);
			}
		}

		public SetRange()
		{
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException if the same value appears twice here, whereas
		/// AddValue ignores duplicates.
		/// </summary>
		public SetRange(params object[] defaultValues)
		{
			foreach(object d in defaultValues)
				values.Add(d, rank++);
		}

		#region ISetRange Members

		public List<object> Values
		{
			get
			{
				lock (values)
				{
					List<object> ret = new List<object>();

					// On trie le tableau avant
					System.Collections.ArrayList sorted = new System.Collections.ArrayList(values);
					sorted.Sort(new SetRangeValueComparer());

					// Puis on recopie les valeurs
                    foreach (System.Collections.DictionaryEntry e in sorted)
                    {
                        ret.Add(e.Key);
                    }

					return ret;
				}
			}
		}

		public int Count
		{
			get
			{
				lock (values)
				{
					return values.Count;
				}
			}
		}

		public void AddValue(object valueToAdd)
		{
			lock (values)
			{
				if (!values.Contains(valueToAdd))
				{
					values.Add(valueToAdd, rank++);
				}
			}
		}

		public void RemoveValue(object valueToRemove)
		{
			lock (values)
			{
				if (values.Contains(valueToRemove))
				{
					values.Remove(valueToRemove);
				}
			}
		}

		public bool IsInRange(object valueToCheck)
		{
			lock (values)
			{
				return values.Contains(valueToCheck);
			}
		}

		#endregion
	}
}
