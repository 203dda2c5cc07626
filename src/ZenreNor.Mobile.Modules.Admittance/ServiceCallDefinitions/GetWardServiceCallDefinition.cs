/*
 * Requests the user's admission departments from the admittance service, restricted to active
 * wards and, when given, to a list of ward codes. ExecuteCallAsync builds query options from a
 * fixed data template and a view path under the application view folder. It attaches an AND filter
 * that always contains the active check and may also contain an OR group of code matches.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    internal class GetWardServiceCallDefinition : HasCollectionServiceCallDefinition<IAdmittanceServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Frontend;
        
        protected override string ResultClassId => "OPNAME_AFDELING";
        
        /// <summary>
        /// A null or empty list means no code restriction; a non-empty list limits results to those
        /// codes.
        /// </summary>
        private readonly List<string> _globalWardsFilter;
        private const string DataTemplate = "AdmittanceWardDataTemplate";
        /// <summary>
        /// Composed once per type from ApplicationInfo.ApplicationViewFolder followed by
        /// "WardSelection".
        /// </summary>
        private static readonly string WardView = $"{ApplicationInfo.ApplicationViewFolder}WardSelection";

        public GetWardServiceCallDefinition(List<string> globalWardsFilter = null)
        {
            _globalWardsFilter = globalWardsFilter;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, DataTemplate, WardView);
            // With codes ["A", "B"] the resulting filter is isActief == true AND (Code == "A" OR
            // Code == "B").
            var filterSet = new FilterSet(FilterType.And);
            
            filterSet.Filters.Add(new FilterExpression("isActief", FilterOperator.Equal, new FilterBooleanValue(true)));
            // Null and empty lists both skip the code group, leaving only the active-ward
            // condition.
            if (_globalWardsFilter != null && _globalWardsFilter.Count > 0 )
            {
                var wardSet = new FilterSet(FilterType.Or);
                foreach (var wardCode in _globalWardsFilter)
                {
                    wardSet.Filters.Add(new FilterExpression("Code", FilterOperator.Equal, new FilterStringValue(wardCode)));
                }
                filterSet.Filters.Add(wardSet);
            }
            
            // Replaces any FilterOptions value the query options already held with the combined
            // set.
            queryOptions.FilterOptions = filterSet;
            return await GetService(context).GetMyAdmissionDepartmentsAsync(queryOptions);
        }
    }
}
