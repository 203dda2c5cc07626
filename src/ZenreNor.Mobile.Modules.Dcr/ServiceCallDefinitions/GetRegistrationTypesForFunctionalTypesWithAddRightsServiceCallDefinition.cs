/*
 * Calls GetRegistrationTypesForForFunctionalTypesWithAddRightsAsync on the registration service
 * for a given collection of functional type references. The constructor stores that collection
 * plus an optional template and view name. ExecuteCallAsync turns the template and view into query
 * options and sends them along with the collection. The class carries
 * IPerformLiveCallDuringOfflineMode.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.GetRegistrationTypesForForFunctionalTypesWithAddRightsAsync))]
	[RequiresHasDataTemplate("DcrRegistrationIdDataTemplate")]
	internal class GetRegistrationTypesForFunctionalTypesWithAddRightsServiceCallDefinition : HasServiceCallDefinition<IDcrRegistrationServiceAsync, ExchangeCollection>,
		IPerformLiveCallDuringOfflineMode
	{
		private readonly string _dataTemplate;
		private readonly string? _viewName;
		private readonly HiXCollectionReference _functionalTypeIds;

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		/// <inheritdoc />
		internal GetRegistrationTypesForFunctionalTypesWithAddRightsServiceCallDefinition(HiXCollectionReference functionalTypeIds, string dataTemplate = null,
			string? viewName = null)
		{
			// The template and view both default to null, and both are handed to
			// CreateQueryOptions exactly as received.
			_dataTemplate = dataTemplate;
			_viewName = viewName;
			_functionalTypeIds = functionalTypeIds;
		}

		/// <inheritdoc />
		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateQueryOptions(context, _dataTemplate, _viewName);
			return GetService(context).GetRegistrationTypesForForFunctionalTypesWithAddRightsAsync(_functionalTypeIds, viewOptions);
		}
	}
}
