/*
 * Combines four filter options for a surgery schedule: hospital location, operating room,
 * specialist and specialism. Each option is created with this filter as its parent, so an option
 * built on BaseFilterOption calls RaiseHasFilterChanged here when its Selected value is set.
 * GetFilterOptions yields the options in a fixed order, which the base class uses for the title,
 * the change checks and the load and save loops. ApplyFilter routes an incoming IFilter to one
 * option by its id. SetupFilterAsync adds the Filter of each active option to a FilterGroup.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.OR.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.OR.Filter
{
    /// <inheritdoc cref="ISurgeryScheduleFilter" />
    public class SurgeryScheduleFilter : BaseFilter, ISurgeryScheduleFilter
    {
        #region Fields

        private IHospitalLocationFilterOption _hospitalLocationFilterOption;
        private IOperatingRoomLocationFilterOption _operationRoomLocationFilterOption;
        private ISpecialistFilterOption _specialistFilterOption;
        private ISpecialismFilterOption _specialismFilterOption;

        #endregion

        #region Constructor

        public SurgeryScheduleFilter()
        {
            HospitalLocationFilterOption = new HospitalLocationFilterOption(this);
            OperatingRoomLocationFilterOption = new OperatingRoomLocationFilterOption(this);
            SpecialistFilterOption = new SpecialistFilterOption(this);
            SpecialismFilterOption = new SpecialismFilterOption(this);
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public IHospitalLocationFilterOption HospitalLocationFilterOption
        {
            get => _hospitalLocationFilterOption;
            // The setters are public, so an option may be replaced or set to null.
            // GetFilterOptions then yields that null, which the base class loops skip, and
            // SetupFilterAsync checks for it.
            set
            {
                _hospitalLocationFilterOption = value;
                RaisePropertyChanged(nameof(HospitalLocationFilterOption));
            }
        }

        /// <inheritdoc />
        public IOperatingRoomLocationFilterOption OperatingRoomLocationFilterOption
        {
            get => _operationRoomLocationFilterOption;
            set
            {
                _operationRoomLocationFilterOption = value;
                RaisePropertyChanged(nameof(OperatingRoomLocationFilterOption));
            }
        }

        /// <inheritdoc />
        public ISpecialistFilterOption SpecialistFilterOption
        {
            get => _specialistFilterOption;
            set
            {
                _specialistFilterOption = value;
                RaisePropertyChanged(nameof(SpecialistFilterOption));
            }
        }

        /// <inheritdoc />
        public ISpecialismFilterOption SpecialismFilterOption
        {
            get => _specialismFilterOption;
            set
            {
                _specialismFilterOption = value;
                RaisePropertyChanged(nameof(SpecialismFilterOption));
            }
        }

        #endregion

        /// <inheritdoc />
        public override IEnumerable<IBaseFilterOption> GetFilterOptions()
        {
            // This order sets the order of the parts in FilterTitle. For example, a hospital title
            // and then a specialist title are joined by the separator, and empty titles are left
            // out.
            yield return HospitalLocationFilterOption;
            yield return OperatingRoomLocationFilterOption;
            yield return SpecialistFilterOption;
            yield return SpecialismFilterOption;
        }

        /// <inheritdoc />
        public void ApplyFilter(IFilter filter)
        {
            // Ids not listed here are ignored. Each branch casts the option to its generic
            // interface, which throws InvalidCastException if the option doesn't implement it. It
            // also uses as on the selected object, so an object of the wrong type sets Selected to
            // null and clears that option.
            switch (filter.Id)
            {
                case "SurgeryScheduleFilterHospitalLocation":
                    ((IBaseFilterOption<IHospitalLocation>) HospitalLocationFilterOption).Selected =
                        filter.SelectedObject as IHospitalLocation;
                    break;

                // Only a List<object> is accepted here; any other list type, such as List<string>,
                // becomes null.
                case "SurgeryScheduleFilterOperatingRoom":
                    ((IBaseFilterOption<List<object>>) OperatingRoomLocationFilterOption).Selected =
                        filter.SelectedObject as List<object>;
                    break;

                case "SurgeryScheduleFilterSpecialist":
                    ((IBaseFilterOption<IPhysician>) SpecialistFilterOption).Selected = filter.SelectedObject as IPhysician;
                    break;

                case "SurgeryScheduleFilterSpecialism":
                    ((IBaseFilterOption<ISpecialism>) SpecialismFilterOption).Selected = filter.SelectedObject as ISpecialism;
                    break;

            }
        }

        /// <inheritdoc />
        public async System.Threading.Tasks.Task SetupFilterAsync(FilterGroup filterGroup)
        {
            // Options are checked one after another in the same order, and inactive or null
            // options add nothing. For options built on BaseFilterOption, Filter is created by
            // CreateFilter on first read and then reused.
            if (HospitalLocationFilterOption != null && await HospitalLocationFilterOption.IsFilterOptionActiveAsync())
            {
                filterGroup.Add(HospitalLocationFilterOption.Filter);
            }
            if (OperatingRoomLocationFilterOption != null && await OperatingRoomLocationFilterOption.IsFilterOptionActiveAsync())
            {
                filterGroup.Add(OperatingRoomLocationFilterOption.Filter);
            }
            if (SpecialistFilterOption != null && await SpecialistFilterOption.IsFilterOptionActiveAsync())
            {
                filterGroup.Add(SpecialistFilterOption.Filter);
            }
            if (SpecialismFilterOption != null && await SpecialismFilterOption.IsFilterOptionActiveAsync())
            {
                filterGroup.Add(SpecialismFilterOption.Filter);
            }
        }
    }
}
