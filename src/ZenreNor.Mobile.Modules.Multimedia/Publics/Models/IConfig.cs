using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The multimedia configuration of an action.
    /// </summary>
    public interface IConfig : IObjectModel
    {
        /// <summary>
        /// The category of the documents made with the configuration.
        /// </summary>
        ICategory Category { get; }

        /// <summary>
        /// The largest file that may be uploaded, 0 for no limit.
        /// </summary>
        long MaxFileSizeInBytes { get; }
    }
}
