using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Utilities
{
    /// <summary>
    /// Holds the storage names for the physician lists. The full list and the input-context list
    /// use different names, so one never overwrites the other.
    /// </summary>
    internal class SystemResourcesUtilities
    {
        /// <summary>
        /// Gets the name of the Physicians file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public const string PhysiciansFileName = "Physicians";

        /// <summary>
        /// Gets the name of the InputContext Physicians file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public const string InputContextPhysiciansFileName = "InputContextPhysicians";
    }
}
