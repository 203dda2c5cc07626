/*
 * Loads a patient's medication administrations for a window around the current time and shows them
 * grouped by category, with commands to open an administration, choose infusion actions or scan a
 * barcode. RetrieveDataProviderAsync sets the window and stores the patient holder that the other
 * commands read. The open and infusion commands send the repository the same window together with
 * the group's prescriptions and mutation timestamps, and react to a "refresh needed" outcome with
 * an alert. Opening an administration, scanning, a stale check and the infusion provider's
 * callback all reload the list through RetrieveDataAsync.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Classes.CommandProviding.Infusion;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <summary>
    /// Acts as its own data provider: GetDataProviders yields only this instance, so every reload
    /// runs RetrieveDataProviderAsync.
    /// </summary>
    internal class AdministrationsViewModel : CollectionViewModel<System.Collections.Generic.List<AdministrationCategoryGroup>>, ISupportsDataProvider
    {
        private AdministrationPatientHolder? _patientHolder;
        /// <summary>
        /// Replaced on every load and left null when the repository returns no holder, which also
        /// makes that load report a faulted status.
        /// </summary>
        public AdministrationPatientHolder? PatientHolder
        {
            get => _patientHolder;
            set
            {
                _patientHolder = value;
                RaisePropertyChanged(nameof(PatientHolder));
            }
        }

        public AsyncCommand ShowAdministrationCommand { get; private set; }

        public AsyncCommand ShowInfusionActionsCommand { get; private set; }

        public AsyncCommand ScanCommand { get; private set; }

        public string Title => Strings.Administrations_Title;

        /// <summary>
        /// The query window is 12 hours either side of the last load (loaded at 08:00, it covers
        /// 20:00 the previous day to 20:00 today). Every load moves it to the current time, and
        /// every other repository call below reuses the window of the last load.
        /// </summary>
        private DateTime _defaultStartDateTime = DateTime.Now.AddHours(-12);
        private DateTime _defaultEndDateTime = DateTime.Now.AddHours(12);

        public AdministrationsViewModel()
        {
            InitializeCommands();
            // The items are AdministrationCategoryGroup lists, so the collection is flagged as
            // grouped.
            IsGrouped = true;
        }

        private void InitializeCommands()
        {
            ShowAdministrationCommand = new AsyncCommand(ShowAdministrationAsync);
            // Scan takes no parameter, so the command's parameter is discarded.
            ScanCommand = new AsyncCommand(async _ => await Scan());
            ShowInfusionActionsCommand = new AsyncCommand(ShowInfusionActionsAsync);
        }

        /// <summary>
        /// The command parameter must be an AdministrationItem, or the cast throws. If the stale
        /// check reports a refresh, IsRefreshNeeded has already shown the alert and reloaded, so
        /// this method only returns. The provider receives a callback that reloads the list.
        /// </summary>
        private async Task ShowInfusionActionsAsync(object parameter)
        {
            AdministrationItem administrationItem = (AdministrationItem) parameter;

            if (await IsRefreshNeeded(administrationItem))
            {
                return;
            }

            var commands = await new InfusionCommandProvider(administrationItem, this, _ => RetrieveDataAsync()).GetActionSheetItems();
            
            // With no available actions the action sheet is not shown at all.
            if (commands == null || commands.Count == 0)
            {
                return;
            }

            await ServiceLocator.Default.GetService<INavigationService>().ShowActionSheetAsync(Strings.InfusionAction_Commands_Title, Strings.InfusionAction_Commands_Description, Strings.InfusionAction_Commands_Cancel, commands, false);
        }
        
        private async Task Scan()
        {
            // The scan flow is awaited to completion before the list is reloaded.
            await ActionLink.ExecuteAsync(MedicationExtensions.ToControllerPrefix("AdministrationController") + "/ShowBarcodeScan");
            await RetrieveDataAsync();
        }
        
        /// <summary>
        /// The finally block reloads the list after every outcome: the administration screen
        /// closing, the refresh alert, or an exception from the lookup or navigation.
        /// </summary>
        private async Task ShowAdministrationAsync(object parameter)
        {
            AdministrationItem administrationItem = (AdministrationItem) parameter;

            try
            {
                Administration? administration = await GetAdministrationAsync(administrationItem).WithActivityIndicatorAsync(this);
                
                // A null result means the repository returned no administration for this window
                // and these timestamps, so the user gets the refresh-needed alert in place of the
                // screen.
                if (administration == null)
                {
                    await NavigationService.DisplayAlertAsync(Strings.RefreshNeeded_Title, string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.RefreshNeeded_Message, Environment.NewLine));
                    return;
                }
                
                await ActionLink.ExecuteAsync<Administration>(MedicationExtensions.ToControllerPrefix("AdministrationController") + "/ShowAdministration", administration, PatientHolder.Location?.ObjectId, new HiXObjectReference("MEDICAT_SCANTYPE", "N"));
            }
            finally
            {
                await RetrieveDataAsync();
            }
        }
        
        /// <summary>
        /// Picks the lookup by the item's current administration: when its ObjectId is void, the
        /// administration is fetched through the item's current dosage-on-time; otherwise it is
        /// fetched by its own id. Both calls carry the group's current prescription, prescription
        /// list and mutation timestamps with the window of the last load.
        /// </summary>
        private async Task<Administration?> GetAdministrationAsync(AdministrationItem administrationItem)
        {
            var group = administrationItem.Group;
            Administration? administration;

            if (administrationItem.CurrentAdministration.ObjectId.IsVoid)
            {
                administration = await AdministrationRepository.Instance.GetAdministrationForDosageOnTime(administrationItem.CurrentDosageOnTime.ObjectId, _defaultStartDateTime, _defaultEndDateTime, group.CurrentPrescription.ObjectId, group.PrescriptionMutationDateTime, group.Prescriptions.ToHiXCollectionReference<ObjectModel>(), group.AdministrationMutationDateTime).ExecuteAsync();
            }
            else
            {
                administration = await AdministrationRepository.Instance.GetAdministration(administrationItem.CurrentAdministration.ObjectId, _defaultStartDateTime, _defaultEndDateTime, group.CurrentPrescription.ObjectId, group.PrescriptionMutationDateTime, group.Prescriptions.ToHiXCollectionReference<ObjectModel>(), group.AdministrationMutationDateTime).ExecuteAsync();
            }

            if (administration != null)
            {
                // The item is attached to the result so the administration screen receives it
                // along with the administration.
                administration.AdministrationItem = administrationItem;
            }

            return administration;
        }
        
        /// <summary>
        /// Returns true only after the alert has been shown and the list reloaded, so callers must
        /// stop their action on true.
        /// </summary>
        private async Task<bool> IsRefreshNeeded(AdministrationItem administrationItem)
        {
            var group = administrationItem.Group;
            var isRefreshNeeded = await AdministrationRepository
                                      .Instance
                                      .IsAdministrationRegistrationRefreshNeeded(_defaultStartDateTime, _defaultEndDateTime, group.CurrentPrescription.ObjectId, group.PrescriptionMutationDateTime, group.Prescriptions.ToHiXCollectionReference<ObjectModel>(), group.AdministrationMutationDateTime)
                                      .ExecuteAsync()
                                      .WithActivityIndicatorAsync(this);

            if (isRefreshNeeded)
            {
                await NavigationService.DisplayAlertAsync(Strings.RefreshNeeded_Title, string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.RefreshNeeded_Message, Environment.NewLine));
                await RetrieveDataAsync();
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// The window is moved to now ±12 hours before the query; loading at 14:00 covers 02:00 to
        /// 02:00 the next day, and later repository calls reuse these values.
        /// </summary>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            _defaultStartDateTime = DateTime.Now.AddHours(-12);
            _defaultEndDateTime = DateTime.Now.AddHours(12);
            var patientHolder = await AdministrationRepository.Instance.GetAdministrationPatientHolder(_defaultStartDateTime, _defaultEndDateTime).ExecuteAsync().WithActivityIndicatorAsync(this);
                
            PatientHolder = patientHolder;
            if (PatientHolder == null)
            {
                return DataProvider.CreateWithFaultedStatus();
            }

            // Each category becomes one AdministrationCategoryGroup holding that category's
            // groups.
            return DataProvider.CreateWithRetrievedStatus(PatientHolder.Categories.Select(category => new AdministrationCategoryGroup(category, category.Groups)));
        }

        protected override System.Collections.Generic.IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
