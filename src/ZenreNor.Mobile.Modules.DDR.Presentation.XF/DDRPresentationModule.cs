/*
 * Registers this module's views and its questionnaire template. Each view interface is mapped to a
 * factory that builds a new view on every call. The order data template service gets the
 * questionnaire template selector for IBaseControlViewModel items.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Views;
using ZenreNor.Mobile.Modules.DDR.Presentation.XF.Legacy.Views;
using ZenreNor.Mobile.Modules.DDR.Publics.Views;
using ZenreNor.Mobile.Modules.DDR.Presentation.XF.Views;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Workflow.Publics.Services;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.ViewModels;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF
{
    public class DDRPresentationModule : IPresentationModule
    {
        /// <inheritdoc />
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IAnswerSetView>(() => new AnswerSetView());
            viewService.RegisterView<IPatientStatusView>(() => new PatientStatusView());
            viewService.RegisterView<IAnswerSetResultView>(() => new AnswerSetResultView());
            viewService.RegisterView<ISelectQuestionnaireView>(() => new SelectQuestionnaireView());
            viewService.RegisterView<IAnswerSetsView>(() => new AnswerSetsView());
            viewService.RegisterView<ICopyAnswerSetView>(() => new CopyAnswerSetView());

            // The lambda reads the QuestionnaireItemTemplateSelector resource only when it is
            // invoked, not at registration. That resource therefore has to be in the application
            // resources by the time the service asks for it.
            ServiceLocator.Default.GetService<IOrderDataTemplateService>().
                RegisterDataTemplate(typeof(IBaseControlViewModel), 
                    () => Xamarin.Forms.Application.Current.Resources["QuestionnaireItemTemplateSelector"]);
        }
    }
}
