/*
 * Describes the service call that returns the current user's specialisms for viewing programs, as
 * CSZISLIB_SPEC objects. It takes no constructor arguments and holds no fields. ExecuteCallAsync
 * passes only read-only view options to the service.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetMySpecialismsForViewingProgramsAsync))]
    public class GetSpecialismsForCurrentUserServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "CSZISLIB_SPEC";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the other definitions, this one builds view options instead of query options,
            // with no template and the Specialisms view.
            var options = CreateViewOptions(context, null, Views.Specialisms, ServiceDataOptions.ReadOnly);

            return GetService(context).GetMySpecialismsForViewingProgramsAsync(options);
        }
    }
}
