using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
  /// <summary>
  ///   Wrapperclass voor informatie over een bestel-, uitgifte- of consumeerproduct in het patiëntenmenu.
  /// </summary>
  public class PatientMenuDishDetails : ObjectModel
  {
    /// <inheritdoc />
    public PatientMenuDishDetails(ExchangeObject dataSource)
      : base(dataSource)
    {
    }
  }
}
