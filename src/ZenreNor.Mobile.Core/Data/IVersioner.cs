using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface for checking classes with a version and gets the call with the correct version
    /// </summary>
    internal interface IVersioner
    {
        /// <summary>
        /// Initializes the versioner.
        /// </summary>
        Task InitializeAsync();

        /// <summary>
        /// Gets the active version.
        /// </summary>
        IServiceCallDefinition ActiveVersion { get; }
    }
}
