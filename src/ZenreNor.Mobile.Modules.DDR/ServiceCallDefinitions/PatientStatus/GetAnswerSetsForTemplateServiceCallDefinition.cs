/*
 * Defines a paged collection read of answer sets matched to a template, optionally within a
 * context object and narrowed by filter values. ExecuteCallAsync builds full query options with no
 * data template and the answer-set-by-template view. It then passes the template, the context
 * object, the filter dictionary and those options to the patient status service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.Mobile.Modules.DDR.Publics;

using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

using Constants = ZenreNor.Mobile.Modules.DDR.Publics.Constants;
namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus
{
    [RequiresHasOperation(typeof(IPatientStatusServiceAsync), nameof(IPatientStatusServiceAsync.GetAnswerSetsForTemplateAsync))]
    public class GetAnswerSetsForTemplateServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IPatientStatusServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _templateId;
        private readonly HiXObjectReference? _contextObjectId;
        /// <summary>
        /// Holds the caller's dictionary by reference, not a copy, so entries changed after
        /// construction are seen by later executions.
        /// </summary>
        private readonly Dictionary<string, PostValue> _currentFilterValues;

        // Prevents the code from trying to store the initial page  in an offline factory.
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServer;
        protected override string ResultClassId => "VRLIJST_LSTOPSLG";

        public GetAnswerSetsForTemplateServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference? contextObjectId, Dictionary<string, PostValue> currentFilterValues)
        {
            this._templateId = templateId;
            this._contextObjectId = contextObjectId;
            this._currentFilterValues = currentFilterValues;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The data template is null, so only the view shapes the result; the filters go to the
            // service as a separate argument rather than inside the query options.
            var serviceOptions = CreateQueryOptions(context, null, Constants.Views.AnswerSetByTemplateView, ServiceDataOptions.Full);
            return GetService(context).GetAnswerSetsForTemplateAsync(_templateId, _contextObjectId, _currentFilterValues, serviceOptions);
        }
    }
}
