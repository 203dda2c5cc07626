/*
 * Loads the bed occupation items for My Shift as a collection tagged VPK_MSBEDOCCUPATION through
 * IMyShiftServiceAsync.GetMyShiftBedOccupationItemsAsync. Before each call, ExecuteCallAsync asks
 * VersionChecker whether the _v2 data template exists and switches to it if so. The query then
 * uses that template, MyShiftBedOccupationView and data-only options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.MyShift
{
	[RequiresHasOperation(typeof(IMyShiftServiceAsync), "GetMyShiftBedOccupationItemsAsync")]
	public class GetMyShiftBedOccupationItemsServiceCallDefinition : HasCollectionServiceCallDefinition<IMyShiftServiceAsync>
	{
		/// <summary>
		/// Starts as the base template and is only ever switched to _v2; once switched, it stays
		/// _v2 for later calls on the same instance.
		/// </summary>
		private string _dataTemplate = "MyShiftBedOccupationDataTemplate";

		protected override string ResultClassId { get; } = "VPK_MSBEDOCCUPATION";

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Bo;

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			if (await VersionChecker.DataTemplatesExistsAsync("MyShiftBedOccupationDataTemplate_v2").ConfigureAwait(false))
				_dataTemplate = "MyShiftBedOccupationDataTemplate_v2";

			var serviceQueryOptions = CreateQueryOptions(
				context: context,
				dataTemplate: _dataTemplate,
				viewName: Views.MyShiftBedOccupationView,
				dataOptions: ServiceDataOptions.DataOnly
			);
			return await GetService(context).GetMyShiftBedOccupationItemsAsync(serviceQueryOptions).ConfigureAwait(false);
		}
	}
}
