/*
 * Sends one typed value to the questionnaire service and returns the display string it produces.
 * The value is captured at construction and passed unchanged when the call runs. No view or query
 * options are built, unlike most of the other calls in this folder.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    ///     Implements a call to retrieve the display value for a typed value.
    ///     <para>
    ///         Has-operations called: <see cref="IQuestionnaireServiceAsync.GetDisplayValueForAsync" />.
    ///     </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetDisplayValueForAsync))]
    internal class GetDisplayValueForServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, string>, IPerformLiveCallDuringOfflineMode
    {
        private readonly TypedValueBase _value;
        /// <summary>
        /// Fixed to an empty string for every instance.
        /// </summary>
        protected override string ResultClassId { get; } = "";

        public GetDisplayValueForServiceCallDefinition(TypedValueBase value)
        {
            _value = value;
        }

        /// <summary>
        /// Runs at Application level, like the other questionnaire-service calls here; the
        /// configuration-service calls use Negotiator.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;

        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context)
        {
            // The service's string result is returned as is.
            return await GetService(context).GetDisplayValueForAsync(_value);
        }
    }
}
