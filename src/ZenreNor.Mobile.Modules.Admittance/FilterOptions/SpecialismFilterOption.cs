/*
 * Filter option for choosing one specialism in the admittance filter, with its list loaded from
 * the specialisms service call. The selection is stored per user by its Code field and matched
 * back by Code on load, so the stored id and the lookup key agree. It mirrors the physician
 * option: choosing a specialism clears the physician, and both changes notify the co-practitioners
 * option.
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
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.FilterOptions
{
    /// <summary>
    /// Filteroptie voor mogelijke specialismen
    /// </summary>
    public class SpecialismFilterOption : BaseAdmittanceServiceCallerFilterOption<ISpecialism>, ISpecialismFilterOption
    {
        /// <summary>
        /// <see cref="ISpecialismFilterOption"/>
        /// </summary>
        public override Task<bool> ServiceOperationExistsAsync => RepositoryService.GetRepository<IAdmittancePeriodRepository>().HasAdmittancePeriodsForAdmittanceFilterServiceOperationAsync();

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override string IdField => nameof(ISpecialism.Code);

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override string PersistencyServiceId => "PersistedAdmittanceSpecialism";

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override string FilterTitleField => nameof(ISpecialism.Code);

        /// <summary>
        /// <see cref="SpecialismFilterOption" />
        /// </summary>
        public SpecialismFilterOption(IAdmittanceFilter admittanceFilterData) : base(admittanceFilterData, RepositoryService.GetRepository<ISpecialismRepository>().GetSpecialismsServiceCaller(Views.SpecialismForAdmittanceFilterView))
        {
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override bool IsFilterOptionChanged(ISpecialism initialValue, ISpecialism newValue)
        {
            // Reference comparison on interface types: the same specialism loaded again as a new
            // instance counts as a change.
            return initialValue != newValue;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override bool IsIdOfObject(ISpecialism value, string id)
        {
            // When the stored code is missing from the newly loaded list, no item matches, and
            // FirstOrDefault leaves the selection null after load.
            return value.Code == id;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override void OnFilterValueChanged(IAdmittanceFilter admittanceFilterData)
        {
            // Both sides are checked for null so that clearing one option never clears the other
            // in return. Setting the physician to null runs the physician handler, which then
            // finds its own Selected null.
            if (Selected != null
                && admittanceFilterData.PhysicianFilterOption is PhysicianFilterOption physicianFilterOption
                && physicianFilterOption.Selected != null)
            {
                physicianFilterOption.Selected = null;
            }

            // Called after any clearing above, so the co-practitioners option sees the final pair
            // of physician and specialism.
            if (admittanceFilterData.IncludeCoPractitionersFilterOption is IncludeCoPractitionersFilterOption includeCoPractitionersOption)
            {
                includeCoPractitionersOption.OnPhysicianOrSpecialismChanged(admittanceFilterData);
            }
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override Filter CreateFilter()
        {
            // Uses the Code field in brackets as its field expression and starts from the current
            // Selected. The filter is created once, on first access of Filter.
            return new ObjectFilterOption("Specialism",
                                          ResourceService.GetResource("Admittance", "AdmittanceFilterSpecialismTitle"),
                                          ServiceCaller, "[Code]",
                                          string.Empty,
                                          Selected,
                                          filterOperator: FilterOperator.EQ);
        }
    }
}
