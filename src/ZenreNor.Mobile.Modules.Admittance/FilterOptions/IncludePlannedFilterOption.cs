/*
 * Offers a yes/no choice, kept per user, of whether planned admittances are included; whether the
 * option exists comes from the repository's check for the matching service caller. Loading puts
 * the stored value into both _initial and Selected. Saving writes Selected and then reloads, so
 * both hold the saved value again. CreateFilter turns the current Selected into a
 * BooleanFilterOption.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.FilterOptions.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Admittance.FilterOptions
{
    /// <summary>
    /// Filteroptie of de geplande opnames worden meegenomen.
    /// </summary>
    public class IncludePlannedFilterOption : BaseAdmittanceFilterOption<bool>, IIncludePlannedAdmittancesFilterOption
    {
        /// <summary>
        /// <see cref="IIncludePlannedAdmittancesFilterOption"/>
        /// </summary>
        public override Task<bool> ServiceOperationExistsAsync => RepositoryService.GetRepository<IAdmittancePeriodRepository>().IsClinicalPatientsWithWardLocationPhysicianSpecialismAndPlannedAdmittancesServiceCallerAvailableAsync();

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override string PersistencyServiceId => Filters.PersistedAdmittanceIncludePlannedAdmittances;

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override string SelectedTitle => Selected ? ResourceService.GetResource("Admittance", "IncludePlannedAdmittances") : string.Empty;

        /// <summary>
        /// <see cref="IncludePlannedFilterOption" />
        /// </summary>
        public IncludePlannedFilterOption(IAdmittanceFilter admittanceFilterData) : base(admittanceFilterData)
        {
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override Task LoadPersistedFilterOptionAsync()
        {
            _initial = GetObjectForCurrentUser<bool>(PersistencyServiceId);
            // Selected gets the same value as _initial, so right after loading the two agree.
            SetSelectedWithoutTrigger(_initial);
            return Task.CompletedTask;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override Task SaveFilterOptionAsync()
        {
            // Only Selected is written; _initial stays on the old value until the reload on the
            // next line.
            PersistForCurrentUser(Selected, PersistencyServiceId);
            // Reloading after the write resets _initial to the value just stored, so later
            // comparisons start from the saved state.
            return LoadPersistedFilterOptionAsync();
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override bool IsFilterOptionChanged(bool initialValue, bool newValue)
        {
            // Plain inequality: initial false and new true counts as changed, while two equal
            // values never do.
            return initialValue != newValue;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override Filter CreateFilter()
        {
            // The key is fixed, and the title uses the same resource that SelectedTitle shows when
            // Selected is true.
            return new BooleanFilterOption("IncludePlannedAdmittances",
                                           ResourceService.GetResource("Admittance", "IncludePlannedAdmittances"),
                                           string.Empty,
                                           Selected);
        }
    }
}
