/*
 * Chooses which bed occupation screen to open and which filter it gets. The nursing view checks in
 * order for an enabled my-shift service, then an available organisational-unit service caller,
 * then an available bed occupation collection caller. If none holds, it falls back to the legacy
 * view with the legacy filter. The bed selection modal picks its filter only by
 * organisational-unit availability.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Admittance.FilterOptions.Legacy;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Publics.Views;
using ZenreNor.Mobile.Modules.Admittance.Repositories;
using ZenreNor.Mobile.Modules.Admittance.ViewModels;
using ZenreNor.Mobile.Modules.FilterOptions.Classes;
using ZenreNor.Mobile.Modules.Nursing.Publics.Services;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Admittance.Controllers
{
#pragma warning disable CS1591
    /// <summary>
    /// Application code for BedOccupation.
    /// </summary>
    [LogicClassId(Constants.ClassIds.BedOccupation)]
    public sealed class BedOccupationController : ActionController
    {
        private IMyShiftService MyShiftService => ServiceLocator.Default.GetService<IMyShiftService>();

        public ShowViewResult ShowNursingBedOccupationView()
        {
            return new ShowViewResult(Name + "/NursingBedOccupationView");
        }

        [OverviewType(OverviewType.App)]
        [ActionText("Admittance/Clinic")]
        [ActionImage("{766CF3C2-8CAD-4579-869A-DC18D05F5432}")]
        public async Task<ViewResult> NursingBedOccupationView()
        {
            // Initialisation is awaited before IsEnabled is read, so the flag reflects the
            // initialised state.
            await MyShiftService.InitializeAsync();
            if (MyShiftService.IsEnabled)
            {
                // With my-shift enabled, the plain bed occupation view is used instead of the
                // favourites tab view.
                return BedOccupationView();
            }

            // This check comes first, so the legacy filter is used only when the
            // organisational-unit caller is unavailable.
            if (await WardLocationRepository.Instance.IsOrganisationalUnitServiceCallerAvailable())
            {
                return new ViewResult<IBedOccupationWithFavoritesTabView>(() => new BedOccupationWithFavoriteTabViewModel(BedOccupationFilter.Instance));
            }

            if (await BedOccupationRepository.Instance.IsBedOccupationCollectionServiceCallerAvailable())
            {
                return new ViewResult<IBedOccupationWithFavoritesTabView>(() => new BedOccupationWithFavoriteTabViewModel(LegacyBedOccupationFilter.Instance));
            }

            // This is the final fallback when neither service caller is available.
            return new ViewResult<ILegacyBedOccupationView>(() => new LegacyBedOccupationViewModel(LegacyBedOccupationFilter.Instance));
        }

        [OverviewType(OverviewType.App)]
        [ActionText("Admittance/BedOccupation_Title")]
        [ActionImage("{766CF3C2-8CAD-4579-869A-DC18D05F5432}")]
        public ViewResult BedOccupationView()
        {
            return new ViewResult<IBedOccupationView>(() => new BedOccupationViewModel(BedOccupationFilter.Instance));
        }

        public async Task<ViewResult> NursingBedSelectionModal()
        {
            if (await WardLocationRepository.Instance.IsOrganisationalUnitServiceCallerAvailable())
            {
                return new ViewResult<IBedOccupationView>(() => new BedSelectionViewModel(BedOccupationFilter.Instance));
            }

            // Unlike the nursing view, the bed collection caller is not checked; the legacy filter
            // is used whenever the organisational-unit caller is missing.
            return new ViewResult<IBedOccupationView>(() => new BedSelectionViewModel(LegacyBedOccupationFilter.Instance));
        }

        public ShowViewResult<bool> ShowNursingBedSelectionModal()
        {
            // The modal opens the NursingBedSelectionModal action and yields a bool result to the
            // caller.
            return new ShowViewResult<bool>(Name + "/NursingBedSelectionModal")
            {
                Mode = ShowViewMode.Modal
            };
        }
    }
#pragma warning restore CS1591
}
