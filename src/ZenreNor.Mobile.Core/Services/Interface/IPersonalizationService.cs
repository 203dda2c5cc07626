using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Stores per-user choices of HiX references for each PersonalizationType, next to default
    /// references.
    /// </summary>
    internal interface IPersonalizationService
    {
        /// <summary>
        /// Returns a list of references that belongs to a certain <see cref="PersonalizationType"/>.
        /// </summary>
        /// <param name="type">The type for which the personalization needs to be returned.</param>
        /// <returns>A <see cref="List{String}"/> with references to the relevant HiX objects.</returns>
        List<string> GetPersonalizationPreference(PersonalizationType type);

        /// <summary>
        /// Returns a list of defaults that belongs to a certain <see cref="PersonalizationType"/>.
        /// </summary>
        /// <param name="type">The type for which the personalization needs to be returned.</param>
        /// <returns>A <see cref="List{T}"/> with HiX references.</returns>
        List<string> GetPersistedDefaults(PersonalizationType type);

        /// <summary>
        /// Persist the personalization preferences in the database.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="preference">A <see cref="List{String}"/> with HiX references.</param>
        /// <param name="defaults">An optional <see cref="List{String}"/> with HiX references.</param>
        /// <param name="upload">Optional true @ upload.</param>
        Task SetPersonalizationPreferenceAsync(PersonalizationType type, IEnumerable<string> preference, IEnumerable<string> defaults = null, bool upload = true);

        /// <summary>
        /// Fetches the profile from the server so that local preferences match it.
        /// </summary>
        Task DownloadPersonalizationProfileAsync();

        /// <summary>
        /// Callers check this before they offer any personalization in the UI.
        /// </summary>
        Task<bool> CanPersonalizeAsync();
    }
}
