/*
 * Posts field values to an order or a draft order and returns the updated object. The constructor
 * rejects null arguments and picks a view by the reference's class id: ORDERCOM_ORDER gets
 * PostOrderFieldsView, ORDERCOM_ORDER_DFT gets PostOrderFieldsViewDraft, each under the
 * application view folder, and any other class throws ArgumentException. ExecuteCallAsync builds
 * view options from the DraftOrderFieldValues template and that view.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.AddOrUpdateOrderFieldsAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class PostWorkflowFieldsServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _workflowId;
        private PostValues _postValues;
        /// <summary>
        /// Declared const so the attribute on the class can use it, since attribute arguments must
        /// be compile-time constants; the same name feeds the view options.
        /// </summary>
        private const string DataTemplate = "DraftOrderFieldValues";
        private string _view;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Read;

        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public PostWorkflowFieldsServiceCallDefinition(HiXObjectReference workflowId, PostValues postValues)
        {
            _workflowId = workflowId ?? throw new ArgumentNullException(nameof(workflowId));
            _postValues = postValues ?? throw new ArgumentNullException(nameof(postValues));

            // Runs after the null guards, so ClassId is read from a non-null reference; the
            // comparison is case-sensitive, so "ordercom_order" would throw.
            if (workflowId.ClassId == "ORDERCOM_ORDER")
            {
                _view = ApplicationInfo.ApplicationViewFolder + "PostOrderFieldsView";
            }
            else if (workflowId.ClassId == "ORDERCOM_ORDER_DFT")
            {
                _view = ApplicationInfo.ApplicationViewFolder + "PostOrderFieldsViewDraft";
            }
            else
            {
                throw new ArgumentException("ClassID not supported", nameof(workflowId));
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.DirectOperationMHADataNeededAssumed; }
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, DataTemplate, _view);

            return await GetService(context).AddOrUpdateOrderFieldsAsync(_workflowId, _postValues, options);
        }
    }
}
