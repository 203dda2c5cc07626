/*
 * Repository for the physician list call. GetMyPhysiciansServiceCaller hands a fresh call
 * definition to the factory together with a converter. The converter turns each returned
 * ExchangeObject into an IPhysician through the system repository's CreatePhysician. Instance
 * resolves the registered IPhysicianRepository once and caches it in a static field.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.WhatsNew.Repositories
{
	public class PhysicianRepository : Repository, IPhysicianRepository
	{
		/// <summary>
		/// View path formed by appending "Physician" to the application view folder. It is computed
		/// when the type is initialised.
		/// </summary>
		public static String PhysicianView = ApplicationInfo.ApplicationViewFolder + "Physician";

		private static PhysicianRepository _instance;
		public static PhysicianRepository Instance
		{
			// The cast requires the repository service to register this concrete class for
			// IPhysicianRepository; any other registration throws InvalidCastException.
			get { return _instance ?? (_instance = (PhysicianRepository)ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IPhysicianRepository>()); }
		}

        public IServiceCaller<IEnumerable<IPhysician>> GetMyPhysiciansServiceCaller()
        {
			var serviceCallDefinition = new GetMyPhysiciansServiceCallDefinition();
            // The ISystemRepository lookup sits inside the lambda, so it runs each time the
            // converter is invoked, not when the caller is built.
            return Factory.CreateCollectionServiceCaller<IPhysician>(serviceCallDefinition, physician => RepositoryService.GetRepository<ISystemRepository>().CreatePhysician(physician));
        }
	}
}
