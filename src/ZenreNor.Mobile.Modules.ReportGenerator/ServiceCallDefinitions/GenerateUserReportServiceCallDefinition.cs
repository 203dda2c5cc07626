/*
 * Builds a cacheable report-service call that asks for an overview of one environment variable,
 * chosen by the caller, under the fixed "MAPPING_ENVVAR" class. The template, view, post-value
 * filter and optional filter set also come from the constructor. The attribute ties the definition
 * to the GenerateOverviewForReferenceAsync operation. ISupportsCache.Inputs yields every
 * constructor value, so calls that differ in any argument get distinct cache keys. Unlike the
 * reference overview definition, this one extends the non-paged collection base. It returns the
 * service task directly instead of awaiting it.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IReportServiceAsync), nameof(IReportServiceAsync.GenerateOverviewForReferenceAsync))]
    internal class GenerateUserReportServiceCallDefinition : HasCollectionServiceCallDefinition<IReportServiceAsync>, ISupportsCache
    {
        private const ClientActionHelperLevel ActionLevel = ClientActionHelperLevel.ReferenceForPatient;

        private const string ClassId_EnvironmentVariable = "MAPPING_ENVVAR";

        private readonly Dictionary<string, PostValue> _filter;
        private readonly FilterSet _filterSet;
        private readonly string _environmentVariableId;
        private readonly string _dataTemplate;
        private readonly string _viewName;

        /// <summary>
        /// The chained constructor runs first and rejects a null variable id. This overload then
        /// also rejects a null filter dictionary, while filterSet may still be null.
        /// </summary>
        public GenerateUserReportServiceCallDefinition(string environmentVariableId, Dictionary<string, PostValue> filter, string dataTemplate, string viewName, FilterSet filterSet) : this(environmentVariableId, dataTemplate, viewName)
        {
            _filter = filter ?? throw new ArgumentNullException(nameof(filter));
            _filterSet = filterSet;
        }

        /// <summary>
        /// When only this constructor is used, _filter and _filterSet stay null. The service then
        /// receives a null post-value filter, and the query options keep their default filters.
        /// </summary>
        public GenerateUserReportServiceCallDefinition(string environmentVariableId, string dataTemplate, string viewName)
        {
            _environmentVariableId = environmentVariableId ?? throw new ArgumentNullException(nameof(environmentVariableId));
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ActionLevel;
        protected override string ResultClassId { get; }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, _dataTemplate, _viewName);
            // A null filter set leaves the filters from CreateQueryOptions in place.
            if (_filterSet != null)
            {
                queryOptions.FilterOptions = _filterSet;
            }

            // The fixed class id is paired with the id given at construction; for example, an id
            // "X" gives the reference ("MAPPING_ENVVAR", "X").
            HiXObjectReference environmentVariableReference = new HiXObjectReference(ClassId_EnvironmentVariable, _environmentVariableId);
            return GetService(context).GenerateOverviewForReferenceAsync(environmentVariableReference, null, _filter, queryOptions);
        }

        /// <summary>
        /// The variable id, template, view, filter set and post-value filter all feed the
        /// cache key.
        /// </summary>
        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            get
            {
                // All five values are yielded, including a null filter set or filter. Dropping one
                // would let calls that differ only in that value share a cache entry.
                yield return CacheInput.For("environmentVariableId", _environmentVariableId);
                yield return CacheInput.For("dataTemplate", _dataTemplate);
                yield return CacheInput.For("viewName", _viewName);
                yield return CacheInput.For("filterSet", _filterSet);
                yield return CacheInput.For("filter", _filter);
            }
        }
    }
}
