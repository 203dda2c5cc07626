/*
 * Lists DCR registrations for one or more functional type codes and offers add, edit and delete
 * according to rights the repository reports. The constructor stores the filters and builds the
 * add command. InitializeDataAsync then asks the repository whether draft and delete functions are
 * available. Only on those answers does it create the edit and delete commands, subscribe to
 * attention changes, fill the add action sheet and set the item actions. RetrieveDataProviderAsync
 * builds the list query from the same functional type references, and its template choice reads
 * the draft flag, so until InitializeDataAsync sets it the single-template request is used.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dcr.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Messages;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dcr.ViewModels
{
    public class DcrRegistrationOverviewViewModel : CollectionViewModel<IDcrRegistration>, ISupportsDataProvider
    {
        #region Fields

        /// <summary>
        /// Gates the edit and delete commands, the attention subscription and the add action sheet,
        /// and selects which template/view pairs the list query sends.
        /// </summary>
        private bool _draftFunctionsAvailable;
        /// <summary>
        /// Only when true are ItemActions created; otherwise ItemActions stays null.
        /// </summary>
        private bool _deleteRegistrationsAvailable;

        /// <summary>
        /// The two attention templates are requested only when draft functions are available;
        /// RegistrationTypeDataTemplate is used for the addable-types query.
        /// </summary>
        const string AttentionListDataTemplate2 = "AttentionListDataTemplate2";
        const string AttentionListDataTemplate = "AttentionListDataTemplate";
        const string RegistrationTypeDataTemplate = "RegistrationTypeDataTemplate";

        /// <summary>
        /// Every reference in this collection carries the DCR_FUNCTYPE type; it filters both the
        /// registration list and the addable registration types.
        /// </summary>
        private readonly HiXCollectionReference _functionalTypeReferences;
        
        private bool _activeOnly;
        private IObjectModel _patientContainer;
        /// <summary>
        /// When not null, this replaces the context of each list service caller in
        /// RetrieveDataProviderAsync.
        /// </summary>
        private ServiceCallContext _serviceCallContext;
        private List<ActionSheetItem> _actionSheetItems;
        private List<ItemAction> _itemActions;
        private bool _addButtonAvailable;

        #endregion
        #region Properties
        /// <summary>
        /// Looked up from RepositoryService on every access; nothing is cached.
        /// </summary>
        private IDcrRepository DcrRepository => RepositoryService.GetRepository<IDcrRepository>();

        public AsyncCommand AddRegistrationCommand { get; private set; }
        /// <summary>
        /// Stays null unless draft functions are available, as does EditRegistrationCommand.
        /// </summary>
        public AsyncCommand DeleteRegistrationCommand { get; private set; }
        public AsyncCommand EditRegistrationCommand { get; private set; }
        /// <summary>
        /// Change notification is raised only on assignment; the AddRange in InitializeDataAsync
        /// mutates the same list without going through this setter.
        /// </summary>
        public List<ActionSheetItem> ActionSheetItems
        {
            get { return _actionSheetItems; }
            set
            {
                _actionSheetItems = value;
                RaisePropertyChanged(nameof(ActionSheetItems));
            }
        }

        public List<ItemAction> ItemActions
        {
            get { return _itemActions; }
            set
            {
                _itemActions = value;
                RaisePropertyChanged(nameof(ItemActions));
            }
        }

        public bool AddButtonAvailable
        {
            get { return _addButtonAvailable; }
            set
            {
                _addButtonAvailable = value; RaisePropertyChanged(nameof(AddButtonAvailable));
            }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DcrRegistrationOverviewViewModel"/> class.
        /// </summary>
        public DcrRegistrationOverviewViewModel(bool activeOnly, IObjectModel patientContainer = null, ServiceCallContext serviceCallContext = null, params string[] functionalTypeCodes)
        {
            ActionSheetItems = new List<ActionSheetItem>();
            _draftFunctionsAvailable = false;

            _patientContainer = patientContainer;
            _serviceCallContext = serviceCallContext;

            // ActionSheetItems is read when the command runs, so it shows whatever registration
            // types InitializeDataAsync has added by then, or an empty sheet.
            AddRegistrationCommand = new AsyncCommand(_ => { return ServiceLocator.Default.GetService<INavigationService>().ShowActionSheetAsync(string.Empty, string.Empty, string.Empty, ActionSheetItems, true); });

            // With no codes the params array is empty and this throws; an explicit null array
            // makes Any throw ArgumentNullException instead.
            if (!functionalTypeCodes.Any())
            {
                throw new ArgumentException("At least one functional type Code is required");
            }
            // For example, codes X and Y yield two references, (DCR_FUNCTYPE, X) and
            // (DCR_FUNCTYPE, Y).
            _functionalTypeReferences = new HiXCollectionReference("DCR_FUNCTYPE");
            _functionalTypeReferences.AddRange(functionalTypeCodes.Select(functionalTypeCode => new HiXObjectReference("DCR_FUNCTYPE", functionalTypeCode)));
            _activeOnly = activeOnly;
        }
        #endregion
        #region Overrides of ViewModel

        /// <summary>
        ///     Implementations of the <see cref="T:ZenreNor.Mobile.Core.Mvvm.ViewModel" /> class should return and use this instead
        ///     of exposing the <see cref="P:ZenreNor.Mobile.Core.Data.ISupportsDataProvider.DataProvider" /> property directly
        /// </summary>
        /// <returns>
        ///     All <see cref="T:ZenreNor.Mobile.Core.Data.ISupportsDataProvider" /> instances exposed by the
        ///     <see cref="T:ZenreNor.Mobile.Core.Mvvm.ViewModel" />.
        /// </returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
        protected override void Dispose()
        {
            base.Dispose();
            // Pairs with the subscription made in InitializeDataAsync, which happens only when
            // draft functions are available.
            MessagingService.Unsubscribe<AttentionsChangedMessage>(this);
        }
        #endregion
        #region ISupportsDataProvider
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            var serviceCaller = await GetRegistrationsForFunctionalTypesServiceCaller();
            // Applied after the caller is built, so a supplied context overrides whatever context
            // the repository set.
            if (_serviceCallContext != null)
            {
                serviceCaller.Context = _serviceCallContext;
            }
            return DataProvider.CreateWithServiceCallerStatus(serviceCaller);
        }
        #endregion
        #region ViewModel overrides
        protected override async Task InitializeDataAsync()
        {
            // Must come before the branch below; GetRegistrationsForFunctionalTypesServiceCaller
            // also reads this flag.
            _draftFunctionsAvailable = await RepositoryService.GetRepository<IDcrRepository>().DraftRegistrationFunctionsAvailableAsync();

            if (_draftFunctionsAvailable)
            {
                // Both commands cast to the concrete DcrRegistration, so any other
                // IDcrRegistration implementation would throw InvalidCastException.
                EditRegistrationCommand = new AsyncCommand(obj => ShowEditDcrRegistrationCommand((DcrRegistration)obj));
                DeleteRegistrationCommand = new AsyncCommand(obj => DeleteDcrRegistrationCommandAsync((DcrRegistration)obj));

                // Subscribe to the changed messages of attentions to refresh ourselves
                MessagingService.Subscribe<AttentionsChangedMessage>(this, async _ => await OnAttentionsChangedAsync().WithActivityIndicatorAsync(this));

                // Populate our ActionSheet with DCR_REGISTRATIONTYPEs if there's any DCR_FUNCTYPE Code available
                if (_functionalTypeReferences.Any())
                {
                    // Asks for only the registration types the user may add for these functional
                    // types.
                    var serviceCaller = RepositoryService.GetRepository<IDcrRepository>()
                        .GetRegistrationTypesForFunctionalyTypesWithAddRightsServiceCaller(_functionalTypeReferences, RegistrationTypeDataTemplate, ApplicationInfo.ApplicationViewFolder + "RegistrationType");
                    var allowedRegistrationTypes = (await serviceCaller.ExecuteAsync()).Result;

                    // A null or empty result leaves AddButtonAvailable false and the action sheet
                    // empty.
                    if (allowedRegistrationTypes != null && allowedRegistrationTypes.Any())
                    {
                        AddButtonAvailable = true;

                        // Each allowed type becomes one sheet item titled by its Description;
                        // choosing it opens the add page with that type and the patient container.
                        ActionSheetItems.AddRange(allowedRegistrationTypes.Select(registrationType =>
                        {
                            return new ActionSheetItem(registrationType.Description, string.Empty, obj =>
                            {
                                ActionLink.ExecuteAsync("DcrRegistration/ShowAddDcrRegistration", registrationType, _patientContainer);
                            });
                        }));
                    }
                }
            }

            // Checked regardless of the draft flag, so item actions can exist even when the
            // commands above were not created.
            _deleteRegistrationsAvailable = await RepositoryService.GetRepository<IDcrRepository>().DeleteRegistrationsAvailableAsync();

            if (_deleteRegistrationsAvailable)
            {
                // The edit action goes through ShowEditDcrRegistrationCommand, so it still honours
                // CanEdit; delete is enabled per item by CanDelete.
                ItemActions = new List<ItemAction>()
                {
                    new ItemAction(ResourceService.GetResource("DCR", "EditHeader"), ShowEditDcrRegistrationActionExecuteAsync){IconKey = "{91E88CDD-E8DA-4FB9-8E0B-492604258FDE}"},
                    new ItemAction(ResourceService.GetResource("DCR", "DeleteHeader"), DeleteDcrRegistrationActionExecuteAsync, CanDeleteDcrRegistrationActionExecute){IconKey = "{EEA1DC9C-AF01-4BD4-8125-28F61FF82D4F}", IsDestructive = true}
                };
            }
        }

        /// <summary>
        /// Adapts the Task-returning delete to the void callback shape passed to ItemAction.
        /// </summary>
        private async void DeleteDcrRegistrationActionExecuteAsync(object item)
        {
            await DeleteDcrRegistrationCommandAsync((DcrRegistration)item);
        }

        private bool CanDeleteDcrRegistrationActionExecute(object item)
        {
            return ((DcrRegistration)item).CanDelete;
        }

        private async void ShowEditDcrRegistrationActionExecuteAsync(object item)
        {
            await ShowEditDcrRegistrationCommand((DcrRegistration)item);
        }
        #endregion
        #region Methods
        private async Task DeleteDcrRegistrationCommandAsync(DcrRegistration registration)
        {
            // The registration's trimmed Description is formatted into the confirmation text;
            // answering No skips deletion and refresh.
            if (await NavigationService.DisplayAlertAsync(string.Empty, string.Format(ResourceService.GetResource("DCR", "DeleteRegistrationDialogQuestion"), registration.Description.Trim()), ResourceService.GetResource("Commands", "YesCommand"), ResourceService.GetResource("Commands", "NoCommand")))
            {
                // Deletes by ObjectId with the view model's activity indicator shown.
                var result = await RepositoryService.GetRepository<IDcrRepository>().GetDeleteRegistrationServiceCaller(registration.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this);
                // A false result only shows a warning toast; the list is refreshed in both cases.
                if (result.Result == false)
                {
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("DCR", "DeleteFailed"), toastType: ToastType.Warning);
                }
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        private Task ShowEditDcrRegistrationCommand(DcrRegistration registration)
        {
            // Without edit rights the user gets a NoEditRights toast instead of the edit page.
            if (registration.CanEdit)
            {
                return ActionLink.ExecuteAsync("DcrRegistration/ShowEditDcrRegistration", registration);
            }

            return NavigationService.ShowToastAsync(ResourceService.GetResource("DCR", "NoEditRights"), toastType: ToastType.Warning);
        }

        private Task OnAttentionsChangedAsync()
        {
            return ((ISupportsRefresh)this).RefreshAsync();
        }

        private Task<IServiceCaller<IEnumerable<IDcrRegistration>>> GetRegistrationsForFunctionalTypesServiceCaller()
        {
            // Registrations are ordered by the Datum field, descending.
            var sortOptions = new[] { new SortOption("Datum", SortDirection.Descending) };

            // With draft functions there are two template/view pairs, both using the AttentionList
            // view; otherwise a single pair with an empty template name.
            var urlTemplates = _draftFunctionsAvailable
                ? new[] { (AttentionListDataTemplate2, ApplicationInfo.ApplicationViewFolder + "AttentionList"), (AttentionListDataTemplate, ApplicationInfo.ApplicationViewFolder + "AttentionList") }
                : new[] { (string.Empty, ApplicationInfo.ApplicationViewFolder + "AttentionList") };

            // The activeOnly flag from the constructor is passed through as the list filter
            // together with the functional type references.
            return DcrRepository.GetRegistrationsForFunctionalTypesServiceCallerAsync(_functionalTypeReferences, _activeOnly, sortOptions: sortOptions, dataTemplateViewPairs: urlTemplates);
        }
        #endregion
    }
}
