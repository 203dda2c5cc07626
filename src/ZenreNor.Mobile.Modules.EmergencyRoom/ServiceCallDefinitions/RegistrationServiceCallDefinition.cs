/*
 * Defines the paged call that fetches active emergency-room registrations matching a filter. The
 * constructor copies the filter's four references, so reassigning the filter's properties later
 * does not change the call. ExecuteCallAsync builds query options for the Registration template
 * and view, then passes the stored ids to the service. The attributes name the service operation
 * and the data template the call needs.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.Mobile.Modules.EmergencyRoom.Repositories;
using ZenreNor.PlatformServices.EmergencyRoom.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IEmergencyRoomServiceAsync), nameof(IEmergencyRoomServiceAsync.GetActiveRegistrationsAsync))]
	[RequiresHasDataTemplate("Registration")]
	public class RegistrationServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IEmergencyRoomServiceAsync>
	{
		private HiXObjectReference _locationId;
		private HiXCollectionReference _specialismIds;
		private HiXObjectReference _pactitionerId;
		private HiXCollectionReference _statusIds;

		/// <summary>
		/// Tags results with the same class name the Registration model is registered under.
		/// </summary>
		protected override string ResultClassId { get; } = "SEH_SEHREG";

		public RegistrationServiceCallDefinition(IRegistrationFilter filter)
		{
			// A null filter throws here.
			_locationId = filter.LocationId;
			_specialismIds = filter.SpecialismIds;
			_pactitionerId = filter.PractitionerId;
			_statusIds = filter.StatusIds;
		}

		// The registrations of a location are listed before any patient is chosen: the user's token (Dossier is the
		// patient level, which has no token here).
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// The template name matches the RequiresHasDataTemplate attribute, and the view path
			// comes from RegistrationRepository.
			var queryOptions = CreateQueryOptions(context, "Registration", RegistrationRepository.RegistrationView);

			// Location and practitioner are single references, while specialisms and statuses are
			// collections. They are passed in this order.
			return await GetService(context).GetActiveRegistrationsAsync(_locationId, _specialismIds, _pactitionerId, _statusIds, queryOptions);
		}
	}
}
