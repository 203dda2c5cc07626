using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.Repositories;
using ZenreNor.Mobile.Modules.Measurements.Resources;
using System;

namespace ZenreNor.Mobile.Modules.Measurements
{
    /// <summary>
    /// Entry point for the 'Measurements' module. This module provides all functionality with respect to Equipment and Measurements.
    /// </summary>
    public class MeasurementsModule : IModule
    {
        /// <summary>
        /// The last time an access code was given at login.
        /// </summary>
        public static DateTime LastLogonTime = DateTime.MinValue;

        /// <summary>
        /// The name of the 'ResourceGroup' for this module.
        /// </summary>
        public const string ResourceGroup = "Measurements";

        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            //Repositories
            repositoryService.RegisterRepository<IMeasurementsRepository>(() => new MeasurementsRepository());
            // Each registration supplies a factory rather than an instance, so the repository is
            // created by the service when it is requested. The interface type is the key that
            // GetRepository uses to find it.
            repositoryService.RegisterRepository<IFluidRepository>(() => new FluidRepository());
            // The shared-objects contract is registered under ICommonObjectsRepository, which is
            // the type callers must ask for to reach these objects.
            repositoryService.RegisterRepository<ICommonObjectsRepository>(() => new CommonObjectsRepository());
            // Editable measurements are registered under their own interface, separate from the
            // read-side IMeasurementsRepository.
            repositoryService.RegisterRepository<IEditableMeasurementRepository>(() => new EditableMeasurementRepository());
            // ActionViewModel looks up this interface to build its action service caller, so
            // removing this line breaks the action details view.
            repositoryService.RegisterRepository<IEventsRepository>(() => new EventsRepository());

            // translations / resources
            resourceService.RegisterRepository(ResourceGroup, () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
