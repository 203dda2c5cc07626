/*
 * Fetches one answer set object for an answer set reference and a template reference from the
 * patient status service. Each ExecuteCallAsync first asks AnswerSetObjectDataTemplateSelector for
 * a data template, using the inherited VersionChecker and the call context. It then builds view
 * options from that template and the shared AnswerSetObjectView, and passes them with both
 * references.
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
    /// A <see cref="HasObjectServiceCallDefinition{T}"/> that retrieves an <see cref="AnswerSetObject"/>.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientStatusServiceAsync), nameof(IPatientStatusServiceAsync.GetAnswerSetObjectAsync))]
    public class GetAnswerSetObjectServiceCallDefinition : HasObjectServiceCallDefinition<IPatientStatusServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        protected override string ResultClassId { get; } = "VRLIJST_ANSWERSETOBJ";

        private readonly HiXObjectReference _answerSetId;
        private readonly HiXObjectReference _templateId;
        /// <summary>
        /// Not readonly: overwritten on every ExecuteCallAsync with the template chosen for that
        /// call.
        /// </summary>
        private string _dataTemplate;


        public GetAnswerSetObjectServiceCallDefinition(HiXObjectReference answerSetId, HiXObjectReference templateId)
        {
            _answerSetId = answerSetId;
            _templateId = templateId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Local;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template is chosen per call rather than in the constructor because the selector
            // needs the ServiceCallContext.
            _dataTemplate = await AnswerSetObjectDataTemplateSelector.GetAnswerSetObjectDataTemplateAsync(VersionChecker, context);
            var viewOptions = CreateViewOptions(context, _dataTemplate, Publics.Constants.Views.AnswerSetObjectView);

            return await GetService(context).GetAnswerSetObjectAsync(_answerSetId, _templateId, viewOptions);
        }
    }
}
