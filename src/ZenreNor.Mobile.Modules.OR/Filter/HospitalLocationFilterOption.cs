/*
 * Defines the single-select hospital location filter of the surgery schedule. When it is
 * constructed, it takes its list of locations from the operating room repository's
 * hospital-location service caller. A selection is matched by location code and stored under this
 * option's own persistence id. The option is offered only when the repository reports the surgery
 * schedule definition as available. A change is detected with !=, which compares references on
 * interface types, so a different object for the same location also counts as changed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.OR.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.Filter
{
    /// <summary>
    /// This class holds the possible hospital locations used as an filter option.
    /// </summary>
    public class HospitalLocationFilterOption : BaseSingleSelectServiceCallDefinition<IHospitalLocation>, IHospitalLocationFilterOption
    {
        /// <inheritdoc />
        public HospitalLocationFilterOption(IBaseFilter filterData) : base(filterData, RepositoryService.GetRepository<IOperatingRoomRepository>().GetHospitalLocationsForOperationRoomFilterServiceCaller())
        {
        }

        /// <inheritdoc />
        public override string TableViewViewCellResourceKey => $"{nameof(HospitalLocationFilterOption)}ViewCell";

        /// <inheritdoc />
        protected override string IdField => "LocatiecodeCode";

        /// <inheritdoc />
        protected override string PersistencyServiceId => "ORSurgeryScheduleFilter_HospitalLocation";

        /// <inheritdoc />
        protected override string FilterTitleField => "LocatiecodeCode";

        /// <inheritdoc />
        public override async Task<bool> IsFilterOptionActiveAsync() => await RepositoryService.GetRepository<IOperatingRoomRepository>().CanSurgeryScheduleServiceCallerExecute();

        /// <inheritdoc />
        protected override bool IsFilterOptionChanged(IHospitalLocation initialValue, IHospitalLocation newValue) => initialValue != newValue;

        /// <inheritdoc />
        protected override bool IsIdOfObject(IHospitalLocation value, string id) => value.LocationCode == id;

        /// <inheritdoc />
        protected override Core.Filtering.Filter CreateFilter()
        {
            // Builds the filter from the current Selected value, so the filter starts from what
            // was already chosen. The title is read from the OR resources under the same key that
            // is passed as the filter key. Entries are displayed with the [Code] and [Description]
            // templates.
            return new ObjectFilterOption(
                "SurgeryScheduleFilterHospitalLocation",
                ResourceService.GetResource("OR", "SurgeryScheduleFilterHospitalLocation"),
                ServiceCaller,
                new string[] { "[Code]", "[Description]", null },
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
