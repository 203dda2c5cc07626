/*
 * Edits a registration through a server-side draft. On load it asks the repository for a draft,
 * either for a new registration of a given type and patient or for an existing registration. The
 * leading "ViewTitle" field becomes the page title, and each remaining field gets one control
 * model. Supported control models raise two events: one queues a field value change, and the other
 * makes this view model dequeue a change under a single-slot semaphore, post it to the draft and
 * refresh the other controls from the returned fields. On commit, pending changes are flushed in
 * order under the same semaphore, the draft is posted, and the returned validation results are
 * mapped back onto the controls.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Dcr.Enums;
using ZenreNor.Mobile.Modules.Dcr.Factories;
using ZenreNor.Mobile.Modules.Dcr.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Messages;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dcr.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dcr.ViewModels
{
	internal class EditDcrRegistrationViewModel : EditObjectViewModel<ObjectModel>, ISupportsDataProvider
	{
		#region Fields

		/// <summary>
		/// Set only by the new-registration constructor, as _existingRegistration is set only by
		/// the other one; _registrationState tells InitializeDataAsync which of the two to use.
		/// </summary>
		private RegistrationType _registrationType;
		private DcrRegistration _existingRegistration;
		/// <summary>
		/// Object id of the draft loaded at start; every value post and the final commit target
		/// this draft, and each control model receives it.
		/// </summary>
		private HiXObjectReference _draftRegistrationId;
		private IObjectModel _patientContainer;
		/// <summary>
		/// When true, ConfirmDiscardAsync confirms without prompting; it is set only just before an
		/// error-driven close.
		/// </summary>
		private bool _suppressPrompt;
		/// <summary>
		/// Single-slot semaphore that serialises the one-change posts from ValueChangedEvent with
		/// the full flush in CommitAllPendingChanges, so the draft receives one post at a time.
		/// </summary>
		private readonly SemaphoreSlim _semaphore;
		private string _registrationTypeCode;
		private RegistrationState _registrationState;
		private string _title;
		private string _minimizationTitle;
		private IEnumerable<IBaseControlModel> _controlModels;
		private string _noResultsText;
		private bool _hasNoResults;

		#endregion

		#region Properties

		/// <summary>
		/// For a type code "X" this yields ApplicationViewFolder + "XRegistrationDynamicView"; the
		/// same URI is used to load the draft and to post each field change.
		/// </summary>
		public string DynamicViewUri => ApplicationInfo.ApplicationViewFolder + _registrationTypeCode + "RegistrationDynamicView";

		/// <summary>
		/// FIFO of changes awaiting a post; AddChangeToQueueEvent fills it, each ValueChangedEvent
		/// drains one entry and a commit drains all of them.
		/// </summary>
		public Queue<IFieldValueChange> FieldValueChanges { get; }

		/// <summary>
		/// The parameter is acted on only when it is a control model, which then writes its current
		/// value into the draft.
		/// </summary>
		public Command UnfocusedCommand { get; }

		public AsyncCommand NavigateToPickerWithSearchCommand { get; }


		public string Title
		{
			get => _title;
			set
			{
				if (Equals(_title, value))
				{
					return;
				}

				_title = value;
				RaisePropertyChanged(nameof(Title));
			}
		}

		public string MinimizationTitle
		{
			get => _minimizationTitle;
			set
			{
				if (Equals(_minimizationTitle, value))
				{
					return;
				}

				_minimizationTitle = value;
				RaisePropertyChanged(nameof(MinimizationTitle));
			}
		}

		/// <summary>
		/// Unlike Title, this setter and the two below raise the change notification even when the
		/// value is unchanged.
		/// </summary>
		public IEnumerable<IBaseControlModel> ControlModels
		{
			get => _controlModels;
			set
			{
				_controlModels = value;
				RaisePropertyChanged(nameof(ControlModels));
			}
		}

		public string NoResultsText
		{
			get => _noResultsText;
			set
			{
				_noResultsText = value;
				RaisePropertyChanged(nameof(NoResultsText));
			}
		}

		public bool HasNoResults
		{
			get => _hasNoResults;
			set
			{
				_hasNoResults = value;
				RaisePropertyChanged(nameof(HasNoResults));
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of this viewmodel to edit an existing DcrRegistration
		/// </summary>
		public EditDcrRegistrationViewModel(DcrRegistration existingRegistration) : this()
		{
			// The registration must not be null because its type code is read here.
			_existingRegistration = existingRegistration;
			_registrationTypeCode = _existingRegistration.RegistrationTypeCode;
			_registrationState = RegistrationState.Existing;
		}

		/// <summary>
		/// Creates a new instance of this viewmodel to edit a new DcrRegistration
		/// </summary>
		public EditDcrRegistrationViewModel(RegistrationType registrationType, IObjectModel patientContainer = null) :
			this()
		{
			_registrationType = registrationType;
			_registrationTypeCode = _registrationType.Code;
			_registrationState = RegistrationState.New;
			// A null patientContainer makes InitializeDataAsync fall back to the patient from
			// IPatientAuthorizationService.
			_patientContainer = patientContainer;
		}

		private EditDcrRegistrationViewModel()
		{
			DisplayObjectValidationMessages = false;
			// This default title is reused as Title when the draft's title field is empty.
			MinimizationTitle = ResourceService.GetResource("DCR", "DefaultTitle");
			UnfocusedCommand = new Command(ExecuteUnfocusedCommand);

			_semaphore = new SemaphoreSlim(1, 1);

			FieldValueChanges = new Queue<IFieldValueChange>();

			HasNoResults = false;

			// The mode stays Loading until SetupDcrRegistration finds at least one editable field.
			Mode = ViewModelMode.Loading;

			// An empty list, rather than null, lets the data provider and the commit loop run
			// before any draft has loaded.
			ControlModels = new List<IBaseControlModel>();
		}

		#endregion

		#region Overrides of EditableObjectViewModel<ObjectModel>

		/// <inheritdoc />
		public override async Task<ObjectModel> CommitEditableObjectAsync()
		{
			// Controls that push their value only when they lose focus may not have queued it yet,
			// so they are queued here so that the flush below includes them.
			EnsureUnfocusFieldsAreAddedToQueue();

			// If any pending post failed, the draft is not posted and the current model is
			// returned unchanged.
			if (!await CommitAllPendingChanges())
			{
				return EditableObjectModel;
			}

			var repository = RepositoryService.GetRepository<IDcrRepository>();
			string viewUri = ApplicationInfo.ApplicationViewFolder + _registrationTypeCode + "RegistrationPostView";
			var result = await repository.GetAddOrUpdateRegistrationForDraftServiceCaller(_draftRegistrationId, dataTemplate: null, viewUri).ExecuteAsync()
				.WithActivityIndicatorAsync(this);

			// With no result, the user sees an alert, the page closes without the discard prompt,
			// and null is returned.
			if (result?.Result == null)
			{
				await ShowErrorAlertAsync(ResourceService.GetResource("DCR", "PostErrorDescription"));

				return null;
			}

			EditableObjectModel = result.Result;

			// Draft-level errors count only when the first validation result exists and the
			// results contain an error.
			bool draftRegistrationHasErrors = EditableObjectModel.ValidationResults.Any() &&
			                                  EditableObjectModel.ValidationResults.First() != null && EditableObjectModel.ValidationResults.ContainsError;

			var fields = EditableObjectModel.GetAvailableFields();
			// The attentions message is sent only when neither a field nor the draft itself
			// reported a validation problem.
			if (!ConfigureFieldValidationMessages(fields) && !draftRegistrationHasErrors)
			{
				MessagingService.Send(new AttentionsChangedMessage(), sender: this);
			}

			return EditableObjectModel;
		}

		#endregion

		/// <inheritdoc />
		protected override void Dispose()
		{
			base.Dispose();

			if (ControlModels == null)
			{
				return;
			}

			// Only supported control models were subscribed in CreateControlModelForFieldAsync, so
			// only those are unsubscribed.
			foreach (var controlModel in ControlModels)
			{
				if (controlModel.IsSupported)
				{
					controlModel.AddChangeToQueueEvent -= AddChangeToQueueEvent;
					controlModel.ValueChangedEvent -= ValueChangedEvent;
				}
			}

			ControlModels = null;
		}

		#region Overrides of ViewModel

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			var repository = RepositoryService.GetRepository<IDcrRepository>();

			IServiceCaller<ObjectModel> draftServiceCaller = null;
			var patientChartItemContainer = _patientContainer ?? ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

			switch (_registrationState)
			{
				case RegistrationState.New:
					{
						// A new draft is linked to an object derived from the registration type
						// and the patient.
						var linkedFieldReference = DcrUtilities.GetLinkedObjectReferenceForRegistrationType(_registrationType, patientChartItemContainer);
						draftServiceCaller = repository.GetDraftForNewRegistrationServiceCaller(_registrationType?.ObjectId, linkedFieldReference, dataTemplate: null, DynamicViewUri);
						break;
					}

				case RegistrationState.Existing:
					{
						draftServiceCaller = repository.GetDraftForExistingRegistrationServiceCaller(_existingRegistration.ObjectId, dataTemplate: null, DynamicViewUri);
						break;
					}

				default:
					throw new ArgumentOutOfRangeException(nameof(_registrationState), _registrationState, string.Empty);
			}

			var info = await draftServiceCaller.ExecuteAsync();

			// A missing draft leaves Mode at Loading and shows the no-results text instead.
			if (info?.Result == null)
			{
				NoResultsText = ResourceService.GetResource("DCR", "NoResultText");
				HasNoResults = true;
				return;
			}

			await SetupDcrRegistration(info.Result);
		}

		/// <inheritdoc />
		protected override Task CommitAsync(CommitViewModelEventArgs e) => Task.FromResult(EditableObjectModel);

		/// <inheritdoc />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		#endregion

		#region Confirmation

		/// <inheritdoc />
		protected override Task<ConfirmationResult> ConfirmDiscardAsync() => Task.FromResult(_suppressPrompt
			? ConfirmationResult.CreateConfirmed()
			: ConfirmationResult.CreatePromptMessage());

		#endregion

		#region ISupportsDataProvider

		/// <summary>
		/// ControlModels is reported as data that has already been retrieved, not as a service
		/// call; it is the collection as it stands when this is called.
		/// </summary>
		public Task<DataProvider> RetrieveDataProviderAsync() => Task.FromResult(DataProvider.CreateWithRetrievedStatus(ControlModels));

		#endregion

		#region Private Methods

		/// <summary>
		/// Setup the DCR registration from the retrieved draft
		/// </summary>
		/// <param name="draftRegistration">Registration draft</param>
		private async Task SetupDcrRegistration(ObjectModel draftRegistration)
		{
			_draftRegistrationId = draftRegistration?.ObjectId;

			var fields = draftRegistration.GetAvailableFields().ToList();
			// The expected layout has the first field named "ViewTitle" carrying the title and the
			// rest as editable fields; a draft without it is shown as having no results.
			var containsTitleField = fields.FirstOrDefault()?.FieldName == "ViewTitle";

			if (fields == null || !fields.Any() || !containsTitleField)
			{
				NoResultsText = ResourceService.GetResource("DCR", "NoResultText");
				HasNoResults = true;
				return;
			}

			// A non-empty string title becomes both titles; otherwise Title takes the default from
			// the constructor.
			if (fields.First().Value is string title && !string.IsNullOrEmpty(title))
			{
				MinimizationTitle = Title = title;
			}
			else
			{
				Title = MinimizationTitle;
			}

			// The title field is removed so that no control model is built for it.
			fields.RemoveAt(0);

			if (!fields.Any())
			{
				NoResultsText = ResourceService.GetResource("DCR", "NoClientFieldsText");
				HasNoResults = true;
				return;
			}

			Mode = ViewModelMode.Edit;

			// Control models are created concurrently, and Task.WhenAll keeps them in field order.
			ControlModels = await Task.WhenAll(fields.Select(field => CreateControlModelForFieldAsync(field, draftRegistration)));
		}

		/// <summary>
		/// Each matched control's ErrorMessage is cleared first, so messages from an earlier commit
		/// disappear. It returns true if any field had a non-null first result; for example,
		/// results "A" and "B" give "A" + NewLine + "B".
		/// </summary>
		private bool ConfigureFieldValidationMessages(IEnumerable<IObjectModelField> fields)
		{
			var foundErrors = false;

			foreach (var field in fields)
			{
				if (field == null)
				{
					continue;
				}

				var results = field.ValidationResults;
				var controlModel = GetControlModelForFieldName(field.FieldName);

				if (controlModel == null)
				{
					continue;
				}

				controlModel.ErrorMessage = string.Empty;

				if (!results.Any() || results.First() == null)
				{
					continue;
				}

				foundErrors = true;
				controlModel.ErrorMessage = string.Join(Environment.NewLine, results.Select(validationResult => validationResult.Text));
			}

			return foundErrors;
		}

		private void ExecuteUnfocusedCommand(object obj)
		{
			if (obj is IBaseControlModel baseControlModel)
			{
				baseControlModel.UpdateDraftWithValue();
			}
		}

		private async Task UpdateControlModelWithObjectModelFieldAsync(IObjectModelField objectModelField, string updatedFieldFieldName)
		{
			var controlModel = GetControlModelForFieldName(objectModelField?.FieldName);

			if (controlModel == null)
			{
				return;
			}

			// Update control model
			if (controlModel.HasChanges(objectModelField))
			{
				await controlModel.InitializeControlModelWithObjectModelFieldAsync(objectModelField);
			}

			// Only controls that DcrUtilities says depend on the changed field reload their
			// content.
			if (!DcrUtilities.HasDependencyOnUpdatedField(updatedFieldFieldName, controlModel.FieldName))
			{
				return;
			}

			// Update the content with new data
			await controlModel.RefreshAsync();
		}

		private IBaseControlModel GetControlModelForFieldName(string fieldName)
		{
			if (string.IsNullOrEmpty(fieldName) || ControlModels == null || !ControlModels.Any())
			{
				return null;
			}

			// Matching is by exact field name; when names repeat, the first control wins.
			return ControlModels.FirstOrDefault(cm => Equals(cm.FieldName, fieldName));
		}

		private async Task<IBaseControlModel> CreateControlModelForFieldAsync(IObjectModelField field, ObjectModel draftRegistration)
		{
			var viewFieldRef = await ObjectModelUtils.GetViewFieldRefAsync(draftRegistration, field.FieldName);

			var controlModel = ControlModelFactory.CreateControlModelForField(field, _draftRegistrationId, viewFieldRef?.ColumnHeader?.Value);
			await controlModel.InitializeControlModelWithObjectModelFieldAsync(field);

			// Unsupported controls get no subscriptions, so their edits are never queued or
			// posted.
			if (controlModel.IsSupported)
			{
				controlModel.AddChangeToQueueEvent += AddChangeToQueueEvent;
				controlModel.ValueChangedEvent += ValueChangedEvent;
			}

			return controlModel;
		}

		private void AddChangeToQueueEvent(object sender, EventArgs e)
		{
			// The sender must be the FieldValueChange itself, not the control model; any other
			// sender throws InvalidCastException here.
			var fieldValueChange = (FieldValueChange)sender;

			// An entry with the same field name and value is skipped. The same field with a
			// different value is queued again, so both values are posted in order.
			if (FieldValueChanges.Any(vc => Equals(vc.FieldName, fieldValueChange.FieldName) && Equals(vc.Value.Value, fieldValueChange.Value.Value)))
			{
				return;
			}

			FieldValueChanges.Enqueue(fieldValueChange);
		}

		private async void ValueChangedEvent(object sender, EventArgs e) => await DcrRegistration_ValueChanged((IBaseControlModel)sender);

		private async Task DcrRegistration_ValueChanged(IBaseControlModel sender)
		{
			await _semaphore.WaitAsync();
			try
			{
				// Each event posts at most one change, the oldest in the queue, which can belong
				// to another field; sender is only the fallback control.
				if (FieldValueChanges.Any())
				{
					var valueChange = FieldValueChanges.Dequeue();
					await SendValueAndUpdateControlModels(valueChange, GetControlModelForFieldName(valueChange.FieldName) ?? sender);
				}
			}
			finally
			{
				_semaphore.Release();
			}
		}

		private async Task<bool> SendValueAndUpdateControlModels(
			IFieldValueChange currentValueChange,
			IBaseControlModel currentControlModel)
		{
			// Each post carries exactly one changed field value.
			var postValues = new PostValues("DOSSIER_EPDDIAGD", PostValuesMode.None) { Fields = { currentValueChange.Value } };

			var result = await RepositoryService.GetRepository<IDcrRepository>()
				.GetUpdateDraftWithPostValuesServiceCaller(_draftRegistrationId, postValues, dataTemplate: null, DynamicViewUri)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this);

			// A null result, a NotSet status or a call that did not execute counts as failure: the
			// control reverts to its original value, an alert names it, and false is returned.
			if (result?.Result == null || result.Result.Status == PostObjectStatus.NotSet || result.DidExecute == false)
			{
				await currentControlModel.RestoreOriginalValueAsync();
				await NavigationService.DisplayAlertAsync(ResourceService.GetResource("DCR", "ErrorTitle"),
					string.Format(ResourceService.GetResource("DCR", "FieldChangeErrorDescription"), currentControlModel.Title), null,
					ResourceService.GetResource("DCR", "ContinueMessage"));
				return false;
			}

			var allFields = new ObjectModel(result.Result.Object).GetAvailableFields().ToList();

			if (!allFields.Any())
			{
				return true;
			}

			// The title field is dropped from the response, as at load, so only editable fields
			// are matched to controls.
			if (allFields.First().FieldName == "ViewTitle")
			{
				allFields.RemoveAt(0);
			}

			// The posted value becomes the new original, so a later failed post reverts to it
			// rather than to the loaded value.
			currentControlModel.UpdateOriginalValue();
			// Every other control is updated concurrently; the changed field is excluded so the
			// user's own input is not overwritten.
			await Task.WhenAll(allFields.Where(field => !Equals(field.FieldName, currentControlModel.FieldName)).Select(field => UpdateControlModelWithObjectModelFieldAsync(field, currentControlModel.FieldName)));
			return true;
		}

		/// <summary>
		/// Commit all pending <see cref="IFieldValueChange" />s. Can return false if any sent <see cref="IFieldValueChange" />s cause a failure.
		/// </summary>
		private async Task<bool> CommitAllPendingChanges()
		{
			var success = true;

			// When there are pending valuechanges wait untill done
			await _semaphore.WaitAsync();
			try
			{
				if (FieldValueChanges.Any())
				{
					while (FieldValueChanges.Any())
					{
						var valueChange = FieldValueChanges.Dequeue();

						var controlModel = GetControlModelForFieldName(valueChange.FieldName);

						// Every post is sent. An earlier failure is kept even if a later post
						// succeeds.
						success &= await SendValueAndUpdateControlModels(valueChange, controlModel);
					}
				}
			}
			finally
			{
				_semaphore.Release();
			}

			return success;
		}

		/// <summary>
		/// Ensures all fields with unfocus event added to the queue
		/// </summary>
		private void EnsureUnfocusFieldsAreAddedToQueue()
		{
			foreach (var cm in ControlModels)
			{
				cm.AddChangeToQueueIfNeeded();
			}
		}

		/// <summary>
		/// Shows a error alert and closes the page without prompting
		/// </summary>
		/// <param name="message">The message to show on the alert</param>
		private async Task ShowErrorAlertAsync(string message)
		{
			await NavigationService.DisplayAlertAsync(ResourceService.GetResource("DCR", "ErrorTitle"),
				message, null,
				ResourceService.GetResource("DCR", "ErrorCancel"));
			await DiscardAndCloseWithoutPromptAsync();
		}

		/// <summary>
		/// Discard the open registration and close the page without prompting
		/// </summary>
		private Task DiscardAndCloseWithoutPromptAsync()
		{
			// The flag must be set before discarding so that ConfirmDiscardAsync confirms without
			// asking the user.
			_suppressPrompt = true;
			return DiscardAndCloseAsync();
		}

		#endregion
	}
}
