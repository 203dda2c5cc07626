/*
 * Android base activity that starts Xamarin.Forms once per process, fills ServiceLocator.Default
 * with platform services, loads the application a subclass creates, and turns Android lifecycle,
 * back-button, permission, activity-result and crash events into messages and dialogs. The
 * constructor sets the layout resource ids, hooks the global exception handlers and registers the
 * two content-picker launchers. OnCreate then runs Forms.Init, the OnInitializingAsync hook,
 * built-in and then subclass service registration, application creation and loading, and finally
 * OnInitializedAsync followed by InitializationFinished. Unhandled exceptions are logged and shown
 * in a dialog whose close button kills the process; the detail dialog adds the correlation id last
 * received through UnhandledExceptionMessage.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using Microsoft.Identity.Client;
using FFImageLoading.Forms.Platform;
using Java.Lang;
using ZenreNor.Mobile.Core.Authentication.Messages;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Services;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.XF.Application;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Component.Android.Connectivity;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Shared.Connectivity;
using Exception = System.Exception;
using Process = Android.OS.Process;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AlertDialog = Android.App.AlertDialog;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Apps
{
    public abstract class BaseMainActivity : FormsAppCompatActivity, IBaseApp
    {
        /// <summary>
        /// One provider instance is handed to every SQLite-backed service registered below, so
        /// logging, persistence, images, caching and session data all share the same connection
        /// provider.
        /// </summary>
        private readonly AndroidSqliteConnectionProvider _provider = new AndroidSqliteConnectionProvider();

        /// <summary>
        /// Field initializers run before the constructor body, so this callback already exists when
        /// the constructor passes it to RegisterForActivityResult.
        /// </summary>
        public ActivityResultCallback<Android.Net.Uri> GetContentActivityResultCallback { get; private set; } = new ActivityResultCallback<Android.Net.Uri>();

        public ActivityResultCallback<Java.Lang.Object> GetMultipleContentsActivityResultCallback { get; private set; } = new ActivityResultCallback<Java.Lang.Object>();

        private IAuthenticationService AuthenticationService => ServiceLocator.Default.GetService<IAuthenticationService>();

        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        protected ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        /// <summary>
        /// Stays Guid.Empty until an UnhandledExceptionMessage arrives;
        /// ShowExceptionDetailAlertDialog prints whatever value it holds at that moment.
        /// </summary>
        private Guid _clientCorrelationId = Guid.Empty;

        /// <summary>
        /// Static so other code can read these ids without an activity instance; the constructor
        /// assigns them each time an activity is built.
        /// </summary>
        public static int TextViewResource { get; set; }

        public static int DividerDrawableResource { get; set; }

        public static int BorderlessButtonStyleResource { get; set; }

        /// <summary>
        /// Raised from OnPause and OnResume with the method name as the argument, after the base
        /// call and before the overridable hook.
        /// </summary>
        public static event EventHandler<ActivityLifecycleEventArgs> ActivityLifecycle;

        public BaseApplication BaseApplication { get; private set; }

        public ActivityResultLauncher GetContentActivityLauncher { get; private set; }

        public ActivityResultLauncher GetMultipleContentsActivityLauncher { get; private set; }

        protected BaseMainActivity()
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            TextViewResource = Resource.Layout.TextView;
            DividerDrawableResource = Resource.Drawable.divider;
            BorderlessButtonStyleResource = Resource.Attribute.borderlessButtonStyle;

            // These handlers are attached in the constructor, before OnCreate, so exceptions
            // thrown during startup already reach the logging and dialog path.
            AndroidEnvironment.UnhandledExceptionRaiser += OnAndroidEnvironmentUnhandledExceptionRaiser;
            TaskScheduler.UnobservedTaskException += OnTaskSchedulerUnobservedTaskException;

            // AndroidX requires launchers to be registered before the activity reaches the started
            // state, which is why this happens in the constructor and not later.
            GetContentActivityLauncher = RegisterForActivityResult(new ActivityResultContracts.GetContent(), GetContentActivityResultCallback);
            GetMultipleContentsActivityLauncher = RegisterForActivityResult(new ActivityResultContracts.GetMultipleContents(), GetMultipleContentsActivityResultCallback);
        }

        /// <summary>
        /// Sealed, so subclasses customize startup through CreateApplication, GetActivity,
        /// RegisterServices and the two async hooks. Being async void, it hands control back to
        /// Android at the first await while the rest of startup continues afterwards.
        /// </summary>
        protected sealed override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Everything inside runs only while Forms is uninitialized in this process; the status
            // bar, window flags and message subscription below run on every OnCreate.
            if (!Xamarin.Forms.Forms.IsInitialized)
            {
                var context = GetActivity();

                CachedImageRenderer.Init(true);
                FFImageLoading.Forms.CachedImage.FixedOnMeasureBehavior = false;

                Xamarin.Forms.Forms.Init(context, bundle, context.GetType().Assembly);
                // Runs after Forms.Init but before any service is registered, so an override
                // cannot use services added by RegisterServices.
                await OnInitializingAsync();

                // Built-in registrations come first and the subclass overload is called last, so
                // subclass registrations are made after the defaults.
                RegisterServices();

                if (BaseApplication == null)
                {
                    BaseApplication = CreateApplication();
                }

                LoadApplication(BaseApplication);

                // ContinueWith with an async lambda yields a Task<Task>; awaiting it waits only
                // until the lambda reaches its first await, so ShowOldOsMessage need not wait for
                // InitializationFinished to finish. The continuation also runs when
                // OnInitializedAsync faults.
                await OnInitializedAsync().ContinueWith(async tsk => await InitializationFinished());

                ShowOldOsMessage();
            }

            // Applied only on Lollipop and later and only when the app resources define this key;
            // the value is cast to Xamarin.Forms.Color, so any other resource type throws
            // InvalidCastException.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop && Xamarin.Forms.Application.Current.Resources.ContainsKey("NavigationBarStatusBarBackgroundBrush"))
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["NavigationBarStatusBarBackgroundBrush"]).ToAndroid());
            }

            // FLAG_SECURE stops screenshots and shows a blank preview in the recent-apps list;
            // AdjustResize shrinks the window when the soft keyboard opens.
            Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            Window.SetSoftInputMode(SoftInput.AdjustResize);

            MessagingService.Subscribe<UnhandledExceptionMessage>(this, o =>
            {
                _clientCorrelationId = o.Guid;
            });
        }

        /// <summary>
        /// Initializes the back-button handler before the application's platform-initialized hook,
        /// so that hook can rely on back handling already being wired.
        /// </summary>
        public async Task InitializationFinished()
        {
            ServiceLocator.Default.GetService<IBackButtonHandlerService>().Initialize();

            await BaseApplication.OnPlatformInitializedAsync().ThrowExceptionOnMainThread();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Every result is also given to MSAL so an interactive sign-in started through the
            // browser or broker can resume; the base call comes first so Forms still receives it.
            AuthenticationContinuationHelper.SetAuthenticationContinuationEventArgs(requestCode, resultCode, data);
        }

        protected sealed override void OnPause()
        {
            base.OnPause();
            ActivityLifecycle?.Invoke(this, new ActivityLifecycleEventArgs(nameof(OnPause)));

            OnPaused();
        }

        protected sealed override void OnResume()
        {
            base.OnResume();
            ActivityLifecycle?.Invoke(this, new ActivityLifecycleEventArgs(nameof(OnResume)));

            OnResumed();
        }

        protected override void OnStop()
        {
            // The stopping message is sent before base.OnStop, while the activity is still in its
            // pre-stop state.
            MessagingService.Send(new AppStoppingMessage(), this);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            // After the base cleanup the whole process is ended, so any destruction of this
            // activity terminates the app; an IllegalStateException from the kill is only written
            // to the debug log.
            base.OnDestroy();
            try
            {
                Process.KillProcess(Process.MyPid());
            }
            catch (IllegalStateException ex)
            {
                Log.Debug(nameof(BaseMainActivity), ex.Message);
            }
        }

        public abstract BaseApplication CreateApplication();

        public abstract Context GetActivity();

        /// <summary>
        /// Receives ServiceLocator.Default.RegisterService, so a subclass registers services
        /// exactly as the built-in list does.
        /// </summary>
        public abstract void RegisterServices(Func<Type, Func<object>, IDisposable> registerService);

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Results are forwarded only when the registered permission service implements
            // IAwaitPermissionsResult; the request code is dropped and base is not called.
            if (ServiceLocator.Default.GetService<IPermissionService>() is IAwaitPermissionsResult awaitPermissionsResult)
            {
                awaitPermissionsResult.OnRequestPermissionsResult(permissions, grantResults);
            }
        }

        private void RegisterServices()
        {
            ServiceLocator.Default.RegisterService<ISQLiteConnectionProvider>(() => _provider);
            // The virtual RegisterLogService and RegisterLogServiceFactory are wrapped in lambdas,
            // so an override runs whenever the locator invokes the factory rather than here.
            ServiceLocator.Default.RegisterService(() => RegisterLogService(_provider));
            ServiceLocator.Default.RegisterService(() => RegisterLogServiceFactory(_provider));
            ServiceLocator.Default.RegisterService<IPersistencyService>(() => new PersistencyService(_provider));
            ServiceLocator.Default.RegisterService<IImageService>(() => new ImageService(_provider));
            ServiceLocator.Default.RegisterService<IVersioningCachingService>(() => new VersioningCachingService(_provider));
            // CreateConnectionProvider is passed as a method group, so each ConnectionInfo the
            // communication service supplies gets its own HTTPS connection provider.
            ServiceLocator.Default.RegisterService<IHasCommunicationService>(() => new HasCommunicationService(CreateConnectionProvider, CryptoServiceProvider.Instance));
            ServiceLocator.Default.RegisterService<IHasCommunicationServiceFactory>(() => new HasCommunicationServiceFactory(CreateConnectionProvider, CryptoServiceProvider.Instance));
            ServiceLocator.Default.RegisterService<IBiometricService>(() => new BiometricService());
            ServiceLocator.Default.RegisterService<IAzureClientApplicationBuilderService>(() => new AzureClientApplicationBuilderService(GetActivity()));
            ServiceLocator.Default.RegisterService<ILocalizeService>(() => new LocalizeService());
            ServiceLocator.Default.RegisterService<IClipboardService>(() => new ClipboardService(GetActivity()));
            ServiceLocator.Default.RegisterService<IMediaService>(() => new MediaService(new AndroidImageManipulation()));
            ServiceLocator.Default.RegisterService<IBackgroundTaskService>(() => new BackgroundTaskService());
            ServiceLocator.Default.RegisterService<IKeyboardService>(() => new KeyboardService(GetActivity()));
            ServiceLocator.Default.RegisterService<IAppInfoService>(() => new AppInfoService());
            ServiceLocator.Default.RegisterService<IBluetoothDeviceService>(() => new BluetoothDeviceService(this));
            ServiceLocator.Default.RegisterService<IBarcodeDeviceFactory>(() => new BarcodeDeviceFactoryDroid(this));
            ServiceLocator.Default.RegisterService<IBackButtonHandlerService>(() => new DroidBackButtonHandlerService(this));
            ServiceLocator.Default.RegisterService<ISheetService>(() => new SheetService(this));
            ServiceLocator.Default.RegisterService<IAlertDialogService>(() => new AlertDialogService(this));
            ServiceLocator.Default.RegisterService<IPermissionService>(() => new PermissionService(this));

            RegisterServices(ServiceLocator.Default.RegisterService);
        }

        /// <summary>
        /// Session, cache and offline-mutation services share the same SQLite provider as the other
        /// data services.
        /// </summary>
        protected virtual void RegisterOfflineServices()
        {
            ServiceLocator.Default.RegisterService<ISessionService>(() => new SessionService(_provider));
            ServiceLocator.Default.RegisterService<ICacheService>(() => new HasCacheService(_provider));
            ServiceLocator.Default.RegisterService<IOfflineMutationService>(() => new OfflineMutationService(_provider));
            ServiceLocator.Default.RegisterService<IApplyMutationService>(() => new ApplyMutationService());
        }

        protected virtual ILogService RegisterLogService(ISQLiteAsyncConnectionProvider provider)
        {
            return new LogService(provider, "DefaultUri");
        }

        protected virtual ILogServiceFactory RegisterLogServiceFactory(ISQLiteAsyncConnectionProvider provider)
        {
            return new LogServiceFactory(provider);
        }

        private ClientActionHelperConnectionProvider CreateConnectionProvider(ZenreNor.Mobile.Core.Models.ConnectionInfo connectionInfo)
        {
            // AdditionalHeaders is a delegate, so the headers are read from connectionInfo each
            // time it is invoked, and later changes to that object are picked up.
            var bindingConfiguration = new HttpBindingConfiguration
            {
                EnablePerformanceLogging = true,
                AdditionalHeaders = () => connectionInfo.AdditionalHeaders,
            };

            // ProviderString must be an absolute URI; otherwise the System.Uri constructor throws
            // UriFormatException before any connection is made.
            return new MobileConnectionProvider(
                new AndroidHttpsConnectionProvider(new System.Uri(connectionInfo.ProviderString), ClientCompressionMode.Default, bindingConfiguration, Core.ApplicationInfo.DefaultViewMode));
        }

        /// <summary>
        /// Default hooks do nothing and complete at once, so overriding them is optional.
        /// </summary>
        public virtual Task OnInitializingAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task OnInitializedAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The log call is not awaited. Out-of-memory and overflow faults stay unobserved; for
        /// anything else the exception is marked observed and the dialog opens on the main thread.
        /// Example: an AggregateException wrapping an InvalidOperationException has that
        /// InvalidOperationException as its base exception, so the dialog shows its message.
        /// </summary>
        public void OnTaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            LogService.LogUnhandledExceptionAsync(e.Exception.InnerException);

            if (!(e.Exception.GetBaseException() is System.OutOfMemoryException) && !(e.Exception.GetBaseException() is System.OverflowException))
            {
                e.SetObserved();
                Device.BeginInvokeOnMainThread(() => ShowExceptionAlertDialog(e.Exception.InnerException));
            }
        }

        /// <summary>
        /// Setting Handled stops the runtime from crashing the app at this point; out-of-memory and
        /// overflow are logged but left unhandled, so the runtime's normal crash handling applies
        /// to them.
        /// </summary>
        public void OnAndroidEnvironmentUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            LogService.LogUnhandledExceptionAsync(e.Exception);

            if (!(e.Exception is System.OutOfMemoryException) && !(e.Exception is System.OverflowException))
            {
                e.Handled = true;
                Device.BeginInvokeOnMainThread(() => ShowExceptionAlertDialog(e.Exception));
            }
        }

        protected virtual void OnResumed()
        {
            MessagingService.Send(new AppResumingMessage(), this);
        }

        /// <summary>
        /// Besides sending the pausing message, this asks FFImageLoading to invalidate its caches
        /// and always leaves IntentStarting false.
        /// </summary>
        protected virtual void OnPaused()
        {
            MessagingService.Send(new AppPausingMessage(), this);

            CachedImage.InvalidateCaches();

            if (Core.ApplicationInfo.IntentStarting)
            {
                Core.ApplicationInfo.IntentStarting = false;
            }
        }

        /// <summary>
        /// On the root page the default behavior, which would close the activity, is skipped and a
        /// BackButtonPressedMessage is sent instead; on any other page the base handling runs.
        /// </summary>
        public override void OnBackPressed()
        {
            var isRoot = ServiceLocator.Default.GetService<INavigationService>().IsCurrentPageRoot();

            if (isRoot)
            {
                ServiceLocator.Default.GetService<IMessagingService>().Send(new BackButtonPressedMessage(isRoot), this);
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// The dialog cannot be cancelled or dismissed by touching outside it, so the user must
        /// choose Close, which kills the process, or Details, which opens the second dialog.
        /// </summary>
        private void ShowExceptionAlertDialog(Exception exception)
        {
            var builder = new AlertDialog.Builder(this);
            var dialog = builder.Create();
            dialog.SetCancelable(false);
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetTitle(ResourceService.GetResource("Errors", "ExceptionDialogTitle"));
            dialog.SetButton(ResourceService.GetResource("Commands", "CloseAppCommand"), (senderAlert, args) => { Process.KillProcess(Process.MyPid()); });
            dialog.SetButton2(ResourceService.GetResource("Commands", "DetailsCommand"), (senderAlert, args) => { ShowExceptionDetailAlertDialog(exception); });
            dialog.SetMessage(exception.Message);

            dialog.Show();
        }

        private void ShowExceptionDetailAlertDialog(Exception exception)
        {
            var builder = new AlertDialog.Builder(this);
            var dialog = builder.Create();
            dialog.SetCancelable(false);
            dialog.SetTitle(ResourceService.GetResource("Errors", "ExceptionDialogTitle"));
            dialog.SetButton(ResourceService.GetResource("Commands", "CloseAppCommand"), (senderAlert, args) => { Process.KillProcess(Process.MyPid()); });
            // Shows the correlation id on the first line and the full exception text, including
            // its stack trace, below it.
            dialog.SetMessage($"{_clientCorrelationId}\n{exception}");

            dialog.Show();
        }

        /// <summary>
        /// Shown only below Lollipop; the OK button has no handler, so pressing it just dismisses
        /// the dialog and the app keeps running.
        /// </summary>
        private void ShowOldOsMessage()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                var builder = new AlertDialog.Builder(this);
                var dialog = builder.Create();
                dialog.SetCancelable(false);
                dialog.SetCanceledOnTouchOutside(false);
                dialog.SetTitle(ResourceService.GetResource("Application", "OldApiMessageTitle"));
                dialog.SetMessage(ResourceService.GetResource("Application", "OldApiMessage"));
                dialog.SetButton(ResourceService.GetResource("Commands", "OkCommand"), (EventHandler<DialogClickEventArgs>)null);

                dialog.Show();
            }
        }
    }
}
