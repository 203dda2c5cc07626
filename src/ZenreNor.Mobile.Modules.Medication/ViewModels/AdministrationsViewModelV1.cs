/*
 * Drives a patient's medication administrations overview. It loads the administrations falling
 * within twelve hours either side of now and groups them by category. Taps on an item are routed
 * either to an action sheet of infusion commands or to the administration screen. Before most
 * actions open a screen, the handler re-checks with the backend whether the loaded data is stale,
 * using the window bounds and mutation timestamps from the last load. If it is stale, the handler
 * alerts and reloads instead. After a dialog finishes, the list is reloaded so it reflects the
 * change. RetrieveDataProviderAsync must have run before any command, because it sets the window
 * and PatientHolder that the handlers read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Classes;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <summary>
    /// Viewmodel for the administrations overview.
    /// </summary>
    internal class AdministrationsViewModelV1 : CollectionViewModel<List<AdministrationCategoryGroup>>, ISupportsDataProvider
    {
        /// <summary>
        /// Set once in InitializeDataAsync, from whether the backend supports barcode parsing,
        /// before the first data load.
        /// </summary>
        private bool _canScan;
        /// <summary>
        /// Replaced on every load, and null after a failed load; the action handlers read the ward
        /// location from it when opening screens.
        /// </summary>
        private AdministrationPatientHolder _patientHolder;

        /// <summary>
        /// True if scan is possible.
        /// </summary>
        public bool CanScan
        {
            get => _canScan;
            set
            {
                _canScan = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Holds administrations per category.
        /// </summary>
        public AdministrationPatientHolder PatientHolder
        {
            get => _patientHolder;
            set
            {
                _patientHolder = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Shows an administration item.
        /// </summary>
        public AsyncCommand ShowAdministrationCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Show actions for administration.
        /// </summary>
        public AsyncCommand ShowActionsCommand { get; private set; }

        /// <summary>
        /// Show action administration.
        /// </summary>
        public AsyncCommand ShowActionCommand { get; private set; }

        /// <summary>
        /// Show repeat action.
        /// </summary>
        public AsyncCommand ShowRepeatActionCommand { get; private set; }

        /// <summary>
        /// Starts scanning.
        /// </summary>
        public AsyncCommand ScanCommand { get; private set; }

        public string Title => Strings.Administrations_Title;

        /// <summary>
        /// The window is moved to the current time on every load, and staleness checks send the
        /// bounds of the last load; e.g. loaded at 08:00 it covers 20:00 the day before to 20:00
        /// today.
        /// </summary>
        private DateTime _defaultStartDateTime = DateTime.Now.AddHours(-12);
        /// <summary>
        /// Always reset together with the start bound in RetrieveDataProviderAsync, so the pair
        /// stays a 24-hour span.
        /// </summary>
        private DateTime _defaultEndDateTime = DateTime.Now.AddHours(12);

        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationsViewModelV1"/> class.
        /// </summary>
        public AdministrationsViewModelV1() =>
            InitializeCommands();

        /// <summary>
        /// Initializes all <see cref="AsyncCommand"/> instances.
        /// </summary>
        private void InitializeCommands()
        {
            // Each command casts its parameter explicitly to AdministrationItem, so binding a
            // parameter of another type throws InvalidCastException when the command runs.
            ShowAdministrationCommand = new AsyncCommand(async administrationItem => await ShowAdministrationAsync((AdministrationItem) administrationItem));
            ScanCommand = new AsyncCommand(async _ => await Scan());
            ShowActionsCommand = new AsyncCommand(async administrationItem => await ShowActionsCommandExecute((AdministrationItem) administrationItem));
            ShowActionCommand = new AsyncCommand(async administrationItem => await ShowActionCommandExecute((AdministrationItem) administrationItem));
            ShowRepeatActionCommand = new AsyncCommand(async administrationItem => await ShowRepeatActionCommandExecute((AdministrationItem) administrationItem));
            // Marks the collection as grouped, matching the AdministrationCategoryGroup items that
            // RetrieveDataProviderAsync produces.
            IsGrouped = true;
        }

        /// <summary>
        /// The sheet's commands come from InfusionLegacyCommandProvider, which receives this
        /// class's handlers as callbacks, so every choice on the sheet routes back into a method
        /// here.
        /// </summary>
        private async Task ShowActionsCommandExecute(AdministrationItem administrationItem)
        {
            await ServiceLocator.Default.GetService<INavigationService>().ShowActionSheetAsync(Strings.InfusionAction_Commands_Title, Strings.InfusionAction_Commands_Description, Strings.InfusionAction_Commands_Cancel,
                InfusionLegacyCommandProvider.GetCommandsForAdministrationItem(administrationItem, GetAndShowActionExecute, CorrectCurrentAction, UndoLastAction, ShowAdministerActionDetailsCommandExecute), false);
        }

        /// <summary>
        /// Opens a read-only view of an action already registered on the infusion, fetched fresh
        /// from the backend rather than shown from the cached list data.
        /// </summary>
        private async Task ShowAdministerActionDetailsCommandExecute(AdministrationItem administrationItem)
        {
            // Check for a new version
            if (await IsRefreshNeeded(administrationItem))
            {
                return;
            }

            AdministerAction action;
            // For a continuous infusion the latest administer action is used; otherwise it is the
            // action whose administration reference matches the dosage's registration code,
            // wrapped as a MEDICAT_DEELLST reference.
            if (administrationItem.Infusion.IsContinuous)
            {
                action = administrationItem.Infusion.AdministerActions.LastOrDefault();
            }
            else
            {
                action = administrationItem.Infusion.AdministerActions.FirstOrDefault(actionModel =>
                    actionModel.Administration.ObjectId.Equals(new HiXObjectReference("MEDICAT_DEELLST", administrationItem.CurrentDosageOnTime.CorrespondingRegistrationCode)));
            }

            if (action == null)
            {
                // Do nothing
                return;
            }

            // For backward compatibility, retrieve the administer action with GetAdministerAction if GetAdministerActionById is not available
            ServiceCallResult<AdministerAction> result;
            // Newer backends offer a dedicated read-only fetch by id; older ones use the general
            // fetch, and ReadOnly is then set locally so the screen still opens without editing.
            if (await MedicationCompatibilityChecks.IsGetAdministerActionByIdAvailable())
            {
                result = await AdministerActionRepository.Instance.GetReadOnlyAdministerAction(action.ObjectId).ExecuteAsync();
                // The service result converts implicitly to AdministerAction; a null outcome from
                // either branch is handled as a failed call just below.
                action = result;
            }
            else
            {
                result = await InfusionRepository.Instance.GetAdministerAction(action.ObjectId, null, null, false).ExecuteAsync();
                action = result;
                if (action != null)
                {
                    action.ReadOnly = true;
                }
            }

            if (action == null)
            {
                await ServiceCallError();
                return;
            }

            await ShowAdministerAction(action);
        }

        /// <summary>
        /// Opens the editor for the infusion's pending action, which is either an existing
        /// administer action or a prescribed action not yet administered.
        /// </summary>
        private async Task ShowActionCommandExecute(AdministrationItem administrationItem)
        {
            // Check for a new version
            if (await IsRefreshNeeded(administrationItem))
            {
                return;
            }

            if (administrationItem.InfusionAction == null)
            {
                // No infusion action available
                return;
            }

            AdministerAction administerAction;
            // An existing administer action is simply refetched by id; otherwise the backend
            // builds a new one from the dosage-on-time, the action type code and the prescribed
            // action's id, and the local dosage and prescribe action are then attached to it.
            if (administrationItem.InfusionAction is AdministerAction actionModel)
            {
                if ((administerAction = await InfusionRepository.Instance.GetAdministerAction(actionModel.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this)) == null)
                {
                    await ServiceCallError();
                    return;
                }
            }
            else
            {
                if ((administerAction = await InfusionRepository.Instance.GetAdministerAction(null, administrationItem.CurrentDosageOnTime.ObjectId, administrationItem.InfusionAction.ActionTypeCode, true, administrationItem.InfusionAction.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this)) == null)
                {
                    await ServiceCallError();
                    return;
                }

                administerAction.DosageOnTime = administrationItem.CurrentDosageOnTime;
                administerAction.PrescribeAction = administrationItem.InfusionAction;
            }


            await ShowAdministerAction(administerAction);
        }

        /// <summary>
        /// Requests a new action of type code "REP" for the current dosage-on-time and opens it,
        /// with the same error handling as the other action handlers.
        /// </summary>
        private async Task ShowRepeatActionCommandExecute(AdministrationItem administrationItem)
        {
            // Check for a new version
            if (await IsRefreshNeeded(administrationItem))
            {
                return;
            }

            AdministerAction administerAction;
            if ((administerAction = await InfusionRepository.Instance.GetAdministerAction(null, administrationItem.CurrentDosageOnTime.ObjectId, "REP").ExecuteAsync().WithActivityIndicatorAsync(this)) == null)
            {
                await ServiceCallError();
                return;
            }

            administerAction.DosageOnTime = administrationItem.CurrentDosageOnTime;
            await ShowAdministerAction(administerAction);
        }

        /// <summary>
        /// Refetches the infusion's current action by id so it can be corrected in the shared
        /// action screen.
        /// </summary>
        private async Task CorrectCurrentAction(AdministrationItem administrationItem)
        {
            // Check for a new version
            if (await IsRefreshNeeded(administrationItem))
            {
                return;
            }

            AdministerAction administerAction;
            if ((administerAction = await InfusionRepository.Instance.GetAdministerAction(administrationItem.Infusion.CurrentAction.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this)) == null)
            {
                await ServiceCallError();
                return;
            }

            await ShowAdministerAction(administerAction);
        }

        /// <summary>
        /// The undo sequence runs in a fixed order: pick the action, check staleness, confirm with
        /// the user, call undo on the backend, then reload. Any early return leaves the backend
        /// unchanged.
        /// </summary>
        private async Task UndoLastAction(AdministrationItem administrationItem)
        {
            AdministerAction administerAction = GetUndoAdministerAction(administrationItem);

            // Check for a new version
            if (await IsRefreshNeeded(administrationItem))
            {
                return;
            }

            if (administerAction == null)
            {
                // Do nothing
                return;
            }

            // The prompt shows the action's title and start time; answering with the cancel option
            // returns without calling the backend.
            if (!await NavigationService.DisplayAlertAsync(Strings.InfusionAction_UndoAction_Title,
                string.Format(Strings.InfusionAction_UndoAction_Description, administerAction.Title, administerAction.StartDateTime),
                Strings.InfusionAction_UndoAction_Confirm, Strings.InfusionAction_UndoAction_Cancel))
            {
                return;
            }

            if (!await InfusionRepository.Instance.UndoAdministrationAction(administerAction.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this))
            {
                await ServiceCallError();
                return;
            }

            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// For a continuous infusion, prefers the last approved prepared action and falls back to
        /// the last administer action. Otherwise, picks the first action whose administration's
        /// first object id equals the dosage's registration code.
        /// </summary>
        private AdministerAction GetUndoAdministerAction(AdministrationItem administrationItem)
        {
            AdministerAction administerAction;
            if (administrationItem.Infusion.IsContinuous)
            {
                administerAction = administrationItem.Infusion.PreparedActions.LastOrDefault(actionModel => actionModel.IsApproved) ??
                    administrationItem.Infusion.AdministerActions.Last();
            }
            else
            {
                administerAction = administrationItem.Infusion.AdministerActions.FirstOrDefault(actionModel =>
                    actionModel.Administration.ObjectId.ObjectIds.FirstOrDefault() == administrationItem.CurrentDosageOnTime.CorrespondingRegistrationCode);
            }

            return administerAction;
        }

        /// <summary>
        /// Generic callback that the action sheet calls with the chosen action type code. Unlike
        /// the other fetches, this one runs without an activity indicator.
        /// </summary>
        private async Task GetAndShowActionExecute(AdministrationItem administrationItem, string actionTypeCode)
        {
            // Check for a new version
            if (await IsRefreshNeeded(administrationItem))
            {
                return;
            }

            AdministerAction administerAction;
            if ((administerAction = await InfusionRepository.Instance.GetAdministerAction(null, administrationItem.CurrentDosageOnTime.ObjectId, actionTypeCode).ExecuteAsync()) == null)
            {
                await ServiceCallError();
                return;
            }

            administerAction.DosageOnTime = administrationItem.CurrentDosageOnTime;
            await ShowAdministerAction(administerAction);
        }

        /// <summary>
        /// Common final step for the action handlers. It stamps the ward location, requires backend
        /// support for the action view, opens the controller screen, and reloads unless the screen
        /// returned null, which counts as cancelled.
        /// </summary>
        private async Task ShowAdministerAction(AdministerAction administerAction)
        {
            administerAction.LocationId = PatientHolder.Location?.ObjectId;

            // When the backend lacks this capability, only the transient error flag is shown and
            // no screen opens.
            if (!await InfusionRepository.Instance.IsUpdateAdministerActionViewData2Available())
            {
                // Legacy backend
                await ServiceCallError();
                return;
            }

            if (await ActionLink.ExecuteAsync<AdministerAction>(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/ShowAdministerAction", administerAction) == null)
            {
                // Cancelled
                return;
            }

            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Opens the barcode scan screen, then reloads the list so administrations registered by
        /// scanning appear.
        /// </summary>
        private async Task Scan()
        {
            await ActionLink.ExecuteAsync(MedicationExtensions.ToControllerPrefix("AdministrationController") + "/ShowBarcodeScan");
            RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // Scan availability is resolved before the first load, so the scan button state is
            // known when the list first appears.
            CanScan = await AdministrationRepository.Instance.ParseBarcodeExistsAsync();
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Non-void infusions get the same action sheet as ShowActionsCommand; every other item
        /// opens the administration screen.
        /// </summary>
        private async Task ShowAdministrationAsync(AdministrationItem administrationItem)
        {
            if (!administrationItem.Infusion.IsVoid())
            {
                await ServiceLocator.Default.GetService<INavigationService>().ShowActionSheetAsync(Strings.InfusionAction_Commands_Title, Strings.InfusionAction_Commands_Description, Strings.InfusionAction_Commands_Cancel,
                    InfusionLegacyCommandProvider.GetCommandsForAdministrationItem(administrationItem, GetAndShowActionExecute, CorrectCurrentAction, UndoLastAction, ShowAdministerActionDetailsCommandExecute), false);
                return;
            }

            try
            {
                var administration = await GetAdministrationAsync(administrationItem).WithActivityIndicatorAsync(this);
                if (administration == null)
                {
                    // A null administration is treated as stale data and gets the same
                    // refresh-needed alert as IsRefreshNeeded; the finally block then reloads.
                    await NavigationService.DisplayAlertAsync(Strings.RefreshNeeded_Title, string.Format(CultureInfo.CurrentCulture, Strings.RefreshNeeded_Message, Environment.NewLine));
                    return;
                }

                // Passes the ward location and a MEDICAT_SCANTYPE reference along with the
                // administration, so the screen knows the item was opened from the list rather
                // than by scanning.
                await ActionLink.ExecuteAsync<Administration>(MedicationExtensions.ToControllerPrefix("AdministrationController") + "/ShowAdministration", administration, PatientHolder.Location?.ObjectId, new HiXObjectReference("MEDICAT_SCANTYPE", "N"));
            }
            finally
            {
                // Reloading in finally means the list refreshes after the screen closes, after the
                // stale alert, and also when fetching or opening throws.
                await RetrieveDataAsync().WithActivityIndicatorAsync(this);
            }
        }

        /// <summary>
        /// An item without an administration id is fetched through its dosage-on-time; otherwise it
        /// is fetched by administration id. Both calls send the last-loaded window and the group's
        /// prescription and administration mutation times, so the backend sees what the list was
        /// built from.
        /// </summary>
        private async Task<Administration> GetAdministrationAsync(AdministrationItem administrationItem)
        {
            AdministrationGroup administrationGroup = administrationItem.Group;
            Administration administration = administrationItem.CurrentAdministration.ObjectId.IsVoid
                ? await AdministrationRepository.Instance.GetAdministrationForDosageOnTime(administrationItem.CurrentDosageOnTime.ObjectId,
                            _defaultStartDateTime,
                            _defaultEndDateTime,
                            administrationGroup.CurrentPrescription.ObjectId,
                            administrationGroup.PrescriptionMutationDateTime,
                            administrationGroup.Prescriptions.ToHiXCollectionReference(),
                            administrationGroup.AdministrationMutationDateTime)
                    .ExecuteAsync()
                : await AdministrationRepository.Instance.GetAdministration(administrationItem.CurrentAdministration.ObjectId,
                            _defaultStartDateTime,
                            _defaultEndDateTime,
                            administrationGroup.CurrentPrescription.ObjectId,
                            administrationGroup.PrescriptionMutationDateTime,
                            administrationGroup.Prescriptions.ToHiXCollectionReference(),
                            administrationGroup.AdministrationMutationDateTime)
                    .ExecuteAsync();

            if (administration != null)
            {
                // Links the fetched administration back to its list item so the opened screen can
                // reach it.
                administration.AdministrationItem = administrationItem;
            }

            return administration;
        }

        /// <summary>
        /// Returns true only after alerting the user and reloading; every caller then stops, so no
        /// screen opens on data older than the backend's. For example, a list loaded at 08:00 sends
        /// 20:00 the previous day to 20:00 today, plus the group's mutation times.
        /// </summary>
        private async Task<bool> IsRefreshNeeded(AdministrationItem administrationItem)
        {
            AdministrationGroup administrationGroup = administrationItem.Group;
            if ((await AdministrationRepository.Instance.IsAdministrationRegistrationRefreshNeeded(_defaultStartDateTime,
                        _defaultEndDateTime,
                        administrationGroup.CurrentPrescription.ObjectId,
                        administrationGroup.PrescriptionMutationDateTime,
                        administrationGroup.Prescriptions.ToHiXCollectionReference(),
                        administrationGroup.AdministrationMutationDateTime)
                    .ExecuteAsync()
                .WithActivityIndicatorAsync(this)))
            {
                await NavigationService.DisplayAlertAsync(Strings.RefreshNeeded_Title, string.Format(CultureInfo.CurrentCulture, Strings.RefreshNeeded_Message, Environment.NewLine));
                await RetrieveDataAsync().WithActivityIndicatorAsync(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Raises ErrorDuringServiceCall for
        /// MedicationConstants.ServiceCallError.DefaultAlertLength and then clears it. Because the
        /// continuation is awaited, the calling handler returns only once the flag is cleared.
        /// </summary>
        private async Task ServiceCallError()
        {
            ErrorDuringServiceCall = true;
            await Task.Delay(MedicationConstants.ServiceCallError.DefaultAlertLength).ContinueWith(tsk => { ErrorDuringServiceCall = false; });
        }
        /// <summary>
        /// Every load moves the window to now ±12 hours and fetches a new patient holder. A null
        /// holder yields a faulted provider; otherwise each category becomes one
        /// AdministrationCategoryGroup built from its groups.
        /// </summary>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            _defaultStartDateTime = DateTime.Now.AddHours(-12);
            _defaultEndDateTime = DateTime.Now.AddHours(12);
            PatientHolder = await AdministrationRepository.Instance.GetAdministrationPatientHolder(_defaultStartDateTime, _defaultEndDateTime).ExecuteAsync().WithActivityIndicatorAsync(this);
            if (PatientHolder == null)
            {
                return DataProvider.CreateWithFaultedStatus();
            }

            return DataProvider.CreateWithRetrievedStatus(PatientHolder.Categories.Select(category => new AdministrationCategoryGroup(category, category.Groups)));
        }

        /// <summary>
        /// This viewmodel is its own and only data provider, so RetrieveDataProviderAsync supplies
        /// all the list data.
        /// </summary>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
