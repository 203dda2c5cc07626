using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;

namespace ZenreNor.Mobile.Modules.OR.Publics.Models
{
    /// <summary>
    /// A surgical procedure of the surgery schedule, shown as its patient.
    /// </summary>
    public interface ISurgicalProcedure : IPatientInfo, IObjectsProviderSource
    {
    }
}
