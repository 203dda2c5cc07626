using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.OR.Publics.Models;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter
{
    /// <summary>
    /// The operating rooms option of the surgery schedule filter.
    /// </summary>
    public interface IOperatingRoomLocationFilterOption : IBaseMultiselectServiceCallerFilterOption<IOperatingRoomLocation>
    {
    }
}
