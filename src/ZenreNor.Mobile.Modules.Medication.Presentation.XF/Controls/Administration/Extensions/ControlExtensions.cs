/*
 * Helpers for building these controls: adding only non-null views to a layout, and loading an
 * image asynchronously by its id.
 */
using System;
using System.IO;
using System.Threading;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Extensions
{
    public static class ControlExtensions
    {
        public static void AddViewIfExists<T>(this Layout<T> layout, T view)
            where T: View
        {
            if (view == null)
            {
                return;
            }

            layout.Children.Add(view);
        }

        public static void SetImageFromGuid(this Image image, string guid)
        {
            // The lookup runs through the UI thread service and cannot be cancelled. The stream
            // factory wraps the fetched bytes in a new stream each time the source asks for one.
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () =>
            {
                var imageValue = await ServiceLocator.Default.GetService<IImageService>().GetImageFromGuidAsync(guid, CancellationToken.None);
                image.Source = ImageSource.FromStream(() => new MemoryStream(imageValue.Data));
            });
        }
    }
}
