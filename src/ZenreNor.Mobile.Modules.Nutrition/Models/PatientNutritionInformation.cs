using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
  /// <summary>
  ///   De voedingsinformatie van de patiënt.
  /// </summary>
  public class PatientNutritionInformation : ObjectModel
  {
    /// <inheritdoc />
    public PatientNutritionInformation(ExchangeObject dataSource)
      : base(dataSource)
    {
    }
  }
}
