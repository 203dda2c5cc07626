using System;

namespace ZenreNor.Mobile.Modules.Nutrition.Extensions
{
  /// <summary>
  ///   Extension methode om te werken op String's
  /// </summary>
  public static class StringExtensions
  {
    /// <summary>
    ///   Haalt van de source 'Controller' weg en geeft de overgebleven string terug.
    /// </summary>
    /// <param name="source"> De waarde waarvan 'Controller' verwijderd moet worden. </param>
    /// <returns> De verkorte prefix. </returns>
    public static string ToControllerPrefix(this string source)
    {
      // Only the last occurrence is removed, with case ignored, so "OrderController" gives
      // "Order".
      return source.ReplaceLast("Controller", "", StringComparison.CurrentCultureIgnoreCase);
    }

    /// <summary>
    ///   Vervangt de laatste oldValue string met de newValue string.
    /// </summary>
    /// <param name="source"> De source waarop de vervanging wordt toegepast. </param>
    /// <param name="oldValue"> De te vervangen waarde. </param>
    /// <param name="newValue"> De nieuwe waarde. </param>
    /// <param name="comparison"> De string vergelijker die bepaalt wat vervangen mag worden. </param>
    /// <returns> Een nieuwe string waarbij de laatste voorkomen van de oldValue met de newValue wordt vervangen. </returns>
    public static string ReplaceLast(this string source, string oldValue, string newValue, StringComparison comparison)
    {
      // An empty oldValue matches at the end of the string, so newValue is appended there.
      int beginIndex = source.LastIndexOf(oldValue, comparison);
      if (beginIndex < 0)
        return source;

      int endIndex = beginIndex + oldValue.Length;

      string part1 = source.Substring(0, beginIndex);
      // Keeps whatever follows the match; for example, "ABControllerX" becomes "ABX".
      string part2 = source.Substring(endIndex, source.Length - endIndex);

      return part1 + newValue + part2;
    }
  }
}
