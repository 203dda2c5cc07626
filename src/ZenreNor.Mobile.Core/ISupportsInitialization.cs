namespace ZenreNor.Mobile.Core
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// IsInitializing is true while InitializeAsync runs, and IsInitialized is true afterwards. The
    /// filter overload initializes background data only when the filter function returns true.
    /// </summary>
    public interface ISupportsInitialization
    {
        /// <summary>
        /// Initializes this instance and all of its children.
        /// </summary>
        Task InitializeAsync();

        /// <summary>
        /// Initializes this instance with a external async filter function that need to return true when background data needs to be initialized.
        /// </summary>
        /// <param name="hasFilterFunc"></param>
        /// <returns></returns>
        Task InitializeAsync(Func<Task<bool>> hasFilterFunc);

        /// <summary>
        /// Used to define a method used to determine whether the control is initializing its members. Not one for external use, but for internal processes that need to remain compliant with ElementXAML Brain Farts.
        /// </summary>
        bool IsInitializing { get; }

        /// <summary>
        /// Used to define a method used to determine whether subscribed structures should be re-initialised.
        /// </summary>
        bool IsInitialized { get; }
    }
}
