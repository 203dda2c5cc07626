/*
 * Runs the editing of one answer set inside a collection view. The constructor attaches a data
 * manager and an answer-changed callback to the answer set and strips its final step.
 * InitializeDataAsync then builds the handler and executor manager and wires the handler's
 * visibility processor into refresh. Every answer committed by a control comes back through that
 * callback and is passed to the handler one at a time. On commit, visible controls are validated
 * locally, then remotely; the answer set is posted only when the view model was built with
 * shouldPost.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Factories;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Handlers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Processors;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Messages;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.Mobile.Modules.DDR.Utilities.Extensions;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels {
	public class AnswerSetViewModel : CollectionViewModel<object>, ISupportsControlViewModelValidation {
		private AnswerSetModel _answerSet;
		private string _answerSetTitle;
		private bool _didPost;
		/// <summary>
		/// Set only by the constructor; it decides whether CommitAsync posts to the service or only
		/// marks the answer set as committed.
		/// </summary>
		private bool _shouldPost;
		public AnswerSetModel AnswerSet {
			get => _answerSet;
			set {
				_answerSet = value;
				RaisePropertyChanged(nameof(AnswerSet));
			}
		}

		public string AnswerSetTitle {
			get => _answerSetTitle;
			set {
				_answerSetTitle = value;
				RaisePropertyChanged(nameof(AnswerSetTitle));
			}
		}

		public bool IsCompleted => AnswerSet.IsCompleted;

		public bool IsAtRoot => true;

		public bool CanDiscardCurrentViewModel { get; set; }

		private IQuestionnaireConfigurationRepository QuestionnaireConfigurationRepository => RepositoryService.GetRepository<IQuestionnaireConfigurationRepository>();

		/// <summary>
		/// Null until InitializeDataAsync creates AnswerSetHandler, so members that read it without
		/// a null check depend on initialization having run.
		/// </summary>
		public QuestionnaireVisibilityProcessor QuestionnaireVisibilityProcessor => AnswerSetHandler?.QuestionnaireVisibilityProcessor;

		/// <summary>
		/// False while the processor is still null, because an is-check on null fails.
		/// </summary>
		public bool HasTabs => QuestionnaireVisibilityProcessor is QuestionnaireWithTabsVisibilityProcessor;

		public ViewModel MainViewModel { get; set; }

		private IAnswerSetHandler AnswerSetHandler { get; set; }

		/// <summary>
		/// A count of one lets only one answer change be processed at a time; later callbacks wait
		/// in HandleAnswerChangedAsync until the running one releases.
		/// </summary>
		private SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

		public AnswerSetViewModel(AnswerSetModel answerSet, bool shouldPost = false) {
			_answerSet = answerSet;
			AnswerSetTitle = ResourceService.GetResource("DDR", "DefaultAnswerSetTitle");
			_shouldPost = shouldPost;

			AnswerSet.DataManager = new DataManager();
			// Controls invoke this callback after a valid commit; the as-cast turns any argument
			// that is not an IInternalControlViewModel into null.
			AnswerSet.Callback = async controlViewModel => await HandleAnswerChangedAsync(controlViewModel as IInternalControlViewModel);
			DDRUtilities.RemoveFinalStep(AnswerSet);

			// Without a posting parent, the view starts in View mode and hides the floating button
			// until InitializeDataAsync shows it again.
			if(!AnswerSet.IsPostedByParent) {
				Mode = ViewModelMode.View;
				HideFloatingActionButton = true;
			}
		}

		protected override async Task InitializeDataAsync() {
			await base.InitializeDataAsync();

			// An invalid answer set stops here, which leaves AnswerSetHandler and the visibility
			// processor null.
			if(!AnswerSet.IsValid()) { return; }

			// Criteria are loaded before the handler is created; controls read their flags, for
			// example in GetConfigurationObject.
			await QuestionnaireCriteriaHolder.Instance.InitializeAsync();

			AnswerSetHandler = AnswerSetHandlerFactory.Create(AnswerSet);
			AnswerSet.ExecutorManager = ExecutorManagerFactory.Create(AnswerSet);
			await AnswerSetHandler.InitializeAsync();

			SetAnswerSetTitle();

			// Both properties derive from the handler, so bindings are notified only once it
			// exists.
			RaisePropertyChanged(nameof(QuestionnaireVisibilityProcessor));
			RaisePropertyChanged(nameof(HasTabs));
			// Subscribing only for tabbed processors matches the same HasTabs check in Dispose.
			if(HasTabs) {
				QuestionnaireVisibilityProcessor.PropertyChanged += QuestionnaireVisibilityProcessor_PropertyChanged;
			}

			if(!AnswerSet.IsPostedByParent) {
				HideFloatingActionButton = false;
			}
		}

		private async void QuestionnaireVisibilityProcessor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if(e.PropertyName.Equals("VisibleControlViewModels")) {
				await ((ISupportsRefresh)this).RefreshAsync();
			}
		}

		/// <summary>
		/// When the questionnaire or its name is missing, the default title resource set in the
		/// constructor stays.
		/// </summary>
		private void SetAnswerSetTitle() {
			if(AnswerSet != null && AnswerSet.Questionnaire != null && !string.IsNullOrEmpty(AnswerSet.Questionnaire.Name)) {
				AnswerSetTitle = AnswerSet.Questionnaire.Name;
			}
		}

		private async Task HandleAnswerChangedAsync(IInternalControlViewModel controlViewModel) {
			await _semaphoreSlim.WaitAsync();
			try {
				// The activity indicator is shown on MainViewModel when it is set, otherwise on
				// this view model.
				await AnswerSetHandler.SetAnswerAndDetermineVisibleControlViewModelsAsync(controlViewModel).WithActivityIndicatorAsync(MainViewModel ?? this);
			}
			finally {
				_semaphoreSlim.Release();
			}
		}

		/// <summary>
		/// Remote validation runs only when every visible control passes, so a local failure makes
		/// no service call.
		/// </summary>
		protected override async Task<ValidationResult> ValidateAsync() {
			ValidationResult validationResult = ValidateControlViewModels();
			if(!validationResult.IsValid) {
				return validationResult;
			}

			return await ValidateRemoteAsync();
		}

		public ValidationResult ValidateControlViewModels() {
			// Stops at the first invalid control; since each control's Validate also sets its
			// ErrorMessage, controls after that one keep their previous messages.
			foreach(IRegionFieldContainer visibleControlViewModel in QuestionnaireVisibilityProcessor.VisibleControlViewModels) {
				ValidationResult validationResult = ((IInternalControlViewModel)visibleControlViewModel).Validate();

				if(!validationResult.IsValid) {
					return validationResult;
				}
			}

			return ValidationResult.CreateValid();
		}

		/// <summary>
		/// Unlike ValidateControlViewModels, this only checks whether fields are filled and changes
		/// no error messages.
		/// </summary>
		public bool HasFilledRequiredFields() {
			foreach(IRegionFieldContainer visibleControlViewModel in QuestionnaireVisibilityProcessor.VisibleControlViewModels) {
				var isFilled = ((IInternalControlViewModel)visibleControlViewModel).IsFilledRequiredField();
				if (!isFilled) {
					return isFilled;
				}
			}

			return true;
		}

		private async Task<ValidationResult> ValidateRemoteAsync() {
			ServiceCallResult<PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult> result = await QuestionnaireRepository.Instance.GetValidateQuestionnaireResultServiceCaller(AnswerSet).ExecuteAsync();

			// A null result or one that did not execute gives a generic failure; an executed call
			// is valid unless the server returned a non-empty error message.
			if(result != null && result.DidExecute) {
				PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult questionnaireResultPostResult = result.Result;

				if(questionnaireResultPostResult != null && !string.IsNullOrEmpty(questionnaireResultPostResult.ErrorMessage)) {
					return ValidationResult.CreateError(questionnaireResultPostResult.ErrorMessage);
				}

				return ValidationResult.CreateValid();
			}

			return ValidationResult.CreateError(ResourceService.GetResource("DDR", "ValidatingAnswerSetFailedText"));
		}

		protected override async Task CommitAsync(CommitViewModelEventArgs e) {
			await base.CommitAsync(e);

			// Without posting, the answer set is marked committed and no message is sent.
			if(!_shouldPost) {
				AnswerSet.IsComitted = true;
				return;
			}

			bool didPost = await PostAnswerSetAsync().WithActivityIndicatorAsync(this);

			_didPost = didPost;
			// A failed post cancels the commit, while the posted message is sent whether or not
			// posting succeeded.
			e.Cancel = !_didPost;
			AnswerSet.IsComitted = _didPost;
			MessagingService.Send(new AnswerSetPostedMessage(AnswerSet.ListId), this);
		}

		private async Task<bool> PostAnswerSetAsync() {
			ServiceCallResult<PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult> result = await QuestionnaireRepository.Instance.GetPostQuestionnaireResultServiceCaller(AnswerSet).ExecuteAsync();

			// Success needs an executed call with a non-null result and ResultId; that ResultId
			// then becomes the answer set's ObjectId.
			if(!result.DidExecute || result.Result == null || result.Result.ResultId == null) {
				await NavigationService.ShowToastAsync(GetErrorMessage(result), true, 4000, ToastType.Error);

				return false;
			}

			((IAnswerSetModel)AnswerSet).ObjectId = result.Result.ResultId;

			return true;
		}

		private string GetErrorMessage(ServiceCallResult<PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult> serviceCallResult) {
			// Uses the generic failure text only when there is no result object; otherwise the
			// server's ErrorMessage is returned as is, even if it is empty.
			if(serviceCallResult == null || serviceCallResult.Result == null) {
				return ResourceService.GetResource("DDR", "AnswerSetSaved_Failed");
			}

			return serviceCallResult.Result.ErrorMessage;
		}

		protected override async Task<ConfirmationResult> ConfirmDiscardAsync() {
			// An invalid answer set is discarded without asking the user.
			if(!AnswerSet.IsValid()) {
				return ConfirmationResult.CreateConfirmed();
			}

			string message = ResourceService.GetResource("DDR", "CancelQuestionnaire_Message");

			return ConfirmationResult.CreateMessage(message);
		}

		protected override object DetermineCommitResult() {
			return AnswerSet;
		}

		protected override object DetermineDiscardResult() {
			return null;
		}

		/// <summary>
		/// The single provider is the visibility processor, which is null before initialization.
		/// </summary>
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders() {
			yield return QuestionnaireVisibilityProcessor;
		}

		protected override void Dispose() {
			base.Dispose();

			// The answer set is disposed here along with the view model, then the tab subscription
			// is removed.
			AnswerSet?.Dispose();

			if(HasTabs) {
				QuestionnaireVisibilityProcessor.PropertyChanged -= QuestionnaireVisibilityProcessor_PropertyChanged;
			}
		}
	}
}
