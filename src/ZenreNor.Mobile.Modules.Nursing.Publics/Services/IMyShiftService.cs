using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Services
{
    /// <summary>
    /// Service for Nursing Module shows the current bedoccupation of the selected ward.
    /// </summary>
    public interface IMyShiftService
    {
        /// <summary>
        /// True = ServiceCaller is Available, False = ServiceCaller is not available.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Initialize the MyShiftService
        /// Checks if the ServiceCaller is available.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        Task InitializeAsync();
    }
}
