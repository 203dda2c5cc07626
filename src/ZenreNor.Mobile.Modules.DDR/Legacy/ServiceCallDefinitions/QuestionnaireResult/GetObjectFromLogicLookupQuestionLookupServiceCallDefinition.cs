using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Represents a call to get an object from a logic lookup question lookup.
    /// <para>
    /// Is identifiable by using the object key returned by <see cref="ServiceCallContext.ModelsAddressSpace" />.
    /// </para>
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireServiceAsync.GetObjectFromLogicLookupQuestionLookupAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetObjectFromLogicLookupQuestionLookupAsync))]
    public class GetObjectFromLogicLookupQuestionLookupServiceCallDefinition : HasObjectServiceCallDefinition<IQuestionnaireServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// The whole result model is sent so the lookup is evaluated against the current answers
        /// before the object is found.
        /// </summary>
        private readonly QuestionnaireResultModel _questionnaireResultModel;

        private readonly HiXObjectReference _questionnaireItemId;

        /// <summary>
        /// The object ID to find selects one entry from the lookup for the given item rather than
        /// returning the whole list.
        /// </summary>
        private readonly HiXObjectReference _objectIdToFind;

        #endregion
        #region Properties
        /// <inheritdoc />
        protected override string ResultClassId => string.Empty;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetObjectFromLogicLookupQuestionLookupServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="questionnaireResultModel">
        /// The result.
        /// </param>
        /// <param name="questionnaireItemId">
        /// The <see cref="HiXObjectReference" />.
        /// </param>
        /// <param name="objectIdToFind">
        /// The Object ID to Find.
        /// </param>
        public GetObjectFromLogicLookupQuestionLookupServiceCallDefinition(QuestionnaireResultModel questionnaireResultModel, HiXObjectReference questionnaireItemId, HiXObjectReference objectIdToFind)
        {
            // All three values are stored as given and forwarded unchanged, with no null checks.
            _questionnaireResultModel = questionnaireResultModel;
            _questionnaireItemId = questionnaireItemId;
            _objectIdToFind = objectIdToFind;
        }

        #endregion
        #region Methods

        /// <inheritdoc />
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // View options are used because a single object is returned; no data template or view
            // name is given.
            var viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.Direct);
            // The service task is returned without await, so exceptions surface when the caller
            // awaits it.
            return GetService(context).GetObjectFromLogicLookupQuestionLookupAsync(_questionnaireResultModel, _questionnaireItemId, _objectIdToFind, viewOptions);
        }

        #endregion
    }
}
