/*
 * Declares the app's navigation and dialog contract. Targets are IViewViewModelPair values, and
 * each root-page, navigate and modal operation has a plain overload plus a generic one whose task
 * yields a TResult. It also offers alerts, sheets, toasts and a picker, and reports CurrentView
 * and whether the current page is root.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface INavigationService
    {
        IView CurrentView { get; }

        Task SetRootPageAsync(IViewViewModelPair target);

        Task<TResult> SetRootPageAsync<TResult>(IViewViewModelPair target);

        Task SetRootPageWithNavigation(IViewViewModelPair target);

        Task<TResult> SetRootPageWithNavigation<TResult>(IViewViewModelPair target);

        Task NavigateToAsync(IViewViewModelPair target, bool popModalOnCommit = true);

        Task<TResult> NavigateToAsync<TResult>(IViewViewModelPair target, bool popModalOnCommit = true);

        Task PushModalAsync(IViewViewModelPair target, bool isAnimated = true);

        Task<TResult> PushModalAsync<TResult>(IViewViewModelPair target, bool isAnimated = true);

        Task PushModalWithNavigationAsync(IViewViewModelPair target, bool isAnimated = true);

        Task<TResult> PushModalWithNavigationAsync<TResult>(IViewViewModelPair target, bool isAnimated = true);

        Task<bool> DisplayAlertAsync(string title, string message, string accept = null, string cancel = null);

        Task ShowActionSheetAsync(string title, string subtitle, string cancelText, List<ActionSheetItem> items, bool isCentered = false);

        Task<string> ShowOptionSheetAsync(string title, string cancel, string desctruction, params string[] buttons);

        /// <summary>
        /// toastDuration is a plain int, so any int value compiles, and its default
        /// ToastDuration.Short has to be a compile-time constant.
        /// </summary>
        Task ShowToastAsync(string message, bool hideToastWhenDone = true, int toastDuration = ToastDuration.Short, ToastType toastType = ToastType.Info);

        /// <summary>
        /// The picker's behaviour comes from delegates: items map to display text, free text maps
        /// to an item, a predicate over a string and an item decides matches, and the callback
        /// receives an item; the trailing optional arguments may be omitted.
        /// </summary>
        Task<bool> SelectObjectWithFreeText<T>(IEnumerable<T> pickerItems, string title, string placeholderText, System.Func<T, string> getDisplayValue, System.Func<string, T> createObjectFromFreeText, System.Func<string, T, bool> doesSearchStringApply, System.Action<T> itemSelectedCallback, bool freeValueAllowed = true, System.Func<T, string> getSubDisplayValue = null, bool resetable = true, System.Func<T, Data.Images.IImageObjectModelField> getHiXImageField = null);

        bool IsCurrentPageRoot();
    }
}
