/*
 * View model for choosing admitted patients, driven by a single admittance filter object. The
 * constructor builds the filter, and initialization loads its stored data before turning it into
 * one root filter group for the UI. Filter changes are pushed into the filter, and applying
 * filters saves it and then reloads data. The data provider pages admittance periods through a
 * service caller built from that same filter.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.Admittance.Publics.Builders;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.ViewModels
{
    public class AdmittanceViewModel : PatientSelectionViewModel, ISupportsDataProvider
    {
        private readonly IAdmittanceFilterBuilder _admittanceFilterDataBuilder;
        private IAdmittanceFilter _admittanceFilterData;

        public AdmittanceViewModel(IAdmittanceFilterBuilder admittanceFilterDataBuilder)
        {
            _admittanceFilterDataBuilder = admittanceFilterDataBuilder;
            // Built here so the filter is never null by the time initialization or data retrieval
            // reach it.
            AdmittanceFilterData = admittanceFilterDataBuilder.Build();
        }

        public IAdmittanceFilter AdmittanceFilterData
        {
            get => _admittanceFilterData;
            private set
            {
                _admittanceFilterData = value;
                RaisePropertyChanged(nameof(AdmittanceFilterData));
            }
        }

        public IList<FilterGroup> FilterRootSource { get; set; }

        protected override async Task InitializeDataAsync()
        {
            // Loading finishes before the groups are built, so SetupFilterAsync works from the
            // loaded state.
            await AdmittanceFilterData.LoadFilterDataAsync().WithActivityIndicatorAsync(this);
            await SetupFilterAsync().WithActivityIndicatorAsync(this);
        }

        private async Task SetupFilterAsync()
        {
            // A fresh list and root group are made on every call, so a repeated setup replaces the
            // tree instead of appending to it.
            FilterRootSource = new List<FilterGroup>();
            var filterGroup = new FilterGroup(null, FilterType.Unknown);

            await AdmittanceFilterData.SetupFilterAsync(filterGroup);

            FilterRootSource.Add(filterGroup);
            // FilterRootSource has no notifying setter and List does not raise changes, so this
            // explicit notice is what updates bindings.
            RaisePropertyChanged(nameof(FilterRootSource));
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            await base.OnFilterChangedAsync(filter, filterExpressions);
            AdmittanceFilterData.ApplyFilter(filter);
        }

        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set).WithActivityIndicatorAsync(this);
            // Saving sits between the base apply and the reload, so the stored filter and the
            // query both use the updated values.
            await AdmittanceFilterData.SaveFilterDataAsync().WithActivityIndicatorAsync(this);
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model serves as its own and only data provider.
            yield return this;
        }

        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            var pager = RepositoryService.GetRepository<IAdmittancePeriodRepository>().
                ClinicalPatientsServiceCaller(AdmittanceFilterData).AsPager();
            SetCallingContext(pager);
            return DataProvider.CreateWithServiceCallerStatus(pager);
        }
    }
}
