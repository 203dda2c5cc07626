using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.FilterOptions.Classes;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using IDataProvider = ZenreNor.Mobile.Core.Data.ISupportsDataProvider;

namespace ZenreNor.Mobile.Modules.Admittance.DataProviders.Base
{
    /// <inheritdoc cref="BaseBedOccupationWithoutOrganisationalUnitsDataProvider" />
    /// <summary>
    /// Abstract class for the key figure bed occupation with the use of OrganisationalUnits.
    /// Inherited classes need implementation for the constructor.
    /// </summary>
    internal abstract class BaseBedOccupationDataProvider : BaseBedOccupationWithoutOrganisationalUnitsDataProvider
    {
        /// <summary>
        /// Method to get the specific servicecaller for bed occupation.
        /// </summary>
        /// <param name="organisationalUnits"> The Organisationalunits to get the bed occupation for. </param>
        /// <param name="wardLocation"> The Ward location to get the bed occupation for. </param>
        /// <param name="showPlanned"> The extent to show planned patients. </param>
        protected abstract IServiceCaller GetBedOccupationServiceCaller(
            IEnumerable<IOrganisationalUnit> organisationalUnits,
            ILocation wardLocation,
            bool showPlanned);

        /// <inheritdoc />
        public new BedOccupationFilter BedOccupationFilter => (BedOccupationFilter) base.BedOccupationFilter;

        /// <inheritdoc />
        protected override Task<DataProvider> ProcessEmptyServiceCallerAsync()
        {
            // Clearing the list before the base call lets views bound to BedOccupations drop stale
            // rows from an earlier filter, since the setter raises PropertyChanged.
            BedOccupations = null;
            return base.ProcessEmptyServiceCallerAsync();
        }

        /// <inheritdoc />
        protected override IServiceCaller DetermineServiceCaller()
        {
            // Without organisational units the ward location alone can drive the call; with
            // neither, null is returned so the base class takes the empty-caller path instead of
            // querying.
            if (!BedOccupationFilter.HasOrganisationalUnits())
            {
                // Organisational units are passed as null here, so implementations of
                // GetBedOccupationServiceCaller must accept a null unit list when a ward location
                // is set.
                return BedOccupationFilter.HasWardLocation()
                    ? GetBedOccupationServiceCaller(null, BedOccupationFilter.WardLocation, BedOccupationFilter.ShowPlanned)
                    : null;
            }

            // The ward location is passed alongside the units even when unset, so implementations
            // must also cope with a null or empty ward location in this branch.
            return GetBedOccupationServiceCaller(BedOccupationFilter.ProvideSelectedOrganisationalUnits(), BedOccupationFilter.WardLocation, BedOccupationFilter.ShowPlanned);
        }
    }
}
