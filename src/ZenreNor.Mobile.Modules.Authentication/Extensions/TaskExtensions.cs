/*
 * Observes a task without awaiting it, so that if it faults its exception is caught and discarded;
 * tasks already completed successfully are left alone.
 */
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Authentication.Extensions
{
    public static class TaskExtensions
    {
        public static void FireAndForget(this Task task)
        {
            if (!task.IsCompleted || task.IsFaulted)
            {
                _ = ForgetAwaited(task);
            }
        }

        private static async Task ForgetAwaited(Task task)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch
            {
            }
        }
    }
}
