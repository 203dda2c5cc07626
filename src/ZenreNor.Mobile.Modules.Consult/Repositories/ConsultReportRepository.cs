/*
 * Builds service callers for the consult report: the enabled check, primary and secondary care
 * item lists, filter data, search, search history, the object to edit and the user's care instance
 * type. Each caller method only wraps a service call definition in a caller from the inherited
 * Factory, and no result is cached here. Collection calls map every returned object to
 * ConsultRegistrationPart or SearchHistoryItem behind the public interfaces. The Supports methods
 * ask VersionChecker whether the server offers a call or a data template, so callers can choose
 * between legacy and newer calls.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Models.Filtering.FilterData;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Repositories;
using ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report;
using ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report.Filtering.Legacy;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Consult.Repositories
{
    public class ConsultReportRepository : Repository, IConsultReportRepository
    {
        /// <summary>
        /// Resolved lazily through the repository service and cast to this class; the cast throws
        /// if the registered IConsultReportRepository is of another type.
        /// </summary>
        public static ConsultReportRepository Instance
        {
            get { return _instance ?? (_instance = (ConsultReportRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IConsultReportRepository>()); }
        }

        /// <summary>
        /// Backing field for Instance, which stays null until Instance is first read.
        /// </summary>
        private static ConsultReportRepository _instance;

        /// <summary>
        /// The caller yields the boolean result of the enabled check.
        /// </summary>
        public IServiceCaller<bool> IsConsultReportEnabledServiceCaller()
        {
            IsConsultReportEnabledServiceCallDefinition request = new IsConsultReportEnabledServiceCallDefinition();
            return Factory.CreateServiceCaller(request);
        }

        /// <summary>
        /// Legacy primary care item list; a null filter is handed to the definition unchanged.
        /// </summary>
        public IServiceCaller<IEnumerable<IConsultRegistrationPart>> GetLegacyPrimaryCareConsultReportItemsServiceCaller(FilterSet filter = null)
        {
            LegacyConsultReportPrimaryCareServiceCallDefinition request = new LegacyConsultReportPrimaryCareServiceCallDefinition(filter);
            return Factory.CreateCollectionServiceCaller<IConsultRegistrationPart, ConsultRegistrationPart>(request);
        }

        /// <summary>
        /// Newer primary care call that also takes search text and episode ids;
        /// SupportsPrimaryCareEpisodeFilter reports whether the server offers it.
        /// </summary>
        public IServiceCaller<IEnumerable<IConsultRegistrationPart>> GetPartsForPrimaryCareServiceCaller(string searchText, HiXCollectionReference episodeIds, FilterSet filter=null)
        {
            GetPartsForPrimaryCareServiceCallDefinition request = new GetPartsForPrimaryCareServiceCallDefinition(searchText, episodeIds, filter);
            return Factory.CreateCollectionServiceCaller<IConsultRegistrationPart, ConsultRegistrationPart>(request);
        }

        /// <summary>
        /// Secondary care items; each result object is created as a ConsultRegistrationPart and
        /// exposed as IConsultRegistrationPart.
        /// </summary>
        public IServiceCaller<IEnumerable<IConsultRegistrationPart>> GetSecondaryCareConsultReportItemsServiceCaller(FilterSet filter = null)
        {
            ConsultReportSecondaryCareServiceCallDefinition request = new ConsultReportSecondaryCareServiceCallDefinition(filter);
            return Factory.CreateCollectionServiceCaller<IConsultRegistrationPart, ConsultRegistrationPart>(request);
        }

        /// <summary>
        /// Legacy secondary care filter data, taken from the definition in the imported Legacy
        /// namespace.
        /// </summary>
        public IServiceCaller<ConsultSecondaryCareFilterData> GetLegacySecondaryCareConsultReportFilterDataServiceCaller()
        {
            LegacyConsultReportSecondaryCareFilterDataServiceCallDefinition request = new LegacyConsultReportSecondaryCareFilterDataServiceCallDefinition();
            return Factory.CreateObjectServiceCaller<ConsultSecondaryCareFilterData>(request);
        }

        /// <summary>
        /// Primary care filter data; SupportsPrimaryCareAsync checks for the data template this
        /// depends on.
        /// </summary>
        public IServiceCaller<ConsultPrimaryCareFilterData> GetPrimaryCareConsultReportFilterDataServiceCaller()
        {
            ConsultReportPrimaryCareFilterDataServiceCallDefinition request = new ConsultReportPrimaryCareFilterDataServiceCallDefinition();
            return Factory.CreateObjectServiceCaller<ConsultPrimaryCareFilterData>(request);
        }

        public IServiceCaller<ConsultSecondaryCareFilterData> GetSecondaryCareConsultReportFilterDataServiceCaller()
        {
            // The Report.Filtering namespace isn't imported by a using directive, so the
            // definition's type name is written out in full.
            ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report.Filtering.ConsultReportSecondaryCareFilterDataServiceCallDefinition request = new ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report.Filtering.ConsultReportSecondaryCareFilterDataServiceCallDefinition();
            return Factory.CreateObjectServiceCaller<ConsultSecondaryCareFilterData>(request);
        }

        /// <summary>
        /// Legacy primary care search; the text goes to the definition as given, together with the
        /// optional filter.
        /// </summary>
        public IServiceCaller<IEnumerable<IConsultRegistrationPart>> GetLegacyPrimaryCareSearchedDataServiceCaller(string searchedText, FilterSet filter=null)
        {
            LegacySearchInConsultReportForPrimaryCareServiceCallDefinition request = new LegacySearchInConsultReportForPrimaryCareServiceCallDefinition(searchedText, filter);
            return Factory.CreateCollectionServiceCaller<IConsultRegistrationPart, ConsultRegistrationPart>(request);
        }

        /// <summary>
        /// Secondary care search, mapped to ConsultRegistrationPart like the other item lists.
        /// </summary>
        public IServiceCaller<IEnumerable<IConsultRegistrationPart>> GetSecondaryCareSearchedDataServiceCaller(string searchedText, FilterSet filter=null)
        {
            SearchInConsultReportForSecondaryCareServiceCallDefinition request = new SearchInConsultReportForSecondaryCareServiceCallDefinition(searchedText, filter);
            return Factory.CreateCollectionServiceCaller<IConsultRegistrationPart, ConsultRegistrationPart>(request);
        }

        /// <summary>
        /// Results become SearchHistoryItem objects; SupportsSearchInRegistrationAsync checks for
        /// the history data template.
        /// </summary>
        public IServiceCaller<IEnumerable<ISearchHistoryItem>> GetConsultReportSearchHistoryServiceCaller()
        {
            ConsultReportSearchHistoryServiceCallDefinition request = new ConsultReportSearchHistoryServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<ISearchHistoryItem, SearchHistoryItem>(request); 
        }

        /// <summary>
        /// Fetches the object behind a part reference for editing as a plain ObjectModel;
        /// SupportsEditReportRegistrationAsync checks for the ConsultRegistrationDraftTemplateV3
        /// template.
        /// </summary>
        public IServiceCaller<IObjectModel> GetObjectToEditServiceCaller(HiXObjectReference partId)
        {
            ObjectToEditServiceCallDefinition request = new ObjectToEditServiceCallDefinition(partId);
            return Factory.CreateObjectServiceCaller<IObjectModel, ObjectModel>(request);
        }

        /// <summary>
        /// The result is created as CareInstanceType, so a returned object with a void reference
        /// falls back to the "S" type.
        /// </summary>
        public IServiceCaller<IObjectModel> GetMyCareInstanceTypeServiceCaller()
        {
            GetMyCareInstanceTypeServiceCallDefinition request = new GetMyCareInstanceTypeServiceCallDefinition();
            return Factory.CreateObjectServiceCaller<IObjectModel, CareInstanceType>(request);
        }
        /// <summary>
        /// True when VersionChecker reports the newer primary care parts definition as available.
        /// </summary>
        public async Task<bool> SupportsPrimaryCareEpisodeFilter()
        {
            return await VersionChecker.IsAvailableAsync<GetPartsForPrimaryCareServiceCallDefinition>();
        }

        /// <summary>
        /// Each template check passes a single template name and casts the awaited result to bool.
        /// </summary>
        public async Task<bool> SupportsSearchInRegistrationAsync()
        {
            return (bool)await VersionChecker.DataTemplatesExistsAsync(new[] { "ConsultReportSearchHistoryDataTemplate" });
        }

        /// <summary>
        /// Checks for the primary care filter data template.
        /// </summary>
        public async Task<bool> SupportsPrimaryCareAsync()
        {
            return (bool)await VersionChecker.DataTemplatesExistsAsync(new[] { "ConsultReportPrimaryCareFilterDataTemplate" });
        }
        /// <summary>
        /// Checks for the V3 draft registration template, which editing depends on.
        /// </summary>
        public async Task<bool> SupportsEditReportRegistrationAsync()
        {
            return (bool)await VersionChecker.DataTemplatesExistsAsync(new[] { "ConsultRegistrationDraftTemplateV3" });
        }
    }
}
