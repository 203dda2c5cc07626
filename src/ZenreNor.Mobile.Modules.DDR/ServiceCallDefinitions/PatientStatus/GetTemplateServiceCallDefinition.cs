/*
 * Defines a single-object read of one questionnaire result template from the questionnaire
 * configuration service. ExecuteCallAsync builds view options with the original answer overview
 * data template, the answer overview view and full data, then requests the template by id. It only
 * reads from the server, and it declares the same result class and required data template as the
 * overview templates collection.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.Mobile.Modules.DDR.Publics;

using DataTemplateModel = ZenreNor.Mobile.Modules.DDR.Publics.Constants.DataTemplates;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

using Constants = ZenreNor.Mobile.Modules.DDR.Publics.Constants;
namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus
{
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetQuestionnaireResultTemplateAsync))]
    [RequiresHasDataTemplate(DataTemplateModel.AnswerOverviewTemplate)]
    public class GetTemplateServiceCallDefinition :
        HasObjectServiceCallDefinition<IQuestionnaireConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _templateId;

        // Prevents the code from trying to store the initial page  in an offline factory.
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServer;
        protected override string ResultClassId { get; } = "VRLIJST_BEASJAB";

        public GetTemplateServiceCallDefinition(HiXObjectReference templateId)
        {
            this._templateId = templateId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Always uses the original data template, with no check for the V2 template that the
            // overview templates collection prefers. It uses view options for a single object,
            // while the collection reads use query options.
            var serviceOptions = CreateViewOptions(context, DataTemplateModel.AnswerOverviewTemplate, Constants.Views.AnswerOverviewTemplate, ServiceDataOptions.Full);
            return await GetService(context).GetQuestionnaireResultTemplateAsync(_templateId, serviceOptions);
        }
    }
}
