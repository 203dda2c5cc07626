/*
 * Sets up the shared base for a Xamarin.Forms application. The constructor merges resource
 * dictionaries into the application's Resources, registers core services, and initializes the
 * bridge. It then registers modules and presentation modules, captures the local culture, starts
 * asynchronous initialization and subscribes to authentication messages. Subclasses fill in the
 * abstract hooks and may override the virtual service factories. OnPlatformInitializedAsync is a
 * separate, later step that runs migrations, verifies persisted data, awaits InitializationHandler
 * and finally marks the application as initialized. After authentication, background upload is
 * scheduled and disabled actions are loaded; logging off unschedules the upload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reflection;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Services;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Interop;
using ZenreNor.Mobile.Core.Meetings;
using ZenreNor.Mobile.Core.Migration;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Repositories.Interfaces;
using ZenreNor.Mobile.Core.XF.Application.Services;
using ZenreNor.Mobile.Core.XF.Presentation;
using ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries;
using ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.ControlTemplates;
using ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.DataTemplates;
using ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles;
using ZenreNor.Mobile.Core.XF.Services;
using ZenreNor.MacAllan;
using ZenreNor.MacAllan.Bridge;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using IMigrationService = ZenreNor.Mobile.Core.Migration.IMigrationService;

namespace ZenreNor.Mobile.Core.XF.Application
{
    /// <summary>
    /// Base Application that also serves manifest resources from the concrete subclass's assembly.
    /// </summary>
    public abstract class BaseApplication : Xamarin.Forms.Application, IManifestResourceProvider
    {
        /// <summary>
        /// Read once in the constructor after all services are registered, then applied in
        /// InitializeBaseAsync before the subclass's InitializeAsync runs.
        /// </summary>
        private readonly System.Globalization.CultureInfo _localCultureInfo;

        /// <summary>
        /// The order matters. Resources must exist before merging, and services must be registered
        /// before the bridge, modules and culture lookup resolve them through the locator. Every
        /// abstract or virtual hook called here runs before the subclass constructor body, so
        /// subclass fields set there are not yet assigned.
        /// </summary>
        protected BaseApplication(XFAppSettings settings)
        {
            settings.Apply();
            Resources = new ResourceDictionary();
            MergeDictionaries();
            RegisterServices();
            MacAllanMobileBridge.Initialize();
            RegisterModules();
            RegisterPresentationModules();

            _localCultureInfo = LocalizeService.GetLocalCulture();

            // The task is not awaited here. The constructor continues to SubscribeToMessages as
            // soon as InitializeBaseAsync reaches its first incomplete await, so InitializeAsync
            // may still be running.
            InitializeBaseAsync().ThrowExceptionOnMainThread();

            SubscribeToMessages();
        }

        protected abstract void RegisterMigrations();

        protected virtual void SubscribeToMessages()
        {
            // With the optional lookup and ?., no subscription is made when no messaging service
            // resolves.
            ServiceLocator.Default.GetOptionalService<IMessagingService>()
                ?.Subscribe<AuthenticationCompleteMessage>(this, msg => OnAuthenticationCompleted());
            ServiceLocator.Default.GetOptionalService<IMessagingService>()
                ?.Subscribe<UserLoggingOffMessage>(this, msg => OnLoggingoff());
        }

        /// <summary>
        /// These properties query the locator on every access and keep no reference of their own.
        /// </summary>
        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();
        private IExtensibilityService ExtensibilityService => ServiceLocator.Default.GetService<IExtensibilityService>();

        /// <summary>
        /// Passed as the factory for IShellService in RegisterServices, so it is called when the
        /// locator builds that service, not at registration.
        /// </summary>
        protected abstract ZenreNor.Mobile.Core.XF.Application.Services.BaseShellService CreateShellService();

        protected abstract Task InitializeAsync();

        /// <summary>
        /// Receives the locator's RegisterService method. It is called after every base
        /// registration in RegisterServices.
        /// </summary>
        protected abstract void RegisterServices(Func<Type, Func<object>, IDisposable> registerService);

        protected abstract void RegisterModules(Action<IModule> registerModule);

        protected abstract void RegisterPresentationModules(Action<IPresentationModule> registerPresentationModule);

        /// <summary>
        /// GetType() resolves to the concrete subclass, so resources come from the subclass's
        /// assembly rather than this base assembly.
        /// </summary>
        System.IO.Stream IManifestResourceProvider.GetManifestResourceStream(string resourcePath)
        {
            return GetType().GetTypeInfo().Assembly.GetManifestResourceStream(resourcePath);
        }

        private ILocalizeService LocalizeService
            => ServiceLocator.Default.GetService<ILocalizeService>();

        public delegate Task InitializationMethod();

        protected IMigrationService MigrationService => ServiceLocator.Default.GetService<IMigrationService>();
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Awaited near the end of OnPlatformInitializedAsync; when null, that step completes
        /// immediately.
        /// </summary>
        public InitializationMethod InitializationHandler { get; set; }

        /// <summary>
        /// Each dictionary's entries are copied into Resources with Add, so a key that already
        /// exists from an earlier dictionary makes the merge fail. Subclass dictionaries from the
        /// MergeDictionaries hook are merged last, through the same method.
        /// </summary>
        private void MergeDictionaries()
        {
            MergeDictionary(typeof(Colors));
            MergeDictionary(typeof(OnPlatformsSettings));
            MergeDictionary(typeof(LabelStyles));
            MergeDictionary(typeof(PageResources));
            MergeDictionary(typeof(CollectionViewStyles));
            MergeDictionary(typeof(ActivityIndicatorStyles));
            MergeDictionary(typeof(BoxViewStyles));
            MergeDictionary(typeof(ButtonStyles));
            MergeDictionary(typeof(ImageStyles));
            MergeDictionary(typeof(ContentViewStyles));
            MergeDictionary(typeof(DatePickerStyles));
            MergeDictionary(typeof(EditorStyles));
            MergeDictionary(typeof(EntryStyles));
            MergeDictionary(typeof(FrameStyles));
            MergeDictionary(typeof(GridStyles));
            MergeDictionary(typeof(CollectionRetrievalStatusDataTemplates));
            MergeDictionary(typeof(ListViewStyles));
            MergeDictionary(typeof(NavigationPageStyles));
            MergeDictionary(typeof(PageStyles));
            MergeDictionary(typeof(SearchBarStyles));
            MergeDictionary(typeof(SectionViewStyles));
            MergeDictionary(typeof(StackLayoutStyles));
            MergeDictionary(typeof(StepperStyles));
            MergeDictionary(typeof(TabbedPageStyles));
            MergeDictionary(typeof(TableViewStyles));
            MergeDictionary(typeof(TabularStyles));
            MergeDictionary(typeof(TimePickerStyles));
            MergeDictionary(typeof(FieldPresenterStyles));
            MergeDictionary(typeof(BarcodeViewControlTemplate));
            MergeDictionary(typeof(CardViewStyles));
            MergeDictionary(typeof(TemplatedViewStyles));

            
            MergeDictionaries(MergeDictionary);
        }

        private void RegisterServices()
        {
            ServiceLocator.Default.RegisterService<IMigrationService>(() => new MigrationService());

            ServiceLocator.Default.RegisterService<IDataVersioningService>(() => new DataVersioningService());
            ServiceLocator.Default.RegisterService<IBackgroundUploadService>(() => new BackgroundUploadService());
            ServiceLocator.Default.RegisterService<IUploadScheduler>(() => new UploadScheduler());
            ServiceLocator.Default.RegisterService<IUploadService>(() => new UploadService());
            ServiceLocator.Default.RegisterService<IUIThreadService>(() => new UIThreadService());

            ServiceLocator.Default.RegisterService<ISecureStorageService>(() => new SecureStorageService());
            ServiceLocator.Default.RegisterService<IRepositoryService>(() => new RepositoryService());

            // One Lazy is shared by both registrations. INavigationService and
            // ICoreNavigationService therefore yield the same XamarinNavigationService, created on
            // the first resolution of either.
            var xamarinNavigationServiceGenerator = new Lazy<XamarinNavigationService>(() => new XamarinNavigationService());
            ServiceLocator.Default.RegisterService<INavigationService>(() => xamarinNavigationServiceGenerator.Value);
            ServiceLocator.Default.RegisterService<ICoreNavigationService>(() => xamarinNavigationServiceGenerator.Value);
            
            ServiceLocator.Default.RegisterService<IViewService>(() => new ViewService());
            ServiceLocator.Default.RegisterService<IExtensibilityService>(() => new ExtensibilityService());
            ServiceLocator.Default.RegisterService<IResourceService>(() => new ResourceService());
            // The implementation is chosen from AppIsWorkingOffline at registration time; changing
            // the flag later does not switch the registered factory.
            if (ApplicationInfo.AppIsWorkingOffline)
            {
                ServiceLocator.Default.RegisterService<ISeeLoggingService>(() => new OfflineSeeLoggingService());
            }
            else
            {
                ServiceLocator.Default.RegisterService<ISeeLoggingService>(() => new SeeLoggingService());
            }

            // The enrollment factory captures this instance. It is separate from the objects
            // created by the IServerSessionService factory registered further down.
            var sessionService = new ServerSessionService();
            ServiceLocator.Default.RegisterService<IMessagingService>(() => new MessagingService());

            ServiceLocator.Default.RegisterService<IBarcodeManipulationService>(() => new BarcodeManipulationService());
            // The enrollment, health check, color scheme, authentication, call strategy and read
            // cache factories delegate to virtual methods, so subclasses can substitute
            // implementations without re-registering.
            ServiceLocator.Default.RegisterService<IEnrollmentService>(() => RegisterEnrollmentService(sessionService));
            ServiceLocator.Default.RegisterService<IHealthcheckStatusService>(RegisterHealthcheckStatusService);
            ServiceLocator.Default.RegisterService<IColorSchemeService>(RegisterColorSchemeService);
            ServiceLocator.Default.RegisterService<IServerSessionService>(() => new ServerSessionService());
            ServiceLocator.Default.RegisterService<IActionService>(() => new ActionService());
            // The factory returns the existing static Instance rather than constructing a new
            // object.
            ServiceLocator.Default.RegisterService<IContextProvider>(() => TheNose.Instance);
            ServiceLocator.Default.RegisterService<IActivityIndicatorService>(() => new ActivityIndicatorService());
            ServiceLocator.Default.RegisterService<IMeetupUriService>(() => new MeetupUriService());

            ServiceLocator.Default.RegisterService<IAuthenticationService>(RegisterAuthenticationService);
            ServiceLocator.Default.RegisterService<IAzureAuthenticationService>(() => new AzureAuthenticationService());
            ServiceLocator.Default.RegisterService<IShellService>(CreateShellService);
            ServiceLocator.Default.RegisterService<IPredefinedTextService>(() => new PredefinedTextService());
            ServiceLocator.Default.RegisterService<IViewManager>(() => new ViewManager());
            ServiceLocator.Default.RegisterService<IConnectivityService>(() => new ConnectivityService());
            ServiceLocator.Default.RegisterService<IBarcodeReaderService>(() => new BarcodeReaderService());
            ServiceLocator.Default.RegisterService<IPersonalizationService>(() => new PersonalizationService());
            ServiceLocator.Default.RegisterService<INavigationDiagnosticsService>(() => new NavigationDiagnosticsService());
            ServiceLocator.Default.RegisterService<IPatientAuthorizationService>(() => new PatientAuthorizationService());
            ServiceLocator.Default.RegisterService<ICallStrategy>(RegisterCallStrategy);
            ServiceLocator.Default.RegisterService<IReadCache>(RegisterReadCache);
            
            // Subclass registrations come last and go through the same
            // ServiceLocator.Default.RegisterService.
            RegisterServices(ServiceLocator.Default.RegisterService);
        }

        protected virtual IAuthenticationService RegisterAuthenticationService()
        {
            return new AuthenticationService();
        }

        protected virtual IColorSchemeService RegisterColorSchemeService()
        {
            return new ColorSchemeService();
        }

        protected virtual IEnrollmentService RegisterEnrollmentService(IServerSessionService serverSessionService)
        {
            return new EnrollmentService(serverSessionService);
        }

        protected virtual IHealthcheckStatusService RegisterHealthcheckStatusService()
        {
            return new HealthcheckStatusService();
        }

        /// <summary>
        /// Builds the read-through strategy with a window of five minutes.
        /// </summary>
        protected virtual ICallStrategy RegisterCallStrategy()
        {
            return new ReadThroughCacheStrategy(TimeSpan.FromMinutes(5));
        }

        protected virtual IReadCache RegisterReadCache()
        {
            // Caps the in-memory cache at 100 stored service responses.
            const int maxNumberOfCachedServiceResponses = 100;
            return new InMemoryReadCache(maxNumberOfCachedServiceResponses);
        }

        /// <summary>
        /// The application, core and Bluetooth device modules are enriched first, in that order.
        /// Subclass modules follow through the same enrich callback, so each module is registered
        /// with the extensibility service and has its controllers registered.
        /// </summary>
        private void RegisterModules()
        {
            ApplicationModule applicationModule = new ApplicationModule();
            enrich(applicationModule);
            CoreModule coreModule = new CoreModule();
            enrich(coreModule);
            BluetoothDevicesModule bluetoothDevicesModule = new BluetoothDevicesModule();
            enrich(bluetoothDevicesModule);
            RegisterModules(enrich);
        }

        /// <summary>
        /// The built-in presentation modules, the application's and the core's, are registered
        /// before any subclass presentation module.
        /// </summary>
        private void RegisterPresentationModules()
        {
            ExtensibilityService.RegisterPresentationModule(new ApplicationPresentationModule());
            ExtensibilityService.RegisterPresentationModule(new CorePresentationModule());
            RegisterPresentationModules(ExtensibilityService.RegisterPresentationModule);
        }

        /// <summary>
        /// The culture is set before InitializeAsync, so subclass initialization already runs under
        /// the local culture.
        /// </summary>
        private async Task InitializeBaseAsync()
        {
            LocalizeService.SetCulture(_localCultureInfo);
            await InitializeAsync();
        }

        /// <summary>
        /// Migrations are registered before MigrateUserIndependentAsync runs them, and data is
        /// verified only after that migration. AppIsInitialized becomes true only when every
        /// awaited step succeeds; an exception leaves the flag unchanged.
        /// </summary>
        public async Task OnPlatformInitializedAsync()
        {
            RegisterMigrations();

            await ServiceLocator.Default.GetService<IMigrationService>().MigrateUserIndependentAsync();

            await ServiceLocator.Default.GetService<IDataVersioningService>().VerifyPersistedDataAsync();

            await (InitializationHandler?.Invoke() ?? Task.CompletedTask);

            ApplicationInfo.AppIsInitialized = true;
        }

        /// <summary>
        /// Sealed, so subclasses cannot override OnStart; it only calls the base implementation.
        /// </summary>
        protected sealed override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// The type is created with its parameterless constructor. A ResourceDictionary contributes
        /// its own entries, and a ContentPage contributes its page Resources. Any other type throws
        /// NotSupportedException carrying the type's name.
        /// </summary>
        private void MergeDictionary(Type type)
        {
            object resource = Activator.CreateInstance(type);
            ResourceDictionary dictionary;

            switch (resource)
            {
                // Entries present at this moment are copied; later changes arrive through the
                // ValuesChanged handler attached after the switch.
                case ResourceDictionary resourceDictionary:
                {
                    dictionary = resourceDictionary;
                    foreach (var mergedResource in resourceDictionary)
                    {
                        Resources.Add(mergedResource.Key, mergedResource.Value);
                    }

                    break;
                }

                case ContentPage contentPage:
                {
                    var pageResources = contentPage.Resources;
                    dictionary = pageResources;
                    foreach (var mergedResource in pageResources)
                    {
                        Resources.Add(mergedResource.Key, mergedResource.Value);
                    }

                    break;
                }

                default:
                {
                    throw new NotSupportedException(resource.GetType().ToString());
                }
            }

            ((IResourceDictionary)dictionary).ValuesChanged += OnResourceDictionaryValueChanged;
        }

        /// <summary>
        /// Uses the indexer instead of Add, so a changed value replaces the existing key. For
        /// example, a new value for a color key in the Colors dictionary overwrites that key in
        /// Resources.
        /// </summary>
        private void OnResourceDictionaryValueChanged(object sender, ResourcesChangedEventArgs e)
        {
            foreach (var mergedResource in e.Values)
            {
                Resources[mergedResource.Key] = mergedResource.Value;
            }
        }

        /// <summary>
        /// Default does nothing; overrides call mergeDictionary with each extra dictionary or page
        /// type to merge.
        /// </summary>
        protected virtual void MergeDictionaries(Action<Type> mergeDictionary)
        {
        }

        /// <summary>
        /// Handles UserLoggingOffMessage by unscheduling the background upload.
        /// </summary>
        private void OnLoggingoff()
        {
            var backgroundUploadService = ServiceLocator.Default.GetService<IBackgroundUploadService>();
            backgroundUploadService.UnscheduleUpload();
        }

        /// <summary>
        /// Handles AuthenticationCompleteMessage. It schedules the background upload, starts
        /// loading the color scheme and requests the disabled actions, without awaiting either
        /// call.
        /// </summary>
        private void OnAuthenticationCompleted()
        {
            var backgroundUploadService = ServiceLocator.Default.GetService<IBackgroundUploadService>();
            backgroundUploadService.ScheduleUpload();

            ServiceLocator.Default.GetService<IColorSchemeService>().GetChosenColorSchemeAsync();

            // The continuation runs only when the call ran to completion, so reading t.Result
            // there does not rethrow a fault. When the call did not execute or returned null,
            // nothing is registered and no message is sent.
            ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IDisabledActionsRepository>()
                .GetDisabledActionsServiceCaller()
                .ExecuteAsync()
                .ContinueWith(t =>
                {
                    ServiceCallResult<IEnumerable<ObjectModel>> result = t.Result;

                    if (result.DidExecute)
                    {
                        IEnumerable<ObjectModel> serviceResult = result.Result;

                        if (serviceResult == null)
                        {
                            return;
                        }

                        // Each returned ObjectModel's "Uri" value is cast to string. The array of
                        // URIs is registered as disabled actions before
                        // DisabledActionsRegisteredMessage is sent.
                        ServiceLocator.Default.GetService<IActionService>()
                            .RegisterDisabledActions(serviceResult.Select(action => (string)action["Uri"].Value)
                                .ToArray());
                        MessagingService.Send(new DisabledActionsRegisteredMessage(), this);
                    }
                }, TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        /// <summary>
        /// Registers the module with the extensibility service and registers the module's action
        /// controllers, in that order.
        /// </summary>
        private void enrich(Extensibility.IModule module)
        {
            ExtensibilityService.RegisterModule(module);
            ActionControllerRegistry.RegisterControllers(module);
        }
    }
}
