using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// A null version from GetDataStructureVersion marks a type as unversioned, which corresponds
    /// to HasDataStructureVersion returning false.
    /// </summary>
    internal interface IDataVersioningService
    {
        /// <summary>
        /// Verifies that the data structure of the provided type is versioned. 
        /// </summary>
        /// <typeparam name="T">Type to verify.</typeparam>
        /// <returns>Whether data structure of the provided type is versioned.</returns>
        bool HasDataStructureVersion<T>();

        /// <summary>
        /// Gets the data structure version of the provided type.
        /// </summary>
        /// <typeparam name="T">Type to get the data structure version of.</typeparam>
        /// <returns>The data structure version of the provided type. Is null when type has no provided data structure version.</returns>
        int? GetDataStructureVersion<T>();

        /// <summary>
        /// Gets the data structure version of the provided type.
        /// </summary>
        /// <param name="type">Type to get the data structure version of.</param>
        /// <returns>The data structure version of the provided type. Is null when type has no provided data structure version.</returns>
        int? GetDataStructureVersion(Type type);

        Task VerifyPersistedDataAsync();

        /// <summary>
        /// keepEnrollments decides whether enrollments survive the reset. The title and message are
        /// shown as an alert, and invalidateCurrentSession also ends the current session.
        /// </summary>
        Task ResetAppDataAsync(bool keepEnrollments, string alerTitle, string alertMessage, bool invalidateCurrentSession);
    }
}
