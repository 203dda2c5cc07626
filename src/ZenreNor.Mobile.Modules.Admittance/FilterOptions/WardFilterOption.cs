/*
 * Filter option for choosing a ward, with its list from the ward service call and the selection
 * stored per user under Filters.PersistedWard by Code. Its availability check is the exact
 * negation of the ward location option's check, so exactly one of the two reports itself
 * available. Unlike the physician and specialism options, it changes no other option when its
 * value changes.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.FilterOptions.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.FilterOptions
{
    /// <summary>
    /// Filteroptie voor mogelijke bedbezettingen per locatie
    /// </summary>
    public class WardFilterOption : BaseAdmittanceServiceCallerFilterOption<IWard>, IWardFilterOption
    {
        /// <summary>
        /// <see cref="IBaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override Task<bool> ServiceOperationExistsAsync => IsAvailable();

        /// <summary>
        /// <see cref="IBaseAdmittanceServiceCallerFilterOption{IWard}"/>
        /// </summary>
        protected override string IdField => nameof(IWard.Code);

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override string PersistencyServiceId => Filters.PersistedWard;

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override string FilterTitleField => nameof(IWard.Code);

        /// <summary>
        /// Constructor
        /// </summary>
        public WardFilterOption(IAdmittanceFilter admittanceFilterData) : base(admittanceFilterData, RepositoryService.GetRepository<IWardRepository>().WardServiceCaller())
        {
        }

        /// <summary>
        /// Check of beschikbaar
        /// </summary>
        private async Task<bool> IsAvailable()
        {
            // The result is negated: when the ward location service is missing, this option is
            // available straight away.
            var result = !await RepositoryService.GetRepository<IWardLocationRepository>().IsWardLocationServiceCallerAvailable();
            if (!result)
            {
                // Reached only when ward locations are available; this option is then available
                // only if the clinical-patients call is not. Example: with locations available and
                // that call available, the result is false, which is exactly when the ward
                // location option reports true.
                result = !await RepositoryService.GetRepository<IAdmittancePeriodRepository>().IsClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallerAvailableAsync();
            }

            return result;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override bool IsFilterOptionChanged(IWard initialValue, IWard newValue)
        {
            // Reference inequality, so IsChanged becomes true when a different list instance, or
            // null, is selected.
            return initialValue != newValue;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override bool IsIdOfObject(IWard value, string id)
        {
            // The stored id is read from the Code field, so a saved ward is found again only if
            // the reloaded list still holds that code; otherwise the selection becomes null.
            return value.Code == id;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override Filter CreateFilter()
        {
            // Titled by the Ward resource and given the ShortDescription and Description fields as
            // field expressions, with the EQ operator.
            return new ObjectFilterOption("Ward",
                                          ResourceService.GetResource("Admittance", "Ward"),
                                          ServiceCaller,
                                          new[] { "[ShortDescription]", "[Description]", null },
                                          string.Empty,
                                          Selected,
                                          filterOperator: FilterOperator.EQ);
        }
    }
}
