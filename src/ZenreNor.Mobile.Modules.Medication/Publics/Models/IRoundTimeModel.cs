using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A round time of administrations.
    /// </summary>
    public interface IRoundTimeModel : IObjectModel
    {
    }
}
