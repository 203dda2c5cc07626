/*
 * Turns an image model field into an ImageSource for a patient photo. Image bytes the field
 * already holds are returned at once as a stream-backed source. Otherwise, if the parameter is a
 * CachedImage, loading starts in the background, null is returned for now, and the loaded image is
 * later put straight on that control from the main thread. Converting back is not supported.
 */
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Converters
{
    internal class ReportPatientPhotoImageFieldToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IImageObjectModelField imageModelField)
            {
                if (imageModelField.ImageSource?.Data is byte[] imageData)
                {
                    // The factory opens a new MemoryStream over the same bytes on each call, so
                    // the source can be read more than once.
                    return ImageSource.FromStream(() => new MemoryStream(imageData));
                }
                else
                {
                    if (parameter is CachedImage cachedImage)
                    {
                        // Nothing waits for this task: the caller gets null, and the image only
                        // appears once the continuation assigns it to the control.
                        imageModelField.ObtainImageAsync(new Core.Data.Images.Models.ImageOptions(), CancellationToken.None)
                            .ContinueWith(getImageTask =>
                        {
                            // A failed load is logged and a cancelled one ignored; either leaves the
                            // image empty.
                            if (getImageTask.IsFaulted)
                            {
                                // The log service is optional; when none is registered, the ?.
                                // skips logging.
                                Core.ServiceLocator.Default.GetOptionalService<Core.Services.Interface.ILogService>()?.LogException(getImageTask.Exception);
                            }

                            if (getImageTask.Status != TaskStatus.RanToCompletion)
                            {
                                return;
                            }

                            ImageSource source = ImageSource.FromStream(() => new MemoryStream(getImageTask.Result.Data));

                            // The continuation may run off the UI thread, so the control's Source
                            // is set through the main-thread dispatcher.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                cachedImage.Source = source;
                            });
                        });
                    }
                }
            }

            // Null is returned both for input that is not an image field and while a load is still
            // running.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
