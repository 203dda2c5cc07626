/*
 * Overrides the hooks of the shared BaseMainActivity so this Android host supplies the shared App
 * instance, starts barcode scanning and image loading, and registers Android implementations of
 * the core services. PersistencyService is resolved from the service locator on every access
 * rather than being stored.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application;
using ZenreNor.Mobile.Core.XF.Platform.Droid;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Apps;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Services;
using ZenreNor.Mobile.Peripherals.Microphone.XF.Platform.Droid;
using ZenreNor.PlatformServices.Component.Android.AppEnvironment;
using ZenreNor.PlatformServices.Component.Android.Cryptography;
using ZenreNor.PlatformServices.Component.Interface.AppEnvironment;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.Mobile.Apps.HiX.XF.Droid
{
	/// <summary>
	/// Handling ScreenSize and Orientation as configuration changes means rotation does not
	/// recreate the activity, and SingleTask keeps a single instance in its task. MainLauncher is
	/// false, so this activity is not the launcher entry point.
	/// </summary>
	[Activity(Label = "Specialist", Icon = "@drawable/icon_specialist", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, LaunchMode = LaunchMode.SingleTask)]
	public class MainActivity : BaseMainActivity
	{
		private AndroidAppEventProvider _events;

		private IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();

		public override BaseApplication CreateApplication()
		{
			return new App();
		}

		public override Android.Content.Context GetActivity()
		{
			return this;
		}

		/// <summary>
		/// All setup here is synchronous, so the method returns an already completed task.
		/// </summary>
		public override Task OnInitializingAsync()
		{
			ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);
			_events = new AndroidAppEventProvider();
			FFImageLoading.ImageService.Instance.Initialize();
			return Task.FromResult(0);
		}

		public override Task OnInitializedAsync()
		{
			return Task.FromResult(0);
		}

		public override void RegisterServices(Func<Type, Func<object>, IDisposable> registerService)
		{
			// Everything in this block runs only while the environment provider is unset, so a
			// second call to RegisterServices registers nothing again.
			if (AppEnvironmentProvider.Provider is null)
			{
				AppEnvironmentProvider.RegisterProvider(new AndroidAppEnvironmentProvider(this.ApplicationContext));
				CryptoServiceProvider.RegisterCryptoService(new AndroidCryptoService());

				// Each registration passes a factory rather than an instance; the camera,
				// microphone and file picker factories capture this activity.
				registerService(typeof(IApplicationVersionRetriever), () => new AndroidApplicationVersionRetriever());
				registerService(typeof(IDeviceInfo), () => new AndroidDeviceInfo());
				registerService(typeof(ICameraService), () => new CameraService(this));
				registerService(typeof(IPhoneService), () => new PhoneService());
				registerService(typeof(IMicrophoneService), () => new MicrophoneService(this));
				registerService(typeof(IFilePickerService), () => new FilePickerService(this));
				// The agenda's homecare route downloads and uploads its visits (DownloadManager, UploadService), which
				// needs the session, cache and mutation services.
				RegisterOfflineServices();
			}
		}
	}
}
