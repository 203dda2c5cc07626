using ZenreNor.MacAllan;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.Extensions
{
  /// <summary>
  /// Extension class om met ActionLinks te werken.
  /// </summary>
  public static class ActionLinkExtensions
  {
    /// <summary>
    ///   Geeft de eerste uitvoerbare <see cref="ActionLink" /> terug.
    /// </summary>
    /// <param name="actionLinks">De lijst van <see cref="ActionLink"/>.</param>
    /// <returns>Een <see cref="Task" /> met eerste uitvoerbare <see cref="ActionLink"/>.</returns>
    public static async Task<ActionLink> GetFirstExecutableActionAsync(this IEnumerable<ActionLink> actionLinks)
    {
      // Links are checked one at a time in order and checking stops at the first that can run;
      // returns null when none can, including for an empty list.
      foreach (ActionLink actionLink in actionLinks)
      {
        if (await actionLink.CanExecuteAsync())
        {
          return actionLink;
        }
      }
      return null;
    }
  }
}
