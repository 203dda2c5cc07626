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
#if MODULE_ADMITTANCE
using ZenreNor.Mobile.Modules.Admittance;
using ZenreNor.Mobile.Modules.Admittance.Presentation.XF;
using ZenreNor.Mobile.Modules.Admittance.Presentation.XF.Resources;
#endif
#if MODULE_AGENDA
using ZenreNor.Mobile.Modules.Agenda;
using ZenreNor.Mobile.Modules.Agenda.Presentation.XF;
#endif
#if MODULE_ALLERGY
using ZenreNor.Mobile.Modules.Allergy;
using ZenreNor.Mobile.Modules.Allergy.Presentation.XF;
#endif
using ZenreNor.Mobile.Modules.Authentication;
using ZenreNor.Mobile.Modules.Authentication.Presentation.XF;
#if MODULE_BALANCE
using ZenreNor.Mobile.Modules.Balance;
using ZenreNor.Mobile.Modules.Balance.Presentation.XF;
#endif
#if MODULE_BILLING
using ZenreNor.Mobile.Modules.Billing;
using ZenreNor.Mobile.Modules.Billing.Presentation.XF;
#endif
#if MODULE_CONSULT
using ZenreNor.Mobile.Modules.Consult;
using ZenreNor.Mobile.Modules.Consult.Presentation.XF;
using ZenreNor.Mobile.Modules.Consult.Presentation.XF.Resources;
#endif
#if MODULE_DDR
using ZenreNor.Mobile.Modules.DDR;
using ZenreNor.Mobile.Modules.DDR.Presentation.XF;
using ZenreNor.Mobile.Modules.DDR.Presentation.XF.Legacy.Resources;
#endif
#if MODULE_DOCUMENT
using ZenreNor.Mobile.Modules.Document;
using ZenreNor.Mobile.Modules.Document.Presentation.XF;
#endif
#if MODULE_DOSSIER
using ZenreNor.Mobile.Modules.Dossier;
using ZenreNor.Mobile.Modules.Dossier.Presentation.XF;
using ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Resources;
#endif
#if MODULE_EMERGENCYROOM
using ZenreNor.Mobile.Modules.EmergencyRoom;
using ZenreNor.Mobile.Modules.EmergencyRoom.Presentation.XF;
#endif
using ZenreNor.Mobile.Modules.Enrollment;
using ZenreNor.Mobile.Modules.Enrollment.Presentation.XF;
using ZenreNor.Mobile.Modules.Enrollment.Presentation.XF.Styles;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
#if MODULE_FORMMANAGER
using ZenreNor.Mobile.Modules.FormManager;
using ZenreNor.Mobile.Modules.FormManager.Presentation.XF;
#endif
#if MODULE_GENERICBALANCE
using ZenreNor.Mobile.Modules.GenericBalance;
using ZenreNor.Mobile.Modules.GenericBalance.Presentation.XF;
#endif
#if MODULE_LAB
using ZenreNor.Mobile.Modules.Lab;
using ZenreNor.Mobile.Modules.Lab.Presentation.XF;
#endif
#if MODULE_MEDICATION
using ZenreNor.Mobile.Modules.Medication;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF;
#endif
#if MODULE_MEASUREMENTS
using ZenreNor.Mobile.Modules.Measurements;
using ZenreNor.Mobile.Modules.Measurements.Presentation.XF;
using ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Resources;
#endif
#if MODULE_MDC
using ZenreNor.Mobile.Modules.MDC;
using ZenreNor.Mobile.Modules.MDC.Presentation.XF;
#endif
#if MODULE_MULTIMEDIA
using ZenreNor.Mobile.Modules.Multimedia;
using ZenreNor.Mobile.Modules.Multimedia.Presentation.XF;
#endif
#if MODULE_NURSING
using ZenreNor.Mobile.Modules.Nursing;
using ZenreNor.Mobile.Modules.Nursing.Presentation.XF;
using ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Resources;
#endif
#if MODULE_NUTRITION
using ZenreNor.Mobile.Modules.Nutrition;
using ZenreNor.Mobile.Modules.Nutrition.Presentation.XF;
#endif
#if MODULE_NODETREE
using ZenreNor.Mobile.Modules.NodeTree;
using ZenreNor.Mobile.Modules.NodeTree.Presentation.XF;
#endif
#if MODULE_OR
using ZenreNor.Mobile.Modules.OR;
using ZenreNor.Mobile.Modules.OR.Presentation.XF;
#endif
using ZenreNor.Mobile.Modules.Patient;
using ZenreNor.Mobile.Modules.Patient.Presentation.XF;
using ZenreNor.Mobile.Modules.Patient.Presentation.XF.ResourceDictionaries;
#if MODULE_PERFORMANCE
using ZenreNor.Mobile.Modules.Performance;
using ZenreNor.Mobile.Modules.Performance.Presentation.XF;
#endif
#if MODULE_PREDEFINEDTEXT
using ZenreNor.Mobile.Modules.PredefinedText;
using ZenreNor.Mobile.Modules.PredefinedText.Presentation.XF;
#endif
using ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF;
#if MODULE_RADIOLOGY
using ZenreNor.Mobile.Modules.Radiology;
using ZenreNor.Mobile.Modules.Radiology.Presentation.XF;
#endif
#if MODULE_REPORTGENERATOR
using ZenreNor.Mobile.Modules.ReportGenerator;
using ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF;
#endif
#if MODULE_RESULTS
using ZenreNor.Mobile.Modules.Results;
using ZenreNor.Mobile.Modules.Results.Presentation.XF;
#endif
#if MODULE_RESOURCEPLANNING
using ZenreNor.Mobile.Modules.ResourcePlanning;
using ZenreNor.Mobile.Modules.ResourcePlanning.Presentation.XF;
#endif
using ZenreNor.Mobile.Modules.SystemResources;
#if MODULE_WHATSNEW
using ZenreNor.Mobile.Modules.WhatsNew;
using ZenreNor.Mobile.Modules.WhatsNew.Presentation.XF;
#endif
#if MODULE_WORKFLOW
using ZenreNor.Mobile.Modules.Workflow;
using ZenreNor.Mobile.Modules.Workflow.Presentation.XF;
using ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Resources;
#endif
#if MODULE_MICROPHONE
using ZenreNor.Mobile.Peripherals.Microphone;
using ZenreNor.Mobile.Peripherals.Microphone.Presentation.XF;
#endif
using Xamarin.Forms;
#if MODULE_ADMITTANCE
using AdmittanceModule = ZenreNor.Mobile.Modules.Admittance.AdmittanceModule;
#endif
#if MODULE_BALANCE
using BalanceModule = ZenreNor.Mobile.Modules.Balance.BalanceModule;
#endif
#if MODULE_CONSULT
using ConsultModule = ZenreNor.Mobile.Modules.Consult.ConsultModule;
#endif
#if MODULE_DDR
using DDRModule = ZenreNor.Mobile.Modules.DDR.DDRModule;
#endif
#if MODULE_DOCUMENT
using DocumentModule = ZenreNor.Mobile.Modules.Document.DocumentModule;
#endif
#if MODULE_DOSSIER
using DossierModule = ZenreNor.Mobile.Modules.Dossier.DossierModule;
#endif
#if MODULE_EMERGENCYROOM
using EmergencyRoomModule = ZenreNor.Mobile.Modules.EmergencyRoom.EmergencyRoomModule;
#endif
using EnrollmentModule = ZenreNor.Mobile.Modules.Enrollment.EnrollmentModule;
#if MODULE_FORMMANAGER
using FormManagerModule = ZenreNor.Mobile.Modules.FormManager.FormManagerModule;
#endif
#if MODULE_GENERICBALANCE
using GenericBalanceModule = ZenreNor.Mobile.Modules.GenericBalance.GenericBalanceModule;
#endif
#if MODULE_LAB
using LabModule = ZenreNor.Mobile.Modules.Lab.LabModule;
#endif
#if MODULE_MEDICATION
using MedicationModule = ZenreNor.Mobile.Modules.Medication.MedicationModule;
#endif
#if MODULE_MEASUREMENTS
using MeasurementsModule = ZenreNor.Mobile.Modules.Measurements.MeasurementsModule;
#endif
#if MODULE_MDC
using MdcModule = ZenreNor.Mobile.Modules.MDC.MdcModule;
#endif
#if MODULE_MULTIMEDIA
using MultimediaModule = ZenreNor.Mobile.Modules.Multimedia.MultimediaModule;
#endif
#if MODULE_NURSING
using NursingModule = ZenreNor.Mobile.Modules.Nursing.NursingModule;
#endif
#if MODULE_NUTRITION
using NutritionModule = ZenreNor.Mobile.Modules.Nutrition.NutritionModule;
#endif
#if MODULE_NODETREE
using NodeTreeModule = ZenreNor.Mobile.Modules.NodeTree.NodeTreeModule;
#endif
#if MODULE_OR
using ORModule = ZenreNor.Mobile.Modules.OR.ORModule;
#endif
using PatientModule = ZenreNor.Mobile.Modules.Patient.PatientModule;
#if MODULE_PERFORMANCE
using PerformanceModule = ZenreNor.Mobile.Modules.Performance.PerformanceModule;
#endif
#if MODULE_PREDEFINEDTEXT
using PredefinedTextModule = ZenreNor.Mobile.Modules.PredefinedText.PredefinedTextModule;
#endif
#if MODULE_RADIOLOGY
using RadiologyModule = ZenreNor.Mobile.Modules.Radiology.RadiologyModule;
#endif
#if MODULE_REPORTGENERATOR
using ReportGeneratorModule = ZenreNor.Mobile.Modules.ReportGenerator.ReportGeneratorModule;
#endif
#if MODULE_RESOURCEPLANNING
using ResourcePlanningModule = ZenreNor.Mobile.Modules.ResourcePlanning.ResourcePlanningModule;
#endif
#if MODULE_RESULTS
using ResultsModule = ZenreNor.Mobile.Modules.Results.ResultsModule;
#endif
using SystemResourcesModule = ZenreNor.Mobile.Modules.SystemResources.SystemResourcesModule;
#if MODULE_WHATSNEW
using WhatsNewModule = ZenreNor.Mobile.Modules.WhatsNew.WhatsNewModule;
#endif
#if MODULE_WORKFLOW
using WorkflowModule = ZenreNor.Mobile.Modules.Workflow.WorkflowModule;
#endif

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
            // Analytics and the LPT analyzer start before any service is resolved or any log is
            // cleared, so they are live for the rest of startup.
            InitializePerformanceMonitoring();

            //Initialize the services here to load the correct implementation of the services that have multiple implementations.
            var applicationService = ServiceLocator.Default.GetService<IApplicationService>();

            var logService = ServiceLocator.Default.GetService<ILogService>();
            // Only entries older than seven days before the current local time are removed. The
            // returned task is not awaited, so startup goes on while the clearing runs.
            logService.ClearLogsFromAsync(System.DateTime.Now.AddDays(-7));

            // Navigation waits for the base class to raise InitializationHandler. Registering it
            // here means sign-in is only requested after initialization has finished.
            InitializationHandler += App_Initialized;
        }

        private async Task App_Initialized()
        {
            // The handler detaches itself first, so the sign-in flow is requested once per launch
            // even if the event is raised again.
            InitializationHandler -= App_Initialized;

            // Navigation touches the UI, so the action runs on the main thread whatever thread
            // raised the event. The outer await completes only when the inner action has finished.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                // This string must match the route that the Authentication presentation module
                // registers. If no handler answers it, the app opens no first screen.
                await ActionLink.ExecuteAsync("Authentication/StartAuthentication");
            });
        }
        #endregion //Events

        #region Methods
        /// <inheritdoc />
        protected override void MergeDictionaries(System.Action<System.Type> mergeDictionary)
        {
            // Core control templates are merged before the module resources, so the module
            // dictionaries are added after them.
            mergeDictionary(typeof(DataRetrieverTileControlTemplate));
            mergeDictionary(typeof(Core.XF.Presentation.ResourceDictionaries.ControlTemplates.CameraControlViewControlTemplate));
            mergeDictionary(typeof(TabularListViewItemTemplate));
            mergeDictionary(typeof(TabularListViewTemplate));

            //Modules
            mergeDictionary(typeof(PatientSearchAndMRUResourceDictionary));
            // Each type passed here must be a ResourceDictionary with its own XAML. The module
            // using it has to be registered below for its screens to find these resources.
            mergeDictionary(typeof(EnrollmentV2Styles));
#if MODULE_NURSING
            mergeDictionary(typeof(NursingReportResources));
#endif
#if MODULE_MEASUREMENTS
            mergeDictionary(typeof(MeasurementsPresentationResources));
#endif
#if MODULE_WORKFLOW
            mergeDictionary(typeof(OrderPresentationResources));
#endif
#if MODULE_CONSULT
            mergeDictionary(typeof(ConsultPresentationResources));
#endif
#if MODULE_DDR
            mergeDictionary(typeof(QuestionnairePresentationResources));
#endif
#if MODULE_DOSSIER
            mergeDictionary(typeof(DossierHistoryResources));
#endif
#if MODULE_ADMITTANCE
            mergeDictionary(typeof(BedOccupationResources));
#endif
        }

        /// <inheritdoc />
        protected override BaseShellService CreateShellService()
        {
            // The base class asks for the shell service through this factory. Changing the
            // returned type changes navigation for the whole app.
            return new Services.ShellService();
        }

        /// <inheritdoc />
        protected override void RegisterServices(System.Func<System.Type, System.Func<object>, System.IDisposable> registerService)
        {
            // Each factory is deferred until the service is first requested. Services given this
            // can call back into the app. The IDisposable that comes back from each registration
            // is not kept.
            registerService(typeof(IApplicationService), () => new Services.ApplicationService(this));
            registerService(typeof(IEncryptionService), () => new EncryptionService());
            // Storage gets the app instance, so it depends on the settings given in the
            // constructor.
            registerService(typeof(IEmbeddedStorageService), () => new EmbeddedStorageService(this));
            registerService(typeof(IMapsService), () => new MapsService());
            registerService(typeof(IUriService), () => new UriService());
        }

        /// <inheritdoc />
        protected override void RegisterModules(System.Action<IModule> registerModule)
        {
            // Enrollment, Patient and SystemResources come before the app's own module and
            // Authentication. Keep this order when adding modules, because later modules may use
            // repositories or resources that earlier ones registered.
            registerModule(new EnrollmentModule());
            registerModule(new PatientModule());
            registerModule(new SystemResourcesModule());
            // ApplicationModule registers nothing. It is listed so the app counts as a module like
            // the others.
            registerModule(new ApplicationModule());
#if MODULE_ADMITTANCE
            registerModule(new AdmittanceModule());
#endif
            registerModule(new AuthenticationModule());
#if MODULE_MEDICATION
            registerModule(new MedicationModule());
#endif
#if MODULE_WORKFLOW
            registerModule(new WorkflowModule());
#endif
#if MODULE_DOSSIER
            registerModule(new DossierModule());
#endif
#if MODULE_AGENDA
            registerModule(new AgendaModule());
#endif
#if MODULE_ALLERGY
            registerModule(new AllergyModule());
#endif
#if MODULE_DDR
            registerModule(new DDRModule());
#endif
#if MODULE_LAB
            registerModule(new LabModule());
#endif
#if MODULE_OR
            registerModule(new ORModule());
#endif
#if MODULE_RADIOLOGY
            registerModule(new RadiologyModule());
#endif
#if MODULE_REPORTGENERATOR
            registerModule(new ReportGeneratorModule());
#endif
#if MODULE_RESULTS
            registerModule(new ResultsModule());
#endif
#if MODULE_MULTIMEDIA
            registerModule(new MultimediaModule());
#endif
#if MODULE_WHATSNEW
            registerModule(new WhatsNewModule());
#endif
#if MODULE_BILLING
            registerModule(new BillingModule());
#endif
#if MODULE_CONSULT
            registerModule(new ConsultModule());
#endif
#if MODULE_EMERGENCYROOM
            registerModule(new EmergencyRoomModule());
#endif
#if MODULE_NODETREE
            registerModule(new NodeTreeModule());
#endif
#if MODULE_MEASUREMENTS
            registerModule(new MeasurementsModule());
#endif
#if MODULE_BALANCE
            registerModule(new BalanceModule());
#endif
#if MODULE_NURSING
            registerModule(new NursingModule());
#endif
#if MODULE_GENERICBALANCE
            registerModule(new GenericBalanceModule());
#endif
#if MODULE_PREDEFINEDTEXT
            registerModule(new PredefinedTextModule());
#endif
#if MODULE_RESOURCEPLANNING
            registerModule(new ResourcePlanningModule());
#endif
#if MODULE_DOCUMENT
            registerModule(new DocumentModule());
#endif
#if MODULE_MDC
            registerModule(new MdcModule());
#endif
#if MODULE_PERFORMANCE
            registerModule(new PerformanceModule());
#endif
#if MODULE_MICROPHONE
            registerModule(new MicrophoneModule());
#endif
#if MODULE_NUTRITION
            registerModule(new NutritionModule());
#endif
#if MODULE_FORMMANAGER
            registerModule(new FormManagerModule());
#endif
            // Dcr registers its module here and its presentation module with the others.
#if MODULE_DCR
            registerModule(new Mobile.Modules.Dcr.DcrModule());
#endif

        }

        /// <inheritdoc />
        protected override void RegisterPresentationModules(System.Action<IPresentationModule> registerPresentationModule)
        {
            // The presentation order differs from the data order above. Each screen module should
            // have its data module registered in RegisterModules.
            registerPresentationModule(new EnrollmentPresentationModule());
            registerPresentationModule(new ApplicationPresentationModule());
            registerPresentationModule(new PatientPresentationModule());
#if MODULE_ADMITTANCE
            registerPresentationModule(new AdmittancePresentationModule());
#endif
            registerPresentationModule(new AuthenticationPresentationModule());
#if MODULE_MEDICATION
            registerPresentationModule(new MedicationPresentationModule());
#endif
#if MODULE_DOSSIER
            registerPresentationModule(new DossierPresentationModule());
#endif
#if MODULE_ALLERGY
            registerPresentationModule(new AllergyPresentationModule());
#endif
#if MODULE_AGENDA
            registerPresentationModule(new AgendaPresentationModule());
#endif
#if MODULE_DDR
            registerPresentationModule(new DDRPresentationModule());
#endif
#if MODULE_LAB
            registerPresentationModule(new LabPresentationModule());
#endif
#if MODULE_OR
            registerPresentationModule(new ORPresentationModule());
#endif
#if MODULE_RADIOLOGY
            registerPresentationModule(new RadiologyPresentationModule());
#endif
#if MODULE_REPORTGENERATOR
            registerPresentationModule(new ReportGeneratorPresentationModule());
#endif
#if MODULE_RESULTS
            registerPresentationModule(new ResultsPresentationModule());
#endif
#if MODULE_WORKFLOW
            registerPresentationModule(new WorkflowPresentationModule());
#endif
#if MODULE_MULTIMEDIA
            registerPresentationModule(new MultimediaPresentationModule());
#endif
#if MODULE_WHATSNEW
            registerPresentationModule(new WhatsNewPresentationModule());
#endif
#if MODULE_BILLING
            registerPresentationModule(new BillingPresentationModule());
#endif
#if MODULE_CONSULT
            registerPresentationModule(new ConsultPresentationModule());
#endif
            // This presentation module has no matching data module in RegisterModules.
            registerPresentationModule(new PresentationTemplatePresentationModule());
#if MODULE_EMERGENCYROOM
            registerPresentationModule(new EmergencyRoomPresentationModule());
#endif
#if MODULE_NODETREE
            registerPresentationModule(new NodeTreePresentationModule());
#endif
#if MODULE_MEASUREMENTS
            registerPresentationModule(new MeasurementsPresentationModule());
#endif
#if MODULE_BALANCE
            registerPresentationModule(new BalancePresentationModule());
#endif
#if MODULE_NURSING
            registerPresentationModule(new NursingPresentationModule());
#endif
#if MODULE_GENERICBALANCE
            registerPresentationModule(new GenericBalancePresentationModule());
#endif
#if MODULE_PREDEFINEDTEXT
            registerPresentationModule(new PredefinedTextPresentationModule());
#endif
#if MODULE_RESOURCEPLANNING
            registerPresentationModule(new ResourcePlanningPresentationModule());
#endif
#if MODULE_DOCUMENT
            registerPresentationModule(new DocumentPresentationModule());
#endif
#if MODULE_MDC
            registerPresentationModule(new MdcPresentationModule());
#endif
#if MODULE_PERFORMANCE
            registerPresentationModule(new PerformancePresentationModule());
#endif
#if MODULE_MICROPHONE
            registerPresentationModule(new MicrophonePresentationModule());
#endif
#if MODULE_NUTRITION
            registerPresentationModule(new NutritionPresentationModule());
#endif
#if MODULE_FORMMANAGER
            registerPresentationModule(new FormManagerPresentationModule());
#endif
#if MODULE_DCR
            // No part held Dcr's views; they were written into its data part (026, Presentation/XF).
            registerPresentationModule(new Mobile.Modules.Dcr.Presentation.XF.DcrPresentationModule());
#endif
        }

        /// <summary>
        /// Both analyzers are static, so calling this a second time in the same process would
        /// initialize them again.
        /// </summary>
        private void InitializePerformanceMonitoring()
        {
            ZenreNor.Mobile.Analytics.Analyzer.Initialize();
            LPTAnalyzer.Initialize();
        }

        /// <inheritdoc />
        protected override void RegisterMigrations()
        {
            // Each migrator is registered under its nameof string, which also fills the failure
            // message. Renaming a variable changes that key and the text shown to the user.
            IDataStructureVersionColumnMigrator dataStructureVersionColumnMigrator = new DataStructureVersionColumnMigrator();
            // Migrate is synchronous. Task.Run wraps it so it fits the task-returning shape the
            // other migrators use, and it runs off the calling thread.
            MigrationService.RegisterMigrator(() => Task.Run(() => dataStructureVersionColumnMigrator.Migrate()), new MigrationOptions(MigrationCriticalityLevel.Error,
                    string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof(dataStructureVersionColumnMigrator)), MigrationType.Online), nameof(dataStructureVersionColumnMigrator));

            // The repository and secure storage are resolved here, so the repository and storage
            // services must already be registered before RegisterMigrations runs.
            var enrollmentV2Repository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IEnrollmentV2Repository>();
            var secureStorageService = ServiceLocator.Default.GetService<ISecureStorageService>();
            // The secure storage service is cast to three migrator interfaces. If the registered
            // implementation lacks any of them, the cast throws and startup stops.
            ISecureStorageEntrySetMigrator secureStorageEntrySetMigrator = (ISecureStorageEntrySetMigrator)secureStorageService;
            // This is the only registration that passes the extra true argument to
            // MigrationOptions. The other registrations use the default.
            MigrationService.RegisterMigrator(() => secureStorageEntrySetMigrator.MigrateAsync(), new MigrationOptions(MigrationCriticalityLevel.Error,
                    string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof(secureStorageEntrySetMigrator)), MigrationType.Online, true), nameof(secureStorageEntrySetMigrator));

            // The user-independent structure is registered before the enrollment migrator, and the
            // user-dependent one after it.
            IUserIndependentDataStructureVersionMigrator userIndependentDataStructureVersionMigrator = (IUserIndependentDataStructureVersionMigrator)secureStorageService;
            MigrationService.RegisterMigrator(() => userIndependentDataStructureVersionMigrator.MigrateAsync(), new MigrationOptions(MigrationCriticalityLevel.Error,
                    string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof(userIndependentDataStructureVersionMigrator)), MigrationType.Online), nameof(userIndependentDataStructureVersionMigrator));

            // Enrollment migration runs on the repository itself, so the IEnrollmentV2Repository
            // implementation must also implement IEnrollmentMigrator.
            IEnrollmentMigrator enrollmentMigrator = (IEnrollmentMigrator)enrollmentV2Repository;
            MigrationService.RegisterMigrator(() => enrollmentMigrator.MigrateAsync(), new MigrationOptions(MigrationCriticalityLevel.Error,
                string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof(enrollmentMigrator)), MigrationType.Online), nameof(enrollmentMigrator));

            // This is the only migrator using MigrationType.Single. All the others use
            // MigrationType.Online. Every migrator is marked with Error criticality.
            IUserDependentDataStructureVersionMigrator userDependentDataStructureVersionMigrator = (IUserDependentDataStructureVersionMigrator)secureStorageService;
            MigrationService.RegisterMigrator(() => userDependentDataStructureVersionMigrator.MigrateAsync(), new MigrationOptions(MigrationCriticalityLevel.Error,
                string.Format(ResourceService.GetResource("Migration", "CriticalMigrationFailed"), nameof (userDependentDataStructureVersionMigrator)), MigrationType.Single), nameof(userDependentDataStructureVersionMigrator));
        }
        #endregion //Methods
    }
}
