using ZenreNor.Mobile.Core.Models;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// There are two ways to show the same dialog. ShowAsync is awaited for the result. Show
    /// returns at once and reports the result only through dismissCallback, so if that callback is
    /// left null the caller cannot learn what the user chose. Update and Dismiss take no dialog
    /// argument and act on the dialog currently shown, so they only make sense while one is open.
    /// </summary>
    public interface IAlertDialogService
    {
        /// <summary>
        /// Shows an alert box with the specified <paramref name="title"/> and <paramref name="content"/>.
        /// </summary>
        /// <param name="title">Title of the alert dialog.</param>
        /// <param name="content">
        /// Content displayed in the alert dialog. If a <c>string</c> is given, the alert Dialog will automatically wrap it inside a <c>TextBlock</c>
        /// containing the exact <paramref name="content"/> given.<br/>
        /// Use a <see cref="INestedView"/> for more control over the limitations below:
        /// When displaying a view inside the Dialog, only the following is allowed: <br/>
        /// - One Label that is bound to the same VM as the View<br/>
        /// - One TextBox that is bound to the same VM as the View<br/>
        /// </param>
        /// <param name="accept">Label of the 'accept' button of the alert dialog.</param>
        /// <param name="cancel">Label of the 'cancel' button of the alert dialog.</param>
        /// <remarks>
        /// Whether all parameters are used to render the dialog depends on the platform implementation.
        /// </remarks>
        /// <returns>Whether the user confirmed the alert dialog.</returns>
        Task<AlertDialogResult> ShowAsync(string title, object content, string accept = null, string cancel = null);

        /// <summary>
        /// Shows an alert box with the specified <paramref name="title"/> and <paramref name="content"/> and calls
        /// <paramref name="dismissCallback"/> when the user makes a decision.
        /// </summary>
        /// <param name="title">Title of the alert dialog.</param>
        /// <param name="content">
        /// Content displayed in the alert dialog. If a <c>string</c> is given, the alert Dialog will automatically wrap it inside a <c>TextBlock</c>
        /// containing the exact <paramref name="content"/> given.<br/>
        /// Use a <see cref="INestedView"/> for more control over the limitations below:
        /// When displaying a view inside the Dialog, only the following is allowed: <br/>
        /// - One Label that is bound to the same VM as the View<br/>
        /// - One TextBox that is bound to the same VM as the View<br/>
        /// </param>
        /// <param name="accept">Label of the 'accept' button of the alert dialog.</param>
        /// <param name="cancel">Label of the 'cancel' button of the alert dialog.</param>
        /// <param name="dismissCallback">Delegate that is called when the user makes a decision.</param>
        /// <remarks>
        /// Whether all parameters are used to render the dialog depends on the platform implementation.
        /// </remarks>
        void Show(string title, object content, string accept = null, string cancel = null, Action<AlertDialogResult> dismissCallback = null);

        /// <summary>
        /// Updates the dialog by updating the message body. This can be used to show progress during
        /// for example an encryption run (1/5).
        /// </summary>
        void Update(string message);

        /// <summary>
        /// Dismisses the alert dialog.
        /// </summary>
        void Dismiss();
    }
}
