using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Consult.Publics.Views;

namespace ZenreNor.Mobile.Modules.Consult.Presentation.XF
{
    /// <summary>
    /// The presentation module used to register the Xamarin Forms views of the consult module with their contracts.
    /// </summary>
    public class ConsultPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service to register the views with.</param>
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IConsultRegistrationView>(() => new ConsultRegistrationView());

            viewService.RegisterView<IConsultRegistrationSettingsView>(() => new ConsultRegistrationSettingsView());

            viewService.RegisterView<IConsultReportView>(() => new ConsultReportView());

            viewService.RegisterView<ISearchHistoryView>(() => new SearchHistoryView());
        }
    }
}
