/*
 * Registers this module's views with the view service by pairing each view interface with a
 * factory lambda that builds its concrete view class. The interfaces come from the Publics
 * namespaces and the classes from this presentation namespace, so code that depends only on the
 * interfaces gets these classes through the service. The one method takes no other input and keeps
 * no state. Each registration is a single statement, and none depends on another.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;

using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views.PatientMenuInputRegionViews;
using ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views.PatientMenuInputRegionViews;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF
{
    /// <summary>
    /// Module die de views van de nutritionmodule registreert.
    /// </summary>
    public class NutritionPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registreert de views die binnen de nutritionmodule gebruikt worden.
        /// </summary>
        /// <param name="viewService">De viewservice waarin views geregistreerd worden.</param>
        public void Register(IViewService viewService)
        {
            // Each lambda defers construction: no view constructor runs during Register, only when
            // the service invokes the factory. Adding a view means adding its interface and class
            // and another call like this one.
            viewService.RegisterView<IMenusView>(
                () => new MenusView());

            viewService.RegisterView<IMenuView>(
                () => new MenuView());

            viewService.RegisterView<IMealMomentsView>(
                () => new MealMomentsView());

            viewService.RegisterView<IDishView>(
                () => new DishView());

            viewService.RegisterView<IPatientMealGroupsView>(
                () => new PatientMealGroupsView());

            viewService.RegisterView<IMenuTemplatesView>(
                () => new MenuTemplatesView());          
            
            viewService.RegisterView<IPatientMenuHoldersOverviewView>(
                () => new PatientMenuHoldersOverviewView());

            // The unversioned edit view and its V1 and V2 forms (registered further down) are
            // separate interfaces, each mapped to its own class, so a caller gets the class
            // matching the exact interface it resolves.
            viewService.RegisterView<IPatientMenuEditView>(
                () => new PatientMenuEditView());

            // The order, issue and consume input-region views from the PatientMenuInputRegionViews
            // namespaces are registered here and again later in versioned forms.
            viewService.RegisterView<IPatientMenuOrderInputRegionView>(
                () => new PatientMenuOrderInputRegionView());

            viewService.RegisterView<IPatientMenuIssueInputRegionView>(
                () => new PatientMenuIssueInputRegionView());

            viewService.RegisterView<IPatientMenuConsumeInputRegionView>(
                () => new PatientMenuConsumeInputRegionView());

            viewService.RegisterView<IPatientSelectionView>(
                () => new PatientSelectionView());

            viewService.RegisterView<IPatientMealGroupSelectionViewV1>(
                () => new PatientMealGroupSelectionViewV1());

            viewService.RegisterView<IDishSelectionView>(
                () => new DishSelectionView());

            viewService.RegisterView<IMealMomentOnDateSelectionView>(
                () => new MealMomentOnDateSelectionView());

            viewService.RegisterView<IPatientMenuDishDetailsView>(
                () => new PatientMenuDishDetailsView());

            viewService.RegisterView<IPatientMenuDishInputDetailsView>(
                () => new PatientMenuDishInputDetailsView());

            viewService.RegisterView<IPatientMenuOrderInputRegionViewV1>(
                () => new PatientMenuOrderInputRegionViewV1());

            viewService.RegisterView<IPatientMenuOrderInputRegionViewV2>(
                () => new PatientMenuOrderInputRegionViewV2());

            viewService.RegisterView<IPatientMenuEditViewV1>(
                () => new PatientMenuEditViewV1());

            viewService.RegisterView<IPatientMenuEditViewV2>(
                () => new PatientMenuEditViewV2());

            // V3 of the order input region has its own interface, so it does not replace the
            // unversioned, V1 or V2 order registrations.
            viewService.RegisterView<IPatientMenuOrderInputRegionViewV3>(
                () => new PatientMenuOrderInputRegionViewV3());

            viewService.RegisterView<IPatientMenuIssueInputRegionViewV1>(
                () => new PatientMenuIssueInputRegionViewV1());

            viewService.RegisterView<IPatientMenuConsumeInputRegionViewV1>(
                () => new PatientMenuConsumeInputRegionViewV1());

            viewService.RegisterView<IPatientMealGroupSelectionViewV2>(
                () => new PatientMealGroupSelectionViewV2());

            // The final registration; the methods and lambdas return nothing beyond what the
            // service keeps.
            viewService.RegisterView<IDishDetailsView>(
                () => new DishDetailsView());
        }
    }
}
