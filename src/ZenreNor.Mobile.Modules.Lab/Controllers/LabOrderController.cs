namespace ZenreNor.Mobile.Modules.Lab.Controllers
{
    using MacAllan;
    using Publics.Models;
    using Publics.Views;
    using Core.Mvvm;
    using PlatformServices.Shared.Protocol;
    using ViewModels;

    /// <summary>
    /// Lab order routes are internal to this module, and each Show action pairs with a Get action
    /// of the same route name.
    /// </summary>
    internal class LabOrderController : ActionController
    {
        public ShowViewResult<PostValue> ShowLabOrderView(HiXObjectReference workflowId, HiXObjectReference labOrderId)
        {
            return new ShowViewResult<PostValue>("LabOrder/GetLabOrderView", workflowId, labOrderId);
        }

        public ViewResult GetLabOrderView(HiXObjectReference workflowId, HiXObjectReference labOrderId)
        {
            return new ViewResult<ILabOrderView>(() => new LabOrderViewModel(workflowId, labOrderId));
        }

        public ShowViewResult<ILabOrder> ShowCitoIndicationView(ILabOrder labOrder)
        {
            // A modal of its own: the order's client step that asks for it is a modal without navigation, so a
            // page pushed from it would go beneath it. Its commit closes it alone.
            return new ShowViewResult<ILabOrder>("LabOrder/GetCitoIndicationView", labOrder){PopModalOnCommit = false, Mode = ShowViewMode.Modal};
        }

        public ViewResult GetCitoIndicationView(ILabOrder labOrder)
        {
            return new ViewResult<ICitoIndicationView>(() => new CitoIndicationViewModel(labOrder));
        }
    }
}
