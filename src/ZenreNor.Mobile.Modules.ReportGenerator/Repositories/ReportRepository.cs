/*
 * Builds service callers for report generation, report lookup, report results and input-value
 * lookups. Each method only constructs a service call definition from its arguments and hands it
 * to the inherited Factory. What comes back is a caller for one of three things: a collection of
 * TInterface mapped through TModel, a single report, or a string dictionary. No method here runs
 * the call; the caller of the repository runs the returned object, the way NavigationHelper uses
 * ExecuteAsync on a repository caller. Every member implements IReportRepository explicitly, so it
 * is reachable only through that interface.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Repositories
{
    /// <summary>
    /// Declares no instance fields. Each call creates a fresh definition, so callers returned by
    /// separate calls share no definition object.
    /// </summary>
    internal sealed class ReportRepository : Repository, IReportRepository
    {
        /// <summary>
        /// The same class id string as the Model attribute on Report.
        /// </summary>
        public static string ReportGeneratorClassId = "OVZGEN_OVZGEN";
        
        /// <summary>
        /// Filtered user report: the post values and the FilterSet travel with the environment
        /// variable id, data template and view name. The three-argument overload below builds the
        /// same definition type without them.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GenerateUserReport<TInterface, TModel>(string environmentVariableId,
                                                                                                        Dictionary<string, PostValue> filter, string dataTemplate,
                                                                                                        string viewName, FilterSet filterSet)
        {
            GenerateUserReportServiceCallDefinition serviceCallDefinition = new GenerateUserReportServiceCallDefinition(environmentVariableId,
                                                                                                                        filter,
                                                                                                                        dataTemplate,
                                                                                                                        viewName,
                                                                                                                        filterSet);
            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Unfiltered counterpart of the overload above. It passes only the environment variable
        /// id, data template and view name.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GenerateUserReport<TInterface, TModel>(string environmentVariableId,
                                                                                                        string dataTemplate, string viewName)
        {
            GenerateUserReportServiceCallDefinition serviceCallDefinition = new GenerateUserReportServiceCallDefinition(environmentVariableId,
                                                                                                                        dataTemplate,
                                                                                                                        viewName);
            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Same argument list as the filtered user report, but wrapped in
        /// GeneratePatientReportServiceCallDefinition.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GeneratePatientReport<TInterface, TModel>(string environmentVariableId,
                                                                                                           Dictionary<string, PostValue> filter,
                                                                                                           string dataTemplate, string viewName,
                                                                                                           FilterSet filterSet)
        {
            GeneratePatientReportServiceCallDefinition serviceCallDefinition = new GeneratePatientReportServiceCallDefinition(environmentVariableId,
                                                                                                                              filter,
                                                                                                                              dataTemplate,
                                                                                                                              viewName,
                                                                                                                              filterSet);
            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Unfiltered counterpart of the patient report overload above.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GeneratePatientReport<TInterface, TModel>(string environmentVariableId,
                                                                                                           string dataTemplate, string viewName)
        {
            GeneratePatientReportServiceCallDefinition serviceCallDefinition = new GeneratePatientReportServiceCallDefinition(environmentVariableId,
                                                                                                                              dataTemplate,
                                                                                                                              viewName);
            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Yields a single report rather than a collection. CreateObjectServiceCaller maps the
        /// response to the concrete Models.Report, exposed as IReport, so that model's typed
        /// accessors apply to the result.
        /// </summary>
        IServiceCaller<IReport> IReportRepository.GetReportByExecutionType(string reportId, ReportExecutionType executionType)
        {
            GetReportByExecutionTypeServiceCallDefinition serviceCallDefinition = 
                new GetReportByExecutionTypeServiceCallDefinition(reportId, executionType);
            return Factory.CreateObjectServiceCaller<IReport, Models.Report>(serviceCallDefinition);
        }

        /// <summary>
        /// The flag is passed unchanged to the definition. No other argument narrows the request.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GetReportsFromWorkContext<TInterface, TModel>(bool isPatientSelection)
        {
            GetReportsFromWorkContextServiceCallDefinition serviceCallDefinition = new GetReportsFromWorkContextServiceCallDefinition(isPatientSelection);
            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GetReportsFromWorkContextByExecutionType<TInterface, TModel>(
            ReportExecutionType executionType, bool needsAllReports = false) 
        {
            // Paging stays on unless needsAllReports is true, which turns it off. Calls arrive
            // through the interface, so the default for needsAllReports declared on
            // IReportRepository applies, not the one written here.
            GetReportsFromWorkContextByExecutionTypeServiceCallDefinition serviceCallDefinition = new GetReportsFromWorkContextByExecutionTypeServiceCallDefinition(executionType)
            {
                IsPagingEnabled = !needsAllReports
            };
            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }
        
        /// <summary>
        /// Results of a report driven by a parameter object. filterValues may be null and is passed
        /// on unchanged.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GetReportResults<TInterface, TModel>(IReport report, 
                                                                                                      ObjectModel parameterObject, 
                                                                                                      Dictionary<string, PostValue>? filterValues)
        {
            GetReportResultsServiceCallDefinition serviceCallDefinition = 
                new GetReportResultsServiceCallDefinition(report, parameterObject, filterValues);

            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Takes the same inputs as GetReportResults but wraps them in the patient-selection
        /// definition, so the two differ only in definition type.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GetPatientSelectionReportResults<TInterface, TModel>(IReport report,
                                                                                                                       ObjectModel parameterObject,
                                                                                                                       Dictionary<string, PostValue>? filterValues) 
        {
            GetPatientSelectionReportResultsServiceCallDefinition serviceCallDefinition = 
                new GetPatientSelectionReportResultsServiceCallDefinition(report, parameterObject, filterValues);

            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Takes a patient reference in place of a parameter object; filterValues may again be
        /// null.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GetPatientOrientedReportResults<TInterface, TModel>(IReport report,
                                                                                                                      HiXObjectReference patient,
                                                                                                                      Dictionary<string, PostValue>? filterValues) 
        {
            GetPatientOrientedReportResultsServiceCallDefinition serviceCallDefinition = 
                new GetPatientOrientedReportResultsServiceCallDefinition(report, patient, filterValues);

            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Lookup values for one input definition, with no parameter reference. The overload below
        /// adds one, using the same definition type.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GetInputValueLookup<TInterface, TModel>(IReport report, IUserReportValue inputValue,
                                                                                                         ReportExecutionType executionType) 
        {
            GetInputValueLookupServiceCallDefinition serviceCallDefinition = new GetInputValueLookupServiceCallDefinition(report,
                                                                                                                           inputValue,
                                                                                                                           executionType);

            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }

        /// <summary>
        /// The extra HiXObjectReference parameter is placed before the input definition when the
        /// definition is constructed.
        /// </summary>
        IServiceCaller<IEnumerable<TInterface>> IReportRepository.GetInputValueLookup<TInterface, TModel>(IReport report,
                                                                                                         HiXObjectReference parameter,
                                                                                                         IUserReportValue inputValue,
                                                                                                         ReportExecutionType executionType) 
        {
            GetInputValueLookupServiceCallDefinition serviceCallDefinition = new GetInputValueLookupServiceCallDefinition(report,
                                                                                                                           parameter,
                                                                                                                           inputValue,
                                                                                                                           executionType);

            return Factory.CreateCollectionServiceCaller<TInterface, TModel>(serviceCallDefinition);
        }
        
        /// <summary>
        /// Returns a plain string dictionary rather than models, so it uses CreateServiceCaller
        /// with no interface-to-model mapping.
        /// </summary>
        IServiceCaller<Dictionary<string, string>> IReportRepository.GetReportResultFields(IReport report, ReportExecutionType executionType)
        {
            GetReportResultFieldsServiceCallDefinition serviceCallDefinition = new GetReportResultFieldsServiceCallDefinition(report, executionType);
            return Factory.CreateServiceCaller(serviceCallDefinition);
        }

        /// <summary>
        /// Fetches a report by reference. Like GetReportByExecutionType it maps to Models.Report,
        /// but it takes no execution type.
        /// </summary>
        IServiceCaller<IReport> IReportRepository.GetReport(HiXObjectReference reportId)
        {
            GetReportServiceCallDefinition serviceCallDefinition = new GetReportServiceCallDefinition(reportId);
            return Factory.CreateObjectServiceCaller<IReport, Models.Report>(serviceCallDefinition);
        }
    }
}
