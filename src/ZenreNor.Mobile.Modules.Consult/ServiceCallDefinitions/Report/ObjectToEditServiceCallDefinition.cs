/*
 * Loads one consult registration part, identified by the reference given at construction, as an
 * object for editing. Each call builds view options that ask for data objects and passes them,
 * together with the part reference, to the report service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetPartObjectAsync))]
    public class ObjectToEditServiceCallDefinition : HasObjectServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;
        protected override string ResultClassId => string.Empty;
        /// <summary>
        /// This field is set once in the constructor and sent unchanged on every call, so one
        /// instance always loads the same part.
        /// </summary>
        private HiXObjectReference _partId;

        public ObjectToEditServiceCallDefinition(HiXObjectReference partId)
        {
            _partId = partId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.DataObject);
            return await GetService(context).GetPartObjectAsync(
                _partId,
                queryOptions
            );
        }
    }
}
