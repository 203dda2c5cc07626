/*
 * Binds an image field to a CachedImage control, choosing one of several paths by field. A field
 * named PatientPhoto, a Boolean field and an image value with inline data are bound directly
 * through converters. An image field that can be cloned, or a key-only image value, is loaded
 * asynchronously, and its bytes are set as the control's Source on the main thread. Each
 * asynchronous load first cancels the binder's previous CancellationTokenSource, and its
 * continuation drops the result when the control is bound to another field by then.
 * ClearPlaceHolder resets placeholder and source on failure, on empty results and on unbinding.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using FFImageLoading.Forms;

using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;
using CachedImage = ZenreNor.Mobile.Core.XF.Presentation.Controls.CachedImage;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <summary>
    /// Represents a binder for a <see cref="CachedImage"/>.
    /// </summary>
    internal class CachedImageBinder : FieldBinder<CachedImage>
    {
        // Only show placeholder when image load takes > 250ms 
        private const int ImageLoadingDelayInMs         = 250;

        /// <inheritdoc />
        protected override void ApplyBinding(CachedImage control, IObjectModelField field, IValueConverter valueConverter)
        {
            // The Empty type check runs first, but a null field is also caught here, since the is
            // test is false for null; an empty or null field leaves the control as it is.
            if (field is EmptyObjectModelField || field == null) return;
            if (control == null)
                return;

            // Clearing first removes the placeholder and image left from an earlier binding, so a
            // new field does not briefly show the old picture.
            ClearPlaceHolder(control);

            // The as cast yields null when the resource is not a platform file image source, and
            // in that case the control keeps its current loading placeholder.
            var placeHolder = Xamarin.Forms.Application.Current.Resources["Placeholder"] as OnPlatform<FileImageSource>;
            if (placeHolder != null)
                control.LoadingPlaceholder = placeHolder;
            // Loading is flagged before any path is chosen; each path below sets it back to false
            // before returning.
            control.SetIsLoading(true);

            if (field.FieldName == "PatientPhoto")
            {
                // The patient photo resource serves as both loading and error placeholder, so a
                // missing or failing photo still shows that image; the OneTime binding means later
                // changes to the field's value are not shown.
                var resource = Xamarin.Forms.Application.Current.Resources["PatientPhotoImageSource"] as OnPlatform<FileImageSource>;
                if (resource != null)
                {
                    control.LoadingPlaceholder = resource;
                    control.ErrorPlaceholder   = resource;
                }

                control.SetBinding(CachedImage.SourceProperty, new Xamarin.Forms.Binding("Value", BindingMode.OneTime, valueConverter ?? new ImageValueToImageSourceConverter(), null, null, field));
                control.SetIsLoading(false);
                return;
            }

            // The requested size is truncated to whole pixels: a WidthRequest of 48.7 gives 48,
            // and an unset request keeps the Xamarin.Forms default of -1.
            var imageOptions = new ImageOptions(control.ImageStyle, new ImageDimensions((int)control.WidthRequest, (int)control.HeightRequest));
            if (field is IImageObjectModelField imageObjectModelField)
            {
                // The cache flag and the loaded image are set on the object Clone returns, not on
                // the bound field; a field that is not cloneable, or whose clone is not an image
                // field, falls through to the value-based paths below.
                if (imageObjectModelField is ICloneable cloneableEntity)
                {
                    var cloned = cloneableEntity.Clone();
                    if (cloned is IImageObjectModelField clonedImageField)
                    {
                        clonedImageField.UseCache = control.UseHasCache;

                        control.SetIsLoading(true);
                        try
                        {
                            // Cancelling the previous source stops a load this binder started for
                            // an earlier field before a new token is created for this one.
                            CancellationTokenSource?.Cancel();
                            CancellationTokenSource = new CancellationTokenSource();
                            clonedImageField.ObtainImageAsync(imageOptions, CancellationTokenSource.Token)
                                            .ContinueWith(task =>
                                                          {
                                                              // A later binding made a binder of its own, whose
                                                              // cancel cannot reach this load, so a load of a field
                                                              // no longer bound is dropped.
                                                              if (FieldBinding.GetField(control) != field)
                                                                  return;

                                                              // A failed or cancelled load clears the placeholder
                                                              // so the loading image does not remain shown.
                                                              if(task.IsFaulted || task.IsCanceled)
                                                              {
                                                                  ClearPlaceHolder(control);
                                                                  return;
                                                              }

                                                              // The clone's ImageSource is read only after the
                                                              // load completes, and a null result is treated like
                                                              // a failure.
                                                              if (clonedImageField.ImageSource == null)
                                                              {
                                                                  ClearPlaceHolder(control);
                                                                  return;
                                                              }
                                                              // The factory opens a fresh MemoryStream over the
                                                              // clone's bytes each time the source is read, so no
                                                              // stream is shared between reads.
                                                              var imageSource = ImageSource.FromStream(() => new MemoryStream(clonedImageField.ImageSource.Data));
                                                              // The continuation runs off the main thread, so
                                                              // Source is set by posting to it.
                                                              Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                                                                  { control.Source = imageSource; } );
                                                          })
                                            .ConfigureAwait(false);
                        }
                        catch (TaskCanceledException)
                        {
                            ClearPlaceHolder(control);
                            control.SetIsLoading(false);
                            return;
                        }

                        control.SetIsLoading(false);
                        return;
                    }
                }
            }

            // Boolean fields show a checked or unchecked radio box image; OneWay keeps the image
            // in step when the value changes.
            if (field.FieldType == ExchangeFieldValueType.Boolean) 
            {
                control.SetBinding(CachedImage.SourceProperty, new Xamarin.Forms.Binding("Value", BindingMode.OneWay, valueConverter ?? new BooleanToImageSourceConverter(), null, null, field));
                control.SetIsLoading(false);
            }
            else
            {
                // Other fields must hold an image value; any other value stops loading with
                // nothing bound.
                var imageFieldValue = field.Value as HiXImageValue;
                if (imageFieldValue == null)
                {
                    control.SetIsLoading(false);
                    return;
                }

                // A delay already set on the control is kept; only an unset one gets the class
                // default.
                if(!control.LoadingDelay.HasValue)
                    control.LoadingDelay = ImageLoadingDelayInMs;
                
                // Image data already held in the value is bound directly; a key-only value, or one
                // whose Data.Length is 0, is fetched through the image service instead.
                if (!imageFieldValue.IsKeyOnly && imageFieldValue.Data.Length > 0)
                {
                    control.SetBinding(CachedImage.SourceProperty, new Xamarin.Forms.Binding("Value", BindingMode.OneTime, valueConverter ?? new ImageValueToImageSourceConverter(), null, null, field));
                    control.SetIsLoading(false);
                }
                else
                {
                    try
                    {
                        CancellationTokenSource?.Cancel();
                        CancellationTokenSource = new CancellationTokenSource();
                        // The image service is resolved on each call from the service locator and
                        // gets the same style and size options as the clone path.
                        ServiceLocator.Default.GetService<Core.Services.Interface.IImageService>()
                                      .GetImageAsync(imageFieldValue, imageOptions, CancellationTokenSource.Token)
                                      .ContinueWith(getImageTask =>
                                                    {
                                                        // Same stale-field check as the clone path: a result
                                                        // for a field no longer bound to this control is
                                                        // dropped.
                                                        if (FieldBinding.GetField(control) != field)
                                                            return;

                                                        if (getImageTask.IsFaulted || getImageTask.IsCanceled)
                                                        {
                                                            ClearPlaceHolder(control);
                                                            return;
                                                        }

                                                        // A null result, null data or zero bytes all end in
                                                        // the cleared state rather than in an empty image
                                                        // source.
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

                                                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                                                            {
                                                                // Result is read inside the stream factory; the task
                                                                // has completed by then, so this does not block.
                                                                control.Source = ImageSource.FromStream(() => new MemoryStream(getImageTask.Result.Data));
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
            }
        }

        /// <summary>
        /// On the main thread the work runs at once, so a binding set after it is kept; from
        /// background continuations it is posted to the main thread.
        /// </summary>
        private void ClearPlaceHolder(CachedImage control)
        {
            // The reset is built once so it can run either directly or posted to the main thread.
            Action clear = ()
                           =>
                           {
                               // Removing the local LoadingPlaceholder value returns it to the
                               // control's default, undoing the resources assigned in
                               // ApplyBinding.
                               control.ClearValue(FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty);
                               // Replacing Source drops any image shown for an earlier field.
                               control.Source = new FileImageSource() { File = string.Empty };
                           };
            if (Xamarin.Forms.Device.IsInvokeRequired)
                Xamarin.Forms.Device.BeginInvokeOnMainThread(clear);
            else
                clear();
        }

        /// <inheritdoc />
        protected override void RemoveBinding(CachedImage control)
        {
            // Unbinding resets placeholder and source by the same route as a failed load.
            ClearPlaceHolder(control);
        }
        
        /// <inheritdoc />
        protected override void ShowError(CachedImage bindable, string error)
        {
            // Only the error flag is set; this binder does not show the error text.
            ErrorHelper.SetHasError(bindable, true);
        }
        
        /// <inheritdoc />
        protected override void RemoveError(CachedImage bindable, string error)
        {
            ErrorHelper.SetHasError(bindable, false);
        }

        /// <summary>
        /// Maps a Boolean field value to the checked or unchecked radio box resource.
        /// </summary>
        private class BooleanToImageSourceConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The value must be a non-null bool, and both resources must be platform file
                // image sources, or the casts throw; the platform's file image source is returned.
                var image   = (bool)value ? Xamarin.Forms.Application.Current.Resources["RadioboxCheckedImageSource"] : 
                                            Xamarin.Forms.Application.Current.Resources["RadioboxUncheckedImageSource"];
                
                return (FileImageSource)(OnPlatform<FileImageSource>)image;
            }
    
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Bindings using this converter are one-way, so converting back is not supported.
                throw new NotSupportedException();
            }
        }
    }
}
