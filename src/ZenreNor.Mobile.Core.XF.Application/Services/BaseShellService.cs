using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Shell;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.XF.Application.Services
{
    /// <summary>
    /// Base implementation of the <see cref="IShellService"/> that provides the actions
    /// the shell displays.
    /// </summary>
    public abstract class BaseShellService : IShellService, IDisposable
    {
        /// <summary>
        /// Start actions are built once and reused until a UserLoggingOffMessage clears them, so a
        /// new user gets a freshly configured list.
        /// </summary>
        private IReadOnlyList<IShellAction> _configureStartActions;
        private const string PatientClassId = "PATIENT_PATIENT";

        #region Properties
        /// <summary>
        /// Explicit interface members expose the overridable protected limits, so subclasses change
        /// the tab counts without widening the public surface.
        /// </summary>
        int IShellService.MaxStartTabs => MaxStartTabs;
        int IShellService.MaxPatientTabs => MaxPatientTabs;

        /// <summary>
        /// Defines the maximum amount to start tabs shown in the tabbar.
        /// Additional tabs will be moved to the 'more' overview.
        /// </summary>
        protected virtual int MaxStartTabs { get; } = 4;
        /// <summary>
        /// Defines the maximum amount to patient tabs shown in the tabbar.
        /// Additional tabs will be moved to the 'more' overview.
        /// </summary>
        protected virtual int MaxPatientTabs { get; } = 4;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BaseShellService()
        {
            // Whenever the user has logged off, clear our cached value.
            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<UserLoggingOffMessage>(this, (s, e) => _configureStartActions = null);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the start actions are cached; patient actions and FAB actions depend on the patient
        /// container and are rebuilt on every call.
        /// </summary>
        async Task<IReadOnlyList<IShellAction>> IShellService.GetStartActionsAsync()
        {
            // Two concurrent first calls can both see null and both configure the list; the later
            // assignment wins, and both results hold the same configuration.
            if (_configureStartActions != null)
                return _configureStartActions;

            // The cast assumes every override returns the ShellActions instance it was given or
            // another ShellActions; any other IShellActions implementation throws
            // InvalidCastException here.
            var actions = (ShellActions)ConfigureStartActions(new ShellActions());
            var configuredActions = await actions.ToListAsync();

            // Wrapping in ReadOnlyCollection keeps callers from altering the shared cached list.
            _configureStartActions = new ReadOnlyCollection<IShellAction>(configuredActions);
            return _configureStartActions;
        }
        /// <summary>
        /// The cast on the configured result carries the same ShellActions requirement as the start
        /// actions.
        /// </summary>
        async Task<IReadOnlyList<IShellAction>> IShellService.GetPatientActionsAsync(IObjectModel patientContainer)
        {
            var actions = (ShellActions)ConfigurePatientActions(new ShellActions(), patientContainer);
            var configuredActions = await actions.ToListAsync();

            return new ReadOnlyCollection<IShellAction>(configuredActions);
        }
        async Task<IReadOnlyList<IShellAction>> IShellService.GetPatientFABActionsAsync(IObjectModel patientContainer)
        {
            var actions = (ShellActions)ConfigurePatientFABActions(new ShellActions(), patientContainer);
            var configuredActions = await actions.ToListAsync();

            return new ReadOnlyCollection<IShellAction>(configuredActions);
        }

        /// <summary>
        /// Obtains the patient id from the container.
        /// Returns a reference containing only the class if the model is not attached to a patient.
        /// </summary>
        protected HiXObjectReference GetPatientIdFromContainer(IObjectModel model)
        {
            // A model that is not an IPatientDossier, or a null model, yields a class-only
            // reference instead of throwing.
            var patientId = (model as IPatientDossier)?.Id;
            return patientId == null
                       ? new HiXObjectReference(PatientClassId)
                       : new HiXObjectReference(PatientClassId, patientId);
        }

        /// <summary>
        /// Called at startup to configure the actions that should be shown in the Start tabbar. Corresponds with the Menu elements in the EMR 'Start' tab.
        /// Can list at most <see cref="MaxStartTabs"/> actions. Further actions may be added, but the user will have to
        /// access those through an overview sheet.
        /// </summary>
        /// <param name="actions">The <see cref="IShellActions"/> item by which the start actions can be listed.</param>
        protected abstract IShellActions ConfigureStartActions(IShellActions actions);

        /// <summary>
        /// Gets the configuration of the actions in the Tabbar for the selected patient.
        /// </summary>
        /// <param name="actions">The <see cref="IShellActions"/> item by which the patient actions can be listed.</param>
        /// <param name="patientContainer"></param>
        protected abstract IShellActions ConfigurePatientActions(IShellActions actions, IObjectModel patientContainer);
        /// <summary>
        /// Gets the configuration of the FAB actions for the selected patient.
        /// </summary>
        /// <param name="actions">The <see cref="IShellActions"/> item by which the patient fab actions can be listed.</param>
        /// <param name="patientContainer"></param>
        protected abstract IShellActions ConfigurePatientFABActions(IShellActions actions, IObjectModel patientContainer);

        IReadOnlyList<IShellActionContainer> IShellService.GetOptions(IShellSection shellSection)
        {
            // Each call starts from an empty dictionary, so options never carry over between
            // sections or calls; the dictionary key presumably dedupes repeated option
            // registrations.
            var containers = new ShellActionContainers(shellSection, new Dictionary<string, IShellActionContainer>());

            var configuredContainers = ConfigureOptions(containers);
            // The output order follows Dictionary enumeration, which tracks insertion order only
            // while nothing has been removed; it is not a documented guarantee.
            return new ReadOnlyCollection<IShellActionContainer>(configuredContainers.Values.ToList());
        }

        IReadOnlyList<IShellActionContainer> IShellService.GetPatientOptions(IShellSection shellSection)
        {
            var containers = new ShellActionContainers(shellSection, new Dictionary<string, IShellActionContainer>());

            var configuredContainers = ConfigurePatientOptions(containers);
            return new ReadOnlyCollection<IShellActionContainer>(configuredContainers.Values.ToList());
        }

        /// <summary>
        /// Called at startup to configure the different default options items that are displayed in the Menu row.
        /// </summary>
        protected virtual IShellActionContainers ConfigureOptions(IShellActionContainers containers)
        {
            // Overrides can call base and then chain further options, or rebuild the list
            // entirely.
            return containers
                .AddBiometricsOption()
                .AddContextFilterOption()
                .AddPersonalizeOption()
                .AddBarcodeOption()
                .AddHelpOption()
                .AddAboutOption()
                .AddPerformanceOption()
                .AddLogOffOption();
        }

        /// <summary>
        /// Called at startup to configure the different default options items that are displayed in the Menu row
        /// when a patient tab-page is opened.
        /// </summary>
        protected virtual IShellActionContainers ConfigurePatientOptions(IShellActionContainers containers)
        {
            return containers
                .AddPersonalizeOption()
                .AddBarcodeOption()
                .AddHelpOption();
        }
        #endregion

        /// <inheritdoc />
        public void Dispose() => ServiceLocator.Default.GetService<IMessagingService>().Unsubscribe<UserLoggingOffMessage>(this);
    }
}
