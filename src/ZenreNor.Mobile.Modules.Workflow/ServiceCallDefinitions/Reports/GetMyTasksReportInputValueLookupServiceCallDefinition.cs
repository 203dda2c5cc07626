/*
 * Builds a paged lookup request that returns the values that can be chosen for one input of a
 * tasks report. The report, the parameter reference and the input value are captured at
 * construction. On execution the input's class id selects both the result class and the lookup
 * view, and the service receives the report id, the parameter reference and the input's name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Reports
{
    /// <summary>
    /// This servicecall definition is used to retrieve the lookup values for Mytasks report.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetMyTasksReportInputValueLookupAsync))]
    internal class GetMyTasksReportInputValueLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>
    {
        private readonly IReport _report;
        private readonly HiXObjectReference _parameterObjectId;
        private readonly IUserReportValue _inputValue;

        /// <summary>
        /// Read from the input value on every access, so a null input value makes this property
        /// throw a NullReferenceException.
        /// </summary>
        protected override string ResultClassId => _inputValue.ClassId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HasLimited;
        
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
            => ServiceCallDefinitionDataAccessMode.Read;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="report">the report</param>
        public GetMyTasksReportInputValueLookupServiceCallDefinition(IReport report, HiXObjectReference parameterObjectId, IUserReportValue inputValue)
        {
            _report = report;
            _parameterObjectId = parameterObjectId;
            _inputValue = inputValue;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view name is built from the class id: for an input whose ClassId is X, the view
            // is Lookup/X.
            var queryOptions = CreateQueryOptions(context, viewName: $@"Lookup/{_inputValue.ClassId}");
            var service = GetService(context);
            // A new empty dictionary is passed for the post values, so no entered values are sent
            // with the request.
            return await service.GetMyTasksReportInputValueLookupAsync(_report.ObjectId, _parameterObjectId, _inputValue.Name, new Dictionary<string, PostValue>(),
                queryOptions);
        }
    }
}
