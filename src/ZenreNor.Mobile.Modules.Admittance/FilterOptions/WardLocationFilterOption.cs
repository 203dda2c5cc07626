/*
 * Filter option for choosing a ward location, with its list from the ward location service call
 * and the selection stored per user by its LocationId. It is offered only when both the ward
 * location call and the clinical-patients-by-ward-location call are available, the exact opposite
 * of the ward option's check. The overview shows the ShortDescription field of the selection,
 * while saving and lookup use LocationId.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.FilterOptions.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.FilterOptions
{
    /// <summary>
    /// Filteroptie voor mogelijke bedbezettingen per locatie
    /// </summary>
    public class WardLocationFilterOption : BaseAdmittanceServiceCallerFilterOption<ILocation>, IWardLocationFilterOption
    {
        /// <summary>
        /// <see cref="IBaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override Task<bool> ServiceOperationExistsAsync => IsAvailable();

        /// <summary>
        /// <see cref="IBaseAdmittanceServiceCallerFilterOption{ILocation}"/>
        /// </summary>
        protected override string IdField => nameof(ILocation.LocationId);

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override string PersistencyServiceId => "PersistedAdmittanceWardLocation";

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override string FilterTitleField => "ShortDescription";

        /// <summary>
        /// Constructor
        /// </summary>
        public WardLocationFilterOption(IAdmittanceFilter admittanceFilterData) : base(admittanceFilterData, RepositoryService.GetRepository<IWardLocationRepository>().WardLocationServiceCaller())
        {
        }

        /// <summary>
        /// Check of beschikbaar
        /// </summary>
        private async Task<bool> IsAvailable()
        {
            // When ward locations are unavailable, the second service is never asked.
            var result = await RepositoryService.GetRepository<IWardLocationRepository>().IsWardLocationServiceCallerAvailable();
            if (result)
            {
                // Both checks must pass. For example, available locations with an unavailable
                // clinical-patients call give false, and the ward option then reports true.
                result = await RepositoryService.GetRepository<IAdmittancePeriodRepository>().IsClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallerAvailableAsync();
            }

            return result;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override bool IsFilterOptionChanged(ILocation initialValue, ILocation newValue)
        {
            // Compared by reference, so a reloaded location with the same LocationId still counts
            // as a different value.
            return initialValue != newValue;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override bool IsIdOfObject(ILocation value, string id)
        {
            // Must agree with the LocationId field named by IdField, because SaveFilterOptionAsync
            // stores that field's value and the load searches with this method.
            return value.LocationId == id;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override Filter CreateFilter()
        {
            // The initial value is whatever Selected holds when Filter is first read, because the
            // base creates the filter once and caches it.
            return new ObjectFilterOption("WardLocation",
                                          ResourceService.GetResource("Admittance", "WardLocation"),
                                          ServiceCaller,
                                          new[]
                                          {
                                              "[ShortDescription]",
                                              "[Description]",
                                              null
                                          },
                                          string.Empty,
                                          Selected,
                                          filterOperator: FilterOperator.EQ);
        }
    }
}
