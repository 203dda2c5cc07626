// Stand-in for the Android side of three libraries that are not served: FFImageLoading (the CachedImage renderer and
// its image loader), ZXing.Net.Mobile (the scanner's start-up and renderer) and Plugin.AudioRecorder (the recorder).
// The launcher's device has no camera and no microphone: the scanner never sees a frame and the recorder writes a
// sound file without samples.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms;
using AView = Android.Views.View;

namespace FFImageLoading.Forms.Platform
{
    /// <summary>
    /// The renderer of a cached image: an image view.
    /// </summary>
    public class CachedImageRenderer : ViewRenderer<CachedImage, ImageView>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public CachedImageRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Readies the renderer; renderers are not registered off a device.
        /// </summary>
        public static void Init(bool enableFastRenderer)
        {
        }

        /// <inheritdoc />
        protected override ImageView CreateNativeControl() => new ImageView(Context);
    }
}

namespace FFImageLoading.Forms.Droid
{
    /// <summary>
    /// Loads the bitmap of a URI image source.
    /// </summary>
    public class ImageLoaderSourceHandler : IImageSourceHandler
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        /// <summary>
        /// Downloads and decodes the image.
        /// </summary>
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            var response = await HttpClient.GetAsync(((UriImageSource)imagesource).Uri, cancelationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
            {
                return await BitmapFactory.DecodeStreamAsync(stream).ConfigureAwait(false);
            }
        }
    }
}

namespace ZXing.Mobile
{
    /// <summary>
    /// The camera scanner of ZXing.Net.Mobile.
    /// </summary>
    public static class MobileBarcodeScanner
    {
        /// <summary>
        /// Readies the scanner for the application; there is no camera to prepare.
        /// </summary>
        public static void Initialize(global::Android.App.Application application)
        {
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    /// <summary>
    /// The renderer of the scanner view; with no camera it shows no preview.
    /// </summary>
    public class ZXingScannerViewRenderer : ViewRenderer<ZXingScannerView, AView>
    {
    }
}

namespace Plugin.AudioRecorder
{
    /// <summary>
    /// Records from the microphone into a WAV stream (16-bit PCM, mono, 44.1 kHz). The launcher's device has no
    /// microphone, so a recording holds no samples.
    /// </summary>
    public class AudioRecorderService
    {
        private const int SampleRate = 44100;
        private Stream _stream;

        /// <summary>
        /// Gets whether a recording runs.
        /// </summary>
        public bool IsRecording => _stream != null;

        /// <summary>
        /// Gets or sets whether silence ends the recording.
        /// </summary>
        public bool StopRecordingOnSilence { get; set; }

        /// <summary>
        /// Gets or sets whether the recording ends after a time-out.
        /// </summary>
        public bool StopRecordingAfterTimeout { get; set; }

        /// <summary>
        /// Starts recording into the stream.
        /// </summary>
        public Task StartRecording(Stream recordStream)
        {
            _stream = recordStream ?? throw new ArgumentNullException(nameof(recordStream));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Ends the recording: writes the WAV file of what was recorded, which is no samples.
        /// </summary>
        public Task StopRecording(bool continueProcessing = true)
        {
            using (var writer = new BinaryWriter(_stream, Encoding.ASCII, true))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(SampleRate);
                writer.Write(SampleRate * 2);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(0);
            }

            _stream = null;
            return Task.CompletedTask;
        }
    }
}
