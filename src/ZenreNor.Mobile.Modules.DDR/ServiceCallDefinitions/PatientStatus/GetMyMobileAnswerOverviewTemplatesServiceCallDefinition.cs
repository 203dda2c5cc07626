/*
 * Defines a non-paged collection read of the current user's answer overview templates, with a
 * level that reads from the server and also saves. ExecuteCallAsync uses the V2 data template when
 * the server reports that it exists and otherwise falls back to the original one. It then queries
 * the patient status service with full data and the answer overview view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.Mobile.Modules.DDR.Publics;

using ZenreNor.PlatformServices.DDR.Contracts;
using DataTemplateModel = ZenreNor.Mobile.Modules.DDR.Publics.Constants.DataTemplates;
using ZenreNor.PlatformServices.Shared.Protocol;

using Constants = ZenreNor.Mobile.Modules.DDR.Publics.Constants;
namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus
{
    [RequiresHasOperation(typeof(IPatientStatusServiceAsync), nameof(IPatientStatusServiceAsync.GetMyMobileAnswerOverviewTemplatesAsync))]
    [RequiresHasDataTemplate(DataTemplateModel.AnswerOverviewTemplate)]
    public class GetMyMobileAnswerOverviewTemplatesServiceCallDefinition :
        HasCollectionServiceCallDefinition<IPatientStatusServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Unlike the sibling definitions, which only read from the server, this level also saves
        /// the returned collection.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServerAndSave;
        protected override string ResultClassId { get; } = "VRLIJST_BEASJAB";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var dataTemplate = DataTemplateModel.AnswerOverviewTemplate;
            // Checked on each execution. Example: a server with both templates gets queried with
            // V2, and a server with only the original gets the original.
            if (await VersionChecker.DataTemplatesExistsAsync(DataTemplateModel.AnswerOverviewTemplateV2))
            {
                dataTemplate = DataTemplateModel.AnswerOverviewTemplateV2;
            }

            var serviceOptions = CreateQueryOptions(context, dataTemplate, Constants.Views.AnswerOverviewTemplate, ServiceDataOptions.Full);
            return await GetService(context).GetMyMobileAnswerOverviewTemplatesAsync(serviceOptions);
        }
    }
}
