/*
 * Defines the single-select specialism filter of the surgery schedule. The choices come from the
 * specialism repository through the view named for this filter. Whether the option is shown
 * depends on the operating room repository's surgery schedule availability check, the same check
 * the hospital location and specialist options use. Selections are matched on Code, both when
 * persisted and when restored. A change is detected with != on interface values, which compares
 * references, so an equal specialism loaded as a new object counts as changed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.OR.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.OR.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.OR.Filter
{
    /// <summary>
    /// This class holds the possible specialisms which should be used as an filter option.
    /// </summary>
    public class SpecialismFilterOption : BaseSingleSelectServiceCallDefinition<ISpecialism>, ISpecialismFilterOption
    {
        /// <inheritdoc />
        public SpecialismFilterOption(IBaseFilter filterData) : base(filterData, RepositoryService.GetRepository<ISpecialismRepository>().GetSpecialismsServiceCaller(ORConstants.Views.SpecialismForSurgeryScheduleFilterView))
        {
        }

        /// <inheritdoc />
        public override string TableViewViewCellResourceKey => $"{nameof(SpecialismFilterOption)}ViewCell";

        /// <inheritdoc />
        protected override string IdField => "Code";

        /// <inheritdoc />
        protected override string PersistencyServiceId => "ORSurgeryScheduleFilter_Specialism";

        /// <inheritdoc />
        protected override string FilterTitleField => "Code";

        /// <inheritdoc />
        public override async Task<bool> IsFilterOptionActiveAsync() => await RepositoryService.GetRepository<IOperatingRoomRepository>().CanSurgeryScheduleServiceCallerExecute();

        /// <inheritdoc />
        protected override bool IsFilterOptionChanged(ISpecialism initialValue, ISpecialism newValue) => initialValue != newValue;

        /// <inheritdoc />
        protected override bool IsIdOfObject(ISpecialism value, string id) => value.Code == id;

        /// <inheritdoc />
        protected override Core.Filtering.Filter CreateFilter()
        {
            // Builds the filter around the current Selected value. The title resource key has a
            // Title suffix, so it differs from the filter key passed first. Entries are displayed
            // with the [Code] and [Description] templates.
            return new ObjectFilterOption(
                "SurgeryScheduleFilterSpecialism",
                ResourceService.GetResource("OR", "SurgeryScheduleFilterSpecialismTitle"),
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
