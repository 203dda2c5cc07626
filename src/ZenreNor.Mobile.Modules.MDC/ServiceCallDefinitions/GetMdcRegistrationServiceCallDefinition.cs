/*
 * Fetches a single MDC registration by reference, using a data template chosen by the caller and
 * an optional view name. The template goes to CreateQueryOptions without a view. Only when a
 * non-empty view name was given is it set on the resulting options, before GetMdcRegistrationAsync
 * is called.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
    /// <summary>
    /// There is no data template requirement attribute here, because the template name comes in
    /// through the constructor.
    /// </summary>
    [RequiresHasOperation(typeof(IMdcServiceAsync), nameof(IMdcServiceAsync.GetMdcRegistrationAsync))]
    public class GetMdcRegistrationServiceCallDefinition : HasObjectServiceCallDefinition<IMdcServiceAsync>
    {
        private readonly HiXObjectReference _mdcRegistrationId;
        private readonly string _dataTemplate;
        private readonly string _viewName;

        public GetMdcRegistrationServiceCallDefinition(
            HiXObjectReference mdcRegistrationId,
            string dataTemplate,
            string viewName = "")
        {
            _mdcRegistrationId = mdcRegistrationId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Context;

        protected override string ResultClassId => "MDC_REGISTRATION";

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, _dataTemplate, dataOptions: ServiceDataOptions.All);
            // A null or empty view name skips this assignment and leaves the ViewName from
            // CreateQueryOptions untouched. For example, the default "" keeps whatever view the
            // options already carry.
            if (!string.IsNullOrEmpty(_viewName)) queryOptions.ViewName = _viewName;
            return await GetService(context).GetMdcRegistrationAsync(_mdcRegistrationId, queryOptions);
        }
    }
}
