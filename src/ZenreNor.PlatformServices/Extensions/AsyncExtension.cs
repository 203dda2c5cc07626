namespace ZenreNor.PlatformServices.Extensions
{
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Extension methods for async tasks.
    /// A possible implementation of NoSync can be found here: http://stackoverflow.com/a/22579003
    /// </summary>
    public static class AsyncExtension
    {
        /// <summary>
        /// Configures the task so that its continuation does not run on the original context.
        /// This avoids thread sync issues.
        /// </summary>
        /// <param name="task"> The task to be awaited</param>
        public static ConfiguredTaskAwaitable NoSync(this Task task)
        {            
            // With false, the code after the await does not go back to the captured
            // synchronization context, so it must not touch state bound to that context.
            return task.ConfigureAwait(false);
        }

        /// <summary>
        /// Configures the task so that its continuation does not run on the original context.
        /// This avoids thread sync issues.
        /// </summary>
        /// <param name="task"> The task to be awaited</param>
        public static ConfiguredTaskAwaitable<T> NoSync<T>(this Task<T> task)
        {
            // The task's result is still returned by the await; only where the continuation runs
            // changes.
            return task.ConfigureAwait(false);
        }

        /// <summary>
        /// Configures the task so that its continuation does not run on the original context.
        /// This avoids thread sync issues.
        /// </summary>
        /// <param name="task"> The task to be awaited</param>
        public static ConfiguredValueTaskAwaitable NoSync(this ValueTask task)
        {
            // A ValueTask may be awaited only once, and the returned awaitable wraps it, so the
            // same single-await rule applies.
            return task.ConfigureAwait(false);
        }

        /// <summary>
        /// Configures the task so that its continuation does not run on the original context.
        /// This avoids thread sync issues.
        /// </summary>
        /// <param name="task"> The task to be awaited</param>
        public static ConfiguredValueTaskAwaitable<T> NoSync<T>(this ValueTask<T> task)
        {
            // Same as the non-generic ValueTask form, but the await yields the result.
            return task.ConfigureAwait(false);
        }
    }
}
