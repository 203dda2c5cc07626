using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.DDR.Publics;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Represents a call to retrieve a questionnaire from the server.
    /// <para>
    /// Is identifiable by using the object key returned by <see cref="ServiceCallContext.ModelsAddressSpace" />.
    /// </para>
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireConfigurationServiceAsync.GetQuestionnaireAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetQuestionnaireAsync))]
    public class GetQuestionnaireServiceCallDefinition : HasObjectServiceCallDefinition<IQuestionnaireConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        private readonly HiXObjectReference _questionnaireId;

        /// <summary>
        /// The options supply the data template and view name at execution, so a null value throws
        /// a NullReferenceException there rather than in the constructor.
        /// </summary>
        private readonly HasOptions _options;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetQuestionnaireServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="questionnaireId">
        /// The <see cref="HiXObjectReference" /> for the questionnaire.
        /// </param>
        /// <param name="options">
        /// The <see cref="HasOptions" />.
        /// </param>
        public GetQuestionnaireServiceCallDefinition(HiXObjectReference questionnaireId, HasOptions options)
        {
            // Both values are stored as given; the options are read only when the call executes.
            _questionnaireId = questionnaireId;
            _options = options;
        }

        #endregion
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Negotiator;

        /// <inheritdoc />
        protected override string ResultClassId => "VRLIJST_LIJSTDEF";

        #region Methods

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The data template and view name come from the caller's options, unlike the sibling
            // calls, which fix them in code.
            var viewOptions = CreateViewOptions(context, _options.DataTemplate, _options.ViewName, ServiceDataOptions.Direct);
            return await GetService(context).GetQuestionnaireAsync(_questionnaireId, viewOptions);
        }

        #endregion
    }
}
