using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// Builds the filter that narrows a requesting physician lookup to one physician.
    /// </summary>
    internal static class RequestingPhysicianFilter
    {
        /// <summary>
        /// Matches the physician's 'Artscode' against the first object id of <paramref name="physicianId"/>.
        /// </summary>
        public static FilterSet GetFilter(HiXObjectReference physicianId)
        {
            return new FilterSet(FilterType.Intersection)
            {
                Filters =
                {
                    new FilterExpression("Artscode", FilterOperator.Equal, new FilterStringValue(physicianId.ObjectIds[0]))
                }
            };
        }
    }
}
