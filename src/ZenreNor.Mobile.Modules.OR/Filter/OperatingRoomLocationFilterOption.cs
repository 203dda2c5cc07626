/*
 * Defines the multi-select operating room location filter of the surgery schedule. Its choices
 * come from the repository's operating room location service caller. Each choice is an
 * OperatingRoomLocation, and its LocationId, the first entry of its object id, is what
 * IsIdOfObject compares stored ids against. The option is offered only when the repository reports
 * the location-aware schedule definition as available, while the single-select options check the
 * plain schedule definition. Changes are found by comparing sets, with null read as empty: [A, B]
 * against [B, A] is unchanged, null against an empty list is unchanged, and [A] against [A, C] is
 * changed.
 */
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.OR.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Models;
using ZenreNor.Mobile.Modules.OR.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.Filter
{
    /// <summary>
    /// This class holds the possible operating room locations which should be used as an filter option.
    /// </summary>
    public class OperatingRoomLocationFilterOption : BaseMultiselectServiceCallerFilterOption<IOperatingRoomLocation>, IOperatingRoomLocationFilterOption
    {
        /// <inheritdoc />
        public OperatingRoomLocationFilterOption(IBaseFilter filterData) : base(filterData, RepositoryService.GetRepository<IOperatingRoomRepository>().GetOperatingRoomLocationsServiceCaller())
        {
        }

        /// <inheritdoc />
        public override string TableViewViewCellResourceKey => $"{nameof(OperatingRoomLocationFilterOption)}ViewCell";

        /// <inheritdoc />
        protected override string IdField => string.Empty;

        /// <inheritdoc />
        protected override string FilterTitleField => "ShortDescription";

        /// <inheritdoc />
        protected override string PersistencyServiceId => "ORSurgeryScheduleFilter_OperatingRoomLocations";

        /// <inheritdoc />
        public override async Task<bool> IsFilterOptionActiveAsync() => await RepositoryService.GetRepository<IOperatingRoomRepository>().CanSurgeryScheduleForOperatingRoomLocationServiceCallerExecute(); 

        /// <inheritdoc />
        protected override bool IsFilterOptionChanged(List<object> initialValue, List<object> newValue) => !new HashSet<object>(initialValue ?? new List<object>()).SetEquals(newValue ?? new List<object>());

        /// <inheritdoc />
        protected override bool IsIdOfObject(IOperatingRoomLocation value, string id) => value.LocationId == id;

        /// <inheritdoc />
        protected override Core.Filtering.Filter CreateFilter()
        {
            // Uses CollectionFilterOption because Selected holds a list here. Its argument list
            // has no null slot before FilterOperator.And, unlike ObjectFilterOption. Entries show
            // [ShortDescription], which matches FilterTitleField.
            return new CollectionFilterOption(
                "SurgeryScheduleFilterOperatingRoom",
                ResourceService.GetResource("OR", "SurgeryScheduleFilterOperatingRoom"),
                ServiceCaller,
                new string[] { "[ShortDescription]", "[Description]", null },
                "",
                Selected,
                FilterOperator.And,
                true,
                false,
                true,
                false
            );
        }
    }
}
