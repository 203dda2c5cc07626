/*
 * Describes a collection service call that lists the predefined-text executors available to the
 * current user for a class id and field name. The class id and field name are fixed at
 * construction. On execution the call builds query options from the context, adds the five
 * supported-type values from the shared holder, and returns the service's exchange collection.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.PredefinedText.Publics;
using ZenreNor.PlatformServices.PredefinedText.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof (IPredefinedTextServiceAsync), "GetMyPredefinedTextExecutorsByClassIdAndFieldNameAsync")]
    internal class GetMyPredefinedTextExecutorsByClassIdAndFieldNameServiceCallDefinition : HasCollectionServiceCallDefinition<IPredefinedTextServiceAsync>
    {
        private readonly string _classId;
        private readonly string _fieldName;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ServiceAccess;

        /// <summary>
        /// Collection results are tagged with this class id, unlike the string-returning
        /// definitions that leave it empty.
        /// </summary>
        protected override string ResultClassId => "PDTEXT_EXECUTOR";

        public GetMyPredefinedTextExecutorsByClassIdAndFieldNameServiceCallDefinition(string classId, string fieldName)
        {
            _classId = classId;
            _fieldName = fieldName;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Query options are built under the "PredefinedTextTemplate" name, and the five holder
            // values are passed in a fixed order that must match the service operation's
            // parameters.
            var query = CreateQueryOptions(context, "PredefinedTextTemplate");
            var holder = SupportedPredefinedTextTypeHolder.Instance;
            return await GetService(context).GetMyPredefinedTextExecutorsByClassIdAndFieldNameAsync(_classId, _fieldName,
                                                                                                    holder.PlainText, holder.SimpleInputField, holder.SimpleOptionList,
                                                                                                    holder.CollectionInputFieldWithUI, holder.NestedPredefinedText, query);
        }
    }
}
