using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Repositories
{
    /// <summary>
    /// Repository for nursing report service callers: problem views, categories, search history,
    /// adding reports and predefined texts.
    /// </summary>
    public interface INursingReportRepository : IRepository
    {
        /// <summary>
        /// Represents the configuration for a service caller for requesting all problemRegistrations for a nursing report with all the necessary information for creating a report.
        /// </summary>
        IServiceCaller<IEnumerable<INursingView>> GetMyNursingProblemViewsServiceCaller();

        /// <summary>
        /// Returns the service caller for requesting the nursing problem registration categories.
        /// </summary>
        IServiceCaller<IEnumerable<INursingProblemRegistrationCategory>> GetNursingProblemRegistrationCategoriesServiceCaller(HiXObjectReference desiredViewId, HiXObjectReference careInstanceTypeId = null);

        /// <summary>
        /// Represents the configuration for a service caller for requesting the history of search terms corresponding to nursing reports.
        /// </summary>
        IServiceCaller<IEnumerable<ISearchHistoryItem>> GetNursingReportSearchHistoryServiceCaller();

        /// <summary>
        /// Represents the configuration for a service caller for adding a new report (also adds a new interaction).
        /// </summary>
        IServiceCaller<IReport> GetAddNursingReportServiceCaller(
            HiXObjectReference diagnoseId,
            System.DateTime dateTime,
            string text);

        /// <summary>
        /// Returns a service caller that checks whether a report may be added for the given problem
        /// registration.
        /// </summary>
        IServiceCaller<bool> GetCanAddNursingReportServiceCaller(HiXObjectReference problemRegistrationId);

        /// <summary>
        /// Returns a service call definition for the predefined text executors available for
        /// reports on the given problem registration.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>>
            GetPredefinedTextExecutorsForReportServiceCallDefinition(HiXObjectReference problemRegistrationId);

        /// <summary>
        /// Returns a service caller that executes a predefined text for the given dictionary link
        /// and problem registration, yielding the resulting text.
        /// </summary>
        IServiceCaller<string> GetExecutePredefinedTextForReportServiceCaller(
            HiXObjectReference predefinedTextId,
            HiXObjectReference dictionaryLinkId,
            HiXObjectReference problemRegistrationId);

        /// <summary>
        /// Asynchronously checks whether existing reports may be updated.
        /// </summary>
        Task<bool> CanUpdateReportAsync();
        /// <summary>
        /// Asynchronously checks whether reporting is enabled.
        /// </summary>
        Task<bool> IsReportEnabledAsync();


        /// <summary>
        /// Represents the configuration for a service caller for loading all nursing care instance types filter options.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetNursingCareInstanceTypesFilterServiceCaller();

        /// <summary>
        /// Returns the service caller for checking if the care instance type filtering is enabled <see cref="IServiceCaller{Boolean}"/>.
        /// </summary>
        /// <returns>The <see cref="IServiceCaller{Boolean}"/>.</returns>
        IServiceCaller<bool> HasCareInstanceTypeFilteringEnabledServiceCaller();
    }
}
