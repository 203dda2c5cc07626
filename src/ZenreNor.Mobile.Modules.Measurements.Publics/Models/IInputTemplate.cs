using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// An input template (METINGEN_INVSJABL) that groups measurement definitions.
    /// </summary>
    public interface IInputTemplate : IObjectModel
    {
    }
}
