/*
 * Shows a live Camera2 preview for a Xamarin.Forms CameraPreview element on Android and takes JPEG
 * photos, which it hands back to the element together with a rotation value. When a new element
 * arrives, the renderer adds a texture view to a linear layout and starts a background handler
 * thread. It then finds and sizes the back, front and wide lenses, opens the chosen lens, and
 * builds a capture session that feeds a repeating preview request to the texture and keeps a JPEG
 * ImageReader ready. Changes to the element's Position or Zoom pick another lens and reopen the
 * device and session, and a take-photo event sends one still request whose image comes back
 * through SavePhoto. On activity pause the renderer closes the device and thread and saves flash
 * and zoom for the current user, and on resume it prepares the camera again; because the device,
 * session, builder, reader and handler live in shared fields, every reopen closes the old objects
 * first.
 */
using Android.Content;
using Android.Graphics;
using Android.Hardware.Camera2;
using Android.Hardware.Camera2.Params;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Widget;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Apps;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Camera;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Math = System.Math;
using Size = Android.Util.Size;
using Rect = Android.Graphics.Rect;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
    /// <summary>
    /// Renders the CameraPreview element and acts as the callback target for the surface-texture
    /// and photo listeners. The listeners receive this instance, so ApplyTransform and SavePhoto
    /// are reached from camera and view callbacks rather than from the element.
    /// </summary>
    internal class CameraPreviewRenderer : ViewRenderer<Presentation.Controls.CameraPreview, Android.Views.ViewGroup>,
        ISurfaceTextureListener, IPhotoAvailableListener
    {
        #region Fields

        private const string TAG = nameof(CameraPreviewRenderer);
        private const string HandlerThreadName = "HiXMobileCamera";
        /// <summary>
        /// Converts a display rotation to degrees for ApplyTransform and GetRotationCompensation;
        /// each of the four SurfaceOrientation values has an entry, so lookups by display rotation
        /// cannot miss.
        /// </summary>
        private static readonly IDictionary<Android.Views.SurfaceOrientation, int> _orientations = new Dictionary<Android.Views.SurfaceOrientation, int>(4)
        {
            { Android.Views.SurfaceOrientation.Rotation0, 0 },
            { Android.Views.SurfaceOrientation.Rotation90, 90 },
            { Android.Views.SurfaceOrientation.Rotation180, 180 },
            { Android.Views.SurfaceOrientation.Rotation270, 270 }
        };

        /// <summary>
        /// An empty string means no lens of that kind has been found yet; SetupCamera and
        /// SetCameraMetricsAndConfigure test for it before assigning.
        /// </summary>
        private string _backCameraId = string.Empty;
        private string _frontCameraId = string.Empty;
        /// <summary>
        /// Starts equal to the back lens id and changes only when SetupCamera finds a back lens
        /// with a shorter focal length.
        /// </summary>
        private string _wideCameraId = string.Empty;

        /// <summary>
        /// The lens id that OpenCamera, SetUpImageReader, ZoomPhoto and the rotation code all read;
        /// it is set only through SetCurrentCamera.
        /// </summary>
        private string _currentCameraId;
        private Size _currentPreviewSize;

        /// <summary>
        /// Camera open, session, capture and image callbacks all run on this thread's handler,
        /// which keeps them off the UI thread.
        /// </summary>
        private HandlerThread _backgroundHandlerThread;

        /// <summary>
        /// One preview size is cached per lens, each computed by ChoosePhotoSize when that lens is
        /// first configured.
        /// </summary>
        private Size _backCameraPreviewSize;
        private Size _frontCameraPreviewSize;
        private Size _wideCameraPreviewSize;

        private CameraManager _cameraManager;
        private CameraDeviceState _cameraDeviceState;
        private SurfaceTextureListener _surfaceTextureListener;
        private PhotoAvailableListener _photoAvailableListener;
        private CameraCaptureSessionStateCallback _cameraCaptureSessionStateCallback;

        private ImageReader _imageReader;
        private CameraCaptureSession _cameraCaptureSession;
        /// <summary>
        /// Tracks whether SetRepeatingRequest is active, so StopRepeatingCaptureRequest only calls
        /// StopRepeating on a running preview.
        /// </summary>
        private bool _repeatingCaptureRequestIsRunning;
        private CameraDevice _cameraDevice;
        /// <summary>
        /// Builder for the repeating preview request. It is recreated by each CreateCaptureSession
        /// and disposed in CloseCameraDevice, so anything set on it lasts only until the next
        /// reopen.
        /// </summary>
        private CaptureRequest.Builder _captureRequestBuilder;
        private AutoFitTextureView _autoFitTextureView;
        /// <summary>
        /// Blocks overlapping captures. CaptureImage sets it, and it is cleared in SavePhoto or
        /// when a capture throws.
        /// </summary>
        private bool _isTakingPhoto;

        private Handler _backgroundHandler;
        
        // (JPEG) capture size
        private Size _captureSize;

        /// <summary>
        /// Upper limits on preview width and height, further reduced to the display size in
        /// ChoosePhotoSize.
        /// </summary>
        private static readonly int _maxPreviewWidth = 1920;
        private static readonly int _maxPreviewHeight = 1080;

        /// <summary>
        /// Resolved from the service locator on every access, whereas the persistency service below
        /// is resolved once when the renderer is created.
        /// </summary>
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        private IPersistencyService _persistencyService =
            ServiceLocator.Default.GetService<IPersistencyService>();

        #endregion

        public CameraPreviewRenderer(Context context) : base(context)
        {
        }

        #region Public Methods

        /// <summary>
        /// Reacts only to Position and Zoom; every other property change just goes to the base
        /// renderer.
        /// </summary>
        protected override async void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(Element.Position):
                    // Going to the front lens saves the current flash mode in TempFlashMode and
                    // forces TempOff. Going back restores the saved mode, so the user's choice
                    // survives a round trip through the front camera.
                    if (Element.Position == CameraPosition.Front)
                    {
                        Element.TempFlashMode = Element.FlashMode;
                        Element.FlashMode = CameraFlashMode.TempOff;
                    }
                    else
                    {
                        Element.FlashMode = Element.TempFlashMode;
                    }

                    // Awaited after the flash swap, so the reopened session is built with the
                    // flash mode that matches the new lens.
                    await SwitchCamera(Element.Position);
                    break;

                case nameof(Element.Zoom):
                    // Passes the current preview builder. When no session has been built yet, the
                    // builder is null and SetZoom returns without reopening anything.
                    await SetZoom(_captureRequestBuilder, Element.Zoom);
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps the discrete zoom steps to a lens: 0.5 selects the wide lens, and 1 or 2 select the
        /// back or front lens by Position. Any other value keeps the current lens. In every case
        /// after the builder check, the device and session are reopened, which also reapplies
        /// ZoomPhoto's crop for the new Zoom.
        /// </summary>
        private async Task<CameraDevice> SetZoom(CaptureRequest.Builder builder, double zoomFactor)
        {
            if (builder == null)
            {
                return _cameraDevice;
            }

            // Switching on a double compares exactly, so a value such as 0.49 or 1.01 matches no
            // case.
            switch (zoomFactor)
            {
                case 0.5:
                    SetCurrentCamera(_wideCameraId, _wideCameraPreviewSize);
                    break;

                case 1:
                    if (Element.Position == CameraPosition.Back)
                    {
                        SetCurrentCamera(_backCameraId, _backCameraPreviewSize);
                    }
                    else
                    {
                        SetCurrentCamera(_frontCameraId, _frontCameraPreviewSize);
                    }

                    builder.Set(CaptureRequest.ControlZoomRatio, 1f);
                    break;

                case 2:
                    if (Element.Position == CameraPosition.Back)
                    {
                        SetCurrentCamera(_backCameraId, _backCameraPreviewSize);
                    }
                    else
                    {
                        SetCurrentCamera(_frontCameraId, _frontCameraPreviewSize);
                    }

                    builder.Set(CaptureRequest.ControlZoomRatio, 2f);
                    break;
            }

            // OpenCamera closes the old device, session, builder and reader before opening the
            // lens just selected.
            _cameraDevice = await OpenCamera();
            await SetupCaptureSession();

            return _cameraDevice;
        }

        /// <summary>
        /// Maps the element's flash mode onto the auto-exposure mode and leaves the flash unit's
        /// own mode off in every case: On becomes always-flash, Auto becomes auto-flash and Off
        /// becomes plain auto-exposure. TempOff and any other value leave the builder unchanged.
        /// </summary>
        private void SetFlashMode(CaptureRequest.Builder builder)
        {
            if (builder == null)
            {
                return;
            }

            switch (Element.FlashMode)
            {
                case CameraFlashMode.On:
                    builder.Set(CaptureRequest.FlashMode, (int) FlashMode.Off);
                    builder.Set(CaptureRequest.ControlAeMode, (int) ControlAEMode.OnAlwaysFlash);
                    break;

                case CameraFlashMode.Auto:
                    builder.Set(CaptureRequest.FlashMode, (int) FlashMode.Off);
                    builder.Set(CaptureRequest.ControlAeMode, (int) ControlAEMode.OnAutoFlash);
                    break;

                case CameraFlashMode.Off:
                    builder.Set(CaptureRequest.FlashMode, (int) FlashMode.Off);
                    builder.Set(CaptureRequest.ControlAeMode, (int) ControlAEMode.On);
                    break;
            }
        }

        /// <summary>
        /// Sets a digital zoom by cropping a centered region of the sensor's active array. The
        /// factor is rounded to one decimal and clamped between 1 and Element.MaxZoom. Example: a
        /// 4000×3000 array centered at (2000, 1500) with factor 2 gives a 2000×1500 region from
        /// (1000, 750) to (3000, 2250).
        /// </summary>
        private void ZoomPhoto(CaptureRequest.Builder builder, double zoomFactor)
        {
            if (_cameraManager == null || builder == null)
            {
                return;
            }

            double df = System.Math.Round(zoomFactor, 1);
            CameraCharacteristics characteristics = _cameraManager.GetCameraCharacteristics(_currentCameraId);
            Rect sensorSize = (Rect) characteristics.Get(CameraCharacteristics.SensorInfoActiveArraySize);
            // Clamps to the range [1, MaxZoom], so factors below 1, such as the 0.5 wide step,
            // crop nothing here.
            df = df > Element.MaxZoom ? Element.MaxZoom : df < 1 ? 1 : df;
            double endZoom1 = sensorSize.Width() / df;
            double endZoom2 = sensorSize.Height() / df;

            int endZoomY = sensorSize.CenterY() - (int) (endZoom2 / 2);
            int startZoomX = sensorSize.CenterX() - (int) (endZoom1 / 2);
            int endZoomX = sensorSize.CenterX() + (int) (endZoom1 / 2);
            int startZoomY = sensorSize.CenterY() + (int) (endZoom2 / 2);

            Rect newZoom = new Rect(startZoomX, endZoomY, endZoomX, startZoomY);

            // When the computed region matches the full active array, as it can at factor 1, no
            // crop region is set.
            if (!newZoom.Equals(sensorSize))
            {
                builder.Set(CaptureRequest.ScalerCropRegion, newZoom);
            }
        }

        /// <summary>
        /// The renderer's Context is assumed to be a BaseMainActivity; if it is not, the cast
        /// throws.
        /// </summary>
        private BaseMainActivity GetActivity()
        {
            return (BaseMainActivity) Context;
        }

        /// <summary>
        /// A wrap-content-wide, match-parent-high linear layout that holds the camera texture view.
        /// </summary>
        protected override Android.Views.ViewGroup CreateNativeControl()
        {
            LinearLayout layout = new LinearLayout(Context)
            {
                LayoutParameters = new Android.Views.ViewGroup.LayoutParams(
                    Android.Views.ViewGroup.LayoutParams.WrapContent,
                    Android.Views.ViewGroup.LayoutParams.MatchParent)
            };
            return layout;
        }

        protected override async void OnElementChanged(ElementChangedEventArgs<Presentation.Controls.CameraPreview> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                e.OldElement.TakePhotoEvent -= TakePhotoEvent;
                BaseMainActivity.ActivityLifecycle -= CameraPreviewRenderer_ActivityLifecycle;
            }

            if (Control == null)
            {
                // Only when no native control exists yet, so a renderer reused for another element
                // keeps its existing layout.
                SetNativeControl(new LinearLayout(GetActivity()));
            }

            if (e.NewElement != null)
            {
                // Cleared for each new element so a stale flag from an earlier element cannot
                // block captures.
                _isTakingPhoto = false;
                _cameraManager = (CameraManager) GetActivity().GetSystemService(Context.CameraService);
                try
                {
                    // CreateCameraLayout returns the surface-texture listener's task, and
                    // PrepareCamera runs only after that task finishes.
                    await CreateCameraLayout();
                    await PrepareCamera();
                }
                catch (Exception ex)
                {
                    LogService.LogException(ex);
                }

                e.NewElement.TakePhotoEvent += TakePhotoEvent;
                BaseMainActivity.ActivityLifecycle += CameraPreviewRenderer_ActivityLifecycle;
            }
        }

        /// <summary>
        /// Returns true when the camera reports at least one autofocus metering region.
        /// </summary>
        private bool IsMeteringAreaAFSupported(CameraCharacteristics characteristics)
        {
            return (int) characteristics.Get(CameraCharacteristics.ControlMaxRegionsAf) >= 1;
        }

        /// <summary>
        /// Turns the callback-based single capture into an awaitable task. The callback object owns
        /// the task, and its events arrive on the background handler.
        /// </summary>
        private Task<CaptureRequest> Capture(CaptureRequest.Builder builder)
        {
            CameraCapturePhoto callback = new CameraCapturePhoto();
            _cameraCaptureSession.Capture(builder.Build(), callback, _backgroundHandler);
            return callback.Task;
        }

        private async void TakePhotoEvent(object sender, System.EventArgs e)
        {
            try
            {
                await CaptureImage();
            }
            catch (Exception ex)
            {
                _isTakingPhoto = false;
                LogService.LogException(ex);
            }
        }

        /// <summary>
        /// Lifecycle names arrive as strings; only "OnPause" and "OnResume" have any effect.
        /// </summary>
        private async void CameraPreviewRenderer_ActivityLifecycle(object sender, ActivityLifecycleEventArgs e)
        {
            switch (e.LifecycleName)
            {
                case "OnPause":
                    // Closes the device before the thread, because the session and device were
                    // created with that thread's handler.
                    CloseCameraDevice();
                    CloseBackgroundThread();
                    if (Element != null)
                        SetPersistedPreferrences();
                    break;

                case "OnResume":
                    if (Element == null)
                        break;
                    try
                    {
                        // Rebuilds the thread, lens setup, device and session that OnPause tore
                        // down.
                        await PrepareCamera();
                    }
                    catch (Exception ex)
                    {
                        LogService.LogException(ex);
                    }

                    break;
            }
        }

        #endregion

        #region Interface Implementations

        /// <summary>
        /// Fits and rotates the preview texture to the view and updates the JPEG orientation on the
        /// preview builder. It returns early until a texture, preview size, current lens and
        /// builder all exist.
        /// </summary>
        void ISurfaceTextureListener.ApplyTransform(int viewWidth, int viewHeight)
        {
            if (_autoFitTextureView == null || _currentPreviewSize == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(_currentCameraId) || _captureRequestBuilder == null)
            {
                return;
            }

            Android.Views.SurfaceOrientation screenRotation = GetActivity().WindowManager.DefaultDisplay.Rotation;

            var characteristics = _cameraManager.GetCameraCharacteristics(_currentCameraId);
            int sensorOrientation = (int) characteristics.Get(CameraCharacteristics.SensorOrientation);
            // Rounds the display rotation to the nearest multiple of 90. The table only holds
            // multiples of 90, so the value passes through unchanged; 90 stays 90.
            int rotationCompensation = (_orientations[screenRotation] + 45) / 90 * 90;
            // The angle used to counter-rotate the view: 0 gives 360, 90 gives 270, 180 gives 180
            // and 270 gives 90.
            int rotation = 360 - (_orientations[screenRotation] % 360);
            // Sensor angle minus display angle, kept in 0–359. Example: sensor 90 with display 0
            // gives 90, and with display 90 gives 0.
            int finalRotation = ((sensorOrientation - rotationCompensation) + 360) % 360;

            Android.Graphics.Matrix txform = new Android.Graphics.Matrix();
            RectF viewRect = new RectF(0, 0, viewWidth, viewHeight);
            // The buffer rectangle swaps the preview width and height to match the sensor's frame
            // orientation.
            RectF bufferRect = new RectF(0, 0, _currentPreviewSize.Height, _currentPreviewSize.Width);

            float centerX = viewRect.CenterX();
            float centerY = viewRect.CenterY();

            // Scaling is only needed in the landscape rotations. Portrait gets just the rotation
            // below.
            if (screenRotation == Android.Views.SurfaceOrientation.Rotation90 ||
                screenRotation == Android.Views.SurfaceOrientation.Rotation270)
            {
                bufferRect.Offset(centerX - bufferRect.CenterX(), centerY - bufferRect.CenterY());

                // Maps the view onto the centered buffer, then scales up by the larger of the two
                // ratios so the preview fills the view. Example: a 1920×1080 view with a 1920×1080
                // preview gives scale max(1080/1080, 1920/1920) = 1.
                txform.SetRectToRect(viewRect, bufferRect, Android.Graphics.Matrix.ScaleToFit.Fill);
                float scale = Math.Max(
                    (float) viewHeight / _currentPreviewSize.Height,
                    (float) viewWidth / _currentPreviewSize.Width);
                txform.PostScale(scale, scale, centerX, centerY);
            }

            txform.PostRotate(rotation, centerX, centerY);
            _autoFitTextureView.SetTransform(txform);

            // Recomputes the preview size and the texture's aspect ratio for the current
            // orientation.
            SetCurrentPreviewSize(characteristics);

            // Sets JpegOrientation only on the preview builder; the still-capture builder in
            // CaptureImage is a separate object.
            _captureRequestBuilder?.Set(CaptureRequest.JpegOrientation, finalRotation);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // Every child is measured at exactly the renderer's size (plus one pixel in each
            // direction) and laid out over the same bounds, so the texture view fills the
            // renderer.
            var msw = Android.Views.View.MeasureSpec.MakeMeasureSpec(right - left + 1, Android.Views.MeasureSpecMode.Exactly);
            var msh = Android.Views.View.MeasureSpec.MakeMeasureSpec(bottom - top + 1, Android.Views.MeasureSpecMode.Exactly);

            if (Control != null)
            {
                for (int i = 0; i < Control.ChildCount; i++)
                {
                    var nativeChild = Control.GetChildAt(i);
                    nativeChild.Measure(msw, msh);
                    nativeChild.Layout(left, top, right, bottom);
                }
            }

            base.OnLayout(changed, left, top, right, bottom);
        }

        #endregion

        #region Camera Preview Setup

        private Task CreateCameraLayout()
        {
            // The listener is created with this renderer, which gives it access to ApplyTransform
            // as an ISurfaceTextureListener.
            _surfaceTextureListener = new SurfaceTextureListener(this);

            AutoFitTextureView texture = new AutoFitTextureView(GetActivity())
            {
                Id = 1,
                LayoutParameters = new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent,
                    Android.Views.ViewGroup.LayoutParams.MatchParent),
                SurfaceTextureListener = _surfaceTextureListener
            };
            Control.AddView(texture);
            _autoFitTextureView = texture;

            return _surfaceTextureListener.Task;
        }

        /// <summary>
        /// Below API level 30, turns off the zoom flag on the element. The ControlZoomRatio key
        /// that SetZoom and CaptureImage set was added in that API level.
        /// </summary>
        private void HideZoomIfNecesarry()
        {
            if ((int) Android.OS.Build.VERSION.SdkInt < 30)
                Element.IsZoomAvailable = false;
        }

        /// <summary>
        /// Finds the lenses and picks the starting one. The first back lens and first front lens
        /// are configured, and on devices with more than two camera ids, any back lens with a
        /// shorter first focal length than the main back lens becomes the wide lens. Persisted
        /// settings are applied next, then the current lens and its preview size are chosen.
        /// </summary>
        private void SetupCamera()
        {
            if (_cameraManager == null)
                throw new NullReferenceException("Camera manager not initialized. Can't get devices");

            foreach (string cameraId in _cameraManager.GetCameraIdList())
            {
                // Only the first back lens and first front lens are configured, because the
                // empty-string checks fail once an id has been stored.
                if (GetCameraFacing(cameraId) == LensFacing.Back && _backCameraId == string.Empty)
                {
                    SetCameraMetricsAndConfigure(cameraId);
                }

                if (GetCameraFacing(cameraId) == LensFacing.Front && _frontCameraId == string.Empty)
                {
                    SetCameraMetricsAndConfigure(cameraId);
                }
                
                // When there are more than two cameras, find the wide camera
                if (GetCameraFacing(cameraId) == LensFacing.Back && _cameraManager.GetCameraIdList().Length > 2)
                {
                    CameraCharacteristics characteristicsNewCamera = _cameraManager.GetCameraCharacteristics(cameraId);
                
                    var focalLengthNewCamera = (float[]) characteristicsNewCamera.Get(
                        CameraCharacteristics.LensInfoAvailableFocalLengths);
                    var characteristicsCurrentCamera = _cameraManager.GetCameraCharacteristics(_backCameraId);
                
                    var focalLengthCurrentCamera = (float[]) characteristicsCurrentCamera.Get(
                        CameraCharacteristics.LensInfoAvailableFocalLengths);

                    if (focalLengthNewCamera.First() < focalLengthCurrentCamera.First())
                    {
                        StreamConfigurationMap streamConfigurationMapNewCamera =
                            (StreamConfigurationMap) characteristicsNewCamera.Get(
                                CameraCharacteristics.ScalerStreamConfigurationMap);
                        _wideCameraId = cameraId;
                        _wideCameraPreviewSize = ChoosePhotoSize(streamConfigurationMapNewCamera);
                    }
                }
            }

            // When no shorter back lens was found, the wide id still equals the back id, so
            // zooming out is disabled.
            if (_wideCameraId == _backCameraId)
            {
                Element.IsZoomOutAvailable = false;
            }

            HideZoomIfNecesarry();

            // Persisted flash and zoom, when present, replace the defaults that
            // SetCameraMetricsAndConfigure wrote to the element.
            CameraSettings settings = GetPersistedPreferrences();
            if (settings != null)
            {
                Element.FlashMode = settings.FlashMode;
                Element.Zoom = settings.Zoom;
            }
            
            // The front position uses the front lens; otherwise zoom other than 1 or 2, such as 0.5, starts on the wide lens.
            if (Element.Position == CameraPosition.Front)
            {
                // Applies the same flash swap as a runtime switch to the front lens, so a front
                // start persists the real flash choice, not TempOff.
                Element.TempFlashMode = Element.FlashMode;
                Element.FlashMode = CameraFlashMode.TempOff;
                SetCurrentCamera(_frontCameraId, _frontCameraPreviewSize);
            }
            else if (Element.Zoom == 1 || Element.Zoom == 2)
            {
                SetCurrentCamera(_backCameraId, _backCameraPreviewSize);
            }
            else
            {
                SetCurrentCamera(_wideCameraId, _wideCameraPreviewSize);
            }

            // The current lens's preview size is recomputed here, replacing the cached size passed
            // to SetCurrentCamera.
            var currenCameraCharacterists = _cameraManager.GetCameraCharacteristics(_currentCameraId);
            SetCurrentPreviewSize(currenCameraCharacterists);
        }

        /// <summary>
        /// Reads the lens-facing characteristic afresh on each call and converts it to the
        /// LensFacing enum.
        /// </summary>
        private LensFacing GetCameraFacing(string cameraId)
        {
            CameraCharacteristics cameraCharacteristics =
                _cameraManager.GetCameraCharacteristics(cameraId);
            return (LensFacing) Enum.Parse(
                typeof(LensFacing), (string) cameraCharacteristics.Get(CameraCharacteristics.LensFacing));
        }

        /// <summary>
        /// Records the id and preview size of the first back or first front lens. For the back lens
        /// it also makes the wide lens default to the same one, sets the zoom limit, and sets flash
        /// to Auto, or to TempOff when the lens has no flash.
        /// </summary>
        private void SetCameraMetricsAndConfigure(string cameraId)
        {
            CameraCharacteristics characteristics = _cameraManager.GetCameraCharacteristics(cameraId);
            LensFacing lensFacing = GetCameraFacing(cameraId);
            StreamConfigurationMap streamConfigurationMap =
                (StreamConfigurationMap) characteristics.Get(CameraCharacteristics.ScalerStreamConfigurationMap);
            bool flashIsAvailable = (bool) characteristics.Get(CameraCharacteristics.FlashInfoAvailable);
            double maxZoom = (double) characteristics.Get(CameraCharacteristics.ScalerAvailableMaxDigitalZoom);

            if (lensFacing == LensFacing.Back)
            {
                // Guards against overwriting the main back lens if this method is called for
                // another back camera.
                if (_backCameraId == string.Empty)
                {
                    _backCameraId = cameraId;
                    _wideCameraId = _backCameraId;
                    SetMaxCameraZoom(maxZoom);
                    _backCameraPreviewSize = ChoosePhotoSize(streamConfigurationMap);
                    _wideCameraPreviewSize = _backCameraPreviewSize;
                    Element.FlashMode = flashIsAvailable ? CameraFlashMode.Auto : CameraFlashMode.TempOff;
                }
            }
            else
            {
                _frontCameraId = cameraId;
                _frontCameraPreviewSize = ChoosePhotoSize(streamConfigurationMap);
            }
        }

        /// <summary>
        /// Enables the zoom slider only when the device's maximum digital zoom exceeds the
        /// element's minimum, and stores that maximum as the element's MaxZoom.
        /// </summary>
        private void SetMaxCameraZoom(double maxCameraZoom)
        {
            // Device specific; Some phones give max zoom as 1.0 which makes the zoom slider unavailable
            if (maxCameraZoom > Element.MinZoom)
            {
                Element.MaxZoom = maxCameraZoom;
                Element.CanAlterZoomFactor = true;
            }
            else
            {
                Element.CanAlterZoomFactor = false;
            }
        }

        /// <summary>
        /// Picks the lens for the new position: front always uses the front lens, while back uses
        /// the main back lens at zoom 1 or 2 and the wide lens otherwise. It then reopens the
        /// device and session.
        /// </summary>
        private async Task<CameraDevice> SwitchCamera(CameraPosition newPosition)
        {
            switch (newPosition)
            {
                case CameraPosition.Front:
                    SetCurrentCamera(_frontCameraId, _frontCameraPreviewSize);
                    break;

                case CameraPosition.Back:
                    if (Element.Zoom == 1 || Element.Zoom == 2)
                    {
                        SetCurrentCamera(_backCameraId, _backCameraPreviewSize);
                    }
                    else
                    {
                        SetCurrentCamera(_wideCameraId, _wideCameraPreviewSize);
                    }

                    break;
            }

            _cameraDevice = await OpenCamera();
            await SetupCaptureSession();

            return _cameraDevice;
        }

        /// <summary>
        /// A null session means there was no surface, device or permission. In that case the
        /// preview is not started and the element is not marked initialized.
        /// </summary>
        private async Task SetupCaptureSession()
        {
            _cameraCaptureSession = await CreateCaptureSession();
            if (_cameraCaptureSession == null)
            {
                return;
            }

            StartRepeatingCaptureRequest();
            Element.IsCameraInitialized = true;
        }

        /// <summary>
        /// Chooses the preview size from the lens's stream map and passes it to the texture view's
        /// aspect ratio. In portrait the width and height are swapped, so the view keeps the same
        /// on-screen shape as the landscape frame.
        /// </summary>
        private void SetCurrentPreviewSize(CameraCharacteristics cameraCharacteristics)
        {
            if (cameraCharacteristics == null)
            {
                throw new ArgumentNullException(nameof(cameraCharacteristics));
            }

            StreamConfigurationMap streamConfigurationMap =
                (StreamConfigurationMap) cameraCharacteristics.Get(CameraCharacteristics.ScalerStreamConfigurationMap);

            _currentPreviewSize = ChoosePhotoSize(streamConfigurationMap);
            if (Resources?.Configuration?.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                _autoFitTextureView.SetAspectRatio(_currentPreviewSize.Width, _currentPreviewSize.Height);
            }
            else
            {
                _autoFitTextureView.SetAspectRatio(_currentPreviewSize.Height, _currentPreviewSize.Width);
            }
        }

        /// <summary>
        /// Only records the lens and size. Callers must then reopen the device and session for the
        /// change to take effect.
        /// </summary>
        private void SetCurrentCamera(string cameraId, Size newPreviewSize)
        {
            _currentCameraId = cameraId;
            _currentPreviewSize = newPreviewSize;
        }

        /// <summary>
        /// Opens the current lens on the background handler and returns a task from the device
        /// state callback. The old device is always closed first, because the renderer holds only
        /// one device at a time.
        /// </summary>
        private Task<CameraDevice> OpenCamera()
        {
            CloseCameraDevice();

            if (Element == null)
            {
                throw new NullReferenceException("Element is Null, Can't switch camera's");
            }

            // Without camera permission this returns a null device instead of throwing.
            // CreateCaptureSession then returns a null session and the preview stays off.
            if (Context.CheckSelfPermission(Android.Manifest.Permission.Camera) !=
                Android.Content.PM.Permission.Granted)
            {
                Log.Info(TAG, "Could not get permission for camera.");
                return Task.FromResult((CameraDevice) null);
            }

            _cameraDeviceState = new CameraDeviceState();
            _cameraManager.OpenCamera(_currentCameraId, _cameraDeviceState, _backgroundHandler);
            return _cameraDeviceState.Task;
        }

        /// <summary>
        /// Setup order matters: the background thread must exist before OpenCamera passes its
        /// handler, and SetupCamera must pick the current lens before it is opened.
        /// </summary>
        private async Task PrepareCamera()
        {
            // If the texture is not yet available, this returns without doing anything.
            if (Element == null || !_autoFitTextureView.IsAvailable)
            {
                return;
            }

            CreateBackgroundThread();

            SetupCamera();
            _cameraDevice = await OpenCamera();
            await SetupCaptureSession();
        }

        #endregion

        #region Camera Capture Setup

        /// <summary>
        /// Replaces any earlier session with a new one. It sizes the texture buffer to the preview
        /// size, builds a preview request with auto control and continuous-picture autofocus,
        /// applies the zoom crop, and creates a session whose outputs are the preview surface and
        /// the JPEG reader surface.
        /// </summary>
        private Task<CameraCaptureSession> CreateCaptureSession()
        {
            // Stops and closes the old session first, so its repeating request does not target
            // surfaces that are about to be replaced.
            DisposeCaptureSession();

            SurfaceTexture surfaceTexture = _autoFitTextureView?.SurfaceTexture;
            if (surfaceTexture == null || _cameraDevice == null)
            {
                return Task.FromResult((CameraCaptureSession) null);
            }

            surfaceTexture.SetDefaultBufferSize(_currentPreviewSize.Width, _currentPreviewSize.Height);
            Android.Views.Surface surface = new Android.Views.Surface(surfaceTexture);

            // Create CaptureRequestBuilder
            _captureRequestBuilder = _cameraDevice.CreateCaptureRequest(CameraTemplate.Preview);
            _captureRequestBuilder.Set(CaptureRequest.ControlMode, (int) ControlMode.Auto);
            _captureRequestBuilder.Set(CaptureRequest.ControlAfMode, (int) ControlAFMode.ContinuousPicture);
            _captureRequestBuilder.AddTarget(surface);

            ZoomPhoto(_captureRequestBuilder, Element.Zoom);

            // Must run before session creation, because the reader's surface is one of the
            // session's outputs and a still request can only target a surface registered with the
            // session.
            SetUpImageReader();

            _cameraCaptureSessionStateCallback = new CameraCaptureSessionStateCallback();
            _cameraDevice.CreateCaptureSession(new List<Android.Views.Surface>
            {
                surface,
                _imageReader.Surface
            }, _cameraCaptureSessionStateCallback, _backgroundHandler);
            return _cameraCaptureSessionStateCallback.Task;
        }

        /// <summary>
        /// Order: stop the repeating preview, abort pending captures, then close and release the
        /// session. It does nothing when no session exists.
        /// </summary>
        private void DisposeCaptureSession()
        {
            if (_cameraCaptureSession == null)
            {
                return;
            }

            StopRepeatingCaptureRequest();
            _cameraCaptureSession.AbortCaptures();
            _cameraCaptureSession.Close();
            _cameraCaptureSession.Dispose();
            _cameraCaptureSession = null;
        }

        /// <summary>
        /// Always rebuilds the request from the current preview builder, so changes to that builder
        /// only reach the live preview when this is called again.
        /// </summary>
        private void StartRepeatingCaptureRequest()
        {
            StopRepeatingCaptureRequest();
            _cameraCaptureSession.SetRepeatingRequest(_captureRequestBuilder.Build(), null, _backgroundHandler);
            _repeatingCaptureRequestIsRunning = true;
        }

        private void StopRepeatingCaptureRequest()
        {
            if (!_repeatingCaptureRequestIsRunning || _cameraCaptureSession == null)
            {
                return;
            }

            _cameraCaptureSession.StopRepeating();
            _repeatingCaptureRequestIsRunning = false;
        }

        /// <summary>
        /// Sends one still capture to the JPEG reader. It returns silently while another photo is
        /// in progress or when no session, builder or reader surface exists. The flag set here is
        /// cleared in SavePhoto once the image arrives, or in TakePhotoEvent if the capture throws.
        /// </summary>
        private async Task CaptureImage()
        {
            if (_isTakingPhoto || _cameraCaptureSession == null || _captureRequestBuilder == null ||
                _imageReader?.Surface == null)
            {
                return;
            }

            CaptureRequest.Builder photoCaptureRequestBuilder = _cameraDevice.CreateCaptureRequest(CameraTemplate.StillCapture);
            _isTakingPhoto = true;
            
            photoCaptureRequestBuilder.AddTarget(_imageReader.Surface);
            photoCaptureRequestBuilder.Set(CaptureRequest.ControlMode, (int) ControlMode.Auto);
            photoCaptureRequestBuilder.Set(CaptureRequest.ControlAfMode, (int) ControlAFMode.ContinuousPicture);
            photoCaptureRequestBuilder.Set(CaptureRequest.ControlAwbMode, (int) ControlAwbMode.Auto);
            
            // The zoom ratio is only set at steps 1 and 2 when zoom is available; other values
            // leave the still request at its default ratio.
            if (Element.IsZoomAvailable)
            {
                switch (Element.Zoom)
                {
                    case 1:
                        photoCaptureRequestBuilder.Set(CaptureRequest.ControlZoomRatio, 1f);
                        break;

                    case 2:
                        photoCaptureRequestBuilder.Set(CaptureRequest.ControlZoomRatio, 2f);
                        break;
                }
            }

            // With flash On or Auto, the preview request is given the matching exposure mode and
            // restarted, and the still request carries an exposure precapture trigger.
            if (Element.FlashMode == CameraFlashMode.On || Element.FlashMode == CameraFlashMode.Auto)
            {
                SetFlashMode(_captureRequestBuilder);
                photoCaptureRequestBuilder.Set(CaptureRequest.ControlAePrecaptureTrigger,
                    (int) ControlAEPrecaptureTrigger.Start);
                StartRepeatingCaptureRequest();
            }

            SetFlashMode(photoCaptureRequestBuilder);

            await Capture(photoCaptureRequestBuilder);

            // The target is removed and the builder released once the capture task finishes; the
            // image itself is delivered to the reader's listener.
            photoCaptureRequestBuilder.RemoveTarget(_imageReader.Surface);
            photoCaptureRequestBuilder.Dispose();
        }

        /// <summary>
        /// Rebuilds the JPEG reader for the current lens and attaches the photo listener on the
        /// background handler. Any earlier reader is closed first.
        /// </summary>
        private void SetUpImageReader()
        {
            DisposeImageReader();

            CameraCharacteristics characteristics = _cameraManager.GetCameraCharacteristics(_currentCameraId);
            StreamConfigurationMap streamConfigurationMap = (StreamConfigurationMap) characteristics.Get(CameraCharacteristics.ScalerStreamConfigurationMap);
            // The current lens's own largest JPEG size is used, so each lens shoots at a size it
            // supports.
            Size largest = streamConfigurationMap.GetOutputSizes((int)ImageFormatType.Jpeg)[0];

            // A max image count of 1 means one photo can be held at a time, which fits the
            // single-capture guard in CaptureImage.
            _imageReader = ImageReader.NewInstance(largest.Width, largest.Height,ImageFormatType.Jpeg,
                1);
            _photoAvailableListener = new PhotoAvailableListener(this);
            _imageReader?.SetOnImageAvailableListener(_photoAvailableListener, _backgroundHandler);
        }

        private void DisposeImageReader()
        {
            _imageReader?.Close();
            _imageReader?.Dispose();
            _imageReader = null;
        }

        /// <summary>
        /// Builds the photo result with the current rotation compensation, marking it successful
        /// only when the byte array is non-null and non-empty. The result is handed to the element
        /// on the main thread, and the in-progress flag is then cleared so the next capture is
        /// allowed.
        /// </summary>
        public void SavePhoto(byte[] photo)
        {
            PhotoResult imageSource = new PhotoResult(photo, GetRotationCompensation(),
                photo != null && photo.Length > 0);
            Device.BeginInvokeOnMainThread(() => Element.SetPhotoResult(imageSource));
            _isTakingPhoto = false;
        }

        /// <summary>
        /// Tears down in dependency order: the session, then the preview builder, then the device,
        /// then the reader. Each field is nulled, so calling this again is harmless.
        /// </summary>
        private void CloseCameraDevice()
        {
            DisposeCaptureSession();

            _captureRequestBuilder?.Dispose();
            _captureRequestBuilder = null;

            _cameraDevice?.Close();
            _cameraDevice = null;

            DisposeImageReader();
        }

        /// <summary>
        /// On disposing, stops listening to the activity and element, closes the camera and thread,
        /// and persists flash and zoom.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BaseMainActivity.ActivityLifecycle -= CameraPreviewRenderer_ActivityLifecycle;

                if (Element != null)
                {
                    Element.TakePhotoEvent -= TakePhotoEvent;
                }

                CloseCameraDevice();
                CloseBackgroundThread();

                SetPersistedPreferrences();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Finds the preview size that fits the view: among the sizes with the capture aspect ratio that are
        /// no bigger than the maximum preview resolution and the screen, the smallest one that covers the view,
        /// otherwise the largest one that does not.
        /// </summary>
        private Size ChoosePhotoSize(StreamConfigurationMap streamConfigurationMap)
        {
            // Set only on the first call, so the first configured lens's largest JPEG size fixes
            // the aspect ratio used for all later lenses.
            if (_captureSize == null) _captureSize = streamConfigurationMap.GetOutputSizes((int)ImageFormatType.Jpeg)[0];

            var activity = (Android.App.Activity)GetActivity();

            Android.Graphics.Point displaySize = new Android.Graphics.Point();
            activity.WindowManager.DefaultDisplay.GetSize(displaySize);
            bool isLandscape = Resources?.Configuration?.Orientation == Android.Content.Res.Orientation.Landscape;

            int maxPreviewWidth;
            int maxPreviewHeight;
            int viewWidth;
            int viewHeight;

            // In landscape the limits and view size are used as they are; in portrait they are
            // swapped to match the sensor's landscape frame. Example: a 1080×2340 portrait display
            // with a 1080×2000 view gives limits 1920×1080 and a target of 2000×1080.
            if (isLandscape)
            {
                maxPreviewWidth = displaySize.X < _maxPreviewWidth ? displaySize.X : _maxPreviewWidth;
                maxPreviewHeight = displaySize.Y < _maxPreviewHeight ? displaySize.Y : _maxPreviewHeight;
                viewWidth = Width;
                viewHeight = Height;
            }
            else
            {
                maxPreviewWidth = displaySize.Y < _maxPreviewWidth ? displaySize.Y : _maxPreviewWidth;
                maxPreviewHeight = displaySize.X < _maxPreviewHeight ? displaySize.X : _maxPreviewHeight;
                viewWidth = Height;
                viewHeight = Width;
            }


            IList<Size> outputSizes =
                streamConfigurationMap.GetOutputSizes(Java.Lang.Class.FromType(typeof(SurfaceTexture))).ToList();

            var bigEnough = new List<Size>();
            var tooSmall = new List<Size>();

            // Height-to-width ratio of the capture size; for example, 4000×3000 gives 0.75.
            float screenHolderRatio = (float) _captureSize.Height / _captureSize.Width;

            foreach (Size size in outputSizes)
            {
                // Rejects sizes over the limits and sizes whose height is not exactly width ×
                // ratio. With ratio 0.75, 1440×1080 passes (1440 × 0.75 = 1080), while 1920×1080
                // fails.
                if (size.Width > maxPreviewWidth ||
                    size.Height > maxPreviewHeight ||
                    size.Height != size.Width * screenHolderRatio) continue;

                // Continuing the example: 1440×1080 is narrower than the 2000-wide target, so it
                // goes to tooSmall and is picked as the largest of that group.
                if (size.Width >= viewWidth &&
                    size.Height >= viewHeight)
                {
                    bigEnough.Add(size);
                }
                else
                {
                    tooSmall.Add(size);
                }
            }

            Size maxSize;
            if (bigEnough.Count > 0)
            {
                maxSize = bigEnough.OrderBy(size => size.Width * size.Height).First();
            }
            else if (tooSmall.Count > 0)
            {
                maxSize = tooSmall
                    .OrderByDescending(size => size.Width * size.Height).First();
            }
            else
                maxSize = outputSizes.FirstOrDefault(size =>
                    size.Width <= maxPreviewWidth && size.Height <= maxPreviewHeight) ?? outputSizes[0];

            return maxSize;
        }

        /// <summary>
        /// Does nothing when a thread already exists. CloseBackgroundThread nulls the field, so a
        /// later call after a pause starts a fresh thread.
        /// </summary>
        private void CreateBackgroundThread()
        {
            if (_backgroundHandlerThread != null)
            {
                return;
            }

            _backgroundHandlerThread = new HandlerThread(HandlerThreadName);
            _backgroundHandlerThread.Start();
            _backgroundHandler = new Handler(_backgroundHandlerThread.Looper);
        }

        private void CloseBackgroundThread()
        {
            if (_backgroundHandlerThread == null)
            {
                return;
            }

            // QuitSafely lets messages already queued run before the looper stops. Both references
            // are cleared so the next setup creates new ones.
            _backgroundHandlerThread.QuitSafely();
            _backgroundHandlerThread = null;
            _backgroundHandler = null;
        }

        /// <summary>
        /// Computes how far the photo must be rotated from the sensor and display angles, adding
        /// the display angle for the front lens and subtracting it for back lenses, kept in 0–359.
        /// Example: a back sensor at 90 with display 90 gives 0, and a front sensor at 270 with
        /// display 90 gives 0.
        /// </summary>
        private int GetRotationCompensation()
        {
            int screenRotation = _orientations[GetActivity()?.WindowManager?.DefaultDisplay?.Rotation ?? Android.Views.SurfaceOrientation.Rotation0];

            CameraCharacteristics cameraCharacteristics =
                _cameraManager.GetCameraCharacteristics(_currentCameraId);
            int sensorOrientation = (int) (cameraCharacteristics?.Get(CameraCharacteristics.SensorOrientation) ??
                                           throw new NullReferenceException());
            var lensOrientation = (Java.Lang.Integer) (cameraCharacteristics.Get(CameraCharacteristics.LensFacing) ??
                                                       throw new NullReferenceException());

            bool isFront = lensOrientation.IntValue() == (int) LensFacing.Front;

            if (isFront)
            {
                screenRotation = (sensorOrientation + screenRotation) % 360;
            }
            else
            {
                screenRotation = (sensorOrientation - screenRotation + 360) % 360;
            }

            return screenRotation;
        }

        /// <summary>
        /// Loads flash and zoom stored for the current user under the "CameraSettings" key. A null
        /// result leaves the element's values unchanged in SetupCamera.
        /// </summary>
        private CameraSettings GetPersistedPreferrences()
        {
            return _persistencyService.GetObjectForCurrentUser<CameraSettings, CameraSettings>("CameraSettings");
        }

        private void SetPersistedPreferrences()
        {
            // Restores the flash mode saved in TempFlashMode before saving, so the temporary
            // TempOff used for the front lens is not stored as the user's choice.
            if (Element.FlashMode == CameraFlashMode.TempOff)
            {
                Element.FlashMode = Element.TempFlashMode;
            }

            _persistencyService.PersistForCurrentUser(
                new CameraSettings(Element.FlashMode, Element.Zoom));
        }

        #endregion
    }
}
