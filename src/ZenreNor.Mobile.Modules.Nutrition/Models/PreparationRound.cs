using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
  /// <summary>
  /// Kenmerkt een bereidingsronde met het tijdstip van afleveren.
  /// </summary>
  public class PreparationRound : ObjectModel
  {
    /// <inheritdoc />
    public PreparationRound(ExchangeObject dataSource)
      : base(dataSource)
    {
    }

    /// <summary>
    /// Tijdstip van afleveren.
    /// </summary>
    public DateTime DeliveryTime
    {
      // Only its time of day is shown, in PatientMenu.DateTimeDisplayValue.
      get
      {
        return (DateTime)this["DeliveryTime"].Value;
      }
    }
  }
}
