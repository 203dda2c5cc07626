using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    /// <summary>
    /// The ICPC episode collection (CODELYST_ICPCEPCO) that holds the episode collection items.
    /// </summary>
    public interface IIcpcEpisodeCollection : IObjectModel
    {
    }
}
