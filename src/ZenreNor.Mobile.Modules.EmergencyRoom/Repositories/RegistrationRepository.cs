/*
 * Supplies service callers for registrations: one for the filtered list of active registrations,
 * one for a single registration by reference. Both produce Registration models. A lazily filled
 * static Instance resolves the repository through the service locator, so code without injection
 * shares the registered repository.
 */
using System.Collections.Generic;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.EmergencyRoom.Models;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Repositories;
using ZenreNor.Mobile.Modules.EmergencyRoom.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Repositories
{
	public class RegistrationRepository : Repository, IRegistrationRepository
	{
		/// <summary>
		/// RegistrationServiceCallDefinition uses this view path for the active-registration list.
		/// </summary>
		public static string RegistrationView = ApplicationInfo.ApplicationViewFolder + "Registration";
		public static string RegistrationWithFellowPractitionersView = ApplicationInfo.ApplicationViewFolder + "RegistrationWithFellowPractitioners";

		private static RegistrationRepository _instance;

		/// <summary>
		/// On first access this resolves IRegistrationRepository and casts the result. Any other
		/// registered implementation makes the cast throw.
		/// </summary>
		public static RegistrationRepository Instance => _instance
			?? (_instance = (RegistrationRepository)ServiceLocator.Default.GetService<IRepositoryService>()
				.GetRepository<IRegistrationRepository>());

		public IServiceCaller<IEnumerable<IRegistration>> GetActiveRegistrationsServiceCaller(IRegistrationFilter filter)
		{
			var callDefinition = new RegistrationServiceCallDefinition(filter);

			// Builds a collection caller, so each returned item becomes a Registration.
			return Factory.CreateCollectionServiceCaller<IRegistration, Registration>(callDefinition);
		}

		public IServiceCaller<IRegistration> GetRegistrationServiceCaller(HiXObjectReference emergencyRegistrationId)
		{
			var callDefinition = new GetRegistrationServiceCallDefinition(emergencyRegistrationId);

			return Factory.CreateObjectServiceCaller<IRegistration, Registration>(callDefinition);
		}
	}
}
