/*
 * Describes one service request that fetches registrations for a set of functional types. The
 * constructor stores the filters, turning a missing fromDate into a fixed empty-date value. Inputs
 * exposes every stored argument for caching. ExecuteCallAsync turns the template, view, filter and
 * sort settings into query options and passes them with the remaining arguments to the service.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.PlatformServices.DCR.Contracts;
using static ZenreNor.PlatformServices.Shared.SharedConstants;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), "GetRegistrationsForFunctionalTypesAsync")]
    internal class GetRegistrationsForFunctionalTypesServiceCallDefinitition : HasCollectionServiceCallDefinition<IDcrRegistrationServiceAsync>, ISupportsCache
    {
        private readonly string _dataTemplate;
        private readonly string _view;
        private readonly HiXCollectionReference _functionalTypeIds;
        private readonly DateTime _fromDate;
        private readonly bool _activeOnly;
        private readonly FilterSet _filterSet;
        private readonly IEnumerable<SortOption> _sortOptions;

        /// <summary>
        /// Result objects are reported under this fixed class id.
        /// </summary>
        protected override string ResultClassId => "DOSSIER_EPDDIAG";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.DataAsync;

        public GetRegistrationsForFunctionalTypesServiceCallDefinitition(HiXCollectionReference functionalTypeIds, bool activeOnly = true,
            DateTime? fromDate = null, string dataTemplate = null, string view = null, IEnumerable<SortOption> sortOptions = null, FilterSet filterSet = null)
        {
            _functionalTypeIds = functionalTypeIds;
            _activeOnly = activeOnly;
            // A null fromDate becomes CSDateTime.CSEMPTYDT. A null argument and an explicit empty
            // date therefore produce the same request and the same cache inputs.
            _fromDate = fromDate ?? CSDateTime.CSEMPTYDT;
            _dataTemplate = dataTemplate;
            _view = view;
            _sortOptions = sortOptions;
            _filterSet = filterSet;
        }

        /// <summary>
        /// Lists each constructor argument by name, so any argument that changes the request also
        /// changes these inputs. A new field has to be added here as well.
        /// </summary>
        public IEnumerable<CacheInput> Inputs
        {
            get
            {
                yield return CacheInput.For("functionalTypeIds", _functionalTypeIds);
                yield return CacheInput.For("activeOnly", _activeOnly);
                yield return CacheInput.For("fromDate", _fromDate);
                yield return CacheInput.For("dataTemplate", _dataTemplate);
                yield return CacheInput.For("view", _view);
                yield return CacheInput.For("sortOptions", _sortOptions);
                yield return CacheInput.For("filterSet", _filterSet);
            }
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryoptions = CreateQueryOptions(context, _dataTemplate, _view,
                ServiceDataOptions.IgnoreHasCulturisation);
            // A null filter set leaves whatever filter options CreateQueryOptions produced.
            if (_filterSet != null)
            {
                queryoptions.FilterOptions = _filterSet;
            }

            // An empty sort list is treated like null. Only a non-empty list replaces the sort
            // options with a fresh collection holding exactly the given entries.
            if (_sortOptions != null && _sortOptions.Any())
            {
                queryoptions.SortOptions = new SortOptionItems();
                queryoptions.SortOptions.AddRange(_sortOptions);
            }

            // The service takes fromDate before activeOnly, the reverse of the constructor's
            // order.
            return await GetService(context)
                .GetRegistrationsForFunctionalTypesAsync(_functionalTypeIds, _fromDate, _activeOnly, queryoptions);
        }
    }
}
