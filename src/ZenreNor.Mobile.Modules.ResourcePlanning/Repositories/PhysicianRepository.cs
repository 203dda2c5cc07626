/*
 * Chooses which service call supplies the physicians for a specialism: a program-scoped call if
 * the server offers it, otherwise a broader input-context call.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Repositories
{
    public class PhysicianRepository : Repository, IPhysicianRepository
    {
        public async Task<IServiceCaller<IEnumerable<IPhysician>>> GetPhysiciansForSpecialismServiceCallerAsync(HiXObjectReference specialismId)
        {
            var programScopedCaller = Factory.CreateCollectionServiceCaller<IPhysician, Physician>(
                new GetPhysiciansWithSpecialismForProgramWorkContextServiceCallDefinition(specialismId));

            // Availability is awaited before returning, and the program-scoped caller is used
            // whenever it reports itself available.
            if (await programScopedCaller.IsAvailableAsync())
                return programScopedCaller;

            // The fallback definition takes no arguments, so specialismId does not reach this
            // call.
            return Factory.CreateCollectionServiceCaller<IPhysician, Physician>(
                new GetPhysiciansForInputContextServiceCallDefinition());
        }
    }
}
