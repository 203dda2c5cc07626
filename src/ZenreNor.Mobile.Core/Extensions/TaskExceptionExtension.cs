using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Extensions
{
    /// <summary>
    /// Provides extension methods for <see cref="Task"/>.
    /// </summary>
    public static class TaskExceptionExtension
    {
        /// <summary>
        /// Throws exceptions from other Tasks on the main thread.
        /// </summary>
        /// 
        /// <param name="task">The task to continue from and throw exceptions from.</param>
        /// <returns>Returns the given task.</returns>
        public static Task ThrowExceptionOnMainThread(this Task task)
        {
            // The continuation runs only when the task faults; for a successful or cancelled task
            // the returned continuation is itself cancelled.
            return task.ContinueWith(tsk =>
                                     {
                                         // The AggregateException is thrown inside the UI-thread
                                         // callback so that it surfaces there instead of staying
                                         // unobserved on the task.
                                         ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => { throw tsk.Exception; });
                                     }, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
