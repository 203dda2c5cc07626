/*
 * Adds deconstruction to KeyValuePair, so foreach (var (key, value) in dictionary) works; it is
 * hidden from IntelliSense listings.
 */
using System.Collections.Generic;
using System.ComponentModel;
// ReSharper disable AnnotateNotNullParameter

namespace ZenreNor.PlatformServices.Extensions
{
  public static class KeyValueExtensions
  {
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void Deconstruct<T1, T2>(this KeyValuePair<T1, T2> tuple, out T1 key, out T2 value)
    {
      key = tuple.Key;
      value = tuple.Value;
    }
  }
}
