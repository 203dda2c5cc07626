using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Class that is send with the ViewModel Closed event.
    /// </summary>
    public class ViewModelClosedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewModelClosedEventArgs(ViewModelCloseType closeType, Func<Task<bool>> closeTaskFunc, Func<object> determineResultFunc)
        {
            // Each delegate is stored as given and is never checked for null, so whoever reads it
            // must tolerate a null delegate.
            CloseType = closeType;
            CloseTaskFunc = closeTaskFunc;
            DetermineResultFunc = determineResultFunc;
        }

        /// <summary>
        /// Gets the close type that determines how navigation needs to be popped.
        /// </summary>
        public ViewModelCloseType CloseType { get; }

        /// <summary>
        /// Gets the close task that determines whether the View Model can be popped. 
        /// </summary> 
        public Func<Task<bool>> CloseTaskFunc { get; }

        /// <summary>
        /// Gets the function that determiens what result will be returned on Pop();
        /// </summary>
        public Func<object> DetermineResultFunc { get; }
    }
}
