using System;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// A page holds disposable resources, so dispose it when it leaves navigation. Its current view
    /// is observable, so subscribers see view changes without polling.
    /// </summary>
    public interface IPage : IDisposable
    {
        /// <summary>
        /// Gets whether the page is shown as a modal page.
        /// </summary>
        /// <value>
        /// Whether the page is shown as a modal page.
        /// </value>
        bool IsShownAsModal { get; set; }

        /// <summary>
        /// Observable reference to the current view.
        /// </summary>
        ObservableValue<IView> CurrentViewObservable { get; }

        /// <summary>
        /// Gets the current page which is show.
        /// </summary>
        IPage CurrentPage { get; }

        /// <summary>
        /// Sends that that a back button is pressed to the current page/view/viewmodel.
        /// </summary>
        bool SendBackButtonPressed();
    }
}
