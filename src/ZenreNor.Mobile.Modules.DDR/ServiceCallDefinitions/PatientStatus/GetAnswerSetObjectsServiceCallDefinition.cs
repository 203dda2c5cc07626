/*
 * The collection form of the single answer set object call: fetches, for one template, the answer
 * set objects named by a collection reference from the patient status service. ExecuteCallAsync
 * picks a data template through AnswerSetObjectDataTemplateSelector with the inherited
 * VersionChecker and the context. It then builds query options, not view options, from that
 * template and the shared AnswerSetObjectView, and returns the resulting ExchangeCollection.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.DDR.Publics.Constants;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus
{
    /// <summary>
    /// A <see cref="HasCollectionServiceCallDefinition{T}"/> that retrieves a collection of <see cref="AnswerSetObject"/> related
    /// to a Template <see cref="HiXObjectReference"/>.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientStatusServiceAsync), nameof(IPatientStatusServiceAsync.GetAnswerSetObjectsAsync))]
    public class GetAnswerSetObjectsServiceCallDefinition : HasCollectionServiceCallDefinition<IPatientStatusServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Shares its class id with the single-object call,
        /// GetAnswerSetObjectServiceCallDefinition.
        /// </summary>
        protected override string ResultClassId { get; } = "VRLIJST_ANSWERSETOBJ";

        private readonly HiXCollectionReference _answerSetIds;
        private readonly HiXObjectReference _templateId;
        /// <summary>
        /// Set on each ExecuteCallAsync to that call's selected template; within this class it is
        /// not read again after the query options are built.
        /// </summary>
        private string _dataTemplate;


        public GetAnswerSetObjectsServiceCallDefinition(HiXCollectionReference answerSetIds, HiXObjectReference templateId)
        {
            _answerSetIds = answerSetIds;
            _templateId = templateId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Local;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            _dataTemplate = await AnswerSetObjectDataTemplateSelector.GetAnswerSetObjectDataTemplateAsync(VersionChecker, context);

            var queryOptions = CreateQueryOptions(context, _dataTemplate, Publics.Constants.Views.AnswerSetObjectView);
            return await GetService(context).GetAnswerSetObjectsAsync(_answerSetIds, _templateId, queryOptions);
        }
    }
}
