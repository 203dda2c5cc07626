// Stand-in for Android.Hardware (biometrics, camera2) and Android.Media (image readers) of Mono.Android. The device
// has no camera2 camera and no biometric sensor: the camera list is empty, opening a camera fails, and a biometric prompt
// answers "no hardware" (the device's camera, when it has one, is DeviceCamera in Camera.cs).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Hardware.Biometrics
{
    /// <summary>
    /// Biometric error codes.
    /// </summary>
    public enum BiometricErrorCode
    {
        HwUnavailable = 1,
        Canceled = 5,
        HwNotPresent = 12,
    }

    /// <summary>
    /// The system's biometric prompt. This device has no sensor: Authenticate reports HwNotPresent.
    /// </summary>
    public sealed class BiometricPrompt : Java.Lang.Object
    {
        private readonly string _title;

        private BiometricPrompt(string title)
        {
            _title = title;
        }

        /// <summary>Asks for authentication; the answer comes through the callback on the executor.</summary>
        public void Authenticate(CancellationSignal cancel, Java.Util.Concurrent.IExecutor executor, AuthenticationCallback callback)
        {
            executor.Execute(new Runnable(() => callback.OnAuthenticationError(BiometricErrorCode.HwNotPresent, new Java.Lang.String("No biometric hardware (" + _title + ")"))));
        }

        /// <summary>
        /// The outcome of a prompt.
        /// </summary>
        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            /// <summary>The user was recognised.</summary>
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
            {
            }

            /// <summary>The prompt ended with an error.</summary>
            public virtual void OnAuthenticationError(BiometricErrorCode errorCode, ICharSequence errString)
            {
            }
        }

        /// <summary>
        /// A successful authentication.
        /// </summary>
        public sealed class AuthenticationResult : Java.Lang.Object
        {
            private AuthenticationResult()
            {
            }
        }

        /// <summary>
        /// Builds a prompt.
        /// </summary>
        public sealed class Builder : Java.Lang.Object
        {
            private string _title;

            /// <summary>For a context.</summary>
            public Builder(Context context)
            {
            }

            /// <summary>Sets the title.</summary>
            public Builder SetTitle(string title)
            {
                _title = title;
                return this;
            }

            /// <summary>Sets the description.</summary>
            public Builder SetDescription(string description) => this;

            /// <summary>Sets the negative button.</summary>
            public Builder SetNegativeButton(string text, Java.Util.Concurrent.IExecutor executor, IDialogInterfaceOnClickListener listener) => this;

            /// <summary>The prompt.</summary>
            public BiometricPrompt Build() => new BiometricPrompt(_title);
        }
    }
}

namespace Android.Hardware.Camera2
{
    /// <summary>
    /// Camera errors.
    /// </summary>
    public enum CameraError
    {
        CameraInUse = 1,
        CameraDisabled = 3,
        CameraDevice = 4,
    }

    /// <summary>
    /// Capture request templates.
    /// </summary>
    public enum CameraTemplate
    {
        Preview = 1,
        StillCapture = 2,
    }

    /// <summary>
    /// Which way a lens faces.
    /// </summary>
    public enum LensFacing
    {
        Front = 0,
        Back = 1,
        External = 2,
    }

    /// <summary>Flash modes.</summary>
    public enum FlashMode
    {
        Off = 0,
        Single = 1,
        Torch = 2,
    }

    /// <summary>Auto-exposure modes.</summary>
    public enum ControlAEMode
    {
        Off = 0,
        On = 1,
        OnAutoFlash = 2,
        OnAlwaysFlash = 3,
    }

    /// <summary>Auto-exposure precapture triggers.</summary>
    public enum ControlAEPrecaptureTrigger
    {
        Idle = 0,
        Start = 1,
    }

    /// <summary>Auto-focus modes.</summary>
    public enum ControlAFMode
    {
        Off = 0,
        Auto = 1,
        ContinuousPicture = 4,
    }

    /// <summary>Auto-white-balance modes.</summary>
    public enum ControlAwbMode
    {
        Off = 0,
        Auto = 1,
    }

    /// <summary>Control modes.</summary>
    public enum ControlMode
    {
        Off = 0,
        Auto = 1,
    }

    /// <summary>
    /// The cameras of the device: none.
    /// </summary>
    public sealed class CameraManager : Java.Lang.Object
    {
        internal CameraManager()
        {
        }

        /// <summary>The camera ids: none on this device.</summary>
        public string[] GetCameraIdList() => new string[0];

        /// <summary>A camera's properties; there is no camera to describe.</summary>
        public CameraCharacteristics GetCameraCharacteristics(string cameraId) => throw new IllegalArgumentException("No camera with id " + cameraId);

        /// <summary>Opens a camera; there is none to open.</summary>
        public void OpenCamera(string cameraId, CameraDevice.StateCallback callback, Handler handler) => throw new IllegalArgumentException("No camera with id " + cameraId);
    }

    /// <summary>
    /// The properties of a camera.
    /// </summary>
    public sealed class CameraCharacteristics : Java.Lang.Object
    {
        private CameraCharacteristics()
        {
        }

        public static Key ControlMaxRegionsAf { get; } = new Key();

        public static Key FlashInfoAvailable { get; } = new Key();

        public static Key LensFacing { get; } = new Key();

        public static Key LensInfoAvailableFocalLengths { get; } = new Key();

        public static Key ScalerAvailableMaxDigitalZoom { get; } = new Key();

        public static Key ScalerStreamConfigurationMap { get; } = new Key();

        public static Key SensorInfoActiveArraySize { get; } = new Key();

        public static Key SensorOrientation { get; } = new Key();

        /// <summary>A property's value, or null (there is no camera to have any).</summary>
        public Java.Lang.Object Get(Key key) => null;

        /// <summary>
        /// A property's key.
        /// </summary>
        public sealed class Key : Java.Lang.Object
        {
            internal Key()
            {
            }
        }
    }

    /// <summary>
    /// A request to capture images.
    /// </summary>
    public sealed class CaptureRequest : Java.Lang.Object
    {
        private CaptureRequest()
        {
        }

        public static Key ControlAeMode { get; } = new Key();

        public static Key ControlAePrecaptureTrigger { get; } = new Key();

        public static Key ControlAfMode { get; } = new Key();

        public static Key ControlAwbMode { get; } = new Key();

        public static Key ControlMode { get; } = new Key();

        public static Key ControlZoomRatio { get; } = new Key();

        public static Key FlashMode { get; } = new Key();

        public static Key JpegOrientation { get; } = new Key();

        public static Key ScalerCropRegion { get; } = new Key();

        /// <summary>
        /// A request setting's key.
        /// </summary>
        public sealed class Key : Java.Lang.Object
        {
            internal Key()
            {
            }
        }

        /// <summary>
        /// Builds a capture request.
        /// </summary>
        public sealed class Builder : Java.Lang.Object
        {
            private readonly Dictionary<Key, Java.Lang.Object> _settings = new Dictionary<Key, Java.Lang.Object>();
            private readonly List<Surface> _targets = new List<Surface>();

            private Builder()
            {
            }

            /// <summary>Sets a setting.</summary>
            public void Set(Key key, Java.Lang.Object value) => _settings[key] = value;

            /// <summary>Adds an output surface.</summary>
            public void AddTarget(Surface outputTarget) => _targets.Add(outputTarget);

            /// <summary>Removes an output surface.</summary>
            public void RemoveTarget(Surface outputTarget) => _targets.Remove(outputTarget);

            /// <summary>The request.</summary>
            public CaptureRequest Build() => new CaptureRequest();
        }
    }

    /// <summary>
    /// The outcome of a capture.
    /// </summary>
    public class TotalCaptureResult : Java.Lang.Object
    {
        private TotalCaptureResult()
        {
        }
    }

    /// <summary>
    /// A failed capture.
    /// </summary>
    public class CaptureFailure : Java.Lang.Object
    {
        private CaptureFailure()
        {
        }
    }

    /// <summary>
    /// An open camera.
    /// </summary>
    public abstract class CameraDevice : Java.Lang.Object
    {
        /// <summary>Closes the camera.</summary>
        public abstract void Close();

        /// <summary>A request builder for a template.</summary>
        public abstract CaptureRequest.Builder CreateCaptureRequest(CameraTemplate templateType);

        /// <summary>Starts a capture session on the output surfaces.</summary>
        public abstract void CreateCaptureSession(IList<Surface> outputs, CameraCaptureSession.StateCallback callback, Handler handler);

        /// <summary>
        /// The camera's state.
        /// </summary>
        public abstract class StateCallback : Java.Lang.Object
        {
            /// <summary>The camera opened.</summary>
            public abstract void OnOpened(CameraDevice camera);

            /// <summary>The camera went away.</summary>
            public abstract void OnDisconnected(CameraDevice camera);

            /// <summary>The camera failed.</summary>
            public abstract void OnError(CameraDevice camera, [GeneratedEnum] CameraError error);
        }
    }

    /// <summary>
    /// A capture session of a camera.
    /// </summary>
    public abstract class CameraCaptureSession : Java.Lang.Object
    {
        /// <summary>Captures one image.</summary>
        public abstract int Capture(CaptureRequest request, CaptureCallback listener, Handler handler);

        /// <summary>Captures continuously.</summary>
        public abstract int SetRepeatingRequest(CaptureRequest request, CaptureCallback listener, Handler handler);

        /// <summary>Stops the repeating capture.</summary>
        public abstract void StopRepeating();

        /// <summary>Drops pending captures.</summary>
        public abstract void AbortCaptures();

        /// <summary>Closes the session.</summary>
        public abstract void Close();

        /// <summary>
        /// The session's state.
        /// </summary>
        public abstract class StateCallback : Java.Lang.Object
        {
            /// <summary>The session is ready.</summary>
            public abstract void OnConfigured(CameraCaptureSession session);

            /// <summary>The session could not be set up.</summary>
            public abstract void OnConfigureFailed(CameraCaptureSession session);
        }

        /// <summary>
        /// The progress of captures.
        /// </summary>
        public abstract class CaptureCallback : Java.Lang.Object
        {
            /// <summary>A capture completed.</summary>
            public virtual void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
            {
            }

            /// <summary>A capture failed.</summary>
            public virtual void OnCaptureFailed(CameraCaptureSession session, CaptureRequest request, CaptureFailure failure)
            {
            }
        }
    }
}

namespace Android.Hardware.Camera2.Params
{
    /// <summary>
    /// The output sizes a camera supports.
    /// </summary>
    public sealed class StreamConfigurationMap : Java.Lang.Object
    {
        private readonly Android.Util.Size[] _sizes;

        private StreamConfigurationMap(Android.Util.Size[] sizes)
        {
            _sizes = sizes;
        }

        /// <summary>The sizes for an image format.</summary>
        public Android.Util.Size[] GetOutputSizes(int format) => (Android.Util.Size[])_sizes.Clone();

        /// <summary>The sizes for an output class.</summary>
        public Android.Util.Size[] GetOutputSizes(Class klass) => (Android.Util.Size[])_sizes.Clone();
    }
}

namespace Android.Media
{
    using Android.Graphics;

    /// <summary>
    /// Receives camera images.
    /// </summary>
    public sealed class ImageReader : Java.Lang.Object
    {
        private ImageReader()
        {
            Surface = new Surface(null);
        }

        /// <summary>The surface cameras write to.</summary>
        public Surface Surface { get; }

        /// <summary>A reader for images of a size and format.</summary>
        public static ImageReader NewInstance(int width, int height, ImageFormatType format, int maxImages) => new ImageReader();

        /// <summary>Sets the listener told when an image arrives; no camera sends any.</summary>
        public void SetOnImageAvailableListener(IOnImageAvailableListener listener, Handler handler)
        {
        }

        /// <summary>The newest image, or null: no camera sends any.</summary>
        public Image AcquireLatestImage() => null;

        /// <summary>Closes the reader.</summary>
        public void Close()
        {
        }

        /// <summary>
        /// Told when an image arrives.
        /// </summary>
        public interface IOnImageAvailableListener : IJavaObject
        {
            /// <summary>An image is ready.</summary>
            void OnImageAvailable(ImageReader reader);
        }
    }

    /// <summary>
    /// An image: its planes of bytes.
    /// </summary>
    public sealed class Image : Java.Lang.Object
    {
        private readonly Plane[] _planes;

        internal Image(byte[] data)
        {
            _planes = new[] { new Plane(data) };
        }

        /// <summary>The planes.</summary>
        public Plane[] GetPlanes() => _planes;

        /// <summary>
        /// A plane of an image.
        /// </summary>
        public sealed class Plane : Java.Lang.Object
        {
            internal Plane(byte[] data)
            {
                Buffer = new Java.Nio.ByteBuffer(data);
            }

            /// <summary>The bytes.</summary>
            public Java.Nio.ByteBuffer Buffer { get; }
        }
    }
}
