using System;
using System.ComponentModel;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Reusable execution of a call.
    /// </summary>
    public interface IServiceCaller : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when the service execution has been performed.
        /// </summary>
        event EventHandler<ServiceCallFinishedEventArgs> ServiceCallFinished;

        /// <summary>
        /// Gets the wait context.
        /// </summary>
        /// <value>
        /// The wait context.
        /// </value>
        IActionExecutingContext ActionExecutingContext { get; }

        /// <summary>
        /// Gets the retrieval status.
        /// </summary>
        DataRetrievalStatus RetrievalStatus { get; }

        /// <summary>
        /// Gets the last known error of the call.
        /// </summary>
        Exception LastKnownError { get; }

        /// <summary>
        /// Determines whether the call can be executed with a given context.
        /// </summary>
        Task<bool> CanExecuteAsync();

        /// <summary>
        /// Determines whether the call is available.
        /// </summary>
        Task<bool> IsAvailableAsync();

        /// <summary>
        /// Verifies whether service call is available and returns this information.
        /// </summary>
        /// <returns>
        /// A task containing the information of whether this service call is available
        /// </returns>
        Task<CallAvailability> IsAvailableInfoAsync();

        /// <summary>
        /// Executes the call.
        /// </summary>
        /// <returns>Result of the call.</returns>
        Task<ServiceCallResult> ExecuteAsync();

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        ServiceCallContext Context { get; set; }

        /// <summary>
        /// Gets the context used to execute the service call.
        /// </summary>
        CallingContext CallingContext { get; }
    }
}
