/*
 * Retrieves the organisational units available to the current user's context from the admittance
 * service. The call is read-only and is marked to use the local cache. Its results are shaped by
 * "AdmittanceOrganisationalUnitDataTemplate".
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions {
	[RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetMyOrganisationalUnitsForContextAsync))]
	[RequiresHasDataTemplate("AdmittanceOrganisationalUnitDataTemplate")]
	internal class GetOrganisationalUnitsServiceCallDefinition : HasCollectionServiceCallDefinition<IAdmittanceServiceAsync> {
		protected override string ResultClassId { get; } = "OPNAME_EENHEID";
		protected override ClientActionHelperLevel Level {
			get { return ClientActionHelperLevel.User; }
		}
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode {
			get { return ServiceCallDefinitionDataAccessMode.Read; }
		}
		/// <summary>
		/// UseLocalCache lets the framework serve a cached result for this call.
		/// </summary>
		protected override ServiceCallDefinitionCacheMode CacheMode {
			get { return ServiceCallDefinitionCacheMode.UseLocalCache; }
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
			// No view name is given, so only the data template shapes the returned objects.
			var serviceQueryOptions = CreateQueryOptions(context, "AdmittanceOrganisationalUnitDataTemplate");
			return await GetService(context).GetMyOrganisationalUnitsForContextAsync(serviceQueryOptions);
		}
	}
}
