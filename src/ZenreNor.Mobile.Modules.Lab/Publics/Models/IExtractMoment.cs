using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A moment (round) at which lab material is extracted.
    /// </summary>
    public interface IExtractMoment : IObjectModel
    {
    }
}
