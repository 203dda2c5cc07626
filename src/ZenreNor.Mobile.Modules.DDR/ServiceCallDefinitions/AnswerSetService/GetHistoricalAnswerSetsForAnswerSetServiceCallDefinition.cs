/*
 * Defines a paged collection read of historical answer sets for a questionnaire, optionally
 * narrowed by a linked object. Unlike the linked-object read, the data template and view are fixed
 * constants, so callers choose only the two references. ExecuteCallAsync builds full query options
 * and forwards them with both references to the answer-set service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.Mobile.Modules.DDR.Publics;

using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

using Constants = ZenreNor.Mobile.Modules.DDR.Publics.Constants;
namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.AnswerSetService
{
    /// <summary>
    /// The class name mentions an answer set, but both the required and the invoked operation is
    /// GetHistoricalAnswerSetsForLinkedObjectAsync, keyed by questionnaire and linked object.
    /// </summary>
    [RequiresHasOperation(typeof(IAnswerSetServiceAsync), nameof(IAnswerSetServiceAsync.GetHistoricalAnswerSetsForLinkedObjectAsync))]
    public class GetHistoricalAnswerSetsForAnswerSetServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IAnswerSetServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _questionnaireId;
        /// <summary>
        /// Nullable; a null value is passed unchanged to the service call.
        /// </summary>
        private readonly HiXObjectReference? _linkedObjectId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServer;
        protected override string ResultClassId => "VRLIJST_LSTOPSLG";

        public GetHistoricalAnswerSetsForAnswerSetServiceCallDefinition(HiXObjectReference questionnaireId, HiXObjectReference? linkedObjectId)
        {
            this._questionnaireId = questionnaireId;
            this._linkedObjectId = linkedObjectId;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceOptions = CreateQueryOptions(context, Constants.DataTemplates.AnswerSetResult, Constants.Views.AnswerSetResultView, ServiceDataOptions.Full);
            return GetService(context).GetHistoricalAnswerSetsForLinkedObjectAsync(_questionnaireId, _linkedObjectId, serviceOptions);
        }
    }
}
