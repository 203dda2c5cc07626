using System;
using System.Collections.Generic;
// ReSharper disable AnnotateNotNullParameter

namespace ZenreNor.PlatformServices.Extensions
{
  /// <summary>
  /// Provides extended functionality for <see cref="HashSet{TValue}"/>
  /// </summary>
  public static class HashSetExtension
  {
    /// <summary>
    /// Adds a collection of values to a hash set
    /// </summary>
    /// <typeparam name="TValue">Type of values</typeparam>
    /// <param name="hashSet">Hash set</param>
    /// <param name="values">Values which to add</param>
    public static void AddRange<TValue>(this HashSet<TValue> hashSet, IEnumerable<TValue> values)
    {
      // Both arguments are checked before any value is added, so a null argument never leaves the
      // set partly filled.
      if (hashSet == null)
      {
        throw new ArgumentNullException(nameof(hashSet));
      }

      if (values == null)
      {
        throw new ArgumentNullException(nameof(values));
      }

      foreach (TValue value in values)
      {
        // Values already in the set are skipped silently, and any exception from enumerating
        // values leaves the earlier additions in place.
        hashSet.Add(value);
      }
    }
  }
}
