/*
 * Builds service callers for nursing reports, problem registrations, grouped reports, indicator
 * scores and predefined texts. Each method constructs a service call definition from its arguments
 * and hands it to Factory, naming the interface and concrete type the results are built as, or a
 * converter such as ObjectModel.For. Where two definitions exist for one call, the newer one is
 * passed first and the older one second to Versioner.For, and the factory receives the combined
 * result. The async methods only ask VersionChecker whether a definition type is available, so
 * callers can check before offering add, update or search.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Factories;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Publics;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Publics.Services;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports.Legacy;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.Mobile.Modules.PredefinedText.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Nursing.Repositories
{
    public class NursingReportRepository : Repository, INursingReportRepository
    {
        private static NursingReportRepository _instance;

        public static NursingReportRepository Instance
        {
            get
            {
                // Resolved lazily from the default service locator on first use and cached in a
                // static field; the cast requires the registered INursingReportRepository to be
                // this class.
                return _instance ?? (_instance = (NursingReportRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<INursingReportRepository>());
            }
        }
        
        public IServiceCaller<IEnumerable<INursingView>> GetMyNursingProblemViewsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<INursingView, NursingView>(new MyNursingProblemViewsServiceCallDefinition());
        }
        
        public IServiceCaller<IEnumerable<INursingProblemRegistrationCategory>> GetNursingProblemRegistrationsCategoriesForCareInstanceTypeServiceCaller(HiXObjectReference desiredViewId, HiXObjectReference careInstanceTypeId = null)
        {
            // Unlike the method below, this caller uses only the care-instance-type definition,
            // with no older definition paired through Versioner.
            return Factory.CreateCollectionServiceCaller<INursingProblemRegistrationCategory, NursingProblemRegistrationCategory>(new NursingProblemRegistrationsCategoriesForCareInstanceTypeServiceCallDefinition(desiredViewId, careInstanceTypeId));
        }
        
        public IServiceCaller<IEnumerable<INursingProblemRegistrationCategory>> GetNursingProblemRegistrationCategoriesServiceCaller(HiXObjectReference desiredViewId, HiXObjectReference careInstanceTypeId = null)
        {
            // Both definitions take desiredViewId, but only the care-instance-type definition gets
            // careInstanceTypeId, so the plain one does not receive it.
            NursingProblemRegistrationsCategoriesForCareInstanceTypeServiceCallDefinition serviceCallDefinitionForCareInstanceType = new NursingProblemRegistrationsCategoriesForCareInstanceTypeServiceCallDefinition(desiredViewId, careInstanceTypeId);
            NursingProblemRegistrationCategoriesServiceCallDefinition serviceCallDefinition = new NursingProblemRegistrationCategoriesServiceCallDefinition(desiredViewId);
            return Factory.CreateCollectionServiceCaller<INursingProblemRegistrationCategory, NursingProblemRegistrationCategory>(
                Versioner.For<INursingServiceAsync, ExchangeCollection>(serviceCallDefinitionForCareInstanceType, serviceCallDefinition));
        }

        public IServiceCaller<IEnumerable<Report>> GetNursingReportServiceCaller(DateTime startDateTime, DateTime endDateTime, HiXObjectReference desiredViewId, FilterSet filter = null)
        {
            NursingReportServiceCallDefinition serviceCallDefinition = new NursingReportServiceCallDefinition(startDateTime, endDateTime, desiredViewId, filter: filter);
            // The filter goes to both the structured and the older definition by name, so either
            // definition carries the same filter.
            NursingReportWithStructuredServiceCallDefinition serviceCallDefinitionNew = new NursingReportWithStructuredServiceCallDefinition(startDateTime, endDateTime, desiredViewId, filter: filter);

            return Factory.CreateCollectionServiceCaller<Report>(
                Versioner.For<INursingServiceAsync, ExchangeCollection>(serviceCallDefinitionNew, serviceCallDefinition));
        }

        public IServiceCaller<IEnumerable<GroupedNursingReport>> GetGroupedNursingReportsServiceCaller(
            DateTime startDateTime, 
            DateTime endDateTime, 
            HiXObjectReference careInstanceType = null, 
            string searchTerm = null)
        {
            // careInstanceType and searchTerm pass through as given, so callers may leave either
            // as null.
            return Factory.CreateCollectionServiceCaller<GroupedNursingReport>(new GetGroupedNursingReportsServiceCallDefinition(startDateTime, endDateTime, careInstanceType, searchTerm));
        }

        public IServiceCaller<IEnumerable<GroupedNursingReport>> GetGroupedNursingReportsServiceCallerForProblemRegistration(IProblemRegistration problemRegistration, DateTime startDateTime, DateTime endDateTime)
        {
            // problemRegistration must not be null, since its ObjectId is read here; the dates
            // pass through unchanged.
            return Factory.CreateCollectionServiceCaller<GroupedNursingReport>(new GetGroupedNursingReportsForProblemRegistrationServiceCallDefinition(startDateTime, endDateTime, problemRegistration.ObjectId));
        }

        public IServiceCaller<IEnumerable<GroupedNursingReport>> GetGroupedNursingReportsServiceCallerForShift(
            DateTime shiftDateTime, 
            HiXObjectReference careInstanceTypeId)
        {
            return Factory.CreateCollectionServiceCaller<GroupedNursingReport>(new GetGroupedNursingReportsForShiftServiceCallDefinition(shiftDateTime, careInstanceTypeId));
        }

        public IServiceCaller<IndicatorScore> GetAddIndicatorScoreServiceCaller(DateTime dateTime,
            HiXObjectReference outcomeRegistrationId = null,
            HiXObjectReference measurementId = null)
        {
            // Both ids are optional and default to null; the result is a single IndicatorScore,
            // not a collection.
            return Factory.CreateObjectServiceCaller<IndicatorScore>(new AddIndicatorScoreServiceCallDefinition(dateTime, outcomeRegistrationId, measurementId));
        }

        public IServiceCaller<IEnumerable<Report>> GetNursingReportServiceCallerForProblemRegistration(IProblemRegistration problemRegistration, DateTime startDateTime, DateTime endDateTime, HiXObjectReference desiredViewId)
        {
            NursingReportServiceCallDefinition serviceCallDefinition = new NursingReportServiceCallDefinition(startDateTime, endDateTime, desiredViewId, problemRegistration.ObjectId);
            // The structured definition takes the view and the problem registration id by name as
            // desiredViewIds and nursingDiagnosisId, while the older one takes the id as its
            // fourth positional argument; both get the same problem registration.
            NursingReportWithStructuredServiceCallDefinition serviceCallDefinitionNew= new NursingReportWithStructuredServiceCallDefinition(startDateTime, endDateTime, desiredViewIds: desiredViewId, nursingDiagnosisId: problemRegistration.ObjectId);

            return Factory.CreateCollectionServiceCaller<Report>(
                Versioner.For<INursingServiceAsync, ExchangeCollection>(serviceCallDefinitionNew, serviceCallDefinition));
        }

        public IServiceCaller<IEnumerable<Report>> GetNursingReportForSearchTermServiceCaller(DateTime startDateTime, DateTime endDateTime, HiXObjectReference desiredViewId, string searchTerm, FilterSet filter = null)
        {
            // Only one definition exists for search, so no Versioner is involved; the filter is
            // optional and defaults to null.
            return Factory.CreateCollectionServiceCaller<Report>(new SearchInNursingReportServiceCallDefinition(startDateTime, endDateTime, desiredViewId, searchTerm, filter));
        }

        public IServiceCaller<IEnumerable<ISearchHistoryItem>> GetNursingReportSearchHistoryServiceCaller()
        {
            NursingReportSearchHistoryServiceCallDefinition serviceCallDefinition = new NursingReportSearchHistoryServiceCallDefinition();
            // Results are built as SearchHistoryItem and exposed through ISearchHistoryItem.
            return Factory.CreateCollectionServiceCaller<ISearchHistoryItem, SearchHistoryItem>(serviceCallDefinition);
        }

        public IServiceCaller<IReport> GetAddNursingReportServiceCaller(HiXObjectReference problemRegistrationId, DateTime dateTime, string text)
        {
            // The created report is built as Report but returned through IReport, unlike the
            // update caller, which returns Report itself.
            return Factory.CreateObjectServiceCaller<IReport, Report>(new AddNursingReportServiceCallDefinition(problemRegistrationId, dateTime, text));
        }

        public IServiceCaller<bool> GetCanAddNursingReportServiceCaller(HiXObjectReference problemRegistrationId)
        {
            return Factory.CreateServiceCaller(new CanAddNursingReportServiceCallDefinition(problemRegistrationId));
        }

        public async Task<bool> IsReportEnabledAsync()
        {
            // True when VersionChecker reports the add definition as available; it pairs with
            // GetAddNursingReportServiceCaller.
            return await VersionChecker.IsAvailableAsync<AddNursingReportServiceCallDefinition>();
        }

        public IServiceCaller<Report> GetUpdateNursingReportServiceCaller(HiXObjectReference reportId, DateTime dateTime, string text)
        {
            return Factory.CreateObjectServiceCaller<Report>(new UpdateNursingReportServiceCallDefinition(reportId, dateTime, text));
        }

        public async Task<bool> CanUpdateReportAsync()
        {
            // Same check for the update definition used by GetUpdateNursingReportServiceCaller.
            return await VersionChecker.IsAvailableAsync<UpdateNursingReportServiceCallDefinition>();
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetPredefinedTextExecutorsForReportServiceCallDefinition(HiXObjectReference problemRegistrationId)
        {
            // Each returned item is wrapped by ObjectModel.For, so results come back as generic
            // object models instead of a fixed concrete type.
            return Factory.CreateCollectionServiceCaller<IObjectModel>(new GetPredefinedTextExecutorsForReportServiceCallDefinition(problemRegistrationId), obj => ObjectModel.For(obj));
        }

        public IServiceCaller<IEnumerable<ProblemRegistration>> GetProblemRegistrationsForPatientServiceCaller(HiXObjectReference nuringViewId, HiXObjectReference careInstanceTypeId)
        {
            // nuringViewId is passed as the view and careInstanceTypeId as the care instance type;
            // results are built directly as ProblemRegistration.
            return Factory.CreateCollectionServiceCaller<ProblemRegistration>(new GetProblemRegistrationsForPatientServiceCallDefinition(nuringViewId, careInstanceTypeId));
        }

        public IServiceCaller<string> GetExecutePredefinedTextForReportServiceCaller(HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId, HiXObjectReference problemRegistrationId)
        {
            // The result is a single string, and all three ids go into one definition.
            return Factory.CreateServiceCaller(new ExecutePredefinedTextForReportServiceCallDefinition(predefinedTextId, dictionaryLinkId, problemRegistrationId));
        }

        public async Task<bool> SupportsSearchInReportAsync()
        {
            // Same check for the search definition used by
            // GetNursingReportForSearchTermServiceCaller.
            return await VersionChecker.IsAvailableAsync<SearchInNursingReportServiceCallDefinition>();
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetNursingCareInstanceTypesFilterServiceCaller()
        {
            // Results are built as plain ObjectModel instances behind IObjectModel.
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(new GetNursingCareInstanceTypesFilterServiceCallDefinition());
        }

        public IServiceCaller<bool> HasCareInstanceTypeFilteringEnabledServiceCaller()
        {
            // Returns a scalar caller whose bool result type is inferred from the definition
            // passed in.
            return Factory.CreateServiceCaller(new HasCareInstanceTypeFilteringEnabledServiceCallDefinition());
        }

        public IServiceCaller<DateTime> GetDateTimeForLastReportServiceCaller()
        {
            return Factory.CreateServiceCaller(new GetDateTimeForLastReportServiceCallDefinition());
        }
    }
}
