using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Models
{
    /// <summary>
    /// One row of the patient's core data.
    /// </summary>
    public interface ICoreDataRow : IObjectModel
    {
    }
}
