/*
 * Defines a paged collection read of the answer sets for a questionnaire and a linked object. The
 * caller-supplied HasOptions decide the data template and view, so one definition serves whatever
 * shape the caller asks for. ExecuteCallAsync builds query options from them with full data and
 * passes both references plus those options to the answer-set service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.Mobile.Modules.DDR.Publics;

using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.AnswerSetService
{
    [RequiresHasOperation(typeof(IAnswerSetServiceAsync),nameof(IAnswerSetServiceAsync.GetAnswerSetsForLinkedObjectAsync))]
    public class GetAnswerSetsForLinkedObjectServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IAnswerSetServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _questionnaireId;
        private readonly HiXObjectReference _linkedObjectId;
        /// <summary>
        /// Read on each execution for its DataTemplate and ViewName, instead of the fixed constants
        /// used by the historical read.
        /// </summary>
        private readonly HasOptions _options;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServer;
        protected override string ResultClassId => "VRLIJST_LSTOPSLG";

        public GetAnswerSetsForLinkedObjectServiceCallDefinition(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId, HasOptions options)
        {
            this._questionnaireId = questionnaireId;
            this._linkedObjectId = linkedObjectId;
            this._options = options;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the template and view come from _options; the data level is always
            // ServiceDataOptions.Full.
            var serviceOptions = CreateQueryOptions(context, _options.DataTemplate, _options.ViewName, ServiceDataOptions.Full);
            return GetService(context).GetAnswerSetsForLinkedObjectAsync(_questionnaireId, _linkedObjectId, serviceOptions);
        }
    }
}
