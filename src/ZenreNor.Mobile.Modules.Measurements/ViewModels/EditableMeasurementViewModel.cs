/*
 * Drives the edit screen for one measurement draft. On load it either copies an existing
 * measurement into a new draft, or creates a draft from a template attached to an object found
 * from the context type id, and then exposes the draft's parameter templates as the collection.
 * Field changes reach the server in two ways: immediately through the model's change events, or
 * through per-parameter queues that are sent on unfocus or on commit. Every server reply updates
 * the matching parameters with fresh values and validation results. Committing flushes the queues,
 * blocks on validation errors, asks about warnings and then converts the draft; discarding deletes
 * the draft, after an optional prompt.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Navigation;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.Mobile.Modules.Measurements.Publics.Messages;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Providers;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.Publics.ViewModelFields;
using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    /// <summary>
    /// The collection items are the draft's parameter templates, which RetrieveDataProviderAsync
    /// hands over; the instance also acts as its own data provider.
    /// </summary>
    internal class EditableMeasurementViewModel : CollectionViewModel<IMeasurementParameterTemplate>, ISupportsDataProvider,
        IEditableMeasurementProvider
    {
        private IEditableMeasurement _editableMeasurement;

        /// <summary>
        /// Assigned once per load from the server reply; the equality check skips the change
        /// notification when the same object is assigned again.
        /// </summary>
        public IEditableMeasurement EditableMeasurement
        {
            get { return _editableMeasurement; }
            set
            {
                if (!Equals(_editableMeasurement, value))
                {
                    _editableMeasurement = value;
                    RaisePropertyChanged("EditableMeasurement");
                }
            }
        }

        /// <summary>
        /// Resolved from RepositoryService on every access rather than cached; every server call in
        /// this class goes through it.
        /// </summary>
        private IEditableMeasurementRepository Repository
        { get { return RepositoryService.GetRepository<IEditableMeasurementRepository>(); } }

        private bool _showOptionListAsButtons;

        /// <summary>
        /// Unlike EditableMeasurement, this raises a change notification on every set, even when
        /// the value does not change.
        /// </summary>
        public bool ShowOptionListAsButtons
        {
            get { return _showOptionListAsButtons; }
            set
            {
                _showOptionListAsButtons = value;
                RaisePropertyChanged("ShowOptionListAsButtons");
            }
        }

        /// <summary>
        /// Defaults to true, so titles are shown until a caller turns them off.
        /// </summary>
        private bool _showTitles = true;
        public bool ShowTitles
        {
            get { return _showTitles; }
            set
            {
                _showTitles = value;
                RaisePropertyChanged("ShowTitles");
            }
        }

        /// <summary>
        /// Holds either a template reference or an existing measurement reference;
        /// ExistingMeasurement tells the two apart by the class id.
        /// </summary>
        private HiXObjectReference _sourceReferenceId;
        private IPatientInfo _patientInfo;
        /// <summary>
        /// Only the template constructor sets this; it picks the branch in GetDataObjectIdAsync,
        /// and it stays null when the measurement constructor is used.
        /// </summary>
        private string _contextTypeId;
        /// <summary>
        /// Shared options passed to every field, date and time update call, naming the data
        /// template that is requested.
        /// </summary>
        private HasOptions _valueSaveOptions;
        /// <summary>
        /// One-slot lock that serialises ExecuteUnfocusedCommand and CommitAllPendingChanges, so a
        /// queued change is never dequeued by both at once; the direct sends from the
        /// DataValueChanged handlers do not take it.
        /// </summary>
        private SemaphoreSlim _semaphore;
        /// <summary>
        /// Set after any successful send; DiscardAsync asks for confirmation only when this is
        /// true.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Set by DiscardAndCloseWithoutPromptAsync so that ConfirmDiscardAsync reports the discard
        /// as already confirmed.
        /// </summary>
        private bool _suppressPrompt;
        /// <summary>
        /// Yields this instance as the only data provider, so loading goes through
        /// RetrieveDataProviderAsync.
        /// </summary>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>
        /// Creates a new draft from a template; contextTypeId decides which object the draft is
        /// attached to.
        /// </summary>
        public EditableMeasurementViewModel(HiXObjectReference templateReference, string contextTypeId, IPatientInfo patientInfo)
            : this(patientInfo)
        {
            _sourceReferenceId = templateReference;
            _contextTypeId = contextTypeId;

        }

        /// <summary>
        /// Edits an existing measurement. No context type id is kept, so this path works only when
        /// ExistingMeasurement is true; otherwise GetDataObjectIdAsync returns null and loading is
        /// cancelled.
        /// </summary>
        public EditableMeasurementViewModel(HiXObjectReference measurementId, IPatientInfo patientInfo) : this(patientInfo)
        {
            _sourceReferenceId = measurementId;
        }

        /// <summary>
        /// Shared setup for both public constructors; the semaphore starts with its single slot
        /// free.
        /// </summary>
        private EditableMeasurementViewModel(IPatientInfo patientInfo)
        {
            _patientInfo = patientInfo;
            _semaphore = new SemaphoreSlim(1, 1);
            _valueSaveOptions = new HasOptions
            {
                DataTemplate = "ParameterValueExtendedValueSaveResult"
            };

            Mode = ViewModelMode.Edit;
            IsGrouped = true;
            OptionListCommand = new AsyncCommand(ExecuteOptionListCommand);
            UnfocusedCommand = new AsyncCommand(ExecuteUnfocusedCommand);
            // The command parameter is read as an object array; anything else becomes null, which
            // the handler ignores.
            MeasurementChoiceListItemSelectedCommand = new Command(obj =>
            {
                ExecuteMeasurementChoiceListItemSelectedCommand(obj as object[]);
            });
        }

        public Command MeasurementChoiceListItemSelectedCommand { get; private set; }
       
        /// <summary>
        /// Expects exactly two elements: the parameter value, then the chosen list item. A null
        /// array or any other length does nothing, and wrong element types throw
        /// InvalidCastException from the casts.
        /// </summary>
        private void ExecuteMeasurementChoiceListItemSelectedCommand(object[] args)
        {
            if (args == null || args.Length != 2)
            {
                return;
            }

            var parameterValue = (IParameterValueExtended)args[0];
            var listItem = (IMeasurementChoiceListItem)args[1];
            parameterValue.SetExtraInfo(listItem);
        }

        public AsyncCommand OptionListCommand { get; private set; }
       
        /// <summary>
        /// Opens a searchable picker over the parameter's option list and stores the picked or
        /// typed item as the parameter's extra info.
        /// </summary>
        private async Task ExecuteOptionListCommand(object arg)
        {
            var parameterValueExtended = (IParameterValueExtended)arg;

            // The option list is read through the concrete ParameterObject type, so any other
            // implementation fails the cast; expired choices are left out.
            var options = ((ParameterObject)parameterValueExtended.ParameterObject).OptionList.ChoiceListItemsWithoutExpired.Cast<IMeasurementChoiceListItem>();

            // Extra info text with no matching object means a free-text value was stored earlier;
            // it is added as a custom item so the current value still appears in the list.
            if (!String.IsNullOrEmpty(parameterValueExtended.ExtraInfo) && parameterValueExtended.ExtraInfoObject == null)
            {
                options = options.Concat(new IMeasurementChoiceListItem[]
                {
                    new CustomChoiceListItem
                    {
                        Description = parameterValueExtended.ExtraInfo,
                    },
                });
            }
            // Typed text becomes a CustomChoiceListItem with that text as its description. The
            // filter is a case-insensitive substring match: the search "na" matches "Nausea". A
            // null search string counts as empty and matches everything, and an option with a null
            // description never matches.
            await NavigationService.SelectObjectWithFreeText(options,
                        String.Empty,
                        ResourceService.GetResource("Measurements", "MeasurementChoiceListSearchText"),
                        item => { return item.Description; },
                        text => new CustomChoiceListItem { Description = text },
                        (searchString, option) => { return (option?.Description?.ToLower().IndexOf(searchString?.ToLower() ?? string.Empty) ?? -1) != -1; },
                        item =>
                        {
                            parameterValueExtended.SetExtraInfo(item);
                        },
                        parameterValueExtended.ParameterObject.TextOptionEnabled);
        }

        public Command UnfocusedCommand { get; private set; }

        /// <summary>
        /// Sends only the oldest queued change of the parameter that lost focus; later changes stay
        /// queued for the next unfocus or for CommitAllPendingChanges. Arguments that are not
        /// IParameterValueExtended are ignored.
        /// </summary>
        private async Task ExecuteUnfocusedCommand(object obj)
        {
            var pve = obj as IParameterValueExtended;

            if (pve != null)
            {
                // Waits behind a running commit or another unfocus, so only one caller reads the
                // queue at a time.
                await _semaphore.WaitAsync();

                try
                {
                    if (pve.PendingValueChanges.Count >= 1)
                    {
                        var currentChange = pve.PendingValueChanges.Dequeue();
                        // If every attempt fails, the rollback restores the field to the value it
                        // had before this change.
                        await SendDataAndUpdateValues(
                            Repository.GetUpdateFieldValueForMeasurementServiceCaller(EditableMeasurement.MeasurementObject.ObjectId,
                                pve.ParameterObject.ObjectId, currentChange.FieldName, currentChange.Value,
                                _valueSaveOptions),
                            () => pve.CancelChange(currentChange.FieldName, currentChange.OldValue));
                    }
                }
                finally
                {
                    _semaphore.Release();
                }
            }
        }

        public string ViewTitle
        {
            // The resource acts as a format string: a non-blank template description fills its
            // first placeholder, and a blank or missing description returns the base text
            // unformatted. Because the title derives from EditableMeasurement,
            // RetrieveDataProviderAsync raises its change notification by hand.
            get
            {
                var viewTitle = ExistingMeasurement ? "EditableMeasurementViewEditTitle" : "EditableMeasurementViewAddTitle";
                var baseTitle = ResourceService.GetResource("Measurements", viewTitle);
                var optionalDescription = EditableMeasurement?.TemplateObjectDescription;
                if (!string.IsNullOrWhiteSpace(optionalDescription))
                    return string.Format(baseTitle, optionalDescription);

                return baseTitle;
            }
        }

        /// <summary>
        /// True only when the source reference carries exactly this class id; any other class id is
        /// handled as a template.
        /// </summary>
        private bool ExistingMeasurement
        {
            get { return _sourceReferenceId.ClassId == "METINGEN_METINGEN"; }
        }

        /// <summary>
        /// Finds the object a template-based draft is attached to, based on the context type id. An
        /// unknown or null id falls through the switch and yields null, which the caller treats as
        /// a failed load.
        /// </summary>
        private async Task<HiXObjectReference> GetDataObjectIdAsync()
        {
            switch (_contextTypeId)
            {
                case "OPN":
                    return await ActionLink.ExecuteAsync<HiXObjectReference>(
                        "Admittance/FindAdmittanceReferenceForPatient", _patientInfo);
                case "PAT":
                    return new HiXObjectReference("PATIENT_PATIENT", _patientInfo.PatientNumber);
                case "DOS":
                    var getDosResult =
                        await
                            ActionLink.ExecuteAsync<Modules.Dossier.Publics.Models.IPatientSubDossierResult>(
                                "Worksetting/GetSingleActivePatientSubDossier");
                    // A failed lookup and an empty result both return null; only the failure is
                    // logged.
                    if (getDosResult.HasError || getDosResult.PatientSubDossier == null)
                    {
                        if (getDosResult.HasError)
                        {
                            LogService.LogError(getDosResult.ErrorMessage);
                        }
                        return null;
                    }
                    else
                    {
                        return getDosResult.PatientSubDossier.ObjectId;
                    }
            }

            return null;
        }

        /// <summary>
        /// Only Date and Time changes are sent; any other field name leaves serviceCaller null and
        /// nothing happens. For those two fields e.Value must be a DateTime, or the cast throws.
        /// </summary>
        private async void EditableMeasurement_DataValueChanged(object sender, DataValueChangedArgs e)
        {
            IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> serviceCaller = null;
            switch (e.FieldName)
            {
                case "Date":
                    serviceCaller = Repository.GetUpdateDateValueForMeasurementServiceCaller(EditableMeasurement.MeasurementObject.ObjectId, (DateTime)e.Value, _valueSaveOptions);
                    break;
                case "Time":
                    serviceCaller = Repository.GetUpdateTimeValueForMeasurementServiceCaller(EditableMeasurement.MeasurementObject.ObjectId, (DateTime)e.Value, _valueSaveOptions);
                    break;
            }

            if (serviceCaller != null)
            {
                await SendDataAndUpdateValues(
                            serviceCaller,
                            () => EditableMeasurement.CancelChange(e.FieldName, e.OldValue));
            }
        }

        /// <summary>
        /// Sends a parameter change immediately, bypassing both the semaphore and the pending
        /// queue; the sender must be an IParameterValueExtended.
        /// </summary>
        private async void Parameter_DataValueChanged(object sender, DataValueChangedArgs e)
        {
            await SendDataAndUpdateValues(
                        Repository.GetUpdateFieldValueForMeasurementServiceCaller(EditableMeasurement.MeasurementObject.ObjectId, (sender as IParameterValueExtended).ParameterObject.ObjectId, e.FieldName, e.Value,
                            _valueSaveOptions),
                        () => (sender as IParameterValueExtended).CancelChange(e.FieldName, e.OldValue));
        }

        /// <summary>
        /// Returns true once a reply has been applied. Returns false after all attempts have
        /// failed, after running the rollback and showing a failure toast; CommitAllPendingChanges
        /// stops on that false.
        /// </summary>
        private async Task<bool> SendDataAndUpdateValues(IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> serviceCaller, Action cancelAction)
        {
            // HasBeenEdited is set for every value sent (a typed one too, sent on unfocus or save), even when all retries failed and the value was rolled back.
            EditableMeasurement.HasBeenEdited = true;
            var numTries = 0;
            var succeeded = false;
            // The send runs before the counter is checked, so up to four attempts are made:
            // failures at counts 0, 1 and 2 raise the count to 3, and a fourth failure ends the
            // loop.
            while (!(succeeded = await TrySendDataAndUpdateValues(serviceCaller)) && numTries < 3)
            {
                numTries++;
            }

            if (!succeeded)
            {
                cancelAction.Invoke();
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "FieldPushFailed"), true, 5000, ToastType.Fail);
                return false;
            }

            // Only successful sends mark the view dirty, which later makes DiscardAsync ask before
            // leaving.
            _isDirty = true;
            return true;
        }

        /// <summary>
        /// A single attempt. It counts as success only when the call executed and returned a list,
        /// even an empty one.
        /// </summary>
        private async Task<bool> TrySendDataAndUpdateValues(IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> serviceCaller)
        {
            var result = await serviceCaller.ExecuteAsync();
            if (result.DidExecute && result.Result != null)
            {
                // Each returned value is wrapped in a ParameterValueExtended and applied, with its
                // validation level and message, to every parameter whose object id matches.
                // Returned values with no match are skipped, and all updates run concurrently.
                await Task.WhenAll(result.Result.Select(pvee => new { ParameterValueExtended = new ParameterValueExtended(pvee.ParameterValueExtended), pvee.ValidationLevel, pvee.ValidationMessage }).SelectMany(pve => EditableMeasurement.AllParameters.Where(p => p.ParameterObject.ObjectId.Equals(pve.ParameterValueExtended.ParameterObject.ObjectId)).Select(p => p.Update(pve.ParameterValueExtended, pve.ValidationLevel, pve.ValidationMessage))));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Drains every parameter's queue in order under the semaphore. The first failed send
        /// returns false at once, leaving the later changes of that parameter and of the remaining
        /// parameters still queued.
        /// </summary>
        private async Task<bool> CommitAllPendingChanges()
        {
            await _semaphore.WaitAsync();

            try
            {
                foreach (var changedpve in EditableMeasurement.AllParameters.Where(pve => pve.PendingValueChanges.Count != 0))
                {
                    while (changedpve.PendingValueChanges.Count != 0)
                    {
                        var currentChange = changedpve.PendingValueChanges.Dequeue();
                        if (!await
                            SendDataAndUpdateValues(
                                Repository.GetUpdateFieldValueForMeasurementServiceCaller(
                                    EditableMeasurement.MeasurementObject.ObjectId, changedpve.ParameterObject.ObjectId,
                                    currentChange.FieldName, currentChange.Value, _valueSaveOptions), () =>
                                    {
                                        changedpve.CancelChange(currentChange.FieldName, currentChange.OldValue);
                                    }).WithActivityIndicatorAsync(this))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Queued changes are flushed first so that the validation checked next reflects the
        /// server's latest replies. Errors block the commit, warnings need a yes, and only then is
        /// the draft converted.
        /// </summary>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            if (!await CommitAllPendingChanges().WithActivityIndicatorAsync(this))
            {
                e.Cancel = true;
                return;
            }

            // When several parameters report the same error message, Distinct shows it only once.
            if (EditableMeasurement.AllParameters.Any(pve => pve.ErrorLevel == MeasurementParameterValidationLevel.Error))
            {
                var errorMessages =
                            String.Join("\n",
                                EditableMeasurement.AllParameters
                                .Where(pve =>
                                    pve.ErrorLevel == MeasurementParameterValidationLevel.Error)
                                .Select(pve => pve.ErrorMessage)
                                .Distinct());
                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Measurements", "ErrorTitle"),
                    errorMessages);
                e.Cancel = true;
                return;
            }

            if (EditableMeasurement.AllParameters.Any(pve => pve.ErrorLevel == MeasurementParameterValidationLevel.Warning))
            {
                var warningMessages =
                    String.Join(Environment.NewLine,
                        EditableMeasurement.AllParameters
                            .Where(pve =>
                                pve.ErrorLevel ==
                                MeasurementParameterValidationLevel.Warning)
                            .Select(pve => pve.ErrorMessage)
                            .Distinct());

                // The alert reads: the warnings text, a blank line, the distinct warnings, a blank
                // line, then the save question. Answering no cancels the commit and keeps the view
                // open.
                var answer = await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Measurements", "WarningTitle"),
                    $"{ResourceService.GetResource("Measurements", "WarningsOccurred")}{Environment.NewLine}{Environment.NewLine}{warningMessages}{Environment.NewLine}{Environment.NewLine}{ResourceService.GetResource("Measurements", "WantToSave")}",
                    ResourceService.GetResource("Commands", "YesCommand"),
                    ResourceService.GetResource("Commands", "NoCommand"));

                if (!answer)
                {
                    e.Cancel = true;
                    return;
                }
            }

            var sendResult = await
                Repository.GetConvertDraftToMeasurementServiceCaller(EditableMeasurement.MeasurementObject.ObjectId)
                    .ExecuteAsync().WithActivityIndicatorAsync(this);

            // Success needs an executed call, a non-null result and a status other than Fail; only
            // then is MeasurementAddedMessage sent and the base commit run.
            if (sendResult.DidExecute && sendResult.Result != null && sendResult.Result.Status != PostObjectStatus.Fail)
            {
                MessagingService.Send(new MeasurementAddedMessage(), this);
                await base.CommitAsync(e);
            }
            else
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "FailedToSaveMeasurement"), true, 4000, ToastType.Info);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Asks for confirmation only after at least one successful send; if the user declines, the
        /// discard is cancelled and the draft is left alone. Otherwise the server draft is deleted,
        /// provided one was loaded.
        /// </summary>
        protected override async Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            if (_isDirty && !await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Measurements", "DiscardChangesTitle"),
                ResourceService.GetResource("Measurements", "DiscardChangesMessage"),
                ResourceService.GetResource("Commands", "YesCommand"), ResourceService.GetResource("Commands", "NoCommand")))
            {
                e.Cancel = true;
                return;
            }

            if (EditableMeasurement?.MeasurementObject != null)
            {
                await Repository.GetDeleteDraftMeasurementServiceCaller(EditableMeasurement.MeasurementObject.ObjectId).ExecuteAsync();
            }
        }

        /// <summary>
        /// Returns a prompt result unless DiscardAndCloseWithoutPromptAsync has already marked the
        /// discard as confirmed.
        /// </summary>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            return Task.FromResult(_suppressPrompt ? ConfirmationResult.CreateConfirmed() : ConfirmationResult.CreatePromptMessage());
        }

        /// <summary>
        /// An existing measurement is copied into a new draft; otherwise a draft is created from
        /// the template for the resolved context object. On failure a toast is shown, the view
        /// closes without a prompt, and a canceled or faulted provider is returned.
        /// </summary>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            IServiceCaller<IEditableMeasurement> retrieveDataServiceCaller;

            if (ExistingMeasurement)
            {
                retrieveDataServiceCaller =
                    Repository.GetAddMeasurementDraftByMeasurementServiceCaller(_sourceReferenceId, new HasOptions
                    {
                        DataTemplate = "EditableMeasurement",
                        ViewName = ApplicationInfo.ApplicationViewFolder + "EditableMeasurement"
                    });
            }
            else
            {
                var objectId = await GetDataObjectIdAsync().WithActivityIndicatorAsync(this);

                // IsVoid is read only after the null check, so both a missing and a void reference
                // take this path.
                if (objectId == null || objectId.IsVoid)
                {
                    await
                       NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "GetDataFailed"),
                           true, 4000, ToastType.Fail);
                    await DiscardAndCloseWithoutPromptAsync();
                    return DataProvider.CreateWithCanceledStatus();
                }

                retrieveDataServiceCaller =
                    Repository.GetAddMeasurementDraftByTemplateServiceCaller(_sourceReferenceId, objectId,
                        new HasOptions
                        {
                            DataTemplate = "EditableMeasurement",
                            ViewName = ApplicationInfo.ApplicationViewFolder + "EditableMeasurement"
                        });
            }
            
            var serviceCallResult =
                await retrieveDataServiceCaller.ExecuteAsync().WithActivityIndicatorAsync(this);

            EditableMeasurement = serviceCallResult.Result;
            RaisePropertyChanged("ViewTitle");

            // A null at any step counts as void, so a missing result, a missing measurement object
            // or a missing id all end here.
            if (EditableMeasurement?.MeasurementObject?.ObjectId?.IsVoid ?? true)
            {
                await
                   NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements",
                       "EditableMeasurementWithTemplateRetrievalFailed"), true, 4000, ToastType.Info);
                await DiscardAndCloseWithoutPromptAsync();
                return DataProvider.CreateWithFaultedStatus();
            }

            // Handlers are attached only after a valid draft has loaded; from here on, date, time
            // and parameter changes raised by the model are sent to the server.
            EditableMeasurement.DataValueChanged += EditableMeasurement_DataValueChanged;

            foreach (var parameter in EditableMeasurement.AllParameters)
            {
                parameter.DataValueChanged += Parameter_DataValueChanged;
            }

            // The draft's templates become the collection items.
            return DataProvider.CreateWithRetrievedStatus(EditableMeasurement.MeasurementParamTemplates);
        }

        /// <summary>
        /// Marks the discard as confirmed before closing, so ConfirmDiscardAsync returns a
        /// confirmed result; DiscardAsync still asks first if _isDirty is set.
        /// </summary>
        public Task DiscardAndCloseWithoutPromptAsync()
        {
            _suppressPrompt = true;
            return DiscardAndCloseAsync();
        }
    }
}
