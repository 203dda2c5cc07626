using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Service for creating background tasks.
    /// </summary>
    public interface IBackgroundTaskService
    {
        /// <summary>
        /// Starts a service in the background, even if the app is put in the background.
        /// </summary>
        /// <param name="task">
        /// The task to be executed in the background.
        /// This parameter is never null.
        /// </param>
        /// <param name="onExpiration">
        /// An action to perform if the background tasks expires, for some reason.
        /// This parameter may be null.
        /// </param>
        /// <returns>The task to be executed in the background.</returns>
        Task Start(Task task, Action onExpiration = null);
    }
}
