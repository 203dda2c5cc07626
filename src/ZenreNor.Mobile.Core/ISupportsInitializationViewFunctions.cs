namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Supports the element initialization of auxiliary views.
    /// </summary>
    internal interface ISupportsInitializationViewFunctions
    {
        /// <summary>
        /// Checks if the element is initialized correctly.
        /// </summary>
        bool IsViewFunctionsInitialized { get; }

        /// <summary>
        /// Initializes the element.
        /// </summary>
        void Initialize();
    }
}
