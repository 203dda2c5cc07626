/*
 * Adds an organisational-unit selection to a bed-occupation filter and uses it to narrow which
 * ward locations can be picked. One shared instance is created on first access and dropped when a
 * user-logged-off message arrives, so the next access builds a fresh one. InitializeAsync loads
 * the units before the base initialisation runs, and AddFilters adds a collection option for them
 * before the base filters. A change to the selection reloads the ward locations, either for the
 * chosen units or all of them, and then rechecks the current ward location against that list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.Admittance.Classes.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.FilterOptions.Classes
{
    public class BedOccupationFilter : BaseBedOccupationFilter
    {
        private static BedOccupationFilter _instance;
        private IServiceCaller<IEnumerable<IOrganisationalUnit>> _organisationalUnitServiceCaller;
        private CollectionFilterOption _organisationalUnitsFilter;
        
        public static BedOccupationFilter Instance => _instance ?? (_instance = new BedOccupationFilter());
        
        public IServiceCaller<IEnumerable<IOrganisationalUnit>> OrganisationalUnitServiceCaller
        {
            get => _organisationalUnitServiceCaller;
            set
            {
                _organisationalUnitServiceCaller = value;
                RaisePropertyChanged();
            }
        }
        
        public List<object> SelectedOrganisationalUnits
        {
            // Before AddFilters has created the option, this returns a new empty list, and it also
            // does so when SelectedObject is not a List<object>. The setter needs the option to
            // exist.
            get => _organisationalUnitsFilter?.SelectedObject as List<object> ?? new List<object>();
            set => _organisationalUnitsFilter.SelectedObject = value;
        }

        public string[] OrganisationalUnitDisplayFields => new string[] { "[Code]", "[Omschrijving]", null };

        private BedOccupationFilter()
        {
            // The key matches the name given to the option in AddFilters.
            FilterListenerRegistry.RegisterFilterListener<List<object>>("OrganisationalUnits", OrganisationalUnitFilterChangedAsync);
            MessagingService.Subscribe<UserLoggedOffMessage>(this, message => _instance = null);
        }

        internal List<IOrganisationalUnit> ProvideSelectedOrganisationalUnits()
        {
            // Every selected object must implement IOrganisationalUnit, or Cast throws when ToList
            // enumerates it.
            return SelectedOrganisationalUnits?.Cast<IOrganisationalUnit>().ToList() ?? new List<IOrganisationalUnit>();
        }

        protected override async Task InitializeAsync()
        {
            var organisationalUnitServiceCaller = WardLocationRepository.OrganisationalUnitServiceCaller();
            await organisationalUnitServiceCaller.ExecuteAsync();
            // The caller is assigned only after its call has completed, so handlers of the
            // property change get a loaded caller.
            OrganisationalUnitServiceCaller = organisationalUnitServiceCaller;
            
            await base.InitializeAsync();
        }

        protected override void AddFilters(FilterGroup filterGroup)
        {
            _organisationalUnitsFilter = new CollectionFilterOption(
                "OrganisationalUnits",
                ResourceService.GetResource("Admittance", "OrganisationalUnit"),
                OrganisationalUnitServiceCaller,
                OrganisationalUnitDisplayFields,
                string.Empty,
                SelectedOrganisationalUnits,
                FilterOperator.Contains,
                save: true
            );
            
            filterGroup.Add(_organisationalUnitsFilter);

            base.AddFilters(filterGroup);
        }
        
        /// <summary>
        /// Wordt aangeroepen als er iets aan de OrganisationalUnits-filter veranderd. 
        /// </summary>
        public async Task OrganisationalUnitFilterChangedAsync(List<object> organisationalUnits)
        {
            if (organisationalUnits == null)
                organisationalUnits = new List<object>();
            
            var newUnits = organisationalUnits.ToList();
            // The comparison depends on order. [A, B] against a current [B, A] counts as a change
            // and triggers a reload.
            if (newUnits.SequenceEqual(SelectedOrganisationalUnits))
                return;
            
            // A null or empty selection falls back to loading every ward location.
            if (organisationalUnits.Count > 0)
            {
                SelectedOrganisationalUnits = newUnits;
                await SetAllWardLocationsFromOrganisationalUnitsAsync();
            }
            else
            {
                SelectedOrganisationalUnits = new List<object>();
                await SetAllWardLocationsAsync();
            }
            
            // Runs after the list is replaced so that a ward location missing from the new list is
            // cleared.
            UpdateWardLocation(WardLocation);
        }

        /// <summary>
        /// Haalt de ward locations op van de selected organisational units
        /// </summary>
        private async Task SetAllWardLocationsFromOrganisationalUnitsAsync()
        {
            WardLocations = (await WardLocationRepository
                    .WardLocationFromOrganisationalUnitServiceCaller(ProvideSelectedOrganisationalUnits())
                    .ExecuteAsync()).Result;
        }
        
        protected override void UpdateWardLocation(ILocation newValue)
        {
            // default waarde kan nog onjuist zijn
            if (!WardLocations.Contains(newValue))
            {
                // Clearing here skips base.UpdateWardLocation entirely.
                WardLocation = null;
                return;
            }
            
            base.UpdateWardLocation(newValue);
        }
        
        public bool HasOrganisationalUnits()
        {
            return SelectedOrganisationalUnits != null && SelectedOrganisationalUnits.Count > 0;
        }
        
        public override bool CanSetInitialFilterValue()
        {
            // An initial value is applied only while no organisational units are selected.
            return !HasOrganisationalUnits() && base.CanSetInitialFilterValue();
        }
        
        public override void Dispose()
        {
            base.Dispose();
            
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
        }
    }
}
