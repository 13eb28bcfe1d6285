/*
 * Caches generated duck types keyed by the pair of interface type and ducked type. Exists tests
 * for a pair, Get returns the stored type and Insert adds or overwrites it. None of these lock, so
 * callers sharing a cache across threads have to lock SyncRoot themselves around check-then-insert
 * sequences.
 */
using System;
using System.Collections.Generic;

namespace AKLoaderTechnoLayer.Ducking
{
    class DuckTypeCache
    {
        private Dictionary<DictionaryEntry, Type> _dict = new Dictionary<DictionaryEntry, Type>();

        public object SyncRoot = new object();
        public bool Exists(Type interfaceType, Type duckedType)
        {
            return _dict.ContainsKey(new DictionaryEntry(interfaceType, duckedType));
        }
        /// <summary>
        /// Throws KeyNotFoundException for a pair that was never inserted, so callers check Exists
        /// first.
        /// </summary>
        public Type Get(Type interfaceType, Type duckedType)
        {
            return _dict[new DictionaryEntry(interfaceType, duckedType)];
        }

        public void Insert(Type interfaceType, Type duckedType, Type duckType)
        {
            _dict[new DictionaryEntry(interfaceType, duckedType)] = duckType;
        }

        /// <summary>
        /// Key equality compares both types with ==. The XOR hash gives (A, B) and (B, A) the same
        /// bucket, but Equals still keeps them apart.
        /// </summary>
        struct DictionaryEntry
        {
            public Type InterfaceType;
            public Type DuckedType;
            public DictionaryEntry(Type interfaceType, Type duckedType)
            {
                this.InterfaceType = interfaceType;
                this.DuckedType = duckedType;
            }
            public override bool Equals(object obj)
            {
                DictionaryEntry de = (DictionaryEntry)obj;
                return this.InterfaceType == de.InterfaceType && this.DuckedType == de.DuckedType;
            }
            public override int GetHashCode()
            {
                return this.InterfaceType.GetHashCode() ^ this.DuckedType.GetHashCode();
            }
        }
    }
}
