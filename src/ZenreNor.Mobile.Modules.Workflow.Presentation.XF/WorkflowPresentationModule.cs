/*
 * Wires the workflow presentation layer into the app by registering a factory for each view
 * interface with the supplied view service, then registering the region template with the order
 * data template service. OrderItemTemplateSelector later asks that service for a template by item
 * type, so the template registration feeds its lookups. IOrderDataTemplateService must already be
 * resolvable through ServiceLocator.Default before Register runs, because its result is used
 * directly.
 */
using Xamarin.Forms;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;
using ZenreNor.Mobile.Modules.Workflow.Publics.Services;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF
{
    /// <summary>
    /// WorkflowPresentationModule is the class that Register the views for the Workflow Module.
    /// </summary>
    public class WorkflowPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the specified view service.
        /// </summary>
        /// <param name="viewService">View service.</param>
        public void Register(IViewService viewService)
        {
            // Each lambda is a factory, so no view is built here; a new instance is created only
            // when the view service invokes it.
            viewService.RegisterView<IOrderFieldsView>(() => new OrderFieldsView());
            viewService.RegisterView<ILegacyOrdersView>(() => new LegacyOrdersView());
            viewService.RegisterView<IReadOnlyOrderView>(() => new ReadOnlyOrderView());
            viewService.RegisterView<IOrderNoteView>(() => new OrderNoteView());
            viewService.RegisterView<IWorkflowOrderFieldsView>(() => new WorkflowOrderFieldsView());
            viewService.RegisterView<IWorkflowNoteView>(() => new WorkflowNoteView());
            viewService.RegisterView<IPlaceSimpleOrdersView>(() => new PlaceSimpleOrdersView());
            viewService.RegisterView<IClientStepView>(() => new ClientStepView());
            viewService.RegisterView<IOrderStepView>(() => new OrderStepView());
            viewService.RegisterView<IEditSimpleOrderItemView>(() => new EditSimpleOrderItemView());
            viewService.RegisterView<IRecipientView>(() => new RecipientView());
            viewService.RegisterView<IPeerConsultationOrderReportView>(() => new PeerConsultationOrderReportView());
            viewService.RegisterView<IMyTasksReportView>(() => new MyTasksReportView());

            viewService.RegisterView<IOrderDetailBaseView>(() => new OrderDetailBaseView());

            viewService.RegisterView<IWoundOrdersView>(() => new WoundOrdersView());

            viewService.RegisterView<IOrdersPerPatientWidgetView>(() => new OrdersPerPatientWidgetView());
            viewService.RegisterView<IOrdersPerPatientView>(() => new OrdersPerPatientView());

            // The resource lookup sits inside the factory, so "RegionDataTemplate" is read from
            // Application.Current.Resources when the template is requested, not at registration.
            // OrderItemTemplateSelector accepts either a DataTemplateSelector or a DataTemplate
            // from it.
            ServiceLocator.Default.GetService<IOrderDataTemplateService>().RegisterDataTemplate(typeof(IViewViewModelPairWrapper), () => Application.Current.Resources["RegionDataTemplate"]);
        }
    }
}
