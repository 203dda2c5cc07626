using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Lab.Publics.Views;

namespace ZenreNor.Mobile.Modules.Lab.Presentation.XF
{
    /// <summary>
    /// The presentation module used to register the Xamarin Forms views of the Lab module with their platform contracts.
    /// </summary>
    public class LabPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service to register the views with.</param>
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IPatientLabTabularView>(() => new PatientLabTabularView());
            viewService.RegisterView<IPatientLabFilterView>(() => new PatientLabFilterView());
            viewService.RegisterView<IResultView>(() => new ResultView());
            viewService.RegisterView<IPatientCumulativeView>(() => new PatientCumulativeView());
            viewService.RegisterView<ILabOrderView>(() => new LabOrderView());
            viewService.RegisterView<ICitoIndicationView>(() => new CitoIndicationView());
        }
    }
}
