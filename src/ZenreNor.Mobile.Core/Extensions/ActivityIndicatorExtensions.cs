using ZenreNor.Mobile.Core.Mvvm;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Extensions
{
    /// <summary>
    /// Provides extension methods for <see cref="Task" /> and <see cref="Task{TResult}" /> in order to make them easier to work with activity indicators.
    /// </summary>
    public static class ActivityIndicatorExtensions
    {
        #region Public methods

        #region Global

        /// <summary>
        /// Returns a task which activates the <see cref="IActivityIndicatorService" />. The task will be canceled if the cancellationToken is cancelled <para>A result from this task indicates whether the task was cancelled or not.</para>
        /// </summary>
        /// <param name="task">The requested task.</param>
        /// <param name="token">The task may be cancelled by this token.</param>
        internal static Task<bool> ForAsync(Task task, CancellationToken token = default)
        {
            // These internal overloads use the global indicator service, not a view model's own
            // context, so an indicator raised here does not follow a modal screen's context.
            return ServiceLocator.Default.GetService<IActivityIndicatorService>().Context.TaskWithIndicatorAsync(task, token);
        }

        /// <summary>
        /// Returns a task which activates the <see cref="IActivityIndicatorService" />. The task will be canceled if the cancellationToken is cancelled. <para>A result from this task returns the result From the requested task.</para>
        /// </summary>
        /// <param name="task">The requested task.</param>
        /// <param name="token">The task may be cancelled by this token.</param>
        internal static Task<TResult> ForAsync<TResult>(Task<TResult> task, CancellationToken token = default)
        {
            // The generic form passes the task's result through, where the non-generic form
            // returns only whether the task was cancelled.
            return ServiceLocator.Default.GetService<IActivityIndicatorService>().Context.TaskWithIndicatorAsync(task, token);
        }

        /// <summary>
        /// Returns a task which activates the <see href="ActivityIndicatorContext" />.  The task will be canceled if the cancellationToken is cancelled <para>A result from this task indicates whether the task was cancelled or not.</para>
        /// </summary>
        /// <param name="task">The requested task.</param>
        /// <param name="viewModel">The viewmodel's context will be used to check for activity indicator context of modalscreen's etc.</param>
        /// <param name="token">The task may be cancelled by this token.</param>
        public static Task<bool> ForAsync(Task task, ViewModel viewModel, CancellationToken token = default)
        {
            // The view model must not be null and must have an activity indicator context, since
            // its context is dereferenced with no check.
            return viewModel.ActivityIndicatorContext.TaskWithIndicatorAsync(task, token);
        }

        /// <summary>
        /// Returns a task which activates the <see href="ActivityIndicatorContext" />. The task will be canceled if the cancellationToken is cancelled. <para>A result from this task returns the result From the requested task.</para>
        /// </summary>
        /// <param name="task">The requested task.</param>
        /// <param name="viewModel">The viewmodel's context will be used to check for activity indicator context of modalscreen's etc.</param>
        /// <param name="token">The task may be cancelled by this token.</param>
        public static Task<TResult> ForAsync<TResult>(Task<TResult> task, ViewModel viewModel, CancellationToken token = default)
        {
            return viewModel.ActivityIndicatorContext.TaskWithIndicatorAsync(task, token);
        }

        /// <summary>
        /// Returns a task which activates the <see cref="IActivityIndicatorService" />. The task will be canceled if the cancellationToken is cancelled <para>A result from this task indicates whether the task was cancelled or not.</para>
        /// </summary>
        /// <param name="this">The requested task.</param>
        /// <param name="token">The task may be cancelled by this token.</param>
        internal static Task<bool> WithActivityIndicatorAsync(this Task @this, CancellationToken token = default)
        {
            // The extension form only forwards to ForAsync, so both forms always act the same.
            return ForAsync(@this, token);
        }

        /// <summary>
        /// Returns a task which activates the <see cref="IActivityIndicatorService" />. The task will be canceled if the cancellationToken is cancelled. <para>A result from this task returns the result From the requested task.</para>
        /// </summary>
        /// <param name="this">The requested task.</param>
        /// <param name="token">The task may be cancelled by this token.</param>
        internal static Task<TResult> WithActivityIndicatorAsync<TResult>(this Task<TResult> @this, CancellationToken token = default)
        {
            return ForAsync(@this, token);
        }

        /// <summary>
        /// Returns a task which activates the <see href="ActivityIndicatorContext" />.  The task will be canceled if the cancellationToken is cancelled <para>A result from this task indicates whether the task was cancelled or not.</para>
        /// </summary>
        /// <param name="this">The requested task.</param>
        /// <param name="viewModel">The viewmodel's context will be used to check for activity indicator context of modalscreen's etc.</param>
        /// <param name="token">The task may be cancelled by this token.</param>
        public static Task<bool> WithActivityIndicatorAsync(this Task @this, ViewModel viewModel, CancellationToken token = default)
        {
            return ForAsync(@this, viewModel, token);
        }

        /// <summary>
        /// Returns a task which activates the <see href="ActivityIndicatorContext" />.  The task will be canceled if the cancellationToken is cancelled <para>A result from this task returns the result From the requested task.</para>
        /// </summary>
        /// <param name="this">The requested task.</param>
        /// <param name="viewModel">The viewmodel's context will be used to check for activity indicator context of modalscreen's etc.</param>
        /// <param name="token">The task may be cancelled by this token.</param>
        public static Task<TResult> WithActivityIndicatorAsync<TResult>(this Task<TResult> @this, ViewModel viewModel, CancellationToken token = default)
        {
            return ForAsync(@this, viewModel, token);
        }
        #endregion

        #endregion
    }
}
