/*
 * Action endpoints for the patient lab screens. Each Show method returns a ShowViewResult that
 * names the route of a matching view action and passes its own arguments on. Each view action
 * returns a ViewResult typed by a view interface, and it hands over a factory lambda rather than
 * an already built view model.
 */
namespace ZenreNor.Mobile.Modules.Lab.Controllers
{
    using MacAllan;
    using Publics.Models;
    using Publics.Views;
    using PlatformServices.Lab.Contracts.Data;
    using Core.Data;
    using Core.Models;
    using Core.Mvvm;
    using ViewModels;
    using PlatformServices.Shared.Protocol;

    public class LabController : ActionController
    {
        [ActionText("Application/Lab_Title")]
        [ActionImage("{707EFA4A-09B2-4C78-955B-6C2DA26FC419}")]
        public ViewResult PatientLabOverview(IPatientInfo patient, IServiceCaller<LabDataModel> serviceCaller)
        {
            return new ViewResult<IPatientLabTabularView>(() => new PatientLabOverviewViewModel(patient, serviceCaller));
        }

        public ShowViewResult ShowPatientLabOverview(IPatientInfo patient, IServiceCaller<LabDataModel> serviceCaller)
        {
            // The route string repeats the action name by hand, so renaming PatientLabOverview
            // means editing this string too.
            return new ShowViewResult("Lab/PatientLabOverview", patient, serviceCaller);
        }

        public ViewResult PatientLabFilterView(ILabFilterOptions labFilterOptions)
        {
            return new ViewResult<IPatientLabFilterView>(() => new PatientLabFilterViewModel(labFilterOptions));
        }

        public ShowViewResult<ILabFilterOptions> ShowPatientLabFilterView(ILabFilterOptions labFilterOptions)
        {
            // Only this Show method sets Mode, here to Push. Its result is typed with
            // ILabFilterOptions, the same type it takes in.
            return new ShowViewResult<ILabFilterOptions>("Lab/PatientLabFilterView", labFilterOptions) {Mode = ShowViewMode.Push };
        }

        public ShowViewResult ShowResultView(IResult result)
        {
            return new ShowViewResult("Lab/GetResultView", result);
        }

        public ViewResult GetResultView(IResult result)
        {
            return new ViewResult<IResultView>(() => new ResultViewModel(result));
        }
    }
}
