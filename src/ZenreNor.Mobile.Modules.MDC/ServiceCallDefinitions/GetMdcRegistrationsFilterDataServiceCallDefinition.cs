/*
 * Fetches the data behind the MDC registration filters. An abstract base fixes the Unit level and
 * the "MDC_PATFILTERINPUT" result class, so this definition and the per-patient one share them.
 * The concrete class builds query options from the filter data template and view, then calls
 * GetMdcRegistrationsFilterDataAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
    /// <summary>
    /// Declares no ExecuteCallAsync, so each subclass chooses its own template and view.
    /// </summary>
    public abstract class GetMdcRegistrationBaseFilterDataServiceCallDefinition
        : HasObjectServiceCallDefinition<IMdcServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Unit;

        protected override string ResultClassId { get; } = "MDC_PATFILTERINPUT";
    }

    [RequiresHasOperation(typeof(IMdcServiceAsync), nameof(IMdcServiceAsync.GetMdcRegistrationsFilterDataAsync))]
    [RequiresHasDataTemplate("MdcRegistrationsFilterDataTemplate")]
    public class GetMdcRegistrationFilterDataServiceCallDefinition : GetMdcRegistrationBaseFilterDataServiceCallDefinition
    {
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(
                context,
                "MdcRegistrationsFilterDataTemplate",
                Views.MdcRegistrationsFilterDataView,
                ServiceDataOptions.All);
            // The query options are the only argument, so this request is not tied to any
            // registration reference.
            return await GetService(context).GetMdcRegistrationsFilterDataAsync(queryOptions);
        }
    }
}
