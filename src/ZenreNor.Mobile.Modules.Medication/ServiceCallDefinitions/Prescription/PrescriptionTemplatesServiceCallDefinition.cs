/*
 * Defines an internal, data-level paged call that searches prescription templates through the
 * medication service and returns a MEDICAT_SJABLOON collection. The search string from the
 * constructor is passed through unchanged. It goes together with query options for the template
 * view that add a default ascending sort.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.GetPrescriptionTemplatesAsync))]
    internal class PrescriptionTemplatesServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IMedicationServiceAsync>
    {
        private readonly string _searchString;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        protected override string ResultClassId { get; } = "MEDICAT_SJABLOON";

        public PrescriptionTemplatesServiceCallDefinition(string searchString)
        {
            _searchString = searchString;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var defaultSortOptions = CreateQueryOptions(context, null, ApplicationInfo.ApplicationViewFolder + "MedicationPrescriptionTemplate",
                ServiceDataOptions.None);
            // The ascending sort on TotaalOmschrijving is appended after any entries already in
            // the SortOptions list that CreateQueryOptions returned.
            defaultSortOptions.SortOptions.Add(new SortOption("TotaalOmschrijving", SortDirection.Ascending));

            return await GetService(context)
                .GetPrescriptionTemplatesAsync(_searchString, defaultSortOptions);
        }
    }
}
