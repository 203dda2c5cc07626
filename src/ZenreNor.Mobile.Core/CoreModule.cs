/*
 * Wires the core into a host by filling two registries the caller hands in: named resource groups,
 * each backed by a ResourceManager, and repository interfaces mapped to factories for their
 * concrete classes. Register keeps neither service. Its only other effect is one writer
 * registration on ObjectModel.
 */
using System.Resources;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Interfaces;
using ZenreNor.Mobile.Core.Repositories;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;
using CoreResources = ZenreNor.Mobile.Core.Resources;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Core module that is responsible for setting up the Core within a project.
    /// </summary>
    public class CoreModule : IModule
    {
        /// <summary>
        /// Registers the individual services that are part of the Core.
        /// </summary>
        /// <param name="repositoryService">The repository service within which repositories can be registered.</param>
        /// <param name="resourceService">The resource service within which resources can be registered.</param>
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Register resources
            resourceService.RegisterRepository("Errors", () => new ResourceRepository(CoreResources.Errors.ResourceManager));
            resourceService.RegisterRepository("Camera", () => new ResourceRepository(CoreResources.Camera.ResourceManager));
            resourceService.RegisterRepository("Commands", () => new ResourceRepository(CoreResources.Commands.ResourceManager));
            // DateTimeUtil looks up its relative-time and date-format strings under the group name
            // "CoreApplication", so renaming it here breaks those lookups. The group is backed by
            // the Strings resources, not by a class with the same name.
            resourceService.RegisterRepository("CoreApplication", () => new ResourceRepository(CoreResources.Strings.ResourceManager));
            resourceService.RegisterRepository("Migration", () => new ResourceRepository(CoreResources.Migration.ResourceManager));
            // This group reads the MacAllan assembly's own resources instead of the Core resource
            // classes.
            resourceService.RegisterRepository("MacAllan", () => new ResourceRepository(ZenreNor.MacAllan.Properties.Resources.ResourceManager));
            resourceService.RegisterRepository("Permissions", () => new ResourceRepository(CoreResources.Permissions.ResourceManager));

            // Register repositories
            repositoryService.RegisterRepository<ILogRepository>(() => new LogRepository());
            // Each repository is registered under its interface with a factory lambda, so nothing
            // is constructed here; the repository service decides when each factory runs.
            repositoryService.RegisterRepository<IUploadRepository>(() => new UploadRepository());
            repositoryService.RegisterRepository<SeeLogging.ISeeLoggingRepository>(() => new SeeLogging.SeeLoggingRepository());
            repositoryService.RegisterRepository<IImageRepository>(() => new ImageRepository());
            repositoryService.RegisterRepository<IHealthcheckStatusRepository>(() => new HealthcheckStatusRepository());
            repositoryService.RegisterRepository<ISecurityTokenRepository>(() => new SecurityTokenRepository());
            repositoryService.RegisterRepository<IAuthenticationRepository>(() => new AuthenticationRepository());
            repositoryService.RegisterRepository<IPersonalizationRepository>(() => new PersonalizationRepository());
            repositoryService.RegisterRepository<IPingRepository>(() => new PingRepository());
            repositoryService.RegisterRepository<ICultureRepository>(() => new CultureRepository());
            repositoryService.RegisterRepository<ICallRepository>(() => new CallRepository());
            // Callers who ask for IAuthorizationRepository get the patient-specific
            // implementation.
            repositoryService.RegisterRepository<IAuthorizationRepository>(() => new PatientAuthorizationRepository());

            // Pairs PostValues with its writer on ObjectModel, outside both services that were
            // passed in.
            ObjectModel.RegisterWriter<PostValues, PostValuesWriter>();
        }
    }
}
