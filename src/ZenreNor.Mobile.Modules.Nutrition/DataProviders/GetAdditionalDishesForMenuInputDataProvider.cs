using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.DataProviders
{
  /// <summary>
  ///   Klasse die de data levert om de extra producten te selecteren.
  /// </summary>
  internal class GetAdditionalDishesForMenuInputDataProvider : ISupportsDataProvider
  {
    private readonly HiXObjectReference _menuTemplateId;

    /// <summary>
    ///   Maakt een instantie aan van <see cref="GetAdditionalDishesForMenuInputDataProvider" />.
    /// </summary>
    /// <param name="patientMenu">De patientmenu voor de huidige maaltijdmoment.</param>
    public GetAdditionalDishesForMenuInputDataProvider(PatientMenu patientMenu)
    {
      // Template-based selection types use the menu's own template; all other types use the
      // template of the calendar menu, which must then be present.
      _menuTemplateId = NutritionContractConstants.TemplateBasedMenuSelectionTypeCodes.Contains(patientMenu.MenuSelectionTypeCode) ? patientMenu.MenuTemplate.ObjectId : patientMenu.CalendarMenu.MenuTemplate.ObjectId;
    }

    /// <inheritdoc />
    public Task<DataProvider> RetrieveDataProviderAsync()
    {
      // The repository call runs right away; only its result is wrapped as an already completed
      // task.
      return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(
        DishRepository.Instance.GetAdditionalDishesForMenuInput(_menuTemplateId)));
    }
  }
}
