/*
 * Filter option for choosing one physician in the admittance filter, with its list loaded from the
 * input-context physicians service call. The chosen physician is stored per user by its ArtsCode
 * field and looked up again in the loaded list on load. Selecting a physician clears any selected
 * specialism, so at most one of the two is set. Either change is passed on to the co-practitioners
 * option. The displayed title falls back to ListName when ArtsCode gives nothing.
 */
using ZenreNor.Mobile.Core;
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
    /// Filteroptie voor mogelijke artsen
    /// </summary>
    public class PhysicianFilterOption : BaseAdmittanceServiceCallerFilterOption<IPhysician>, IPhysicianFilterOption
    {
        /// <summary>
        /// <see cref="IPhysicianFilterOption"/>
        /// </summary>
        public override Task<bool> ServiceOperationExistsAsync => RepositoryService.GetRepository<IAdmittancePeriodRepository>().HasAdmittancePeriodsForAdmittanceFilterServiceOperationAsync();

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override string IdField => "ArtsCode";

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override string PersistencyServiceId => "PersistedAdmittancePhysician";

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override string FilterTitleField => "ArtsCode";

        /// <summary>
        /// <see cref="PhysicianFilterOption" />
        /// </summary>
        public PhysicianFilterOption(IAdmittanceFilter admittanceFilterData) : base(admittanceFilterData, RepositoryService.GetRepository<ISystemRepository>().GetInputContextPhysiciansServiceCaller(Views.PhysicianForAdmittanceFilterView))
        {
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override bool IsFilterOptionChanged(IPhysician initialValue, IPhysician newValue)
        {
            // Compares references, because both parameters are interface-typed. After a load,
            // initial and selected are the same list instance, so IsChanged stays false until
            // another instance is chosen.
            return initialValue != newValue;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override bool IsIdOfObject(IPhysician value, string id)
        {
            // Matches on PhysicianCode although IdField names "ArtsCode"; the persisted id comes
            // from that field, so both must hold the same code for a saved selection to be found
            // again.
            return value.PhysicianCode == id;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override void OnFilterValueChanged(IAdmittanceFilter admittanceFilterData)
        {
            // Selected already holds the new value here, because the base setter assigns it before
            // this call. Clearing the specialism runs that option's own handler, which sees its
            // Selected as null, so it does not clear the physician in return and no loop arises.
            if (Selected != null
                && admittanceFilterData.SpecialismFilterOption is SpecialismFilterOption specialismFilterOption
                && specialismFilterOption.Selected != null)
            {
                specialismFilterOption.Selected = null;
            }

            // Runs on every change, including clearing. When a specialism was cleared above, the
            // co-practitioners option is notified twice: once from the specialism's handler and
            // once here.
            if (admittanceFilterData.IncludeCoPractitionersFilterOption is IncludeCoPractitionersFilterOption includeCoPractitionersOption)
            {
                includeCoPractitionersOption.OnPhysicianOrSpecialismChanged(admittanceFilterData);
            }
        }

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}"/>
        /// </summary>
        protected override string GetDisplayValue()
        {
            // Example: for a physician whose ArtsCode field is blank, the base returns an empty
            // string, so ListName is shown instead. With no selection, both steps give an empty
            // string.
            var displayValue = base.GetDisplayValue();
            if (string.IsNullOrWhiteSpace(displayValue)
                && Selected is ObjectModel om)
            {
                displayValue = om["ListName"].DisplayValue;
            }

            return displayValue;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override Filter CreateFilter()
        {
            // Built lazily by the base Filter property, so Selected here is the value at first
            // access. Later selections reach the filter through SelectedObject in the base setter.
            return new ObjectFilterOption("Physician",
                                          ResourceService.GetResource("Admittance", "AdmittanceFilterPhysicianTitle"),
                                          ServiceCaller,
                                          "[ListName]",
                                          string.Empty,
                                          Selected,
                                          filterOperator: FilterOperator.EQ);
        }
    }
}
