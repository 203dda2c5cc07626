using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    /// <summary>
    /// An answer overview template (VRLIJST_BEASJAB) that a patient status screen is built from.
    /// </summary>
    public interface IAnswerOverviewTemplate : IObjectModel
    {
    }
}
