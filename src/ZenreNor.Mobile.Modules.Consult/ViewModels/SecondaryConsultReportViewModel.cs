/*
 * Supplies the secondary care filter and picks the repository caller for the consult report by
 * whether search text is present, returning it as a pager. Editing is offered only when the data
 * holder allows edits of secondary care registrations and the care instance type code is "S".
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Models.Filtering;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Consult.ViewModels
{
    /// <summary>
    /// The <see cref="SecondaryConsultReportViewModel"/> contains the consults that concern a secondary care episode.
    /// </summary>
    public class SecondaryConsultReportViewModel : BaseConsultReportViewModel
    {
        /// <inheritdoc />
        protected override async Task InitializeFiltersAsync()
        {
            ConsultReportFilter = new SecondaryCareFilter();
            await base.InitializeFiltersAsync();
        }

        /// <inheritdoc />
        protected override IPager<System.Collections.Generic.IEnumerable<IConsultRegistrationPart>> DetermineReportServiceCaller(BaseConsultFilter filter, string searchedText)
        {
            var filterSet = filter.DetermineFilterSet();

            // Null and empty text both take the unsearched branch, while whitespace-only text
            // still counts as a search.
            if (!string.IsNullOrEmpty(searchedText))
            {
                return Pager.AsPager(ConsultReportRepository.Instance.GetSecondaryCareSearchedDataServiceCaller(searchedText, filterSet));
            }
            else
            {
                return Pager.AsPager(ConsultReportRepository.Instance.GetSecondaryCareConsultReportItemsServiceCaller(filterSet));
            }
        }

        /// <inheritdoc />
        public override bool DetermineEditReportAvailability()
        {
            // The feature flag is checked first, so the care instance type is not read when edits
            // are unsupported.
            if (!ConsultReportDataHolder.Instance.SupportsEditSecondaryCareReportRegistrations)
            {
                return false;
            }
            
            return ConsultReportDataHolder.Instance.CareInstanceType.CareInstanceTypeCode == "S";
        }
    }
}
