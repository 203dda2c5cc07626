/*
 * Downloads the resource of an intercepted web view request into the public Downloads folder. It
 * reuses the connection and context from DroidWebViewDownloadEventArgs, or opens a new connection
 * that carries the web view's cookies. Non-2xx responses give null. Otherwise the file name comes
 * from Content-Disposition or the URL path, the file is written without overwriting, registered
 * with DownloadManager and optionally opened. The connection is disconnected on both paths.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Webkit;
using Java.Net;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Events;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView;
using CookieManager = Android.Webkit.CookieManager;
using Environment = Android.OS.Environment;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.WebView {

    public class WebViewDownloader : IWebViewDownloader
    {

        /// <summary>
        /// The intercepted request: its URL, its Content-Disposition, and, for the Android subtype,
        /// a connection and a context.
        /// </summary>
        private readonly WebViewRequestInterceptEventArgs _args;

        public WebViewDownloader(WebViewRequestInterceptEventArgs args)
        {
            _args = args;
        }

        /// <summary>
        /// Looked up from the service locator on every access.
        /// </summary>
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        public async Task<IWebViewDownloadResult?> DownloadAsync(WebViewDownloadOptions options)
        {
            // A null extension is allowed. Otherwise it must start with a dot: ".pdf" passes,
            // while "pdf" and an empty string throw.
            if (options.FileExtension is { } && !options.FileExtension.StartsWith("."))
            {
                throw new ArgumentException("File extensions should start with a dot. Got: " + options.FileExtension);
            }
            // Check if original request was performed in an Android WebView.
            HttpURLConnection? connection = null;
            Context? context = null;
            
            // Only the Android args carry a context; any other args type leads to the exception
            // below.
            if(_args is DroidWebViewDownloadEventArgs droidArgs) {
                connection = droidArgs.Connection;
                context = droidArgs.Context;
            }

            if (context == null)
            {
                throw new ArgumentException("No Android context supplied through an " +
                                            nameof(DroidWebViewDownloadEventArgs) + " argument");
            }
            
            // If no connection is supplied through the WebViewDownloadEventArgs, just start a new one.
            if (connection == null)
            {
                // The web view's cookies for the URL are copied onto the request so the download
                // uses the same session.
                connection = (HttpURLConnection)new URL(_args.Url).OpenConnection();
                var cookie = CookieManager.Instance.GetCookie(_args.Url);
                if (!string.IsNullOrEmpty(cookie))
                {
                    connection.SetRequestProperty("cookie", cookie);
                }
                connection.Connect();
            }
            
            // A non-2xx status returns null instead of throwing, and the unread connection is
            // closed here.
            if ((int)connection.ResponseCode < 200 || (int)connection.ResponseCode >= 300)
            {
                LogService.LogWarning($"Download of {_args.Url} resulted in statuscode {connection.ResponseCode}");
                connection.Disconnect();
                return null;
            }
            
            // Try to get the filename from the Content-Disposition header
            var fileName = _args.ContentDisposition.ParseContentDispositionHeader().Item2;
            // As a fallback, parse the filename from the url
            if (string.IsNullOrEmpty(fileName))
            {
                // AbsolutePath leaves out the query, so ".../files/report.pdf?x=1" gives
                // "report.pdf".
                fileName = Path.GetFileName(new System.Uri(_args.Url).AbsolutePath);    
            }
            fileName = fileName!.ToSafeFileName();

            // Try to fix the file extension.
            if (!string.IsNullOrEmpty(options.FileExtension) && !fileName.EndsWith(options.FileExtension))
            {
                // The extension is appended, not replaced: "report" becomes "report.pdf", while
                // "report.txt" becomes "report.txt.pdf".
                fileName += options.FileExtension;
            }
            
            // Validate the content type;
            var (mimeType, _, valid) = connection.ContentType.GetMimeType();
            // An invalid content type is only logged. The download still runs, and the result then
            // has IsSuccess false.
            if (!valid)
            {
                LogService.LogWarning($"Download of {_args.Url} returned an invalid content type " + connection.ContentType);
            }

            var resultPath = await DownloadAsync(connection, context, fileName, mimeType);
            // The file is opened only after it has been fully written and registered.
            if (options.ShowResult)
            {
                ServiceLocator.Default.GetService<IFileLaunchService>().LaunchFile(resultPath, mimeType);
            }
            // HasFilePath is always true here; IsSuccess reflects only whether the content type
            // was valid.
            return new WebViewDownloadResult {
                FilePath = resultPath,
                HasFilePath = true,
                IsSuccess = valid,
            };
        }
        
        /// <summary>
        /// Download a file.
        /// </summary>
        /// <returns>Should return the path where the file is saved.</returns>
        private async Task<string> DownloadAsync(HttpURLConnection connection, Context context, string fileName, string mimeType)
        {
            var dir = Environment.GetExternalStoragePublicDirectory(Environment.DirectoryDownloads);
            var path = Path.Combine(dir.Path, fileName);

            // Extension and base name are taken once, so numbered copies grow from the original
            // name: "report.pdf", "report (1).pdf", "report (2).pdf".
            var fileExtension = Path.GetExtension(path);
            var nameWithoutExtention = Path.GetFileNameWithoutExtension(path);
            
            // In stead of overwriting an existing file we rename the file if it already exists.
            var count = 1;
            while (File.Exists(path))
            {
                path = Path.Combine(Path.GetDirectoryName(path)!, nameWithoutExtention + " (" + count + ")" + fileExtension);
                count++;
            }
            
            try
            {
                // The loop above ensured the path is unused, so this creates a new file.
                using (var stream = File.OpenWrite(path))
                using (var input = connection.InputStream!)
                {
                    await input.CopyToAsync(stream);
                }
            }
            finally
            {
                // In a finally block, so the connection is released even if the copy throws.
                connection.Disconnect();
            }
            
            DownloadManager downloadManager = (DownloadManager)context.GetSystemService("download");
            // Adds the finished file to the system downloads list with the base name as title and
            // description, marks it scannable by the media scanner, and shows a notification.
            downloadManager.AddCompletedDownload(nameWithoutExtention, nameWithoutExtention, true, mimeType, path, new FileInfo(path).Length, true);

            // May differ from the requested name because of the " (n)" suffix.
            return path;
        }
    }
}
