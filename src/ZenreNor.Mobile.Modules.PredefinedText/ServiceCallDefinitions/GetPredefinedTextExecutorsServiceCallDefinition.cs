/*
 * Describes a collection service call that lists the predefined-text executors for one target
 * object and field. The target id and field name are stored at construction. On execution the call
 * builds query options from the context and sends them with the five supported-type values from
 * the shared holder to the async service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.PredefinedText.Publics;
using ZenreNor.PlatformServices.PredefinedText.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof (IPredefinedTextServiceAsync), "GetMyPredefinedTextExecutorsAsync")]
    internal class GetPredefinedTextExecutorsServiceCallDefinition : HasCollectionServiceCallDefinition<IPredefinedTextServiceAsync>
    {
        private readonly HiXObjectReference _targetObjectId;
        private readonly string _fieldName;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ServiceAccess;

        /// <summary>
        /// Tags the returned collection with the executor class id, as the class-id variant does.
        /// </summary>
        protected override string ResultClassId => "PDTEXT_EXECUTOR";

        public GetPredefinedTextExecutorsServiceCallDefinition(HiXObjectReference targetObjectId, string fieldName)
        {
            _targetObjectId = targetObjectId;
            _fieldName = fieldName;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The same query name and holder values as the class-id variant are used, so both
            // lists are built from the same set of supported types.
            var query = CreateQueryOptions(context, "PredefinedTextTemplate");
            var holder = SupportedPredefinedTextTypeHolder.Instance;
            return await GetService(context).GetMyPredefinedTextExecutorsAsync(_targetObjectId, _fieldName,
                                                                                holder.PlainText, holder.SimpleInputField, holder.SimpleOptionList,
                                                                                holder.CollectionInputFieldWithUI, holder.NestedPredefinedText, query);
        }
    }
}
