using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A note on an administration.
    /// </summary>
    public interface IAdministrationNoteModel : IObjectModel
    {
    }
}
