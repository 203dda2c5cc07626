using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF
{
    /// <summary>
    /// Provides a way to register the ReportGenerator module with the view service. 
    /// </summary>
    public class ReportGeneratorPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers all views for the ReportGenerator module.
        /// </summary>
        /// <param name="viewService">
        /// A <see cref="IViewService"/> which is used to register the views.
        /// </param>
        public void Register(IViewService viewService)
        {
            // Each registration passes a factory rather than an instance, so every request for a
            // view interface can construct a new view. Adding a screen means adding a line here
            // that pairs its interface with its constructor.
            viewService.RegisterView<IPatientReferenceView>(() => new PatientReferenceView());
            viewService.RegisterView<IPatientReferenceOverviewView>(() => new PatientReferenceOverviewView());
            viewService.RegisterView<IReportView>(() => new ReportView());
            viewService.RegisterView<IReportsView>(() => new ReportsView());
            viewService.RegisterView<IPatientSelectionReportView>(() => new PatientSelectionReportView());
            viewService.RegisterView<IReportResultDetailsView>(() => new ReportResultDetailsView());
        }
    }
}
