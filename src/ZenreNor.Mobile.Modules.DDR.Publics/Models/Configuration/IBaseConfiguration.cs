using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    /// <summary>
    /// The configuration object of a question or step; the specific configurations derive from it.
    /// </summary>
    public interface IBaseConfiguration : IObjectModel
    {
    }
}
