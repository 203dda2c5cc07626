using System;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// View model for the navigation view.
    /// </summary>
    internal interface INavigationViewModel
    {
        /// <summary>
        /// Occurs when the current view model requests a close.
        /// </summary>
        event EventHandler CloseRequestedEvent;

        /// <summary>
        /// Gets or sets whether the view model can close.
        /// </summary>
        bool CanClose { get; set; }
    }
}
