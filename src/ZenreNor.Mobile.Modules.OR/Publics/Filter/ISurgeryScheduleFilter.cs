using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter
{
    /// <summary>
    /// The filter of the surgery schedule.
    /// </summary>
    public interface ISurgeryScheduleFilter : IBaseFilter
    {
        /// <summary>
        /// The hospital location option.
        /// </summary>
        IHospitalLocationFilterOption HospitalLocationFilterOption { get; set; }

        /// <summary>
        /// The operating rooms option.
        /// </summary>
        IOperatingRoomLocationFilterOption OperatingRoomLocationFilterOption { get; set; }

        /// <summary>
        /// The specialist option.
        /// </summary>
        ISpecialistFilterOption SpecialistFilterOption { get; set; }

        /// <summary>
        /// The specialism option.
        /// </summary>
        ISpecialismFilterOption SpecialismFilterOption { get; set; }

        /// <summary>
        /// Takes over the choice made in the filter screen for one of the options.
        /// </summary>
        void ApplyFilter(IFilter filter);

        /// <summary>
        /// Adds the filters of the options that can be used to the filter group.
        /// </summary>
        Task SetupFilterAsync(FilterGroup filterGroup);
    }
}
