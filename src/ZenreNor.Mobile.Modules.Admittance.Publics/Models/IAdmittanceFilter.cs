using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Models
{
    /// <summary>
    /// Groups every admittance filter option so a filter screen can load, save, cancel and apply
    /// them together; options not added by the builder may be absent.
    /// </summary>
    public interface IAdmittanceFilter
    {
        /// <summary>
        /// The filter option for the possible wards
        /// </summary>
        IWardFilterOption WardFilterOption { get; }

        /// <summary>
        /// The filter option for possible clinic sections
        /// </summary>
        IWardLocationFilterOption WardLocationFilterOption { get; }

        /// <summary>
        /// The filter option for possible physicians
        /// </summary>
        IPhysicianFilterOption PhysicianFilterOption { get; }

        /// <summary>
        /// The filter option for the possible specialisms
        /// </summary>
        ISpecialismFilterOption SpecialismFilterOption { get; }

        /// <summary>
        /// The filter option if the patient should also include the co-practitioners
        /// </summary>
        IIncludeCoPractitionersFilterOption IncludeCoPractitionersFilterOption { get; }

        /// <summary>
        /// The filter option if the patient should also include the planned admissions (or not)
        /// </summary>
        IIncludePlannedAdmittancesFilterOption IncludePlannedAdmittancesFilterOption { get; }

        /// <summary>
        /// True when any option differs from its persisted selection, so the screen knows whether
        /// to save or reload.
        /// </summary>
        bool HasFilterChanged { get; }

        /// <summary>
        /// Text summarising the current selections for display.
        /// </summary>
        string FilterTitle { get; }

        /// <summary>
        /// Discards unsaved selections and returns to the persisted state.
        /// </summary>
        Task CancelFilterDataAsync();

        Task LoadFilterDataAsync();

        Task SaveFilterDataAsync();

        /// <summary>
        /// Call before showing the screen so each option has its choices available.
        /// </summary>
        Task InitializeServiceCallersAsync();

        /// <summary>
        /// Pushes the current selections into the given filter used for requests.
        /// </summary>
        void ApplyFilter(IFilter filter);

        /// <summary>
        /// Creates the filter options within the given group before data is loaded.
        /// </summary>
        Task SetupFilterAsync(FilterGroup filterGroup);
    }
}
