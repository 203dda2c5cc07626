/*
 * Sends field values entered by the user for an order or a draft order to the order service for
 * validation, and returns the resulting ExchangeObject. The constructor rejects null arguments and
 * picks the view from the reference's class id, so an unsupported class fails at construction.
 * Execution then builds view options from the draft field values data template and that view, and
 * turns on object validation.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using static ZenreNor.Mobile.Modules.Workflow.Constants;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Servicecall for updating an Order with Field Values typed in by the user.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.ValidateOrderFieldsAsync))]
    [RequiresHasDataTemplate(RequiredDataTemplates.DraftOrderFieldValues)]
    internal class ValidateOrderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>
    {
        private HiXObjectReference _orderId;
        private PostValues _postValues;

        private const string DataTemplate = RequiredDataTemplates.DraftOrderFieldValues;
        private string _view;

        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public ValidateOrderServiceCallDefinition(HiXObjectReference orderId, PostValues postValues)
        {
            _orderId = orderId ?? throw new ArgumentNullException(nameof(orderId));
            _postValues = postValues ?? throw new ArgumentNullException(nameof(postValues));

            // Example: a reference with ClassId ORDERCOM_ORDER_DFT gets the
            // PostOrderFieldsViewDraft view under the application view folder. Any class other
            // than the two listed throws ArgumentException.
            switch (orderId.ClassId)
            {
                case "ORDERCOM_ORDER":
                    _view = ApplicationInfo.ApplicationViewFolder + "PostOrderFieldsView";
                    break;
                case "ORDERCOM_ORDER_DFT":
                    _view = ApplicationInfo.ApplicationViewFolder + "PostOrderFieldsViewDraft";
                    break;
                default:
                    throw new ArgumentException("ClassID not supported", nameof(orderId));
            }
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HasMinimal;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var service = GetService(context);
            var serviceViewOptions = CreateViewOptions(context, DataTemplate, _view);
            // Set on the options after they are created and before they are passed, so the request
            // asks for object validation.
            serviceViewOptions.ValidateObjects = true;
            return await service.ValidateOrderFieldsAsync(_orderId, _postValues, serviceViewOptions);
        }
    }
}
