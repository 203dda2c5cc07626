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
    /// Filteroptie of de patiënten van de medebehandelaars worden meegenomen; alleen van toepassing
    /// als er een arts of specialisme is gekozen, anders is de waarde <c>null</c>.
    /// </summary>
    public class IncludeCoPractitionersFilterOption : BaseAdmittanceFilterOption<bool?>, IIncludeCoPractitionersFilterOption
    {
        /// <summary>
        /// <see cref="IIncludeCoPractitionersFilterOption"/>
        /// </summary>
        public override Task<bool> ServiceOperationExistsAsync => RepositoryService.GetRepository<IAdmittancePeriodRepository>().HasAdmittancePeriodsForAdmittanceFilterServiceOperationAsync();

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override string PersistencyServiceId => Filters.PersistedAdmittanceIncludeCoPractitionersFilterValue;

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override string SelectedTitle => Selected == true ? ResourceService.GetResource("Admittance", "AdmittanceFilterIncludeCoPractitionersTitle") : string.Empty;

        /// <summary>
        /// <see cref="IncludeCoPractitionersFilterOption" />
        /// </summary>
        public IncludeCoPractitionersFilterOption(IAdmittanceFilter admittanceFilterData) : base(admittanceFilterData)
        {
        }

        /// <summary>
        /// Wordt aangeroepen door de arts- en specialismefilteropties na een wijziging.
        /// </summary>
        internal void OnPhysicianOrSpecialismChanged(IAdmittanceFilter admittanceFilterData)
        {
            var value = CoerceValue(admittanceFilterData, Selected);
            if (value != Selected)
            {
                Selected = value;
            }
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override Task LoadPersistedFilterOptionAsync()
        {
            _initial = GetObjectForCurrentUser<bool?>(PersistencyServiceId);
            SetSelectedWithoutTrigger(_initial);
            return Task.CompletedTask;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override Task SaveFilterOptionAsync()
        {
            PersistForCurrentUser(Selected, PersistencyServiceId);
            return LoadPersistedFilterOptionAsync();
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override bool IsFilterOptionChanged(bool? initialValue, bool? newValue)
        {
            return initialValue != newValue;
        }

        /// <summary>
        /// Zonder arts en zonder specialisme is de optie niet van toepassing (<c>null</c>); met een
        /// van beide wordt <c>null</c> <c>false</c>.
        /// </summary>
        protected override bool? CoerceValue(IAdmittanceFilter admittanceFilterData, bool? newValue)
        {
            var hasPhysicianOrSpecialism = admittanceFilterData.PhysicianFilterOption?.Selected != null
                                           || admittanceFilterData.SpecialismFilterOption?.Selected != null;
            return hasPhysicianOrSpecialism ? newValue ?? false : (bool?)null;
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        protected override Filter CreateFilter()
        {
            return new BooleanFilterOption("IncludeCoPractitioners",
                                           ResourceService.GetResource("Admittance", "AdmittanceFilterIncludeCoPractitionersTitle"),
                                           string.Empty,
                                           Selected);
        }
    }
}
