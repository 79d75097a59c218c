/*
 * Gives a strongly typed dictionary that keeps entries in insertion order by wrapping one
 * non-generic System.Collections.Specialized.OrderedDictionary. Keys and values are cast on the
 * way out. Every member forwards to that inner collection, so its ordering, duplicate-key and
 * null-key rules apply. Keys and Values build copies, and both enumerators and the CopyTo methods
 * turn each DictionaryEntry into the requested shape.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Utils
{
    public sealed class OrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>, ICollection
    {
        /// <summary>
        /// Stores keys and values as objects, so value types are boxed on the way in and unboxed by
        /// the casts in each getter.
        /// </summary>
        private readonly System.Collections.Specialized.OrderedDictionary _inner = new System.Collections.Specialized.OrderedDictionary();

        public OrderedDictionary()
        {
        }

        #region IDictionary<TKey,TValue> Members
        public int Count { get { return _inner.Count; } }

        public bool IsReadOnly { get { return false; } }

        public ICollection<TKey> Keys
        {
            get
            {
                // Builds a fresh List snapshot in insertion order: later changes to the dictionary
                // don't appear in it, and edits to it don't reach the dictionary.
                List<TKey> keys = new List<TKey>(_inner.Count);

                foreach (DictionaryEntry kvp in _inner)
                    keys.Add((TKey)kvp.Key);

                return keys;
            }
        }

        public ICollection<TValue> Values
        {
            get
            {
                List<TValue> values = new List<TValue>(_inner.Count);

                foreach (DictionaryEntry kvp in _inner)
                    values.Add((TValue)kvp.Value);

                return values;
            }
        }

        public TValue this[TKey key]
        {
            get
            {
                return (TValue)_inner[key];
            }
            // Setting an existing key replaces its value and keeps its position; a new key is
            // appended at the end.
            set
            {
                _inner[key] = value;
            }
        }

        public void Add(TKey key, TValue value)
        {
            // A key that is already present makes the inner Add throw ArgumentException.
            _inner.Add(key, value);
        }

        public bool ContainsKey(TKey key)
        {
            return _inner.Contains(key);
        }

        public bool Remove(TKey key)
        {
            // Checks first because the inner Remove returns nothing, and this method must report
            // whether an entry went away.
            if (_inner.Contains(key))
            {
                _inner.Remove(key);
                return true;
            }
            else
                return false;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            if (_inner.Contains(key))
            {
                value = (TValue)_inner[key];
                return true;
            }
            else
            {
                value = default(TValue);
                return false;
            }
        }
        #endregion IDictionary<TKey,TValue> Members

        #region ICollection<KeyValuePair<TKey,TValue>> Members
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            _inner.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            if (_inner.Contains(item.Key))
            {
                var contained = _inner[item.Key];
                // Object.Equals compares the stored value with the given one, so a null value
                // matches a stored null and reference types use their own Equals.
                return Object.Equals(contained, item.Value);
            }
            else
            {
                return false;
            }
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // Writes the entries in insertion order, one per slot, starting at arrayIndex.
            foreach (DictionaryEntry entry in _inner)
                array[arrayIndex++] = new KeyValuePair<TKey, TValue>((TKey)entry.Key, (TValue)entry.Value);
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Removes only when the key is present and its stored value also matches, as decided
            // by Contains.
            if (Contains(item))
            {
                _inner.Remove(item.Key);
                return true;
            }
            else
                return false;
        }
        #endregion ICollection<KeyValuePair<TKey,TValue>> Members

        #region IEnumerable<KeyValuePair<TKey,TValue>> Members
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Yields lazily from the inner enumerator, so changing the dictionary mid-enumeration
            // makes that enumerator throw InvalidOperationException.
            foreach (DictionaryEntry entry in _inner)
                yield return new KeyValuePair<TKey, TValue>((TKey)entry.Key, (TValue)entry.Value);
        }
        #endregion

        #region IEnumerable Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region ICollection Members
        bool ICollection.IsSynchronized { get { return false; } }

        /// <summary>
        /// Lock object handed out through SyncRoot for callers that synchronize externally; nothing
        /// in this class locks on it.
        /// </summary>
        private readonly object _syncRoot = new object();

        object ICollection.SyncRoot { get { return _syncRoot; } }

        void ICollection.CopyTo(Array array, int index)
        {
            if (array == null)
                throw new ArgumentNullException("array");

            if (array.Rank != 1)
                throw new ArgumentException("Only single dimensional arrays are supported.", "array");

            if (index < 0)
                throw new ArgumentOutOfRangeException("index");

            // Checks the space before writing anything: with Count 3, an array of length 5 and
            // index 3, only 2 slots remain, so it throws.
            if (array.Length - index < _inner.Count)
                throw new ArgumentException("Destination array is not long enough.");

            // Three element types are tried in turn. DictionaryEntry[] receives the entries
            // unchanged, object[] receives them boxed, and KeyValuePair[] receives converted
            // pairs; any other array type throws below.
            var entryArray = array as DictionaryEntry[];
            if (entryArray != null)
            {
                foreach (DictionaryEntry entry in _inner)
                    entryArray[index++] = entry;
                return;
            }

            var objArray = array as object[];
            if (objArray != null)
            {
                foreach (DictionaryEntry entry in _inner)
                    objArray[index++] = entry;
                return;
            }

            var kvpArray = array as KeyValuePair<TKey, TValue>[];
            if (kvpArray != null)
            {
                foreach (DictionaryEntry entry in _inner)
                    kvpArray[index++] = new KeyValuePair<TKey, TValue>((TKey)entry.Key, (TValue)entry.Value);
                return;
            }

            throw new ArgumentException("Invalid array element type.", "array");
        }
        #endregion
    }
}
