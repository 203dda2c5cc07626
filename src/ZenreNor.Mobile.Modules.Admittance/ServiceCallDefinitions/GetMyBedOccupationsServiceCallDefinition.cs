/*
 * Fetches bed occupations for a set of organisational units, optionally narrowed to one ward
 * location and optionally including planned admittances. The constructor converts its inputs into
 * service references. ExecuteCallAsync pairs those references with the
 * "BedOccupationDataTemplate_V2" data template and the bed-occupation view in a read-mode service
 * call.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions {
	/// <summary>
	/// The data template named in the attribute repeats the literal used in ExecuteCallAsync, so
	/// keep the two strings identical.
	/// </summary>
	[RequiresHasOperation(typeof(IBedOccupationServiceAsync), nameof(IBedOccupationServiceAsync.GetMyBedOccupationsAsync))]
	[RequiresHasDataTemplate("BedOccupationDataTemplate_V2")]
	public class GetMyBedOccupationsServiceCallDefinition : HasCollectionServiceCallDefinition<IBedOccupationServiceAsync> {
		/// <summary>
		/// This field holds the units as a collection reference tagged "OPNAME_EENHEID", the same
		/// class id that the organisational-unit definition returns.
		/// </summary>
		private readonly HiXCollectionReference _organisationalUnitIds;
		private readonly HiXObjectReference _wardLocationId;
		private readonly bool _showPlannedAdmittances;

		protected override ClientActionHelperLevel Level {
			get { return ClientActionHelperLevel.User; }
		}
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode {
			get { return ServiceCallDefinitionDataAccessMode.Read; }
		}

		protected override string ResultClassId {
			get { return "OPNAME_BEDBEZETTING"; }
		}

		public GetMyBedOccupationsServiceCallDefinition(IEnumerable<IOrganisationalUnit> organisationalUnits, ILocation wardLocation, bool showPlannedAdmittances) {
			_organisationalUnitIds = organisationalUnits.ToHiXCollectionReference("OPNAME_EENHEID");
			// A null ward location gives a null id, which is passed to the service unchanged.
			_wardLocationId = wardLocation?.ObjectId;
			_showPlannedAdmittances = showPlannedAdmittances;
		}

		/// <summary>
		/// The method is not async and returns the service task directly, without awaiting it here.
		/// </summary>
		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
			var serviceQueryOptions = CreateQueryOptions(context, "BedOccupationDataTemplate_V2", Constants.Views.BedOccupationView);
			return GetService(context).GetMyBedOccupationsAsync(_organisationalUnitIds, _wardLocationId, _showPlannedAdmittances, serviceQueryOptions);
		}
	}
}
