using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
    ///     Attached property used for displaying HiX images.
    /// </summary>
    public class HiXImageKeyAttachedProperty
    {
        /// <summary>
        /// The "B" format gives the key in braces with hyphens, so the service always receives one
        /// text form, however the key was written when set.
        /// </summary>
        private const string _guidFormat = "B";

        /// <summary>
        ///     Gets the <see cref="HiXImageKeyController" /> for the specified bindable object.
        /// </summary>
        /// <param name="bindable">The bindable object.</param>
        /// <returns>The <see cref="HiXImageKeyController" />.</returns>
        internal static HiXImageKeyController GetHiXImageKeyController(BindableObject bindable)
        {
            // The first read runs the default value creator, which builds the controller and hooks
            // it to the image. Later reads return that same controller.
            return (HiXImageKeyController) bindable.GetValue(BindableLayoutControllerProperty);
        }

        /// <summary>
        ///     Gets the image key from the attached control.
        /// </summary>
        /// <param name="view">The attached control.</param>
        /// <returns>The image key from the attached control.</returns>
        public static string GetImageKey(BindableObject view)
        {
            return (string) view.GetValue(ImageKeyProperty);
        }

        /// <summary>
        ///     Sets the image key for the attached control.
        /// </summary>
        /// <param name="view">The attached control.</param>
        /// <param name="value">The new image key of the control.</param>
        public static void SetImageKey(BindableObject view, string value)
        {
            view.SetValue(ImageKeyProperty, value);
        }

        /// <summary>
        ///     Bindable property used for getting and setting the controller.
        /// </summary>
        private static readonly BindableProperty BindableLayoutControllerProperty =
            BindableProperty.CreateAttached(
                "HiXImageKeyController",
                typeof(HiXImageKeyController),
                typeof(Image),
                null,
                defaultValueCreator: b => new HiXImageKeyController((Image) b));

        /// <summary>
        ///     The bindable property for setting and getting the image key.
        /// </summary>
        public static readonly BindableProperty ImageKeyProperty = BindableProperty.CreateAttached(
            "ImageKey", typeof(string), typeof(HiXImageKeyAttachedProperty), null, propertyChanged: (b, o, n) =>
            {
                // Reading the controller is what attaches one to the image the first time a key is
                // set.
                var controller = GetHiXImageKeyController(b);
            });

        /// <summary>
        ///     Controller for HiXImageKey attached property.
        /// </summary>
        internal class HiXImageKeyController : Notifier, IDisposable
        {
            private readonly Image _image;

            /// <summary>
            /// Stays true for the duration of one fetch, so repeated visibility or size events
            /// don't start a second request for the same image.
            /// </summary>
            private bool _isRetrieving;

            /// <summary>
            ///     Gets the 'image key' from the linked attached control.
            /// </summary>
            public string ImageKey => GetImageKey(_image);

            /// <summary>
            ///     Creates a new instance of a <see cref="HiXImageKeyController" />.
            /// </summary>
            /// <param name="image">The Xamarin.Forms image.</param>
            internal HiXImageKeyController(Image image)
            {
                _image = image;

                // IsVisible is left unset here, so the first size change shows the image and
                // starts the fetch.
                _image.PropertyChanged += Image_PropertyChanged;
                _image.SizeChanged += Image_SizeChanged;
            }

            /// <summary>
            ///     Event handler for 'Image_SizeChanged' event.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The event arguments.</param>
            private async void Image_SizeChanged(object sender, EventArgs e)
            {
                // Acts only while IsVisible has no value set on the image. It then shows the image
                // and starts the fetch.
                if (!_image.IsSet(VisualElement.IsVisibleProperty))
                {
                    _image.IsVisible = true;
                    await RetrieveImageAsync();
                }
            }

            /// <summary>
            ///     Event handler for 'PropertyChanged' event.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The event arguments.</param>
            private async void Image_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Any visibility change retries the fetch. RetrieveImageAsync itself skips hidden
                // images, images that already have a source, and fetches in progress.
                if (e.PropertyName.Equals(VisualElement.IsVisibleProperty.PropertyName))
                    await RetrieveImageAsync();
            }

            /// <summary>
            ///     Retrieves the image for the specified image key.
            /// </summary>
            internal async Task RetrieveImageAsync()
            {
                // Once Source is assigned, no further fetch happens for this image.
                if (!_image.IsVisible || _image.Source != null || _isRetrieving)
                    return;

                // A null, empty or non-GUID key leaves the image without a source, and no request
                // is made.
                if (!Guid.TryParse(ImageKey, out var imageKey))
                    return;

                // Set before the await, so events raised during the fetch stop at the guard above.
                _isRetrieving = true;
                try
                {
                    await RetrieveImageAsync(_image, imageKey);
                }
                catch (Exception)
                {
                    _isRetrieving = false;
                }
            }

            /// <summary>
            ///     Retrieves the HiX image by the specified image key and sets it as the Xamarin.Forms image source.
            /// </summary>
            /// <param name="image">The Xamarin.Forms image.</param>
            /// <param name="imageKey">The image key.</param>
            private async Task RetrieveImageAsync(Image image, Guid imageKey)
            {
                var result =
                    await ServiceLocator.Default.GetService<IImageService>().GetImageFromGuidAsync(
                        imageKey.ToString(_guidFormat), default(CancellationToken));
                var resultFromCache = result;

                //We need to access the UI thread to be able to update the 'Image' view.
                var uiThread = ServiceLocator.Default.GetService<IUIThreadService>();
                // The flag is cleared in the same UI-thread action, after Source is assigned. The
                // guard therefore sees Source set before the flag drops.
                uiThread.RunOnUIThread(() =>
                {
                    // FromStream takes a factory, so every load gets a new stream over the same
                    // bytes rather than one already read to its end.
                    image.Source = ImageSource.FromStream(() => new MemoryStream(resultFromCache.Data));
                    _isRetrieving = false;
                });
            }

            #region Dispose

            /// <summary>
            ///     Disposes this instance.
            /// </summary>
            public void Dispose()
            {
                if (_image != null)
                {
                    _image.PropertyChanged -= Image_PropertyChanged;
                    _image.SizeChanged -= Image_SizeChanged;
                }
            }

            #endregion
        }
    }
}
