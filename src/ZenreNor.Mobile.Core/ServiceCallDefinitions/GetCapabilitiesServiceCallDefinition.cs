/*
 * Reads the capability description from the farm information service at user level. ResultClassId
 * is not overridden here, so the base class value applies.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FarmInformation.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IFarmInformationServiceAsync), nameof(IFarmInformationServiceAsync.GetCapabilitiesAsync))]
    internal class GetCapabilitiesServiceCallDefinition : HasServiceCallDefinition<IFarmInformationServiceAsync, Capability>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <summary>
        /// Hands back the service task directly instead of awaiting it, so no extra async state
        /// machine is created.
        /// </summary>
        protected override Task<Capability> ExecuteCallAsync(ServiceCallContext context) => GetService(context).GetCapabilitiesAsync();
    }
}
