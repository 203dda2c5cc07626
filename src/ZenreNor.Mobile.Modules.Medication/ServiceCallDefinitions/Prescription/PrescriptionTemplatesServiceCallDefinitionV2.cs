/*
 * Fetches prescription templates that match a search string from the medication service as a paged
 * collection, with the level set to ForceReload so results are not served from cache. The
 * constructor stores the search text, and ExecuteCallAsync builds query options with the template
 * data template and view, then passes both to the service.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
	[RequiresHasDataTemplate("PrescriptionTemplateDataTemplate")]
	[RequiresHasOperation(typeof(IMedicationServiceAsync), "GetPrescriptionTemplatesAsync")]
	internal class PrescriptionTemplatesServiceCallDefinitionV2 : HasPagedCollectionServiceCallDefinition<IMedicationServiceAsync>
	{
		private readonly string _searchString;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ForceReload;

		protected override string ResultClassId { get; } = "MEDICAT_SJABLOON";

		public PrescriptionTemplatesServiceCallDefinitionV2(string searchString)
		{
			_searchString = searchString;
		}


		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var queryOptions = CreateQueryOptions(context, null, null, ServiceDataOptions.NoCache);
			queryOptions.DataTemplate = "PrescriptionTemplateDataTemplate";
			queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "MedicationPrescriptionTemplate";
			queryOptions.DataOptions = ServiceDataOptions.None;
			// TotaalOmschrijving is the only sort key added here.
			queryOptions.SortOptions.Add(new SortOption("TotaalOmschrijving"));

			// The stored search string is forwarded unchanged, so the service alone decides how a
			// null or empty value is treated.
			return await GetService(context).GetPrescriptionTemplatesAsync(_searchString, queryOptions);
		}
	}
}
