using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A group of lab tests, shown under its header text.
    /// </summary>
    public interface ILabGroup : IObjectModel
    {
        /// <summary>
        /// The number that orders the groups.
        /// </summary>
        string RelNr { get; }
    }
}
