using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.ViewModels
{
    /// <summary>
    /// Internal interface that lets tests start the schedule retrieval directly and await it.
    /// </summary>
    internal interface ISelectPatientByMySurgeryScheduleViewModelTestHandles
    {
        /// <summary>
        /// Public interface for the tests
        /// </summary>
        /// <returns>Task for awaiting the method call</returns>
        Task RetrieveSurgerySchedule();
    }
}
