/*
 * Provides the views for placing simple orders and for editing one simple order item, and each
 * view result builds its view model lazily from the given arguments. ShowEditSimpleOrderItemView
 * routes by name to GetEditSimpleOrderItemView, passes the item along, and expects an
 * EditSimpleOrderItemResult back.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;
using ZenreNor.Mobile.Modules.Workflow.ViewModels;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.Workflow.Controllers
{
    internal class SimpleOrderItemController : WorkflowBaseActionController
    {
        public ViewResult GetPlaceSimpleOrdersView(ISimpleDefinitionGroup simpleDefinitionGroup, OrderValue orderValue)
        {
            return new ViewResult<IPlaceSimpleOrdersView>(
                () => new PlaceSimpleOrdersViewModel(simpleDefinitionGroup, orderValue));
        }

        public ViewResult GetEditSimpleOrderItemView(SimpleOrderItemWrapper simpleOrderItem)
        {
            return new ViewResult<IEditSimpleOrderItemView>(
                () => new EditSimpleOrderItemViewModel(simpleOrderItem));
        }

        public ShowViewResult<EditSimpleOrderItemResult> ShowEditSimpleOrderItemView(SimpleOrderItemWrapper simpleOrderItem)
        {
            // The route text names the GetEditSimpleOrderItemView action, so it must stay in step
            // with that method's name.
            return new ShowViewResult<EditSimpleOrderItemResult>(Name + "/GetEditSimpleOrderItemView", simpleOrderItem)
            {
                Mode = ShowViewMode.New
            };
        }
    }
}
