/*
 * Offers two admittance list screens, for specialists and for nurses. Both use AdmittanceViewModel
 * behind IAdmittanceView and differ only in the filter builder passed in. Each Show action returns
 * a ShowViewResult naming the matching view action on this controller. That view action builds a
 * fresh builder from the admittance period repository.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Publics.Builders;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Publics.Views;
using ZenreNor.Mobile.Modules.Admittance.ViewModels;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Admittance.Controllers
{
#pragma warning disable CS1591
    /// <summary>
    /// Public actions for AdmittancePeriod.
    /// Is able to retrieve a list of patients with their admittance.
    /// </summary>
    [LogicClassId(Constants.ClassIds.AdmittancePeriod)]
    public class AdmittancePeriodController : ActionController
    {
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// Returns the view for admittance periods based on physician, ward-location and specialism
        /// </summary>
        public ShowViewResult ShowSpecialistAdmittanceView()
        {
            // The route names the SpecialistAdmittanceView action below, prefixed with this
            // controller's Name.
            return new ShowViewResult(Name + "/SpecialistAdmittanceView");
        }

        /// <summary>
        /// Returns the view for admittance periods based on physician, ward-location and specialism
        /// </summary>
        [OverviewType(OverviewType.App)]
        [ActionText("Admittance/Clinic")]
        [ActionImage("{766CF3C2-8CAD-4579-869A-DC18D05F5432}")]
        public ViewResult SpecialistAdmittanceView()
        {
            // The builder and repository lookup run only when the view factory is invoked.
            return new ViewResult<IAdmittanceView>(() => new AdmittanceViewModel(CreateSpecialistAdmittanceFilterBuilder()));
        }

        public ShowViewResult ShowNursingAdmittanceView()
        {
            return new ShowViewResult(Name + "/NursingAdmittanceView");
        }

        [OverviewType(OverviewType.App)]
        [ActionText("Admittance/Clinic")]
        [ActionImage("{766CF3C2-8CAD-4579-869A-DC18D05F5432}")]
        public ViewResult NursingAdmittanceView()
        {
            return new ViewResult<IAdmittanceView>(() => new AdmittanceViewModel(CreateNursingAdmittanceFilterBuilder()));
        }

        /// <summary>
        /// The nursing builder offers only ward and planned-admittance filter options. Each With
        /// call returns the builder for chaining.
        /// </summary>
        private IAdmittanceFilterBuilder CreateNursingAdmittanceFilterBuilder()
        {
            return RepositoryService.GetRepository<IAdmittancePeriodRepository>()
                .CreateAdmittanceFilterBuilder()
                .WithWardFilterOption()
                .WithPlannedAdmittanceFilterOption();
        }

        /// <summary>
        /// The specialist builder adds physician, specialism and co-practitioner options to the
        /// ward option, but no planned-admittance option.
        /// </summary>
        private IAdmittanceFilterBuilder CreateSpecialistAdmittanceFilterBuilder()
        {
            return RepositoryService.GetRepository<IAdmittancePeriodRepository>()
                .CreateAdmittanceFilterBuilder()
                .WithWardFilterOption()
                .WithPhysicianFilterOption()
                .WithSpecialismFilterOption()
                .WithIncludeCoPractitionersFilterOption();
        }
    }
#pragma warning restore CS1591
}
