using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// How a library setting is mapped: none, favorite, code driven or data display favorite.
    /// </summary>
    public interface ILibrarySettingMappingType : IObjectModel
    {
        /// <summary>
        /// Whether the setting is a favorite.
        /// </summary>
        bool IsFavorite { get; }

        /// <summary>
        /// Whether the setting is code driven.
        /// </summary>
        bool IsCodeDriven { get; }
    }
}
