using System.Collections.Generic;

namespace Tools.Collection
{
    /// <summary>
    /// Dictionary whose entries are reached through a pair of keys. The entries of one first key or
    /// of one second key can be found and removed together.
    /// </summary>
    public class DoubleDictionnary<TFirstKey, TSecondKey, TValue>
    {
        private readonly Dictionary<TFirstKey, Dictionary<TSecondKey, TValue>> entries = new Dictionary<TFirstKey, Dictionary<TSecondKey, TValue>>();

        public TValue this[TFirstKey firstKey, TSecondKey secondKey]
        {
            get { return entries[firstKey][secondKey]; }
            set
            {
                Dictionary<TSecondKey, TValue> secondLevel;
                if (!entries.TryGetValue(firstKey, out secondLevel))
                {
                    secondLevel = new Dictionary<TSecondKey, TValue>();
                    entries.Add(firstKey, secondLevel);
                }
                secondLevel[secondKey] = value;
            }
        }

        /// <summary>
        /// Values of every entry, in insertion order of the first keys.
        /// </summary>
        public List<TValue> Values
        {
            get
            {
                List<TValue> values = new List<TValue>();
                foreach (Dictionary<TSecondKey, TValue> secondLevel in entries.Values)
                {
                    values.AddRange(secondLevel.Values);
                }
                return values;
            }
        }

        /// <summary>
        /// Throws ArgumentException when the pair is already present.
        /// </summary>
        public void Add(TFirstKey firstKey, TSecondKey secondKey, TValue value)
        {
            if (ContainsKeys(firstKey, secondKey))
            {
                throw new System.ArgumentException("An entry with the same keys already exists.");
            }
            this[firstKey, secondKey] = value;
        }

        public bool ContainsKeys(TFirstKey firstKey, TSecondKey secondKey)
        {
            Dictionary<TSecondKey, TValue> secondLevel;
            return entries.TryGetValue(firstKey, out secondLevel) && secondLevel.ContainsKey(secondKey);
        }

        public bool ContainsFirstKey(TFirstKey firstKey)
        {
            return entries.ContainsKey(firstKey);
        }

        /// <summary>
        /// Number of entries under the first key (0 when it is unknown).
        /// </summary>
        public int Count(TFirstKey firstKey)
        {
            Dictionary<TSecondKey, TValue> secondLevel;
            return entries.TryGetValue(firstKey, out secondLevel) ? secondLevel.Count : 0;
        }

        /// <summary>
        /// The entry of a first key that holds exactly one; the default value otherwise.
        /// </summary>
        public TValue GetAloneEntry(TFirstKey firstKey)
        {
            TValue value = default(TValue);
            Dictionary<TSecondKey, TValue> secondLevel;
            if (entries.TryGetValue(firstKey, out secondLevel) && secondLevel.Count == 1)
            {
                foreach (TValue alone in secondLevel.Values)
                {
                    value = alone;
                }
            }
            return value;
        }

        public bool Remove(TFirstKey firstKey, TSecondKey secondKey)
        {
            bool removed = false;
            Dictionary<TSecondKey, TValue> secondLevel;
            if (entries.TryGetValue(firstKey, out secondLevel))
            {
                removed = secondLevel.Remove(secondKey);
                if (secondLevel.Count == 0)
                {
                    entries.Remove(firstKey);
                }
            }
            return removed;
        }

        public void RemoveAllFromFirstKey(TFirstKey firstKey)
        {
            entries.Remove(firstKey);
        }

        public void RemoveAllFromSecundKey(TSecondKey secondKey)
        {
            foreach (TFirstKey firstKey in new List<TFirstKey>(entries.Keys))
            {
                Remove(firstKey, secondKey);
            }
        }

        public void Clear()
        {
            entries.Clear();
        }
    }
}
