/*
 * Lists the bed occupations of the user's shift and supplies treatment-limitation flags for them.
 * The list is fetched through a repository service caller. Incoming MyShiftMessages are applied
 * directly to the items of the matching patient. When a message cannot be applied, or names no
 * patient, a refresh flag is set instead. The refresh then runs the next time the view appears.
 * Commands open the patient, edit an annotation or pick favorite beds, and the first two only act
 * on occupations that have a patient number.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Providers;
using ZenreNor.Mobile.Modules.Nursing.Models.MyShift;
using ZenreNor.Mobile.Modules.Nursing.Publics.Messages;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Services;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.MyShift
{
    public class MyShiftBedOccupationsViewModel : PatientSelectionViewModel, ISupportsDataProvider, IViewAppearingAware, ITreatmentLimitationsProvider
    {
        /// <summary>
        /// Set by message handling when in-place updates are not enough; cleared in
        /// OnViewAppearing.
        /// </summary>
        private bool _refreshRequired;
        /// <summary>
        /// Path of the field read from an occupation's exchange object to get the
        /// treatment-limitation flag.
        /// </summary>
        private const string _hasTreatmentLimitationFieldPath = "Opname.Patient.Dossier.HasTreatmentLimitation";

        public ICommand EditAnnotationCommand { get; }

        public ICommand SelectBedsCommand { get; }

        public ICommand PatientNavigationCommand { get; }

        public ICommand SelectFavoriteBedsCommand { get; set; }

        public MyShiftBedOccupationsViewModel()
        {
            // The subscription lives as long as this instance; Dispose removes it.
            MessagingService.Subscribe<MyShiftMessage>(this, DetermineActionsBasedOnMessage);
            EditAnnotationCommand = new Command(async parameter => await ExecuteEditAnnotationCommandAsync(parameter as MyShiftBedOccupation));
            PatientNavigationCommand = new Command(async parameter => await NavigateToPatientAsync(parameter as IBedOccupationObject));
            SelectFavoriteBedsCommand = new Command(async parameter => await SelectFavoriteBedsAsync());
        }

        bool ITreatmentLimitationsProvider.GetHasTreatmentLimitations(
            IAdmissionPeriodObject admissionPeriodObject)
        {
            // False when the service cannot supply the flag or the occupation's data source is not
            // an ExchangeObject.
            if (!MyShiftService.Instance.CanRetrieveHasTreatmentLimitation 
                || !(admissionPeriodObject?.DataSource is ExchangeObject exchangeObject))
            {
                return false;
            }

            // A missing field or a value that is not a bool gives null, which falls back to false.
            var fieldValue = exchangeObject.GetField(_hasTreatmentLimitationFieldPath, true)?.Value.Value as bool?;
            return fieldValue ?? false;
        }

        private async Task SelectFavoriteBedsAsync()
        {
            // The list is refreshed only when the selection modal returns true.
            if (await ActionLink.ExecuteAsync<bool>("BedOccupation/ShowNursingBedSelectionModal"))
            {
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        private Task NavigateToPatientAsync(IBedOccupationObject bedOccupation)
        {
            // Occupations without a patient, or whose patient number is blank, do nothing.
            return CanSelectPatientForBedOccupation(bedOccupation) ? NavigateToPatient(bedOccupation as IPatientInfo) : Task.CompletedTask;
        }

        private async Task ExecuteEditAnnotationCommandAsync(MyShiftBedOccupation myShiftBedOccupation)
        {
            if (!CanSelectPatientForBedOccupation(myShiftBedOccupation.BedOccupation))
            {
                return;
            }
            // The annotation view is always requested with editing allowed.
            bool canAddOrUpdateAnnotation = true;
            // The annotation view comes from the action link and is shown as an authorized page
            // for the occupation.
            await ServiceLocator.Default.GetService<IApplicationService>().ShowAuthorizedPageAsync(myShiftBedOccupation.BedOccupation, await ActionLinkFactory.ExecuteAsync<IViewViewModelPair>("MyShift/GetMyShiftAnnotationView", canAddOrUpdateAnnotation));
        }

        private bool CanSelectPatientForBedOccupation(IBedOccupationObject bedOccupation)
        {
            return bedOccupation is IPatientInfo patientInfo && !string.IsNullOrWhiteSpace(patientInfo.PatientNumber);
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(MyShiftRepository.Instance.GetMyShiftBedOccupationItemsServiceCaller()));
        }

        private void DetermineActionsBasedOnMessage(object sender, MyShiftMessage message)
        {
            // Once a full refresh is pending, further messages are ignored because the reload will
            // pick up their changes.
            if (_refreshRequired)
            {
                return;
            }
            if (message.PatientInfo == null)
            {
                // A message without patient info cannot be matched to items, so a full refresh is
                // scheduled instead.
                _refreshRequired = true;
                return;
            }
            // Items are matched by patient number; the query is deferred and is evaluated again by
            // the foreach.
            var myShiftBedOccupationsFromSameGenericPatient = (DataProvider.DataSource as IEnumerable<MyShiftBedOccupation>).Where(item =>
                item.BedOccupation is IPatientInfo patientInfo && patientInfo.PatientNumber == message.PatientInfo.PatientNumber);
            if (!myShiftBedOccupationsFromSameGenericPatient.Any())
            {
                return;
            }
            foreach (MyShiftBedOccupation item in myShiftBedOccupationsFromSameGenericPatient)
            {
                // If any matching item rejects the message, a refresh is scheduled and the
                // remaining items are skipped.
                if (!item.ApplyMessage(message))
                {
                    _refreshRequired = true;
                    return;
                }
            }
        }

        protected override void Dispose()
        {
            base.Dispose();
            MessagingService.Unsubscribe<MyShiftMessage>(this);
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // This view model is its own and only data provider.
            yield return this;
        }

        public async void OnViewAppearing()
        {
            if (_refreshRequired)
            {
                // The flag is cleared before the initialization check, so a refresh requested
                // during initialization is dropped, not deferred.
                _refreshRequired = false;
                if (!IsInitializing)
                {
                    await ((ISupportsRefresh)this).RefreshAsync();
                }
            }
        }
    }
}
