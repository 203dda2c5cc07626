using System;
using System.Collections.Generic;
// ReSharper disable AnnotateNotNullParameter

namespace ZenreNor.PlatformServices.Extensions
{
  /// <summary>
  /// Provides extended functionality for <see cref="IEnumerable{T}"/>
  /// </summary>
  public static class EnumerableExtension
  {
    /// <summary>
    /// Returns the only element of a sequence, or the default value when the sequence holds no
    /// element or more than one. Unlike SingleOrDefault it never throws for a longer sequence.
    /// </summary>
    /// <typeparam name="T">Type of elements</typeparam>
    /// <param name="source">Sequence</param>
    public static T OneOrDefault<T>(this IEnumerable<T> source)
    {
      if (source == null)
      {
        throw new ArgumentNullException(nameof(source));
      }

      using (IEnumerator<T> enumerator = source.GetEnumerator())
      {
        if (!enumerator.MoveNext())
        {
          return default(T);
        }

        T result = enumerator.Current;
        return enumerator.MoveNext() ? default(T) : result;
      }
    }
  }
}
