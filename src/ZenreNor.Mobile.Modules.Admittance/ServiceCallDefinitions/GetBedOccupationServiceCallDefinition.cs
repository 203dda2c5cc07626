using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Admittance.Contracts.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
	/// <summary>
	/// Servicecall to retrieve bed occupation information for a given ward.
	/// </summary>
	/// <remarks>
	/// The following service methods are used:
	///  * <see cref="IAdmittanceServiceAsync.GetBedOccupationForWardAsync"/>.
	/// </remarks>
	[RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetBedOccupationForWardAsync))]
	[RequiresHasDataTemplate("BedOccupationDataTemplate")]
	internal class GetBedOccupationServiceCallDefinition : GetBedOccupationBaseServiceCallDefinition
	{
		/// <summary>
		///  Default <see cref="ServiceCallDefinition{TResult}"/> constructor.
		/// </summary>
		public GetBedOccupationServiceCallDefinition(ILocation wardLocation, bool showPlannedAdmittances)
			: base(wardLocation, showPlannedAdmittances)
		{
		}

		/// <summary>
		/// Empty constructor used for serialization
		/// </summary>
		private GetBedOccupationServiceCallDefinition()
		{
			// Serialization ( do not remove)
		}

		/// <see cref="ServiceCallDefinition{TResult}.ExecuteCallAsync"/>
		protected override async Task<BedOccupationResult> ExecuteCallAsync(ServiceCallContext context)
		{
			// The template name repeats the one declared in RequiresHasDataTemplate on this class.
			// Change both together so the declared requirement matches what the call actually
			// requests. WithRelatedData asks the service to include related data as well.
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, "BedOccupationDataTemplate", Views.BedOccupationView, ServiceDataOptions.WithRelatedData);

			// The ward id and the planned-admissions flag are base-class fields passed in through
			// the public constructor.
			BedOccupationResultModel result = await GetService(context).GetBedOccupationForWardAsync(_wardLocationId, _showPlannedAdmittances, queryOptions);
			// The service's result model is turned into the app's BedOccupationResult here.
			return ProcessBedOccupationResult(result);
		}
	}
}
