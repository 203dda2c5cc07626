using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nutrition.Extensions
{
  /// <summary>
  ///   ValidationResult extension methods
  /// </summary>
  public static class ValidationResultExtensions
  {
    /// <summary>
    ///   Laat een <see cref="ValidationResults"/> eventueel zien als toast.
    ///   Indien de <see cref="ValidationResults"/> leeg is wordt er niets weergegeven.
    /// </summary>
    /// <param name="validationResults">De <see cref="ValidationResults"/> indien leeg wordt er niets getoond</param>
    public static async void ShowValidationResultsIfAny(this ValidationResults validationResults)
    {
      // Null entries are skipped, and each remaining text goes on its own line. The toast shows
      // for 5000 and is typed as an error when any result is an error. Because the method is async
      // void, callers cannot await it and do not receive its exceptions.
      if (validationResults != null && validationResults.Any(result => result != null))
        await ServiceLocator.Default.GetService<INavigationService>()
          .ShowToastAsync(string.Join("\n", validationResults.Where(result => result != null).Select(result => result.Text)), true, 5000, validationResults.ContainsError ? ToastType.Error : ToastType.Info);
    }
  }
}
