// Stand-in for Xamarin.Essentials.Launcher and Browser: as on Android, a URI or a file is handed to another app with
// a view intent, which the Android stand-in passes to the launcher (Context.ActivityStarting).
using System;
using System.Threading.Tasks;
using Android.Content;
using Application = Android.App.Application;
using AUri = Android.Net.Uri;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Opens URIs and files in another app.
    /// </summary>
    public static class Launcher
    {
        /// <summary>
        /// Opens the URI.
        /// </summary>
        public static Task OpenAsync(Uri uri)
        {
            if (uri == null) throw new ArgumentNullException(nameof(uri));

            return View(new Intent(Intent.ActionView, AUri.Parse(uri.AbsoluteUri)));
        }

        /// <summary>
        /// Opens the file of the request.
        /// </summary>
        public static Task OpenAsync(OpenFileRequest request)
        {
            if (request?.File == null) throw new ArgumentNullException(nameof(request));

            return View(new Intent(Intent.ActionView, AUri.Parse(new Uri(request.File.FullPath).AbsoluteUri)).SetType(request.File.ContentType));
        }

        private static Task View(Intent intent)
        {
            Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Opens web pages in the browser.
    /// </summary>
    public static class Browser
    {
        /// <summary>
        /// Opens the web page.
        /// </summary>
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => Launcher.OpenAsync(new Uri(uri));
    }

    /// <summary>
    /// Where the browser opens (the values are those of Xamarin.Essentials).
    /// </summary>
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0
    }

    /// <summary>
    /// A request to open a file in another app.
    /// </summary>
    public class OpenFileRequest
    {
        /// <summary>
        /// Gets or sets the file to open.
        /// </summary>
        public ReadOnlyFile File { get; set; }
    }

    /// <summary>
    /// A file handed to another app.
    /// </summary>
    public class ReadOnlyFile
    {
        /// <summary>
        /// Creates the file for a path and content type.
        /// </summary>
        public ReadOnlyFile(string fullPath, string contentType)
        {
            FullPath = fullPath;
            ContentType = contentType;
        }

        /// <summary>
        /// Gets the full path.
        /// </summary>
        public string FullPath { get; }

        /// <summary>
        /// Gets the content type.
        /// </summary>
        public string ContentType { get; }
    }
}
