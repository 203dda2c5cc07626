/*
 * Defines the single-select specialist filter of the surgery schedule, which chooses among
 * physicians. Unlike the other single-select options, its list comes from the system repository's
 * input-context physician service caller, using the specialist view named for this filter. A
 * stored id is matched against PhysicianCode. The option appears only when the operating room
 * repository reports the surgery schedule definition as available. As in the other single-select
 * options, != on interface values compares references, so the same physician loaded twice counts
 * as changed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.OR.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.Filter
{
    /// <summary>
    /// This class holds the possible specialists which should be used as an filter option.
    /// </summary>
    public class SpecialistFilterOption : BaseSingleSelectServiceCallDefinition<IPhysician>, ISpecialistFilterOption
    {
        /// <inheritdoc />
        public SpecialistFilterOption(IBaseFilter filterData) : base(filterData, RepositoryService.GetRepository<ISystemRepository>().GetInputContextPhysiciansServiceCaller(ORConstants.Views.SpecialistForSurgeryScheduleFilterView))
        {
        }

        /// <inheritdoc />
        public override string TableViewViewCellResourceKey => $"{nameof(SpecialistFilterOption)}ViewCell";

        /// <inheritdoc />
        protected override string IdField => "Artscode";

        /// <inheritdoc />
        protected override string PersistencyServiceId => "ORSurgeryScheduleFilter_Specialist";

        /// <inheritdoc />
        protected override string FilterTitleField => "ArtsCode";

        /// <inheritdoc />
        public override async Task<bool> IsFilterOptionActiveAsync() => await RepositoryService.GetRepository<IOperatingRoomRepository>().CanSurgeryScheduleServiceCallerExecute();

        /// <inheritdoc />
        protected override bool IsFilterOptionChanged(IPhysician initialValue, IPhysician newValue) => initialValue != newValue;

        /// <inheritdoc />
        protected override bool IsIdOfObject(IPhysician value, string id) => value.PhysicianCode == id;

        /// <inheritdoc />
        protected override Core.Filtering.Filter CreateFilter()
        {
            // Builds the filter around the currently Selected physician. Entries are displayed
            // with the [ListName] and [Specialism] templates instead of code and description. The
            // title comes from the OR resource key that ends in Title.
            return new ObjectFilterOption(
                "SurgeryScheduleFilterSpecialist",
                ResourceService.GetResource("OR", "SurgeryScheduleFilterSpecialistTitle"),
                ServiceCaller,
                new string[] { "[ListName]", "[Specialism]", null },
                "",
                Selected,
                null,
                FilterOperator.And,
                true,
                false,
                true,
                false
            );
        }
    }
}
