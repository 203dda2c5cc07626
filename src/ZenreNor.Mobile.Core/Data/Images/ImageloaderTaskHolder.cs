/*
 * Holds one pending image load: the image key, the requested options, a TaskCompletionSource that
 * will carry the resulting ImageValue, and the id of the environment selected when the holder was
 * made. Create checks its inputs and fills in all four values. Disposing only drops these
 * references and does not complete the task.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Data.Images
{
    [System.Diagnostics.DebuggerDisplay("Key: {Key}; ImageStyle: {ImageOptions.ImageStyle}")]
    internal sealed class ImageloaderTaskHolder : IDisposable, IImageloaderTaskHolder
    {
        public string Key { get; private set; }

        public ImageOptions ImageOptions { get; private set; }

        public TaskCompletionSource<ImageValue> ImageLoaderTask { get; private set; }

        public string EnviromentId { get; private set; }

        internal static IImageloaderTaskHolder Create(string imageKey, ImageOptions imageOptions)
        {
            // Whitespace-only keys are rejected just like null ones, both with
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(imageKey))
            {
                throw new ArgumentNullException(nameof(imageKey));
            }

            if (imageOptions == null)
            {
                throw new ArgumentNullException(nameof(imageOptions));
            }

            // RunContinuationsAsynchronously makes code awaiting ImageLoaderTask resume away from
            // the thread that completes it, not inline inside SetResult. The environment id is
            // read once here, so a later change of environment does not alter it.
            return new ImageloaderTaskHolder()
            {
                Key = imageKey,
                ImageOptions = imageOptions,
                ImageLoaderTask = new TaskCompletionSource<ImageValue>(TaskCreationOptions.RunContinuationsAsynchronously),
                EnviromentId = ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment.Id
            };
        }

        /// <summary>
        /// Set on the first dispose, so later calls do nothing.
        /// </summary>
        private bool _disposedValue = false; // To detect redundant calls

        private void Dispose(bool disposing)
        {
            if (!this._disposedValue)
            {
                // References are cleared only on an explicit Dispose; when disposing is false
                // nothing is released, but the holder is still marked as disposed.
                if (disposing)
                {
                    this.Key = null;
                    this.ImageOptions = null;
                    this.ImageLoaderTask = null;
                    this.EnviromentId = null;
                }

                this._disposedValue = true;
            }
        }

        void IDisposable.Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
