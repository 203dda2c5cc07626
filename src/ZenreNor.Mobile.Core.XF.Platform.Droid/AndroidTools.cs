/*
 * Static Android UI helpers. They measure the action bar and status bar, find resource ids by
 * field name through reflection, and scale bitmaps. They also enable or disable view trees,
 * collect descendant views of a type, and load a Xamarin.Forms ImageSource into a Bitmap through a
 * handler chosen by the source type.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Apps;
using FFImageLoading.Forms.Droid;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal static class AndroidTools
    {
        internal static int GetActionBarHeight(Context context)
        {
            // Reads the theme's actionBarSize and recycles the attribute array. The height counts
            // only when the context is a BaseMainActivity that has a toolbar view; otherwise 0 is
            // returned.
            var styledAttributes = context.Theme.ObtainStyledAttributes(new[] { Android.Resource.Attribute.ActionBarSize });
            var toolbarHeight = (int)styledAttributes.GetDimension(0, 0);
            styledAttributes.Recycle();
            
            return HasToolbar(context) ? toolbarHeight : 0;
        }

        internal static int GetStatusBarHeight(Context context)
        {
            // Looks up the system status bar dimension; 0 when the resource does not exist.
            var resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                return context.Resources.GetDimensionPixelSize(resourceId);
            }

            return 0;
        }

        internal static bool HasToolbar(Context context)
        {
            var activity = context as BaseMainActivity;

            // Looks up the "toolbar" id in the app's own package; with a non-BaseMainActivity
            // context there is no activity, so the result is false.
            var id = context.Resources.GetIdentifier("toolbar", "id", context.PackageName);
            var toolbar = activity?.FindViewById<Toolbar>(id);
            return toolbar != null;
        }

        internal static int IdFromTitle(string title, Type type)
        {
            // Strips folder and extension, so "icons/logo.png" becomes "logo", which is matched
            // against the public field names of type; 0 when nothing matches.
            title = System.IO.Path.GetFileNameWithoutExtension(title);
            return GetId(type, title);
        }

        private static int GetId(Type type, string propertyName)
        {
            var propertyInfo = type.GetFields();
            var field = propertyInfo.Select(p => p).FirstOrDefault(p => p.Name == propertyName);
            if (field != null)
            {
                // The field must be a static int; the argument to GetValue is ignored for static
                // fields, and a non-int value makes the cast throw.
                return (int)field.GetValue(type);
            }

            return 0;
        }

        internal static Bitmap ScaleBitmap(Bitmap bitmap, int maxHeight)
        {
            // Width follows from height at the same aspect ratio: 400×200 with maxHeight 100 gives
            // ratio 2, so 200×100. Smaller bitmaps are scaled up too.
            var ratio = (double)bitmap.Width / bitmap.Height;

            var newWidth = (int)Math.Round(ratio * maxHeight);
            var width = newWidth;
            var height = maxHeight;
            
            return Bitmap.CreateScaledBitmap(bitmap, width, height, true);
        }

        internal static void EnableDisableView(View view, bool enabled)
        {
            // Every descendant gets the same state through recursion.
            view.Enabled = enabled;

            if (view is ViewGroup group)
            {
                for (int idx = 0; idx < group.ChildCount; idx++)
                {
                    EnableDisableView(group.GetChildAt(idx), enabled);
                }
            }
        }
        
        /// <summary>
        /// Extention method to get all views of a specific type from a ViewGroup or View
        /// </summary>
        /// <typeparam name="T"><see cref="View"/> types to look for</typeparam>
        /// <param name="view"><see cref="ViewGroup"/> that should contain the views.</param>
        /// <returns>A <see cref="List{T}"/> containing all found views</returns>
        public static List<T> GetViewsByType<T>(this View view) where T : View
        {
            // The starting view itself is never included, so a leaf view yields an empty list even
            // if it is a T.
            if (!(view is ViewGroup group))
            {
                return new List<T>();
            }

            var viewList = new List<T>();
            for (var i = 0; i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i);
                if (child is T typed)
                {
                    viewList.Add(typed);
                }

                // Depth-first: a matching child comes before its own matches, and Distinct then
                // drops repeated entries.
                viewList.AddRange(child.GetViewsByType<T>());
            }

            return viewList.Distinct().ToList();
        }

        internal static async Task<Bitmap> GetBitmapAsync(ImageSource source, Context activity, CancellationToken token = default)
        {
            var handler = GetHandler(source);
            Bitmap bitmap = null;
            if (handler != null)
            {
                // Awaiting the continuation rather than the load hides faults and cancellation, so
                // a failed or cancelled load returns null instead of throwing.
                await handler.LoadImageAsync(source, activity, token).ContinueWith(tsk =>
                {
                    if (tsk.Status == TaskStatus.RanToCompletion)
                    {
                        bitmap = tsk.Result;
                    }
                });
            }

            return bitmap;
        }

        private static IImageSourceHandler GetHandler(ImageSource source)
        {
            IImageSourceHandler returnValue = null;
            // URI sources use the FFImageLoading handler, and file and stream sources use the
            // Xamarin.Forms handlers. Any other source type gets null, so GetBitmapAsync returns
            // null.
            if (source is UriImageSource)
            {
                returnValue = new ImageLoaderSourceHandler();
            }
            else if (source is FileImageSource)
            {
                returnValue = new FileImageSourceHandler();
            }
            else if (source is StreamImageSource)
            {
                returnValue = new StreamImagesourceHandler();
            }
            return returnValue;
        }
    }
}
