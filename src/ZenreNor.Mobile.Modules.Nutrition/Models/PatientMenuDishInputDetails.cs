using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
  /// <summary>
  ///   Wrapperclass voor invoerinformatie over een bestel-, uitgifte- of consumeerproduct in het patiëntenmenu.
  /// </summary>
  public class PatientMenuDishInputDetails : ObjectModel
  {
    /// <summary>
    ///   De uitgifte-instructies.
    /// </summary>
    public string HandOutInstructions { get; set; }

    /// <inheritdoc />
    public PatientMenuDishInputDetails(ExchangeObject dataSource) :
      base(dataSource)
    {
    }
  }
}
