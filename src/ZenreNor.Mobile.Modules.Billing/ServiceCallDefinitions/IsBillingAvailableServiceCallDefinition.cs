using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;

using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

using ZenreNor.PlatformServices.Billing.Contracts;

namespace ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions
{
    /// <summary>
    ///     This service call definition determines if billing is available.
    /// </summary>
    /// <seealso cref="HasServiceCallDefinition{TService, TResult}" />
    /// <seealso cref="IBillingConfigurationServiceAsync" />
    [RequiresHasOperation(typeof(IBillingConfigurationServiceAsync), nameof(IBillingConfigurationServiceAsync.IsBillingAvailableAsync))]
    internal class IsBillingAvailableServiceCallDefinition
        : HasServiceCallDefinition<
            IBillingConfigurationServiceAsync, bool>
    {
        /// <summary>
        ///     The result class identifier
        /// </summary>
        protected override string ResultClassId { get; }

        /// <summary>
        /// The <see cref="Level" /> this template is at.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HandCraft;
        /// <summary>
        /// The service task is returned without await, so no state machine is built here. Any fault
        /// reaches the caller through that task.
        /// </summary>
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The call passes no arguments, so the answer does not depend on any patient or act.
            return GetService(context).IsBillingAvailableAsync();
        }
    }
}
