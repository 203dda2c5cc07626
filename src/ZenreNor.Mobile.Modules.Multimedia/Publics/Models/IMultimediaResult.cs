using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The multimedia result of an order or function.
    /// </summary>
    public interface IMultimediaResult : IObjectModel
    {
        /// <summary>
        /// The id of the result.
        /// </summary>
        string ResultID { get; }
    }
}
