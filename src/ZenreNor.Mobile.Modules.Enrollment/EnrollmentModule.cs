/*
 * Registers the enrollment module with the app: a factory that builds an EnrollmentV2Repository
 * whenever IEnrollmentV2Repository is requested, and the module's string resources.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Enrollment.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Resources;

namespace ZenreNor.Mobile.Modules.Enrollment
{
    public class EnrollmentModule : IModule
    {
        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IEnrollmentV2Repository>(() => new EnrollmentV2Repository());

            // The key "Enrollment" is the one the view models pass to ResourceService.GetResource,
            // so their lookups resolve to this Strings table.
            resourceService.RegisterRepository(
                "Enrollment",
                () => new ResourceRepository(Strings.ResourceManager)
            );
        }
    }
}
