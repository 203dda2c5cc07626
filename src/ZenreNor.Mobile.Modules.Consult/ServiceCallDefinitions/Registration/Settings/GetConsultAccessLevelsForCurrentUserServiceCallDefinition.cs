/*
 * Fetches consult registration access levels as an exchange collection. It asks the registration
 * service, taken from the call context, using query options built for the access-level view.
 * Unlike the registration lookups beside it, it takes no registration reference and is marked
 * Optional rather than Required.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Logging;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration.Settings
{
    /// <summary>
    /// The nameof argument ties the attribute to the service method at compile time, so renaming
    /// that method breaks the build here.
    /// </summary>
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.GetRegistrationAccessLevelsAsync))]
    internal class GetConsultAccessLevelsForCurrentUserServiceCallDefinition : HasCollectionServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        protected override string ResultClassId => "CONSULT_ACCESS";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Optional;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, null, Views.ConsultAccessLevelView);
            return await GetService(context).GetRegistrationAccessLevelsAsync(options);
        }
    }
}
