using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Models.LookupFields;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Consult.ViewModels
{
    /// <summary>
    /// Class for the view model of the registration settings. 
    /// </summary>
    public class ConsultRegistrationSettingsViewModel : CollectionViewModel<ConsultRegistrationSetting>, ISupportsDataProvider
    {
        bool _refreshNavigation = false;
        /// <summary>
        /// The registration settings for the current <see cref="ConsultRegistration"/>.
        /// </summary>
        public Dictionary<string, ConsultRegistrationSetting> _consultRegistrationSettings;

        /// <summary>
        /// Gets or sets a value indicating whether the registration settings are being discarded.
        /// </summary>
        /// <value>
        /// <c>true</c> if registration settings are being discarded; otherwise, <c>false</c>.
        /// </value>
        public bool IsDiscarding { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the registration settings are committed.
        /// </summary>
        bool IsComitted { get; set; }

        /// <summary>
        /// Gets or sets the registration of the current setting.
        /// </summary>
        ConsultRegistration Registration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the field errors (for invalid or empty values) should be shown after initialization.
        /// </summary>
        bool ShowRequiredFieldErrors { get; set; }

        /// <summary>
        /// Gets the registration settings for the current <see cref="ConsultRegistration"/>.
        /// </summary>
        public Dictionary<string, ConsultRegistrationSetting> ConsultRegistrationSettings
        {
            get
            {
                if (_consultRegistrationSettings == null)
                {
                    // Built once on first access and cached. Each setting pairs the live field
                    // with the value from a fresh registration built on the same DataSource, which
                    // serves as the unedited reference value. The dictionary is never rebuilt when
                    // Registration is replaced later; UpdateChangedSettings updates its fields
                    // instead.
                    _consultRegistrationSettings = new Dictionary<string, ConsultRegistrationSetting>
                    {
                        { "Practitioner", new ConsultRegistrationSetting(Registration["Practitioner"], new ConsultRegistration(Registration.DataSource)["Practitioner"].Value, "PractitionerTitle") },
                        { "Specialism", new ConsultRegistrationSetting(Registration["Specialism"], new ConsultRegistration(Registration.DataSource)["Specialism"].Value, "SpecialismTitle") },
                        { "DBC", new ConsultRegistrationSetting(Registration["DBC"], new ConsultRegistration(Registration.DataSource)["DBC"].Value, "DBCTitle") },
                        { "Indication", new ConsultRegistrationSetting(Registration["Indication"], new ConsultRegistration(Registration.DataSource)["Indication"].Value, "IndicationTitle") },
                        { "ConsultType", new ConsultRegistrationSetting(Registration["ConsultType"], new ConsultRegistration(Registration.DataSource)["ConsultType"].Value, "ConsultTypeTitle") },
                        { "Date", new ConsultRegistrationSetting(Registration["Date"], new ConsultRegistration(Registration.DataSource)["Date"].Value, "DateTitle") },
                        { "Time", new ConsultRegistrationSetting(Registration["Time"], new ConsultRegistration(Registration.DataSource)["Time"].Value, "TimeTitle") },
                        { "Location", new ConsultRegistrationSetting(Registration["Location"], new ConsultRegistration(Registration.DataSource)["Location"].Value, "LocationTitle") }
                    };
                }
                return _consultRegistrationSettings;
            }
        }

        /// <summary>
        /// Gets the command to save the updated value of a setting to the patient registration.
        /// </summary>
        public AsyncCommand SettingsValueChangedCommand { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsultRegistrationSettingsViewModel" /> class.
        /// </summary>
        /// <param name="consultRegistration">The consult registration.</param>
        /// <param name="showRequiredFieldErrors">if set to <c>true</c> show field errors for empty required fields after initialization; otherwise set the field errors after committing or after updating a field.</param>
        public ConsultRegistrationSettingsViewModel(ConsultRegistration consultRegistration, bool showRequiredFieldErrors = false)
        {
            Registration = consultRegistration;
            ShowRequiredFieldErrors = showRequiredFieldErrors;
            // The command is disabled while discarding or after commit, so value changes raised
            // during those steps do not start another post.
            SettingsValueChangedCommand = new AsyncCommand(async _ => await OnSettingsValueChangedAsync(), _ => !IsDiscarding && !IsComitted);
        }

        /// <summary>
        /// Initializes the view model data by assigning lookup service callers to the editable settings.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        protected override Task InitializeDataAsync()
        {
            foreach (ConsultRegistrationSetting value in ConsultRegistrationSettings.Values)
            {
                // Read-only fields get no lookup caller. Date and Time fall to the default branch
                // and receive null.
                if (!value.ObjectField.IsReadOnly)
                {
                    value.ObjectField.LookupServiceCaller = GetLookupServiceCallerForField(value.ObjectField.FieldName, Registration.ObjectId);
                }
            }
            return base.InitializeDataAsync();
        }

        protected override void OnInitialized()
        {
            // Only draft registrations open directly in edit mode. Required-field errors show at
            // this point only when the constructor asked for them; otherwise they appear after a
            // failed commit.
            if (Registration.IsDraftRegistration)
            {
                if (ShowRequiredFieldErrors)
                    SetSettingFieldErrors();

                Mode = ViewModelMode.Edit;
            }
            base.OnInitialized();
        }

        /// <summary>
        /// Called when the setting value of a registration has changed.
        /// </summary>
        /// <returns>A task that represents the asynchronous operation.</returns>
        async Task OnSettingsValueChangedAsync()
        {
            PostValues postValues = GetPostDataForChangedSettingValues();
            // An empty post is skipped, so a change event that leaves every value at its baseline
            // makes no server call.
            if (!postValues.Fields.Any()) return;
            await UpdateRegistrationAsync(postValues);
        }

        /// <summary>
        /// Gets the post values for the changed setting values.
        /// </summary>
        /// <returns>A <see cref="PostValues"/> instance with the post values.</returns>
        PostValues GetPostDataForChangedSettingValues()
        {
            PostValues postValues = new PostValues(Registration.DataSource.ObjectId.ClassId, PostValuesMode.Store);
            foreach (ConsultRegistrationSetting setting in ConsultRegistrationSettings.Values)
            {
                if (setting.HasValueChanged(IsDiscarding))
                {
                    PostValueField postValue = setting.DeterminePostValue(IsDiscarding);
                    // A changed setting may still yield no post value, and then it is skipped.
                    if (postValue != null)
                    {
                        postValues.Fields.Add(postValue);
                    }
                }
            }
            return postValues;
        }

        /// <summary>
        /// Updates the registration with the given post values.
        /// </summary>
        /// <param name="postValues">The post values.</param>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        async Task UpdateRegistrationAsync(PostValues postValues)
        {
            ServiceCallResult<ExchangeObjectWithStatus<PostObjectStatus>> result = await ConsultRegistrationRepository.Instance.UpdateConsultRegistrationServiceCaller(Registration, postValues).ExecuteAsync().WithActivityIndicatorAsync(this);
            // Only a successful status with a returned object updates the screen. On any other
            // result the settings and Registration stay as they were, with no error shown here.
            if (result.Result != null && result.Result.Object != null && result.Result.Status == PostObjectStatus.Success)
            {
                ConsultRegistration newRegistration = CreateNewRegistrationFromResult(result);
                // Must run before Registration is replaced, because the old registration's
                // OriginalValue is the baseline for the comparison.
                List<ConsultRegistrationSetting> settingsWithChangedValue = DetermineSettingsWithChangedValues(Registration, newRegistration);
                Registration = newRegistration;
                UpdateChangedSettings(newRegistration, settingsWithChangedValue);
                // Errors are only cleared here for filled settings. New errors are never added
                // after an update, only at initialization or on commit.
                ClearErrorForFilledFields();
            }
        }

        /// <summary>
        /// Updates the changed settings with the new registration data.
        /// </summary>
        /// <param name="newRegistration">The new registration data.</param>
        /// <param name="settingsWithChangedValue">List with the settings that should be updated.</param>
        void UpdateChangedSettings(ConsultRegistration newRegistration, List<ConsultRegistrationSetting> settingsWithChangedValue)
        {
            // When the practitioner changes, the DBC lookup is refreshed as well even if its own
            // value stayed the same. The Contains check keeps it from being processed twice in the
            // loop.
            if (settingsWithChangedValue.Any(setting => setting.ObjectField.FieldName == "Practitioner") && !settingsWithChangedValue.Contains(ConsultRegistrationSettings["DBC"]))
            {
                settingsWithChangedValue.Add(ConsultRegistrationSettings["DBC"]);
            }
            foreach (ConsultRegistrationSetting setting in settingsWithChangedValue)
            {
                // Every setting listed here must exist on the new registration; an object
                // reference whose Value is empty invalidates no read cache.
                IObjectModelField objectModelField = newRegistration[setting.FieldName];
                if (objectModelField.FieldType == ExchangeFieldValueType.ObjectReference)
                {
                    // The handler is moved from the old caller to the new one so only the current
                    // lookup raises events on the setting.
                    setting.ObjectField.LookupServiceCaller.ServiceCallFinished -= setting.LookupServiceCaller_ServiceCallFinished;
                    // The read cache for the referenced class is invalidated, so the new lookup
                    // caller fetches choices from the server instead of serving entries cached for
                    // the old registration.
                    if (objectModelField.Value is ObjectModel referencedObject)
                    {
                        ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId(referencedObject.ObjectId.ClassId);
                    }
                    objectModelField.LookupServiceCaller = GetLookupServiceCallerForField(setting.FieldName, newRegistration.ObjectId);
                    objectModelField.LookupServiceCaller.ServiceCallFinished += setting.LookupServiceCaller_ServiceCallFinished;
                    objectModelField.LookupFieldPath = setting.GetLookupFieldPath();
                }
                // The setting now wraps the field of the new registration; settings that are not
                // listed keep their old field instance.
                setting.ObjectField = objectModelField;
            }
        }

        /// <summary>
        /// Determines which registration settings were set or different from the default value.
        /// </summary>
        /// <param name="oldRegistration">The old data.</param>
        /// <param name="newRegistration">The new data.</param>
        /// <returns>List of settings with changed values.</returns>
        List<ConsultRegistrationSetting> DetermineSettingsWithChangedValues(ConsultRegistration oldRegistration, ConsultRegistration newRegistration)
        {
            List<ConsultRegistrationSetting> listSettingsWithChangedValue = new List<ConsultRegistrationSetting>();
            foreach (ConsultRegistrationSetting setting in ConsultRegistrationSettings.Values)
            {
                // The old registration's OriginalValue is compared with the new Value. An empty
                // ObjectReference value counts as no id; casts assume date values are DateTime, so
                // a null date throws.
                object oldValue = oldRegistration[setting.FieldName].OriginalValue;
                object newValue = newRegistration[setting.FieldName].Value;
                /*
                 * For every type combination there is a different comparison. 
                 * If the current value and the new value do not equal eachother, the setting is added to the list.
                 */
                if (setting.ObjectField.FieldType == ExchangeFieldValueType.ObjectReference)
                {
                    if (!Equals((oldValue as ObjectModel)?.ObjectId, (newValue as ObjectModel)?.ObjectId))
                    {
                        listSettingsWithChangedValue.Add(setting);
                    }
                }
                else if (setting.ObjectField.FieldType == ExchangeFieldValueType.DateTime)
                {
                    // For DateTime fields only the time of day is compared. For example 10:00 and
                    // 10:00 on different days count as unchanged, and a change in the date part
                    // alone is not reported.
                    if (!Equals(((DateTime)oldValue).TimeOfDay, ((DateTime)newValue).TimeOfDay))
                    {
                        listSettingsWithChangedValue.Add(setting);
                    }
                }
                else if (setting.ObjectField.FieldType == ExchangeFieldValueType.Date)
                {
                    // For Date fields only the date part is compared, so a time-only difference is
                    // ignored.
                    if (!Equals(((DateTime)oldValue).Date, ((DateTime)newValue).Date))
                    {
                        listSettingsWithChangedValue.Add(setting);
                    }
                }
            }
            return listSettingsWithChangedValue;
        }

        /// <summary>
        /// Gets the lookup service caller for lookup field based on the registration and the field name.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="registrationId">The registration.</param>
        /// <returns><see cref="IServiceCaller"/> for the lookupfield.</returns>
        IServiceCaller GetLookupServiceCallerForField(string fieldName, HiXObjectReference registrationId)
        {
            switch (fieldName)
            {
                case "Practitioner":
                    return ConsultRegistrationRepository.Instance.GetRegistrationPractitionersServiceCaller(registrationId);
                case "Specialism":
                    return ConsultRegistrationRepository.Instance.GetRegistrationSpecialismsServiceCaller(registrationId);
                case "Indication":
                    return ConsultRegistrationRepository.Instance.GetRegistrationIndicationsServiceCaller(registrationId);
                case "ConsultType":
                    return ConsultRegistrationRepository.Instance.GetRegistrationConsultTypesServiceCaller(registrationId);
                case "DBC":
                    return ConsultRegistrationRepository.Instance.GetRegistrationDBCsServiceCaller(registrationId);
                case "Location":
                    return ConsultRegistrationRepository.Instance.GetRegistrationLocationServiceCaller(registrationId);
                default:
                    // Settings without a server-side choice list, such as Date and Time, get no
                    // caller.
                    return null;
            }
        }

        /// <summary>
        /// Creates a new registration from the result.
        /// </summary>
        /// <param name="result">The result data containing a new registration.</param>
        /// <returns>The new registration.</returns>
        ConsultRegistration CreateNewRegistrationFromResult(ServiceCallResult<ExchangeObjectWithStatus<PostObjectStatus>> result)
        {
            // The editing and sub-dossier flags are client-side state not in the server result, so
            // they are copied from the current registration.
            return new ConsultRegistration(result.Result.Object)
            {
                IsEditing = Registration.IsEditing,
                IsSubDossierAvailable = Registration.IsSubDossierAvailable,
            };
        }

        /// <summary>
        /// Clears the ErrorMessage for the registration settings that have a value.
        /// </summary>
        void ClearErrorForFilledFields()
        {
            foreach (ConsultRegistrationSetting setting in ConsultRegistrationSettings.Values)
            {
                if (setting.HasValue)
                {
                    setting.ErrorMessage = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sets the field error for every required registration setting that has no value.
        /// </summary>
        void SetSettingFieldErrors()
        {
            foreach (ConsultRegistrationSetting setting in ConsultRegistrationSettings.Values)
            {
                if (setting.IsRequired && !setting.HasValue)
                {
                    string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceService.GetResource("Errors", "FieldIsRequiredButHasNoValue"), setting.Title);
                    setting.ErrorMessage = message;
                }
            }
        }

        /// <summary>
        /// Determines whether the value of one of the registration settings has changed.
        /// </summary>
        /// <returns><c>true</c> when one of the setting values has changed; <c>false</c> otherwise.</returns>
        bool SettingValueHasChanged()
        {
            foreach (ConsultRegistrationSetting setting in ConsultRegistrationSettings.Values)
            {
                if (setting.HasValueChanged(IsDiscarding))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether all required registration data of the settings has a value.
        /// </summary>
        /// <returns><c>true</c> when all required data has a value; <c>false</c> otherwise.</returns>
        bool RequiredRegistrationDataIsFilled()
        {
            foreach (ConsultRegistrationSetting setting in ConsultRegistrationSettings.Values)
            {
                if (setting.IsRequired && !setting.HasValue)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Called when the view model is discarded.
        /// </summary>
        /// <param name="e">The <see cref="DiscardViewModelEventArgs"/> instance containing the event data.</param>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        protected override async Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            // Set first because HasValueChanged and DeterminePostValue take IsDiscarding, and
            // because it disables SettingsValueChangedCommand so no post starts while the dialog
            // is open.
            IsDiscarding = true;
            if (SettingValueHasChanged())
            {
                // Confirming the dialog does not drop the edits: the changed values are still
                // posted below. Cancelling resets the flag and sets e.Cancel so the screen stays
                // open.
                if (!await ShowDiscardMessage())
                {
                    IsDiscarding = false;
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // Built with IsDiscarding still true, so each setting decides its post value
                    // in discard mode. If nothing changed, an empty PostValues is still sent here,
                    // unlike in OnSettingsValueChangedAsync.
                    PostValues postValues = GetPostDataForChangedSettingValues();
                    await UpdateRegistrationAsync(postValues);
                }
            }
        }

        /// <summary>
        /// Show an alert when the user navigates back with unsaved changes.
        /// </summary>
        /// <returns>A <see cref="bool"/> representing the boolean for the confirmation.</returns>
        Task<bool> ShowDiscardMessage()
        {
            return NavigationService.DisplayAlertAsync(ResourceService.GetResource("Consult", "DiscardChangesTitle"),
                                                       ResourceService.GetResource("Consult", "DiscardChangesMessage"),
                                                       ResourceService.GetResource("Commands", "OkCommand"),
                                                       ResourceService.GetResource("Commands", "CancelCommand"));
        }

        /// <summary>
        /// Called when the view model is committed.
        /// </summary>
        /// <param name="e">The <see cref="CommitViewModelEventArgs"/> instance containing the event data.</param>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // Commit is refused while any required setting is empty; the errors are shown at this
            // point even when the screen was opened without ShowRequiredFieldErrors.
            if (!RequiredRegistrationDataIsFilled())
            {
                e.Cancel = true;
                SetSettingFieldErrors();
                return;
            }

            // Set before any await so SettingsValueChangedCommand can no longer execute while
            // navigation is refreshed, and a late value change cannot post again after commit.
            IsComitted = true;
            // Rebuilt from DataSource so the committed result carries the stored object state
            // rather than the edited field instances.
            Registration = new ConsultRegistration(Registration.DataSource)
            {
                IsEditing = Registration.IsEditing,
                IsSubDossierAvailable = Registration.IsSubDossierAvailable,
            };
            // Compared with the pre-commit values via HasValueChanged(true) on the settings, not
            // on the rebuilt registration, so a changed specialism or location is still detected
            // after Registration is replaced.
            _refreshNavigation = ConsultRegistrationSettings["Specialism"].HasValueChanged(true) || ConsultRegistrationSettings["Location"].HasValueChanged(true);
            if (_refreshNavigation)
            {
                await ConsultRegistrationDataHolder.Instance.InitializeNavigationAsync(Registration).WithActivityIndicatorAsync(this);
            }
        }

        /// <summary>
        /// Determines the result of this collection view model.
        /// </summary>
        /// <returns>The result.</returns>
        protected override object DetermineCommitResult()
        {
            return new ConsultRegistrationSettingsResult
            {
                ConsultRegistration = Registration,
                RefreshNavigation = _refreshNavigation
            };
        }

        /// <summary>
        /// A discard never asks for a navigation refresh, even if changed values were posted while
        /// leaving.
        /// </summary>
        protected override object DetermineDiscardResult()
        {
            return new ConsultRegistrationSettingsResult
            {
                ConsultRegistration = Registration,
                RefreshNavigation = false
            };
        }

        /// <summary>
        /// Always confirmed here, because DiscardAsync already shows its own dialog when there are
        /// unsaved changes.
        /// </summary>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            return Task.FromResult(ConfirmationResult.CreateConfirmed());
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(ConsultRegistrationSettings.Values));
        }
    }
}
