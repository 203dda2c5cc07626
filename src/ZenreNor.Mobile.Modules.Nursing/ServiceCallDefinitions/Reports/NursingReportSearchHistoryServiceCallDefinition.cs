/*
 * Fetches the search history as a collection tagged VPK_SEARCHHISTORY via
 * INursingServiceAsync.GetMySearchHistoryAsync, using data-only query options with
 * NursingReportSearchHistoryDataTemplate, which the attribute declares as required.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports
{
	[RequiresHasOperation(typeof(INursingServiceAsync), "GetMySearchHistoryAsync")]
	[RequiresHasDataTemplate("NursingReportSearchHistoryDataTemplate")]
	public class NursingReportSearchHistoryServiceCallDefinition : HasCollectionServiceCallDefinition<INursingServiceAsync>
	{
		protected override string ResultClassId { get; } = "VPK_SEARCHHISTORY";

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Bo;

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var svcOptions =
				CreateQueryOptions(
					context: context,
					dataTemplate: "NursingReportSearchHistoryDataTemplate",
					viewName: null,
					dataOptions: ServiceDataOptions.DataOnly
				);

			return await GetService(context).GetMySearchHistoryAsync(svcOptions).ConfigureAwait(false);
		}
	}
}
