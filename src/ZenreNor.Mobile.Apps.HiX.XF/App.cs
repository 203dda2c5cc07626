/*
 * Starts the HiX Xamarin.Forms application by filling in the hooks of BaseApplication: settings
 * via HiXSettings, resource dictionaries to merge, the shell service, service factories, the
 * domain and presentation modules, and data migrators. On start-up InitializeAsync turns on the
 * analyzers, asks the log service to clear logs against a cutoff one week back, and subscribes a
 * handler that runs once and then starts authentication on the main thread. The migrators reuse
 * the secure storage service and the enrollment repository by casting them to migrator interfaces.
 * ApplicationModule and ApplicationPresentationModule register nothing, but they let the app
 * itself appear in the module lists.
 */
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Analytics;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Interop;
using ZenreNor.Mobile.Core.Migration;
using ZenreNor.Mobile.Core.Migration.Migrators;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application;
using ZenreNor.Mobile.Core.XF.Application.Services;
using ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.ControlTemplates.Old;
using ZenreNor.Mobile.Core.XF.Services;
using ZenreNor.Mobile.Modules.Admittance;
using ZenreNor.Mobile.Modules.Admittance.Presentation.XF;
using ZenreNor.Mobile.Modules.Admittance.Presentation.XF.Resources;
using ZenreNor.Mobile.Modules.Agenda;
using ZenreNor.Mobile.Modules.Agenda.Presentation.XF;
using ZenreNor.Mobile.Modules.Allergy;
using ZenreNor.Mobile.Modules.Allergy.Presentation.XF;
using ZenreNor.Mobile.Modules.Authentication;
using ZenreNor.Mobile.Modules.Authentication.Presentation.XF;
using ZenreNor.Mobile.Modules.Balance;
using ZenreNor.Mobile.Modules.Balance.Presentation.XF;
using ZenreNor.Mobile.Modules.Billing;
using ZenreNor.Mobile.Modules.Billing.Presentation.XF;
using ZenreNor.Mobile.Modules.Consult;
using ZenreNor.Mobile.Modules.Consult.Presentation.XF;
using ZenreNor.Mobile.Modules.Consult.Presentation.XF.Resources;
using ZenreNor.Mobile.Modules.DDR;
using ZenreNor.Mobile.Modules.DDR.Presentation.XF;
using ZenreNor.Mobile.Modules.DDR.Presentation.XF.Legacy.Resources;
using ZenreNor.Mobile.Modules.Document;
using ZenreNor.Mobile.Modules.Document.Presentation.XF;
using ZenreNor.Mobile.Modules.Dossier;
using ZenreNor.Mobile.Modules.Dossier.Presentation.XF;
using ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Resources;
using ZenreNor.Mobile.Modules.EmergencyRoom;
using ZenreNor.Mobile.Modules.EmergencyRoom.Presentation.XF;
using ZenreNor.Mobile.Modules.Enrollment;
using ZenreNor.Mobile.Modules.Enrollment.Presentation.XF;
using ZenreNor.Mobile.Modules.Enrollment.Presentation.XF.Styles;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.Mobile.Modules.FormManager;
using ZenreNor.Mobile.Modules.FormManager.Presentation.XF;
using ZenreNor.Mobile.Modules.GenericBalance;
using ZenreNor.Mobile.Modules.GenericBalance.Presentation.XF;
using ZenreNor.Mobile.Modules.Lab;
using ZenreNor.Mobile.Modules.Lab.Presentation.XF;
using ZenreNor.Mobile.Modules.Medication;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF;
using ZenreNor.Mobile.Modules.Measurements;
using ZenreNor.Mobile.Modules.Measurements.Presentation.XF;
using ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Resources;
using ZenreNor.Mobile.Modules.MDC;
using ZenreNor.Mobile.Modules.MDC.Presentation.XF;
using ZenreNor.Mobile.Modules.Multimedia;
using ZenreNor.Mobile.Modules.Multimedia.Presentation.XF;
using ZenreNor.Mobile.Modules.Nursing;
using ZenreNor.Mobile.Modules.Nursing.Presentation.XF;
using ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Resources;
using ZenreNor.Mobile.Modules.Nutrition;
using ZenreNor.Mobile.Modules.Nutrition.Presentation.XF;
using ZenreNor.Mobile.Modules.NodeTree;
using ZenreNor.Mobile.Modules.NodeTree.Presentation.XF;
using ZenreNor.Mobile.Modules.OR;
using ZenreNor.Mobile.Modules.OR.Presentation.XF;
using ZenreNor.Mobile.Modules.Patient;
using ZenreNor.Mobile.Modules.Patient.Presentation.XF;
using ZenreNor.Mobile.Modules.Patient.Presentation.XF.ResourceDictionaries;
using ZenreNor.Mobile.Modules.Performance;
using ZenreNor.Mobile.Modules.Performance.Presentation.XF;
using ZenreNor.Mobile.Modules.PredefinedText;
using ZenreNor.Mobile.Modules.PredefinedText.Presentation.XF;
using ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF;
using ZenreNor.Mobile.Modules.Radiology;
using ZenreNor.Mobile.Modules.Radiology.Presentation.XF;
using ZenreNor.Mobile.Modules.ReportGenerator;
using ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF;
using ZenreNor.Mobile.Modules.Results;
using ZenreNor.Mobile.Modules.Results.Presentation.XF;
using ZenreNor.Mobile.Modules.ResourcePlanning;
using ZenreNor.Mobile.Modules.ResourcePlanning.Presentation.XF;
using ZenreNor.Mobile.Modules.SystemResources;
using ZenreNor.Mobile.Modules.WhatsNew;
using ZenreNor.Mobile.Modules.WhatsNew.Presentation.XF;
using ZenreNor.Mobile.Modules.Workflow;
using ZenreNor.Mobile.Modules.Workflow.Presentation.XF;
using ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Resources;
using ZenreNor.Mobile.Peripherals.Microphone;
using ZenreNor.Mobile.Peripherals.Microphone.Presentation.XF;
using Xamarin.Forms;
using AdmittanceModule = ZenreNor.Mobile.Modules.Admittance.AdmittanceModule;
using BalanceModule = ZenreNor.Mobile.Modules.Balance.BalanceModule;
using ConsultModule = ZenreNor.Mobile.Modules.Consult.ConsultModule;
using DDRModule = ZenreNor.Mobile.Modules.DDR.DDRModule;
using DocumentModule = ZenreNor.Mobile.Modules.Document.DocumentModule;
using DossierModule = ZenreNor.Mobile.Modules.Dossier.DossierModule;
using EmergencyRoomModule = ZenreNor.Mobile.Modules.EmergencyRoom.EmergencyRoomModule;
using EnrollmentModule = ZenreNor.Mobile.Modules.Enrollment.EnrollmentModule;
using FormManagerModule = ZenreNor.Mobile.Modules.FormManager.FormManagerModule;
using GenericBalanceModule = ZenreNor.Mobile.Modules.GenericBalance.GenericBalanceModule;
using LabModule = ZenreNor.Mobile.Modules.Lab.LabModule;
using MedicationModule = ZenreNor.Mobile.Modules.Medication.MedicationModule;
using MeasurementsModule = ZenreNor.Mobile.Modules.Measurements.MeasurementsModule;
using MdcModule = ZenreNor.Mobile.Modules.MDC.MdcModule;
using MultimediaModule = ZenreNor.Mobile.Modules.Multimedia.MultimediaModule;
using NursingModule = ZenreNor.Mobile.Modules.Nursing.NursingModule;
using NutritionModule = ZenreNor.Mobile.Modules.Nutrition.NutritionModule;
using NodeTreeModule = ZenreNor.Mobile.Modules.NodeTree.NodeTreeModule;
using ORModule = ZenreNor.Mobile.Modules.OR.ORModule;
using PatientModule = ZenreNor.Mobile.Modules.Patient.PatientModule;
using PerformanceModule = ZenreNor.Mobile.Modules.Performance.PerformanceModule;
using PredefinedTextModule = ZenreNor.Mobile.Modules.PredefinedText.PredefinedTextModule;
using RadiologyModule = ZenreNor.Mobile.Modules.Radiology.RadiologyModule;
using ReportGeneratorModule = ZenreNor.Mobile.Modules.ReportGenerator.ReportGeneratorModule;
using ResourcePlanningModule = ZenreNor.Mobile.Modules.ResourcePlanning.ResourcePlanningModule;
using ResultsModule = ZenreNor.Mobile.Modules.Results.ResultsModule;
using SystemResourcesModule = ZenreNor.Mobile.Modules.SystemResources.SystemResourcesModule;
using WhatsNewModule = ZenreNor.Mobile.Modules.WhatsNew.WhatsNewModule;
using WorkflowModule = ZenreNor.Mobile.Modules.Workflow.WorkflowModule;

namespace ZenreNor.Mobile.Apps.HiX.XF
{
    /// <summary>
    ///     The main application, which inherits from the Xamarin Forms application.
    /// </summary>
    public class App : BaseApplication
    {
        #region Constructors
        /// <summary>
        ///     The constructor of this application.
        /// </summary>
        public App() : base(new HiXSettings()) { }
        #endregion //Constructors

        #region Events
        /// <inheritdoc />
        protected override async Task InitializeAsync()
        {
            // Runs first so that both analyzers are set up before any service is resolved or any
            // migration or log work starts.
            InitializePerformanceMonitoring();

            //Initialize the services here to load the correct implementation of the services that have multiple implementations.
            var applicationService = ServiceLocator.Default.GetService<IApplicationService>();

            // The cutoff passed below is seven days before the current local time, so a call on a
            // Tuesday afternoon passes the Tuesday afternoon of the previous week.
            var logService = ServiceLocator.Default.GetService<ILogService>();
            logService.ClearLogsFromAsync(System.DateTime.Now.AddDays(-7));

            // Authentication does not start here; it is deferred to App_Initialized, which runs
            // only when InitializationHandler is invoked.
            InitializationHandler += App_Initialized;
        }

        /// <summary>
        /// Handler for InitializationHandler that opens the authentication flow by executing an
        /// action link, after detaching itself.
        /// </summary>
        private async Task App_Initialized()
        {
            // Detaching before doing any work makes this a one-shot handler, so a later invocation
            // of InitializationHandler does not start authentication a second time.
            InitializationHandler -= App_Initialized;

            // The action link starts UI work, and Xamarin.Forms only allows UI changes on the main
            // thread. Awaiting the returned task keeps App_Initialized from completing until the
            // inner delegate, and so the action link, has finished.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                // The route is a "Module/Action" string resolved by ActionLink. Renaming the
                // action in the Authentication module without changing this string would leave the
                // app without a login start.
                await ActionLink.ExecuteAsync("Authentication/StartAuthentication");
            });
        }
        #endregion //Events

        #region Methods
        /// <inheritdoc />
        protected override void MergeDictionaries(System.Action<System.Type> mergeDictionary)
        {
            // The base class passes in a callback that merges the resource dictionary of the given
            // type into the application resources. Shared control templates are merged first and
            // the module resources after them.
            mergeDictionary(typeof(DataRetrieverTileControlTemplate));
            // The fully qualified name picks the type in the ControlTemplates namespace itself,
            // which the using directive for ControlTemplates.Old does not bring into scope.
            mergeDictionary(typeof(Core.XF.Presentation.ResourceDictionaries.ControlTemplates.CameraControlViewControlTemplate));
            mergeDictionary(typeof(TabularListViewItemTemplate));
            mergeDictionary(typeof(TabularListViewTemplate));

            //Modules
            mergeDictionary(typeof(PatientSearchAndMRUResourceDictionary));
            // Each module resource dictionary has to be merged here for the keys it defines to be
            // available application-wide. A module whose dictionary is left out of this list keeps
            // its code registration, but lookups of its resources at application level would not
            // find them.
            mergeDictionary(typeof(EnrollmentV2Styles));
            mergeDictionary(typeof(NursingReportResources));
            mergeDictionary(typeof(MeasurementsPresentationResources));
            mergeDictionary(typeof(OrderPresentationResources));
            mergeDictionary(typeof(ConsultPresentationResources));
            mergeDictionary(typeof(QuestionnairePresentationResources));
            mergeDictionary(typeof(DossierHistoryResources));
            mergeDictionary(typeof(BedOccupationResources));
        }

        /// <inheritdoc />
        protected override BaseShellService CreateShellService()
        {
            // Returns the app-specific shell service in place of a generic one; the base class
            // only sees it through the BaseShellService type.
            return new Services.ShellService();
        }

        /// <inheritdoc />
        protected override void RegisterServices(System.Func<System.Type, System.Func<object>, System.IDisposable> registerService)
        {
            // Each registration pairs an interface type with a factory lambda, so the
            // implementation is only constructed when the factory is invoked. ApplicationService
            // and EmbeddedStorageService receive this App instance. The IDisposable returned by
            // registerService is not kept here, so these registrations are never disposed from
            // this class.
            registerService(typeof(IApplicationService), () => new Services.ApplicationService(this));
            registerService(typeof(IEncryptionService), () => new EncryptionService());
            registerService(typeof(IEmbeddedStorageService), () => new EmbeddedStorageService(this));
            registerService(typeof(IMapsService), () => new MapsService());
            registerService(typeof(IUriService), () => new UriService());
        }

        /// <inheritdoc />
        protected override void RegisterModules(System.Action<IModule> registerModule)
        {
            // Every module is a fresh instance handed to the base class through registerModule.
            // ApplicationModule is in this list although its Register method is empty.
            // SystemResourcesModule has no presentation counterpart in
            // RegisterPresentationModules.
            registerModule(new EnrollmentModule());
            registerModule(new PatientModule());
            registerModule(new SystemResourcesModule());
            registerModule(new ApplicationModule());
            registerModule(new AdmittanceModule());
            registerModule(new AuthenticationModule());
            registerModule(new MedicationModule());
            registerModule(new WorkflowModule());
            registerModule(new DossierModule());
            registerModule(new AgendaModule());
            registerModule(new AllergyModule());
            registerModule(new DDRModule());
            registerModule(new LabModule());
            registerModule(new ORModule());
            // The remaining modules are registered in the same way, one new instance each, and the
            // list ends with the Dcr module registered after the comment below.
            registerModule(new RadiologyModule());
            registerModule(new ReportGeneratorModule());
            registerModule(new ResultsModule());
            registerModule(new MultimediaModule());
            registerModule(new WhatsNewModule());
            registerModule(new BillingModule());
            registerModule(new ConsultModule());
            registerModule(new EmergencyRoomModule());
            registerModule(new NodeTreeModule());
            registerModule(new MeasurementsModule());
            registerModule(new BalanceModule());
            registerModule(new NursingModule());
            registerModule(new GenericBalanceModule());
            registerModule(new PredefinedTextModule());
            registerModule(new ResourcePlanningModule());
            registerModule(new DocumentModule());
            registerModule(new MdcModule());
            registerModule(new PerformanceModule());
            registerModule(new MicrophoneModule());
            registerModule(new NutritionModule());
            registerModule(new FormManagerModule());
            // Dcr registers its module here and its presentation module with the others.
            registerModule(new Mobile.Modules.Dcr.DcrModule());

        }

        /// <inheritdoc />
        protected override void RegisterPresentationModules(System.Action<IPresentationModule> registerPresentationModule)
        {
            // Mirrors RegisterModules with the view-side module of each area, each registered by
            // its Register(IViewService) method. PresentationTemplatePresentationModule has no
            // matching module in RegisterModules, and the two lists differ in order, for example
            // Allergy and Agenda swap places.
            registerPresentationModule(new EnrollmentPresentationModule());
            registerPresentationModule(new ApplicationPresentationModule());
            registerPresentationModule(new PatientPresentationModule());
            registerPresentationModule(new AdmittancePresentationModule());
            registerPresentationModule(new AuthenticationPresentationModule());
            registerPresentationModule(new MedicationPresentationModule());
            registerPresentationModule(new DossierPresentationModule());
            registerPresentationModule(new AllergyPresentationModule());
            registerPresentationModule(new AgendaPresentationModule());
            registerPresentationModule(new DDRPresentationModule());
            registerPresentationModule(new LabPresentationModule());
            registerPresentationModule(new ORPresentationModule());
            registerPresentationModule(new RadiologyPresentationModule());
            registerPresentationModule(new ReportGeneratorPresentationModule());
            registerPresentationModule(new ResultsPresentationModule());
            registerPresentationModule(new WorkflowPresentationModule());
            registerPresentationModule(new MultimediaPresentationModule());
            registerPresentationModule(new WhatsNewPresentationModule());
            registerPresentationModule(new BillingPresentationModule());
            registerPresentationModule(new ConsultPresentationModule());
            // PresentationTemplatePresentationModule is the only entry in this list with no module
            // of the same area in RegisterModules.
            registerPresentationModule(new PresentationTemplatePresentationModule());
            registerPresentationModule(new EmergencyRoomPresentationModule());
            registerPresentationModule(new NodeTreePresentationModule());
            registerPresentationModule(new MeasurementsPresentationModule());
            registerPresentationModule(new BalancePresentationModule());
            registerPresentationModule(new NursingPresentationModule());
            registerPresentationModule(new GenericBalancePresentationModule());
            registerPresentationModule(new PredefinedTextPresentationModule());
            registerPresentationModule(new ResourcePlanningPresentationModule());
            registerPresentationModule(new DocumentPresentationModule());
            registerPresentationModule(new MdcPresentationModule());
            registerPresentationModule(new PerformancePresentationModule());
            registerPresentationModule(new MicrophonePresentationModule());
            registerPresentationModule(new NutritionPresentationModule());
            // FormManager is the last area registered on both lists before the Dcr presentation
            // module.
            registerPresentationModule(new FormManagerPresentationModule());
            // No part held Dcr's views; they were written into its data part (026, Presentation/XF).
            registerPresentationModule(new Mobile.Modules.Dcr.Presentation.XF.DcrPresentationModule());
        }

        /// <summary>
        /// Sets up both analyzers that InitializeAsync turns on before anything else.
        /// </summary>
        private void InitializePerformanceMonitoring()
        {
            // The fully qualified name makes it explicit which Analyzer type is meant among the
            // many imported namespaces.
            ZenreNor.Mobile.Analytics.Analyzer.Initialize();
            // Initialized after Analyzer, keeping the same order on every start.
            LPTAnalyzer.Initialize();
        }

        /// <inheritdoc />
        protected override void RegisterMigrations()
        {
            // Registers five migrators with MigrationService. Each is given a factory that returns
            // a Task, options with Error criticality, and a name made with nameof. For example,
            // nameof(enrollmentMigrator) yields "enrollmentMigrator", which both fills the
            // placeholder of the "CriticalMigrationFailed" resource text and serves as the
            // registration name.
            IDataStructureVersionColumnMigrator dataStructureVersionColumnMigrator = new DataStructureVersionColumnMigrator();
            // Migrate on this migrator is called synchronously, so Task.Run wraps it in a Task
            // that runs on the thread pool, giving it the same asynchronous shape as the other
            // factories.
            MigrationService.RegisterMigrator(() => Task.Run(() => dataStructureVersionColumnMigrator.Migrate()), new MigrationOptions(MigrationCriticalityLevel.Error,
                    string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof(dataStructureVersionColumnMigrator)), MigrationType.Online), nameof(dataStructureVersionColumnMigrator));

            // Resolved here because the enrollment repository itself is later cast to
            // IEnrollmentMigrator and used as a migrator.
            var enrollmentV2Repository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IEnrollmentV2Repository>();
            // A single secure storage service instance serves as three different migrators through
            // the casts below.
            var secureStorageService = ServiceLocator.Default.GetService<ISecureStorageService>();
            // Explicit casts throw InvalidCastException when the instance does not implement the
            // interface. Because the casts run during registration, a mismatch fails
            // RegisterMigrations itself rather than the later migration run. This registration
            // passes an extra true to MigrationOptions that the others leave out.
            ISecureStorageEntrySetMigrator secureStorageEntrySetMigrator = (ISecureStorageEntrySetMigrator)secureStorageService;
            MigrationService.RegisterMigrator(() => secureStorageEntrySetMigrator.MigrateAsync(), new MigrationOptions(MigrationCriticalityLevel.Error,
                    string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof(secureStorageEntrySetMigrator)), MigrationType.Online, true), nameof(secureStorageEntrySetMigrator));

            // Same service instance as above, cast to the migrator for data that does not depend
            // on the user.
            IUserIndependentDataStructureVersionMigrator userIndependentDataStructureVersionMigrator = (IUserIndependentDataStructureVersionMigrator)secureStorageService;
            MigrationService.RegisterMigrator(() => userIndependentDataStructureVersionMigrator.MigrateAsync(), new MigrationOptions(MigrationCriticalityLevel.Error,
                    string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof(userIndependentDataStructureVersionMigrator)), MigrationType.Online), nameof(userIndependentDataStructureVersionMigrator));

            // The cast applies to the repository instance returned by GetRepository, so that
            // repository's concrete type must implement IEnrollmentMigrator.
            IEnrollmentMigrator enrollmentMigrator = (IEnrollmentMigrator)enrollmentV2Repository;
            MigrationService.RegisterMigrator(() => enrollmentMigrator.MigrateAsync(), new MigrationOptions(MigrationCriticalityLevel.Error,
                string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof(enrollmentMigrator)), MigrationType.Online), nameof(enrollmentMigrator));

            // The only registration that uses MigrationType.Single. The four migrators before it
            // use MigrationType.Online.
            IUserDependentDataStructureVersionMigrator userDependentDataStructureVersionMigrator = (IUserDependentDataStructureVersionMigrator)secureStorageService;
            // Uses the same criticality and failure message pattern as the four registrations
            // above it.
            MigrationService.RegisterMigrator(() => userDependentDataStructureVersionMigrator.MigrateAsync(), new MigrationOptions(MigrationCriticalityLevel.Error,
                string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof (userDependentDataStructureVersionMigrator)), MigrationType.Single), nameof(userDependentDataStructureVersionMigrator));
        }
        #endregion //Methods
    }
}
