/*
 * Drives the screen for recording one new measurement from a template for a patient.
 * RetrieveDataProviderAsync chooses what the measurement is linked to, based on the context type
 * id: the patient, an admittance or the active sub-dossier. It then loads the measurement and
 * passes its segments to the base collection view model. If any step fails, it closes the view
 * without a discard prompt. CommitAsync later uses the same linked reference to validate the
 * posted values, let the user accept warnings, add the measurement and broadcast a
 * MeasurementAddedMessage. It sets e.Cancel to keep the view open whenever a save does not go
 * through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Messages;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.Utilities;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    /// <summary>
    /// ViewModel for all operations that can be done on measurements.
    /// </summary>
    public class MeasurementViewModel : CollectionViewModel<IMeasurementViewSegment>, ISupportsDataProvider
    {
        /// <summary>
        /// Template of the measurement to load; it is passed to
        /// MeasurementsUtilities.GetMeasurement together with the linked reference.
        /// </summary>
        private HiXObjectReference _templateReference;
        /// <summary>
        /// Set in RetrieveDataProviderAsync and read by CommitAsync for the validate and add calls,
        /// so retrieval must have run before a commit.
        /// </summary>
        private HiXObjectReference _linkedObjectReference;
        private IMeasurement _currentMeasurement;
        private string _contextTypeId;
        /// <summary>
        /// Once true, ConfirmDiscardAsync confirms without asking; only
        /// DiscardAndCloseWithoutPromptAsync sets it, and nothing resets it.
        /// </summary>
        private bool _suppressPrompt;

        /// <summary>
        /// Gets the repository for measurements.
        /// </summary>
        /// <value>The repository for measurements</value>
        public IMeasurementsRepository MeasurementsRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMeasurementsRepository>();

        /// <summary>
        /// Gets the repository for patientinformation.
        /// </summary>
        /// <value>The repository for patientinformation</value>
        public IPatientRepository PatientRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>();

        /// <summary>
        /// Gets the repository for admittanceinformation.
        /// </summary>
        /// <value>The repository for admittanceinformation</value>
        public IAdmittanceRepository AdmittanceRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IAdmittanceRepository>();

        /// <summary>
        /// The current measurement.
        /// </summary>
        /// <value>The current measurement.</value>
        public IMeasurement CurrentMeasurement
        {
            get => _currentMeasurement;
            set
            {
                // DetailTitle is derived from this value, so both notifications are raised
                // whenever it is replaced.
                _currentMeasurement = value;
                RaisePropertyChanged("CurrentMeasurement");
                RaisePropertyChanged("DetailTitle");
            }
        }

        /// <summary>
        /// Gets or sets the patient.
        /// </summary>
        /// <value>The current patient.</value>
        private IPatientInfo Patient { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementViewModel"/> class.
        /// </summary>
        /// <param name="templateReference">The template to add or edit.</param>
        /// <param name="contextTypeId">The context type id.</param>
        /// <param name="patient">The patient.</param>
        public MeasurementViewModel(HiXObjectReference templateReference, string contextTypeId, IPatientInfo patient)
        {
            IsGrouped = true;
            Mode = ViewModelMode.Standard;
            Patient = patient;

            // Only stored here; the linked object is resolved later in RetrieveDataProviderAsync,
            // which also needs Patient.
            _templateReference = templateReference;
            _contextTypeId = contextTypeId;
        }

        /// <summary>
        /// Gets the title of the view.
        /// </summary>
        public string DetailTitle => CurrentMeasurement?.Title ?? ResourceService.GetResource("Measurements", "NewMeasurement");

        /// <summary>
        /// Confirms the discard.
        /// </summary>
        /// <returns>The task.</returns>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // After a programmatic close the user is not asked; otherwise a prompt message is
            // requested every time.
            if (_suppressPrompt)
            {
                return Task.FromResult(ConfirmationResult.CreateConfirmed());
            }

            return Task.FromResult(ConfirmationResult.CreatePromptMessage());
        }

        /// <summary>
        /// Commits this instance.
        /// </summary>
        /// <returns>The task.</returns>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // An invalid measurement cancels the commit at the else branch without showing any
            // alert from this method.
            if (CurrentMeasurement.IsValid())
            {
                // Only a measurement without an ID is posted. With an ID, or with no post values,
                // the method returns without calling a service and without cancelling.
                if (string.IsNullOrWhiteSpace(CurrentMeasurement.MeasurementID))
                {
                    var postvalues = CurrentMeasurement.GetPostValues();
                    if (postvalues.Any())
                    {
                        // The result is cast to a List; a null result is treated as a connection
                        // failure, and the view stays open.
                        var validationResults = (List<MeasurementParameterValidationResult>)await MeasurementsRepository
                            .GetValidateMeasurementServiceCaller(CurrentMeasurement.TemplateReference, postvalues, _linkedObjectReference)
                            .ExecuteAsync()
                            .WithActivityIndicatorAsync(this);

                        if (validationResults == null)
                        {
                            e.Cancel = true;
                            await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Measurements", "ValidatingFailed"), ResourceService.GetResource("Measurements", "CheckInternetConnection"));
                            return;
                        }

                        // warningsOnly stays true unless at least one result has Error level, so
                        // an empty result list also leaves it true.
                        var warningsOnly = true;
                        var errorMessages = new List<string>();

                        foreach (var parameterValidationResult in validationResults)
                        {
                            if (parameterValidationResult.ValidationLevel == MeasurementParameterValidationLevel.Error)
                            {
                                warningsOnly = false;
                            }

                            // A message for a parameter in the measurement is attached to that
                            // parameter; messages for other parameters are collected separately.
                            // SingleOrDefault throws if two shared values carry the same
                            // reference.
                            var param = CurrentMeasurement.SharedParameterValues.SingleOrDefault(spv => spv.ParameterReference == parameterValidationResult.ParameterId);

                            if (param == null)
                            {
                                errorMessages.Add(parameterValidationResult.Message);
                            }
                            else
                            {
                                // The concrete SharedParameterValue type is needed to set
                                // ErrorMessage.
                                var sharedParam = (SharedParameterValue) param;
                                sharedParam.ErrorMessage = parameterValidationResult.Message;
                            }
                        }

                        // No results means posting without a prompt, and any Error means no
                        // posting, since && skips PostAnyway. With only warnings, the user
                        // decides. For example, with two warnings and the answer "Nee", proceed is
                        // false while warningsOnly stays true.
                        var proceed = !validationResults.Any() || warningsOnly && await PostAnyway(validationResults).WithActivityIndicatorAsync(this);

                        if (proceed)
                        {
                            var addResult = await MeasurementsRepository
                                .GetAddMeasurementServiceCaller(CurrentMeasurement.TemplateReference, postvalues, _linkedObjectReference)
                                .ExecuteAsync()
                                .WithActivityIndicatorAsync(this);

                            // A missing Result from the add call counts as a failure; the view
                            // stays open and no message is sent.
                            if (addResult.Result == null)
                            {
                                e.Cancel = true;
                                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Measurements", "ErrorTitle"), ResourceService.GetResource("Measurements", "CheckInternetConnection"));
                                return;
                            }

                            // Sent only after the add call returned a result.
                            MessagingService.Send(new MeasurementAddedMessage(), this);
                        }
                        else
                        {
                            // When the user declined warnings they have already seen them, so an
                            // alert is shown only when errors are present.
                            if (!warningsOnly)
                            {
                                await ShowErrorAlert(validationResults);
                            }

                            e.Cancel = true;
                        }
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The alert lists every validation message between two resource texts, and the method
        /// returns true when the user picks "Ja".
        /// </summary>
        private async Task<bool> PostAnyway(List<MeasurementParameterValidationResult> validationResults)
        {
            var alerttext = $"{ResourceService.GetResource("Measurements", "WarningsOccurred")}\n\n{string.Join(Environment.NewLine, validationResults.Select(pvr => pvr.Message))}\n\n{ResourceService.GetResource("Measurements", "WantToSave")}";
            return await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Measurements", "WarningTitle"),
                alerttext,
                "Ja",
                "Nee");
        }

        /// <summary>
        /// Builds separate error and warning sections, removing duplicate messages, and shows them
        /// in one alert. CommitAsync ignores the returned value. For example, error "x" reported
        /// twice plus warning "y" gives "x" once, then a blank line, then the warnings section with
        /// "y".
        /// </summary>
        private async Task<bool> ShowErrorAlert(List<MeasurementParameterValidationResult> validationResults)
        {
            var errorText = string.Empty;
            var warningText = string.Empty;

            if (validationResults.Any(mpvr => mpvr.ValidationLevel == MeasurementParameterValidationLevel.Error))
            {
                errorText = $"{ResourceService.GetResource("Measurements", "ErrorsOccurred")}\n\n{string.Join(Environment.NewLine, validationResults.Where(mpvr => mpvr.ValidationLevel == MeasurementParameterValidationLevel.Error).Select(pvr => pvr.Message).Distinct())}";
            }

            if (validationResults.Any(mpvr => mpvr.ValidationLevel == MeasurementParameterValidationLevel.Warning))
            {
                warningText = $"{ResourceService.GetResource("Measurements", "WarningsOccurred")}\n\n{string.Join(Environment.NewLine, validationResults.Where(mpvr => mpvr.ValidationLevel == MeasurementParameterValidationLevel.Warning).Select(pvr => pvr.Message).Distinct())}";
            }

            // With no errors and no warnings there is nothing to show.
            if (errorText == string.Empty && warningText == string.Empty)
            {
                return true;
            }

            if (errorText != string.Empty && warningText == string.Empty)
            {
                return await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Measurements", "ErrorTitle"), errorText);
            }

            if (errorText != string.Empty && warningText != string.Empty)
            {
                return await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Measurements", "ErrorTitle"), string.Join("\n\n", errorText, warningText));
            }

            // Reached only when there are warnings but no errors; no alert is shown in that case.
            return false;
        }

        /// <summary>
        /// Gets the data providers.
        /// </summary>
        /// <returns>The providers.</returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model is its own single data provider, so the base class gets its segments
            // from RetrieveDataProviderAsync.
            yield return this;
        }

        /// <summary>
        /// Obtain the associated DataProvider
        /// </summary>
        /// <returns>The async task.</returns>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The patient reference is the default link and stays in use for any context type id
            // other than "OPN" and "DOS".
            _linkedObjectReference = new HiXObjectReference("PATIENT_PATIENT", Patient.Id);

            switch (_contextTypeId)
            {
                case "OPN":
                    // For "OPN" the link becomes the patient's admittance; a null result means no
                    // admittance reference was obtained.
                    _linkedObjectReference = await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/FindAdmittanceReferenceForPatient", Patient).WithActivityIndicatorAsync(this);
                    if (_linkedObjectReference == null)
                    {
                        await ShowDataRetrievalFailedToastAsync();
                        // The view closes without a prompt, since nothing was loaded to discard,
                        // and then reports a faulted status.
                        await DiscardAndCloseWithoutPromptAsync();

                        return DataProvider.CreateWithFaultedStatus();
                    }

                    break;

                case "DOS":
                    var getActivePatientSubDossierResult = await ActionLink.ExecuteAsync<IPatientSubDossierResult>("Worksetting/GetSingleActivePatientSubDossier");
                    // A reported error and a missing sub-dossier both end retrieval, but only the
                    // error case is logged.
                    if (getActivePatientSubDossierResult.HasError || getActivePatientSubDossierResult.PatientSubDossier == null)
                    {
                        if (getActivePatientSubDossierResult.HasError)
                        {
                            LogService.LogError(getActivePatientSubDossierResult.ErrorMessage);
                        }

                        await ShowDataRetrievalFailedToastAsync();
                        await DiscardAndCloseWithoutPromptAsync();

                        return DataProvider.CreateWithFaultedStatus();
                    }

                    _linkedObjectReference = getActivePatientSubDossierResult.PatientSubDossier.ObjectId;
                    break;
            }

            // Loads the measurement from the template and the resolved link; a null result shows
            // an error toast and closes the view.
            CurrentMeasurement = await MeasurementsUtilities.GetMeasurement(_templateReference, _linkedObjectReference).WithActivityIndicatorAsync(this);

            if (CurrentMeasurement == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "EditableMeasurementWithTemplateRetrievalFailed"), true, 4000, ToastType.Error);
                await DiscardAndCloseWithoutPromptAsync();

                return DataProvider.CreateWithFaultedStatus();
            }

            // The measurement's segments become the items of the collection view.
            return DataProvider.CreateWithRetrievedStatus(CurrentMeasurement.Segments);
        }

        private Task ShowDataRetrievalFailedToastAsync()
        {
            return NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "GetDataFailed"), true, 4000, ToastType.Warning);
        }

        /// <summary>
        /// Discards the measurement and closes the view without prompting.
        /// </summary>
        /// <returns>The close task.</returns>
        public Task DiscardAndCloseWithoutPromptAsync()
        {
            // The flag is set before the discard, so any later ConfirmDiscardAsync call confirms
            // instead of prompting.
            _suppressPrompt = true;
            return DiscardAndCloseAsync();
        }
    }
}
