using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Radiology.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Radiology.Publics.Views;

namespace ZenreNor.Mobile.Modules.Radiology.Presentation.XF
{
    /// <summary>
    /// Presentation module of the radiology screens; its only job is mapping public view interfaces
    /// to their Xamarin.Forms implementations.
    /// </summary>
    public class RadiologyPresentationModule : IPresentationModule
    {
        /// <summary>
        /// This method registers the views of this module with the view service
        /// </summary>
        /// <param name="viewService">The viewservice where views can be registered</param>
        public void Register(IViewService viewService)
        {
            // Each registration takes a factory, so a new view instance is built on every call
            // rather than a single shared one.
            viewService.RegisterView<IPatientRadiologyProcedureView>(() => { return new PatientRadiologyProcedureView(); });

            viewService.RegisterView<IFunctionRequestView>(() => { return new FunctionRequestView(); });

            viewService.RegisterView<IPatientFunctionProceduresView>(() => { return new PatientFunctionProceduresView(); });
        }
    }
}
