/*
 * Pairs a function request view action, whose view model is created lazily from workflow and
 * request references, with a Show action that routes to it by name.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Radiology.Publics.Views;
using ZenreNor.Mobile.Modules.Radiology.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Radiology.Controllers
{
	[LogicClassId("RONTGEN_RONTAANV")]
    public class FunctionRequestController : ActionController
    {
        public ViewResult FunctionRequestView(HiXObjectReference workflowId, HiXObjectReference functionRequestId)
        {
            return new ViewResult<IFunctionRequestView>(() => new FunctionRequestViewModel(workflowId, functionRequestId));
        }

        public ShowViewResult<PostValue> ShowFunctionRequestView(HiXObjectReference workflowId, HiXObjectReference functionRequestId)
        {
            // Arguments must stay in FunctionRequestView's parameter order: workflow first, then
            // request.
            return new ShowViewResult<PostValue>(Name + "/" + nameof(FunctionRequestView), new object[] { workflowId, functionRequestId });
        }
    }
}
