/*
 * Updates the text of one order note and returns the result. The constructor keeps the note
 * reference, the text and an optional view name, and ExecuteCallAsync passes that view to
 * CreateViewOptions before calling UpdateOrderNoteAsync.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.UpdateOrderNoteAsync))]
    internal class PostWorkflowNoteServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>
    {
        private HiXObjectReference _workflowNoteId;
        private string _view;
        private string _noteText;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Read;

        protected override string ResultClassId { get; } = "ORDERCOM_NOTITIE";

        public PostWorkflowNoteServiceCallDefinition(HiXObjectReference workflowNoteId, string noteText, string view = null)
        {
            _workflowNoteId = workflowNoteId;
            _noteText = noteText;
            _view = view;
        }

        protected override ClientActionHelperLevel Level
        {
            // Uses DirectOperation, whereas every other definition beside it uses
            // DirectOperationMHADataNeededAssumed.
            get { return ClientActionHelperLevel.DirectOperation; }
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The named argument skips the template parameter, so only the view name is set, and
            // it is null unless a view was passed to the constructor.
            var options = CreateViewOptions(context, viewName: _view);

            return await GetService(context).UpdateOrderNoteAsync(_workflowNoteId, _noteText, options);
        }
    }
}
