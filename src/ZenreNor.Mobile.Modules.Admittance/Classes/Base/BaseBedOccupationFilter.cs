/*
 * Holds the ward location and show-planned filter state shared by bed occupation screens, backed
 * by two filter options that exist only after AddFilters has run, so the WardLocation, ShowPlanned
 * and WardLocations setters and the WardLocations getter need that step first. The constructor
 * registers listeners so that applying a filter with id "WardLocation" or "ShowPlanned" writes its
 * selected object back into the matching option. The interface InitializeAsync runs once: it
 * builds the filter group, which creates the options, and then loads the ward locations from the
 * repository into the ward option. CanSetInitialFilterValue and SetInitialFilterValue then choose
 * a starting ward at most once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Classes.Base
{
    /// <summary>
    /// Base Object class for Bed occupation filters
    /// </summary>
    public abstract class BaseBedOccupationFilter : Notifier, IBedOccupationFilter
    {
        /// <summary>
        /// Starts as an empty list so FilterGroups is not null before InitializeAsync replaces it.
        /// </summary>
        private IEnumerable<FilterGroup> _filterGroups = new List<FilterGroup>();

        /// <summary>
        /// Both option fields are assigned in AddFilters and stay null until then.
        /// </summary>
        private BooleanFilterOption _showPlannedFilter;
        private ObjectFilterOption _wardLocationFilter;

        /// <summary>
        /// Gets the ward location repository.
        /// </summary>
        protected IWardLocationRepository WardLocationRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IWardLocationRepository>();

        /// <summary>
        /// Gets the resource service.
        /// </summary>
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Gets the messaging service.
        /// </summary>
        protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        /// <inheritdoc />
        public string[] WardLocationDisplayFields => new[]
        {
            "[ShortDescription]",
            "[Description]",
            null  // The third is the secondary value which is not being used.
        };

        /// <summary>
        /// Set as soon as the first call has started the work, so a second call returns a completed
        /// task even while the first is still loading.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Cleared by SetInitialFilterValue, so the initial ward is chosen at most once per
        /// instance.
        /// </summary>
        private bool _canSetInitialFilterValue = true;

        /// <inheritdoc />
        public ILocation WardLocation
        {
            // Yields null before AddFilters has run, and also when the selected object is not an
            // ILocation.
            get => (_wardLocationFilter?.SelectedObject as ILocation);
            // Unlike the getter, this has no null guard and needs _wardLocationFilter to exist.
            set => _wardLocationFilter.SelectedObject = value;
        }

        /// <inheritdoc />
        public bool ShowPlanned
        {
            // Falls back to false when the option is missing or its selected object is not a bool.
            get => (_showPlannedFilter?.SelectedObject as bool?) ?? false;
            set => _showPlannedFilter.SelectedObject = value;
        }

        /// <inheritdoc />
        public FilterListenerRegistry FilterListenerRegistry { get; }

        public IEnumerable<FilterGroup> FilterGroups
        {
            get => _filterGroups;
            private set
            {
                _filterGroups = value;
                // Raised on every assignment, even when the same groups are set again.
                RaisePropertyChanged(nameof (FilterGroups));
            }
        }
        
        public IEnumerable<ILocation> WardLocations
        {
            // Yields null when the items source is not an IEnumerable of ILocation, for example
            // before the locations are loaded.
            get => (_wardLocationFilter.ItemsSource as IEnumerable<ILocation>);
            protected set
            {
                _wardLocationFilter.ItemsSource = value;
            }
        }

        protected BaseBedOccupationFilter()
        {
            FilterListenerRegistry = new FilterListenerRegistry();

            // The ids match the option ids created in AddFilters, so ApplyFilterAsync routes those
            // filters here; a value of the wrong type arrives as null for the ward and as false
            // for ShowPlanned.
            FilterListenerRegistry.RegisterFilterListener<ILocation>("WardLocation", obj => UpdateWardLocation(obj));
            FilterListenerRegistry.RegisterFilterListener<bool>("ShowPlanned", obj => UpdateShowPlanned(obj));
        }

        /// <summary>
        /// Force an update to WardLocation filter.
        /// </summary>
        /// <param name="newValue"></param>
        protected virtual void UpdateWardLocation(ILocation newValue)
        {
            // Writes only when the value differs, so reapplying the current selection leaves the
            // option untouched.
            if (!Equals(WardLocation, newValue))
                WardLocation = newValue;
        }

        /// <summary>
        /// Force an update to ShowPlanned filter.
        /// </summary>
        /// <param name="newValue"></param>
        private void UpdateShowPlanned(bool newValue)
        {
            if (!Equals(ShowPlanned, newValue))
                ShowPlanned = newValue;
        }

        /// <inheritdoc />
        Task IBedOccupationFilter.InitializeAsync()
        {
            if (_isInitialized)
            {
                return Task.CompletedTask;
            }
            
            // The async method runs synchronously up to its first await, so the filter groups
            // already exist when this returns.
            var task = InitializeAsync();
            _isInitialized = true;
            return task;
        }

        /// <inheritdoc cref="IBedOccupationFilter.InitializeAsync"/>
        protected virtual async Task InitializeAsync()
        {
            //Create filtergroups
            FilterGroups = CreateBedOccupationFilterGroup();
            
            // Must come after the group is built, because the WardLocations setter writes into the
            // option that AddFilters creates.
            await SetAllWardLocationsAsync();
        }

        /// <summary>
        /// Fetches and sets all available locations on the filter.
        /// </summary>
        protected async Task SetAllWardLocationsAsync()
        {
            // Takes the Result property of the awaited service response and replaces the ward
            // option's items.
            WardLocations = (await WardLocationRepository
                .WardLocationServiceCaller()
                .ExecuteAsync())
            .Result;
        }

        /// <inheritdoc />
        public IEnumerable<FilterGroup> CreateBedOccupationFilterGroup()
        {
            List<FilterGroup> filters = new List<FilterGroup>();
            // One group with an empty title; derived classes add further options by overriding
            // AddFilters.
            FilterGroup filterGroup = new FilterGroup(string.Empty, FilterType.Default);

            // AddFilters replaces both option fields on every call, so calling this again swaps
            // the options that WardLocation and ShowPlanned read.
            AddFilters(filterGroup);

            filters.Add(filterGroup);

            return filters;
        }
        
        /// <summary>
        /// Adds all filters to the given <paramref name="filterGroup"/>.
        /// </summary>
        /// <param name="filterGroup">
        /// The filter group to add the filters on.
        /// </param>
        protected virtual void AddFilters(FilterGroup filterGroup)
        {
            // The id "WardLocation" is the key used by the listener and by the lookup in
            // SetInitialFilterValue.
            _wardLocationFilter = new ObjectFilterOption(
                "WardLocation",
                ResourceService.GetResource("Admittance", "WardLocation"),
                null,
                this.WardLocationDisplayFields,
                string.Empty);
            filterGroup.Add(_wardLocationFilter);

            // Starts at false, matching the fallback of the ShowPlanned getter.
            _showPlannedFilter = new BooleanFilterOption(
                "ShowPlanned",
                ResourceService.GetResource("Admittance",
                "IncludePlannedAdmittances"),
                string.Empty,
                false);
            filterGroup.Add(_showPlannedFilter);
        }

        /// <inheritdoc cref="IBedOccupationFilter.HasWardLocation"/>
        public bool HasWardLocation()
        {
            return WardLocation != null;
        }

        /// <summary>
        /// Determines whether this instance is able to set the initial filter value.
        /// </summary>
        /// <returns> Allows to set the initial filter value if true; otherwise false. </returns>
        public virtual bool CanSetInitialFilterValue()
        {
            // For example, with three loaded wards and none selected this is true; after
            // SetInitialFilterValue it stays false.
            return
                _canSetInitialFilterValue &&
                WardLocations != null &&
                WardLocations.Count() > 0 &&
                !HasWardLocation();
        }

        /// <inheritdoc />
        public virtual void SetInitialFilterValue(List<IFilter> changedFilters)
        {
            // Takes the first changed filter with id "WardLocation"; if none exists or its object
            // is not an ILocation, the result is null.
            var wardLocation = changedFilters
                .FirstOrDefault(filter => filter.Id == "WardLocation")?.SelectedObject
                as ILocation;

            // Falls back to the first loaded ward, which is null when WardLocations is empty.
            WardLocation = wardLocation ?? WardLocations.FirstOrDefault();
            _canSetInitialFilterValue = false;
        }

        /// <summary>
        /// Does nothing here; derived classes override it to release their own resources.
        /// </summary>
        public virtual void Dispose() { }
    }
}
