using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Application = Xamarin.Forms.Application;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal {

    /// <summary>
    /// Basis for pages that are used in sheets.
    /// </summary>
    public abstract class SheetContentPage : ContentPage, IPage, IDisposable {

        /// <inheritdoc cref="IPage.CurrentViewObservable"/>
        public ZenreNor.Mobile.Core.Models.ObservableValue<IView> CurrentViewObservable {
            get {
                throw new NotSupportedException(nameof(SheetContentPage));
            }
        }

        /// <summary>
        /// Gets or sets a value which indicates whether this page is shown as modal.
        /// </summary>
        /// <value><c>true</c> if this instance is shown as modal; <c>false</c> if this instance is shown by the main presenter.</value>
        public bool IsShownAsModal {
            get {
                throw new NotSupportedException();
            }
            set {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Creates the page with content built from the given data template.
        /// </summary>
        public SheetContentPage(DataTemplate dataTemplate) {
            // Keeps content out of iOS notches and system bars.
            On<iOS>().SetUseSafeArea(true);

            //Note: Assumes the ControlTemplate only contains a ContentPresenter
            ControlTemplate = (ControlTemplate)Xamarin.Forms.Application.Current.Resources["SheetContentPageControlTemplate"];
            // The template's root must be a View, or this cast throws.
            Content = (View)dataTemplate.CreateContent();

            // Clearing first drops any styled or inherited value before the transparent color is
            // set locally.
            ClearValue(BackgroundColorProperty);
			BackgroundColor = Color.Transparent;
        }

        protected override bool OnBackButtonPressed() {
			// Dismissal runs without being awaited, so back handling never waits for it; only a
			// faulted dismissal reaches the continuation.
			ServiceLocator.Default.GetService<ISheetService>().DismissAsync(true).ContinueWith(tsk => {
                Device.BeginInvokeOnMainThread(() => {
                    // Rethrowing on the main thread makes the failure surface there instead of
                    // staying unobserved in the continuation task.
                    throw tsk.Exception;
                });
            }, TaskContinuationOptions.OnlyOnFaulted);
            // Returning true marks back as handled, so the platform does not also pop the page.
            return true;
        }

        bool IPage.SendBackButtonPressed() {
            // Lets callers through IPage reach the base handling.
            return base.SendBackButtonPressed();
        }

        IPage IPage.CurrentPage {
            get {
                return this;
            }
        }

        /// <inheritdoc cref="IDisposable.Dispose"/>
        public void Dispose() {
            throw new NotSupportedException();
        }
    }
}
