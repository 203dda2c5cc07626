using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories
{
    /// <summary>
    /// Repository that can generate and handle reports from the server.
    /// </summary>
    public interface IReportRepository : IRepository
    {
        /// <summary>
        /// Generates an user report from certain data template given a certain filter which can contain the filter selection
        /// and a parameter object.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="environmentVariableId">The environment variable Id to resolve the report.</param>
        /// <param name="filter">The filter which serves as input for the report.</param>
        /// <param name="dataTemplate">The content template of the report.</param>
        /// <param name="viewName">The name of the view that should be available in the data TYPE.</param>
        /// <param name="filterSet">The filter set to aapply to the result values of the query.</param>
        /// <returns>A call representing the retrieving of the model objects.</returns>
        IServiceCaller<IEnumerable<TInterface>> GenerateUserReport<TInterface, TModel>(string environmentVariableId, Dictionary<string, PostValue> filter, string dataTemplate, string viewName, FilterSet filterSet = null)
             where TInterface : class, IObjectModel
             where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Generates an user report from certain data template given a certain filter which can contain the filter selection
        /// and a parameter object.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="environmentVariableId">The environment variable Id to resolve the report.</param>
        /// <param name="dataTemplate">The content template of the report.</param>
        /// <param name="viewName">The name of the view that should be available in the data TYPE.</param>
        /// <returns>A call representing the retrieving of the model objects.</returns>
        IServiceCaller<IEnumerable<TInterface>> GenerateUserReport<TInterface, TModel>(string environmentVariableId, string dataTemplate, string viewName)
             where TInterface : class, IObjectModel
             where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Generates a patient report from certain data template given a certain filter which can contain the filter
        /// selection and a parameter object.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="environmentVariableId">The environment variable Id to resolve the report.</param>
        /// <param name="filter">The filter which serves as input for the report.</param>
        /// <param name="dataTemplate">The content template of the report.</param>
        /// <param name="viewName">The name of the view that should be available in the data TYPE.</param>
        /// <param name="filterSet">The filter set to aapply to the result values of the query.</param>
        /// <returns>A call representing the retrieving of the model objects.</returns>
        IServiceCaller<IEnumerable<TInterface>> GeneratePatientReport<TInterface, TModel>(string environmentVariableId, Dictionary<string, PostValue> filter, string dataTemplate, string viewName, FilterSet filterSet = null)
             where TInterface : class, IObjectModel
             where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Generates a patient report from certain data template given a certain filter which can contain the filter
        /// selection and a parameter object.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="environmentVariableId">The environment variable Id to resolve the report.</param> 
        /// <param name="dataTemplate">The content template of the report.</param>
        /// <param name="viewName">The name of the view that should be available in the data TYPE.</param>
        /// <returns>A call representing the retrieving of the model objects.</returns>
        IServiceCaller<IEnumerable<TInterface>> GeneratePatientReport<TInterface, TModel>(string environmentVariableId, string dataTemplate, string viewName)
            where TInterface : class, IObjectModel
            where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Gets a report object by the report name.
        /// </summary>
        /// <param name="reportId">The report id used tot find an exact report on the server.</param>
        /// <param name="executionType">The report execution type.</param>
        /// <returns>A call representing the retrieving of a report object.</returns>
        IServiceCaller<IReport> GetReportByExecutionType(string reportId, ReportExecutionType executionType);

        /// <summary>
        /// Gets the available reports from cache or server by execution type.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="isPatientSelection">Determine if the reports needed are patient selection reports or not.</param>
        /// <returns>A call representing the available reports by the execution type and patient selection type.</returns>
        IServiceCaller<IEnumerable<TInterface>> GetReportsFromWorkContext<TInterface, TModel>(bool isPatientSelection)
            where TInterface : class, IObjectModel
            where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Gets the reports from patient context by the execution type and patient selection.
        /// It is mandatory to validate if a patient context is present to use a patient selection report.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="executionType">The report execution type to gather the list of applicable reports.</param>
        /// <param name="needsAllReports">Indicates whether or not we need all reports for the selecttion. True will gather all retrievable reports.
        /// If set to false then we will Reset the report list in the mobile metadata.</param>
        /// <returns>A call representing a list of reports fetched from the context and the report metadata module.</returns>
        IServiceCaller<IEnumerable<TInterface>> GetReportsFromWorkContextByExecutionType<TInterface, TModel>(ReportExecutionType executionType, bool needsAllReports = false)
             where TInterface : class, IObjectModel
             where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Gets report results for the specified type of report.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="report">The report used to retrieve the results.</param>
        /// <param name="parameterObject">A parameter object containing value to give to the report.</param>
        /// <param name="filterValues">Filter values used to filter the result of the report.</param>
        /// <returns>A call representing a list of objects reported in the report result.</returns>
        IServiceCaller<IEnumerable<TInterface>> GetReportResults<TInterface, TModel>(IReport report, ObjectModel parameterObject, Dictionary<string, PostValue> filterValues)
            where TInterface : class, IObjectModel
            where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Gets the patient selection report results.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="report">The report used to retrieve the results.</param>
        /// <param name="parameterObject">A parameter object containing value to give to the report.</param>
        /// <param name="filterValues">Filter values used to filter the result of the report.</param>
        /// <returns>A call representing a list of patients reported in the report result.</returns>
        IServiceCaller<IEnumerable<TInterface>> GetPatientSelectionReportResults<TInterface, TModel>(IReport report, ObjectModel parameterObject, Dictionary<string, PostValue> filterValues)
            where TInterface : class, IObjectModel
            where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Gets the results of a patient lowered report based on the specified patient.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="report">The report used to retrieve the results.</param>
        /// <param name="patient">The patient to retrieve results for.</param>
        /// <param name="filterValues">Filter values used to filter the result of the report.</param>
        /// <returns>A call representing a list of objects that were available in result of the report based on the patient.</returns>
        IServiceCaller<IEnumerable<TInterface>> GetPatientOrientedReportResults<TInterface, TModel>(IReport report, HiXObjectReference patient, Dictionary<string, PostValue> filterValues)
             where TInterface : class, IObjectModel
             where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Retrieves the values of an input lookup dialog box from the report.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="report">The report to use.</param>
        /// <param name="inputValue">The user report value.</param>
        /// <param name="executionType">The report execution type.</param>
        /// <returns>A call representing the available values for the input lookup box.</returns>
        IServiceCaller<IEnumerable<TInterface>> GetInputValueLookup<TInterface, TModel>(IReport report, IUserReportValue inputValue, ReportExecutionType executionType)
            where TInterface : class, IObjectModel
            where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Retrieves the values of an input lookup dialog box from the report.
        /// </summary>
        /// <typeparam name="TInterface">The interface type of the report content.</typeparam>
        /// <typeparam name="TModel">The model type of the report content.</typeparam>
        /// <param name="report">The report to use.</param>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="inputValue">The user report value.</param>
        /// <param name="executionType">The report execution type.</param>
        /// <returns>A call representing the available values for the input lookup box.</returns>
        IServiceCaller<IEnumerable<TInterface>> GetInputValueLookup<TInterface, TModel>(IReport report, HiXObjectReference parameter, IUserReportValue inputValue, ReportExecutionType executionType)
            where TInterface : class, IObjectModel
            where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Gets the result fields out of a report and the execution type.
        /// </summary>
        /// <param name="report">The report used.</param>
        /// <param name="executionType">The report execution type.</param>
        /// <returns>A dictionary as call with all the result field types as the keys and the model view name as values.</returns>
        IServiceCaller<Dictionary<string, string>> GetReportResultFields(IReport report, ReportExecutionType executionType);

        /// <summary>
        /// Retrieve report for the corresponding report reference.
        /// </summary>
        /// <param name="reportId">The identifier of the desired report.</param>
        /// <returns>A call representing the retrieving of the model objects.</returns>
        IServiceCaller<IReport> GetReport(HiXObjectReference reportId);
    }
}
