using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Represents a call to get an object field question lookup.
    /// <para>
    /// Is identifiable by using the object key returned by <see cref="ServiceCallContext.ModelsAddressSpace" />.
    /// </para>
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireServiceAsync.GetObjectFieldQuestionLookUpAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetObjectFieldQuestionLookUpAsync))]
    public class GetObjectFieldQuestionLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IQuestionnaireServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// The whole result model is sent so the server can resolve the object field against the
        /// current answers.
        /// </summary>
        private readonly QuestionnaireResultModel _questionnaireResultModel;

        private readonly HiXObjectReference _questionnaireItemId;

        #endregion
        #region Properties
        /// <inheritdoc />
        protected override string ResultClassId => string.Empty;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetObjectFieldQuestionLookupServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="questionnaireResultModel">
        /// The result.
        /// </param>
        /// <param name="questionnaireItemId">
        /// The <see cref="HiXObjectReference" />.
        /// </param>
        public GetObjectFieldQuestionLookupServiceCallDefinition(QuestionnaireResultModel questionnaireResultModel, HiXObjectReference questionnaireItemId)
        {
            // Both values are stored as given and forwarded unchanged, with no null checks.
            _questionnaireResultModel = questionnaireResultModel;
            _questionnaireItemId = questionnaireItemId;
        }

        #endregion
        #region Methods

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template or view name is given; paging comes from the paged base class.
            var queryOptions = CreateQueryOptions(context, null, null, ServiceDataOptions.Direct);
            // The service task is returned without await, so exceptions surface only when the
            // caller awaits it.
            return GetService(context).GetObjectFieldQuestionLookUpAsync(_questionnaireResultModel, _questionnaireItemId, queryOptions);
        }
        #endregion
    }
}
