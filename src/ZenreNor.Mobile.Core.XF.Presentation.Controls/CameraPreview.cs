using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Shows the camera's preview and takes photos; the platform renderer drives the camera and writes back what
    /// the device supports (zoom range, flash) and the photo taken.
    /// </summary>
    public class CameraPreview : View
    {
        private TaskCompletionSource<PhotoResult> _photo;

        /// <summary>
        /// The backing store for <see cref="Position"/>.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(CameraPosition), typeof(CameraPreview), CameraPosition.Back, BindingMode.TwoWay);

        /// <summary>
        /// The backing store for <see cref="Zoom"/>.
        /// </summary>
        public static readonly BindableProperty ZoomProperty =
            BindableProperty.Create(nameof(Zoom), typeof(double), typeof(CameraPreview), CameraZoom.Default, BindingMode.TwoWay);

        /// <summary>
        /// The backing store for <see cref="FlashMode"/>.
        /// </summary>
        public static readonly BindableProperty FlashModeProperty =
            BindableProperty.Create(nameof(FlashMode), typeof(CameraFlashMode), typeof(CameraPreview), CameraFlashMode.Auto, BindingMode.TwoWay);

        /// <summary>
        /// The backing store for <see cref="TempFlashMode"/>.
        /// </summary>
        public static readonly BindableProperty TempFlashModeProperty =
            BindableProperty.Create(nameof(TempFlashMode), typeof(CameraFlashMode), typeof(CameraPreview), CameraFlashMode.Auto);

        /// <summary>
        /// The backing store for <see cref="MinZoom"/>.
        /// </summary>
        public static readonly BindableProperty MinZoomProperty =
            BindableProperty.Create(nameof(MinZoom), typeof(double), typeof(CameraPreview), CameraZoom.Default);

        /// <summary>
        /// The backing store for <see cref="MaxZoom"/>.
        /// </summary>
        public static readonly BindableProperty MaxZoomProperty =
            BindableProperty.Create(nameof(MaxZoom), typeof(double), typeof(CameraPreview), CameraZoom.Default);

        /// <summary>
        /// The backing store for <see cref="CanAlterZoomFactor"/>.
        /// </summary>
        public static readonly BindableProperty CanAlterZoomFactorProperty =
            BindableProperty.Create(nameof(CanAlterZoomFactor), typeof(bool), typeof(CameraPreview), false);

        /// <summary>
        /// The backing store for <see cref="IsZoomAvailable"/>.
        /// </summary>
        public static readonly BindableProperty IsZoomAvailableProperty =
            BindableProperty.Create(nameof(IsZoomAvailable), typeof(bool), typeof(CameraPreview), true);

        /// <summary>
        /// The backing store for <see cref="IsZoomOutAvailable"/>.
        /// </summary>
        public static readonly BindableProperty IsZoomOutAvailableProperty =
            BindableProperty.Create(nameof(IsZoomOutAvailable), typeof(bool), typeof(CameraPreview), true);

        /// <summary>
        /// The backing store for <see cref="IsCameraInitialized"/>.
        /// </summary>
        public static readonly BindableProperty IsCameraInitializedProperty =
            BindableProperty.Create(nameof(IsCameraInitialized), typeof(bool), typeof(CameraPreview), false);

        /// <summary>
        /// Raised when a photo is asked for; the renderer captures one and hands it to <see cref="SetPhotoResult"/>.
        /// </summary>
        public event EventHandler TakePhotoEvent;

        /// <summary>
        /// Gets or sets the lens in use.
        /// </summary>
        public CameraPosition Position
        {
            get => (CameraPosition)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        /// <summary>
        /// Gets or sets the zoom factor: 0.5 picks the wide lens, 1 and 2 the main lens.
        /// </summary>
        public double Zoom
        {
            get => (double)GetValue(ZoomProperty);
            set => SetValue(ZoomProperty, value);
        }

        /// <summary>
        /// Gets or sets the flash mode.
        /// </summary>
        public CameraFlashMode FlashMode
        {
            get => (CameraFlashMode)GetValue(FlashModeProperty);
            set => SetValue(FlashModeProperty, value);
        }

        /// <summary>
        /// Gets or sets the user's flash mode, kept while the front lens turns the flash off for a time.
        /// </summary>
        public CameraFlashMode TempFlashMode
        {
            get => (CameraFlashMode)GetValue(TempFlashModeProperty);
            set => SetValue(TempFlashModeProperty, value);
        }

        /// <summary>
        /// Gets or sets the smallest digital zoom.
        /// </summary>
        public double MinZoom
        {
            get => (double)GetValue(MinZoomProperty);
            set => SetValue(MinZoomProperty, value);
        }

        /// <summary>
        /// Gets or sets the largest digital zoom the lens supports.
        /// </summary>
        public double MaxZoom
        {
            get => (double)GetValue(MaxZoomProperty);
            set => SetValue(MaxZoomProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the lens can zoom beyond <see cref="MinZoom"/>.
        /// </summary>
        public bool CanAlterZoomFactor
        {
            get => (bool)GetValue(CanAlterZoomFactorProperty);
            set => SetValue(CanAlterZoomFactorProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the zoom control is offered.
        /// </summary>
        public bool IsZoomAvailable
        {
            get => (bool)GetValue(IsZoomAvailableProperty);
            set => SetValue(IsZoomAvailableProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a wide lens allows zooming out.
        /// </summary>
        public bool IsZoomOutAvailable
        {
            get => (bool)GetValue(IsZoomOutAvailableProperty);
            set => SetValue(IsZoomOutAvailableProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the preview runs.
        /// </summary>
        public bool IsCameraInitialized
        {
            get => (bool)GetValue(IsCameraInitializedProperty);
            set => SetValue(IsCameraInitializedProperty, value);
        }

        /// <summary>
        /// Asks the renderer for a photo.
        /// </summary>
        /// <returns>The photo, once the renderer has taken it.</returns>
        public Task<PhotoResult> TakePhotoAsync()
        {
            _photo = new TaskCompletionSource<PhotoResult>();
            TakePhotoEvent?.Invoke(this, EventArgs.Empty);
            return _photo.Task;
        }

        /// <summary>
        /// Hands the photo the renderer took to the one who asked for it.
        /// </summary>
        /// <param name="photo">The photo.</param>
        public void SetPhotoResult(PhotoResult photo)
        {
            _photo?.TrySetResult(photo);
        }
    }
}
