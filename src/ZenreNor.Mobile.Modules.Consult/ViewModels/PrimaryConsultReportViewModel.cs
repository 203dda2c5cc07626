/*
 * Supplies the primary care filter and chooses which repository caller feeds the consult report,
 * wrapping the chosen one in a pager. Editing is never offered for this report.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Consult.Models.Filtering;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Utilities;

namespace ZenreNor.Mobile.Modules.Consult.ViewModels
{
    /// <summary>
    /// The <see cref="PrimaryConsultReportViewModel"/> contains the consults that concern a primary care episode.
    /// </summary>
    public class PrimaryConsultReportViewModel : BaseConsultReportViewModel
    {
        /// <inheritdoc />
        protected override async Task InitializeFiltersAsync()
        {
            // Assigned before the base initialization is awaited, so the base step runs with the
            // primary care filter already in place.
            ConsultReportFilter = new PrimaryCareFilter();
            await base.InitializeFiltersAsync();
        }

        /// <inheritdoc />
        protected override IPager<System.Collections.Generic.IEnumerable<IConsultRegistrationPart>> DetermineReportServiceCaller(BaseConsultFilter filter, string searchText)
        {
            var filterSet = filter.DetermineFilterSet();

            // When the data holder supports the episode filter, the selected episodes are sent as
            // a collection reference along with the search text. Otherwise the legacy callers are
            // used, split by whether there is search text.
            if (ConsultReportDataHolder.Instance.SupportsPrimaryCareEpisodeFilter)
            {
                // The cast assumes the filter passed in is a PrimaryCareFilter, as created in
                // InitializeFiltersAsync. Any other filter type throws an invalid cast here.
                var hiXCollectionFilter = ((System.Collections.IEnumerable)((PrimaryCareFilter)filter).SelectedEpisodes).Cast<Dcr.Publics.Models.IDcrRegistration>().ToHiXCollectionReference<Dcr.Publics.Models.IDcrRegistration>("DOSSIER_EPDDIAG");
                return Pager.AsPager(ConsultReportRepository.Instance.GetPartsForPrimaryCareServiceCaller(searchText, hiXCollectionFilter, filterSet));
            }
            else if (!string.IsNullOrEmpty(searchText))
            {
                return Pager.AsPager(ConsultReportRepository.Instance.GetLegacyPrimaryCareSearchedDataServiceCaller(searchText, filterSet));
            }
            else
            {
                return Pager.AsPager(ConsultReportRepository.Instance.GetLegacyPrimaryCareConsultReportItemsServiceCaller(filterSet));
            }
        }

        /// <inheritdoc />
        public override bool DetermineEditReportAvailability()
        {
            return false;
        }
    }
}
