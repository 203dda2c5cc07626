/*
 * Fetches, as a paged collection, the questionnaire results for one template within a context
 * object from the questionnaire service. The constructor stores both references, and
 * ExecuteCallAsync passes them in that order with query options built from the context.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.DDR.Publics.Constants;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus
{
    /// <summary>
    /// A <see cref="HasPagedCollectionServiceCallDefinition{T}"/> that retrieves all <see cref="ExchangeObject"/>s related to a given <see cref="Template"/> Id.
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetQuestionnaireResultsByTemplateAsync))]
    public class GetAnswerSetsByTemplateServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IQuestionnaireServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Shares its class id with GetQuestionnaireResultServiceCallDefinition, which fetches a
        /// single result.
        /// </summary>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        private readonly HiXObjectReference _templateId;
        /// <summary>
        /// Forwarded unchanged as the service's second argument.
        /// </summary>
        private readonly HiXObjectReference _contextObjectId;

        public GetAnswerSetsByTemplateServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference contextObjectId)
        {
            _templateId = templateId;
            _contextObjectId = contextObjectId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Local;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the answer set object calls, no data template is selected here: null is
            // passed, and only AnswerSetByTemplateView is given.
            var queryOptions = CreateQueryOptions(context, null, Publics.Constants.Views.AnswerSetByTemplateView);
            return await GetService(context).GetQuestionnaireResultsByTemplateAsync(_templateId, _contextObjectId, queryOptions);
        }
    }
}
