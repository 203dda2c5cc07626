/*
 * Shows an image field in a Xamarin.Forms Image. It clears the control, sets a placeholder from
 * the app resources, and then either loads the image bytes in the background or binds the field's
 * value directly. A cloneable image field is cloned with UseCache set and fetched through
 * ObtainImageAsync. A field whose value is a HiXImageValue holding only a key or no bytes is
 * fetched through the located IImageService. Any other HiXImageValue is bound one time through a
 * converter. A background result is written on the main thread only if the control is still bound
 * to the same field, and ClearPlaceHolder empties the Source when a load fails or returns nothing.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc/>
    internal class ImageBinder : FieldBinder<Image>
    {
        /// <inheritdoc/>
        protected override void ApplyBinding(Image control, IObjectModelField field, IValueConverter valueConverter)
        {
            // An empty or null field returns before the placeholder or the loading state is
            // touched.
            if (field is EmptyObjectModelField || field == null)
            {
                return;
            }

            // A null control also returns before anything is cleared or started.
            if (control == null)
            {
                return;
            }

            //If we don't clear it the image placeholder will remain as long as the image is loading.
            ClearPlaceHolder(control);

            // The placeholder is used only when the "Placeholder" resource is an
            // OnPlatform<FileImageSource>; with any other resource type the Source stays cleared.
            if (Xamarin.Forms.Application.Current.Resources["Placeholder"] is OnPlatform<FileImageSource> placeholderPath)
            {
                control.Source = placeholderPath;
            }

            control.SetIsLoading(true);

            // The size comes from WidthRequest and HeightRequest, truncated to int, so 120.7
            // becomes 120; an unset request is -1 in Xamarin.Forms and is passed on as -1.
            ImageOptions imageOptions = new ImageOptions(default(ImageStyle),
                                                         new ImageDimensions((int)control.WidthRequest,
                                                                             (int)control.HeightRequest));

            if (field is IImageObjectModelField imageField)
            {
                // If the field is not cloneable, or its clone is not an image field, control falls
                // through to the HiXImageValue checks below.
                if (imageField is ICloneable cloneable)
                {
                    object clonedImageField = cloneable.Clone();

                    if (clonedImageField is IImageObjectModelField clonedImageField2)
                    {
                        // The cache flag is set on the clone, so the bound field itself is not
                        // changed by the load.
                        clonedImageField2.UseCache = true;

                        control.SetIsLoading(true);

                        try
                        {
                            // The load this binder started last is cancelled before a new source
                            // replaces it, so an older request of the same binder is told to stop.
                            CancellationTokenSource?.Cancel();
                            CancellationTokenSource = new CancellationTokenSource();

                            clonedImageField2.ObtainImageAsync(imageOptions, CancellationTokenSource.Token).ContinueWith(task =>
                            {
                                // A later binding made a binder of its own, whose cancel cannot
                                // reach this load, so a load of a field no longer bound is dropped.
                                if (FieldBinding.GetField(control) != field)
                                    return;

                                // A faulted or cancelled load removes the placeholder, leaving the
                                // control empty.
                                if (task.IsFaulted || task.IsCanceled)
                                {
                                    ClearPlaceHolder(control);
                                    return;
                                }

                                if (clonedImageField2.ImageSource == null)
                                {
                                    ClearPlaceHolder(control);
                                    return;
                                }

                                // The stream factory opens a new MemoryStream over the same bytes
                                // on each call, so the source can be read more than once.
                                var result = Xamarin.Forms.ImageSource.FromStream(() => new MemoryStream(clonedImageField2.ImageSource.Data));

                                // The continuation can run off the main thread, so the Source and
                                // the binding are set through the dispatcher.
                                Device.BeginInvokeOnMainThread(
                                    () =>
                                    {
                                        control.Source = result;

                                        // Once the stream source is shown, a one-time binding to
                                        // the clone's ImageSource is set, through the given
                                        // converter or an ImageValueToImageSourceConverter.
                                        control.SetBinding(
                                                            Image.SourceProperty,
                                                            new Binding(path: "ImageSource",
                                                                        mode: BindingMode.OneTime,
                                                                        converter: valueConverter ?? new ImageValueToImageSourceConverter(),
                                                                        converterParameter: null,
                                                                        stringFormat: null,
                                                                        source: clonedImageField2));
                                            });
                            });
                        }
                        catch (TaskCanceledException)
                        {
                            ClearPlaceHolder(control);
                            control.SetIsLoading(false);
                            return;
                        }

                        // The loading flag is cleared as soon as the load has been started, not
                        // when it completes.
                        control.SetIsLoading(false);
                        return;
                    }
                }
            }

            // This check covers any field that did not return above, including an image field that
            // could not be cloned.
            if (field.Value is HiXImageValue hiXImageValue)
            {
                // A value holding only a key, or zero bytes, has to be fetched; a value that
                // already carries data is bound directly in the else branch.
                if (hiXImageValue.IsKeyOnly || hiXImageValue.Data.Length == 0)
                {
                    try
                    {
                        CancellationTokenSource?.Cancel();
                        CancellationTokenSource = new CancellationTokenSource();

                        // The image service is resolved from the default locator each time this
                        // path runs.
                        IImageService imageService = ServiceLocator.Default.GetService<IImageService>();

                        imageService.GetImageAsync(imageValue: hiXImageValue, options: imageOptions, token: CancellationTokenSource.Token).ContinueWith(getImageTask =>
                        {
                            if (FieldBinding.GetField(control) != field)
                                return;

                            if (getImageTask.IsFaulted || getImageTask.IsCanceled)
                            {
                                ClearPlaceHolder(control);
                                return;
                            }

                            // A null result, null data and an empty byte array each clear the
                            // placeholder and leave the control empty.
                            if (getImageTask.Result == null)
                            {
                                ClearPlaceHolder(control);
                                return;
                            }

                            if (getImageTask.Result.Data == null || getImageTask.Result.Data.Length == 0)
                            {
                                ClearPlaceHolder(control);
                                return;
                            }

                            Device.BeginInvokeOnMainThread(
                                () =>
                                {
                                    control.Source = Xamarin.Forms.ImageSource.FromStream(() => new MemoryStream(getImageTask.Result.Data));
                                });
                        });
                    }
                    catch (TaskCanceledException)
                    {
                        ClearPlaceHolder(control);
                        control.SetIsLoading(false);
                        return;
                    }

                    control.SetIsLoading(false);
                }
                else
                {
                    // A OneTime binding converts Value once, so later changes to the field do not
                    // reach the control.
                    control.SetBinding(
                        Image.SourceProperty,
                        new Binding(path: "Value",
                                    mode: BindingMode.OneTime,
                                    converter: valueConverter ?? new ImageValueToImageSourceConverter(),
                                    converterParameter: null,
                                    stringFormat: null,
                                    source: field));
                    control.SetIsLoading(false);
                }
            }
            else
            {
                // A value that is not a HiXImageValue only ends the loading state and keeps the
                // placeholder.
                control.SetIsLoading(false);
            }
        }

        /// <summary>
        /// Runs at once on the main thread, so a binding set after it is kept; from task
        /// continuations it is marshalled to the main thread.
        /// </summary>
        private void ClearPlaceHolder(Image control)
        {
            if (!Device.IsInvokeRequired)
            {
                control.ClearValue(Image.SourceProperty);
                return;
            }

            // Off the main thread the clear is queued, so it runs after work already waiting on
            // the dispatcher.
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    control.ClearValue(Image.SourceProperty);
                });
        }

        /// <inheritdoc/>
        protected override void RemoveBinding(Image control)
        {
            // Only the Source is cleared here; the loading flag is not changed.
            control.ClearValue(Image.SourceProperty);
        }

        /// <inheritdoc/>
        protected override void ShowError(Image bindable, string error)
        {
            // The error is shown through the control's HasError flag, and the message text is not
            // used.
            ErrorHelper.SetHasError(bindable, true);
        }

        /// <inheritdoc/>
        protected override void RemoveError(Image bindable, string error)
        {
            // The flag is cleared whatever error text is passed.
            ErrorHelper.SetHasError(bindable, false);
        }
    }
}
