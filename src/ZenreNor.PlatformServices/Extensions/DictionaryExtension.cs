namespace ZenreNor.PlatformServices.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Extension methods for Dictionary&lt;TKey,TValue&gt; and IReadOnlyDictionary&lt;TKey,TValue&gt;.
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// Returns the value, or default(TValue) if value does not exist
        /// </summary>
        /// <typeparam name="TKey">Type of the key</typeparam>
        /// <typeparam name="TValue">Type of the value</typeparam>
        /// <param name="dictionary">The dictionary</param>
        /// <param name="key">The key</param>
        /// <returns>The value</returns>
        public static TValue ValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            // TryGetValue sets value to default(TValue) when the key is absent, so a missing key
            // and a stored default look the same to the caller.
            dictionary.TryGetValue(key, out TValue value);
            return value;
        }

        /// <summary>
        /// Returns the value, or default(TValue) if value does not exist
        /// </summary>
        /// <typeparam name="TKey">Type of the key</typeparam>
        /// <typeparam name="TValue">Type of the value</typeparam>
        /// <param name="dictionary">The dictionary</param>
        /// <param name="key">The key</param>
        /// <returns>The value</returns>
        public static TValue ValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key)
        {
            // Same lookup through the read-only interface; for a Dictionary behind it, a null key
            // throws ArgumentNullException.
            dictionary.TryGetValue(key, out TValue value);
            return value;
        }

        /// <summary>
        /// If the given key exists in the corresponding Dictionary&lt;TKey,TValue&gt; the associated value is replaced, otherwise the key value pair is added.
        /// </summary>
        /// <param name="dictionary">The Dictionary</param>
        /// <param name="key">The key</param>
        /// <param name="value">The value</param>
        public static void AddOrUpdate<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            // Fails with the parameter name instead of a NullReferenceException on first use.
            if (dictionary == null)
            {
                throw new ArgumentNullException(nameof(dictionary));
            }

            // A null key throws ArgumentNullException here, before anything is changed.
            if (dictionary.ContainsKey(key))
            {
                dictionary[key] = value;
            }
            else
            {
                // Reached only when the key is absent, so Add cannot throw for a duplicate key
                // here.
                dictionary.Add(key, value);
            }
        }
        #region AddRange
        /// <summary>
        /// Add a collection of key/value pair to a Dictionary
        /// </summary>
        /// <param name="dictionary">The Dictionary</param>
        /// <param name="range">The range of key/value which needs to be added</param>
        public static void AddRange<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> range)
        {
            // Only the dictionary is checked; range is used as given.
            if (dictionary == null)
            {
                throw new ArgumentNullException(nameof(dictionary));
            }

            // range is enumerated once, in its own order.
            foreach (KeyValuePair<TKey, TValue> kvp in range)
            {
                // Add throws ArgumentException for a key already present or repeated within range;
                // pairs added before that point stay in the dictionary.
                dictionary.Add(kvp.Key, kvp.Value);
            }
        }
        #endregion
    }
}
