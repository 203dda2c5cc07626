using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models
{
    /// <summary>
    /// A schedule group of a staff member (class STAFF_SCHEDULEGROUP); its fields are reached through the ObjectModel indexer.
    /// </summary>
    public interface IScheduleGroup : IObjectModel
    {
    }
}
