/*
 * Serves as the base for a control view model that edits the answer to one questionnaire item.
 * InitializeDataAsync requires TreelayItem and AnswerSet, finds or creates the answer item at
 * ItemPath, seeds it with an initial or empty answer and subscribes to its changes. OnInitialized
 * then loads the answer into the derived control and builds its item actions. On commit the
 * control validates, resets its wrapper to an empty answer and lets the derived CommitAnswer run.
 * An invalid result is stored directly on the answer item; a valid one goes through
 * AnswerSet.Callback. Derived types supply CommitAnswer and IsFilledRequiredField and may override
 * the empty hooks.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls {
	[DebuggerDisplay("{DebugText}")]
	public abstract partial class BaseControlViewModel<TTypedValue> : ViewModel, IInternalControlViewModel, IBaseControlViewModel where TTypedValue : TypedValueBase {
		/// <summary>
		/// Protected so derived controls can read and replace the wrapper they commit.
		/// </summary>
		protected IAnswerWrapper _answerWrapper;
		private string _errorMessage;
		private bool _isInitialized;

		public string DebugText {
			get {
				if (!TreelayItem.IsList) {
					return (string)TreelayItem?.Question["Stelling"].DisplayValue;
				}

				return (string)TreelayItem?.Questionnaire["Naam"].DisplayValue;
			}
		}

		public ITreelayItem TreelayItem { get; set; }

		protected IAnswerWrapper AnswerWrapper {
			// Lazily falls back to the answer item's current wrapper, which requires AnswerSetItem
			// to be set during InitializeDataAsync.
			get => _answerWrapper ?? (_answerWrapper = AnswerSetItem.CurrentAnswerWrapper);
			set => _answerWrapper = value;
		}

		protected AnswerSetItemModel AnswerSetItem { get; private set; }

		public AnswerSetStepItemModel AnswerSetStepItem { get; set; }

		public ItemPath ItemPath => AnswerSetStepItem.ItemPath;

		public ExchangeableStepItemExtraData ExtraData => AnswerSetStepItem.ExtraData;

		/// <summary>
		/// A wizard value of "T" makes the item required and "F" makes it optional; with any other
		/// value, IsEmptyAllowed being false makes it required.
		/// </summary>
		public bool IsRequired => WizardProperties?.IsRequired == "T" || (TreelayItem.Question.IsEmptyAllowed == false && WizardProperties?.IsRequired != "F");

		public bool HasItemActionsSource => ItemActionsSource.Any() && IsEditable;

		public HiXObjectReference QuestionnaireItemId => TreelayItem?.ObjectId;

		public IWizardProperties WizardProperties { get; set; }

		public ICalculationConfiguration CalculationConfiguration { get; set; }

		public AnswerSetModel AnswerSet { get; set; }

		public string ErrorMessage {
			get => _errorMessage;
			set {
				_errorMessage = value;
				RaisePropertyChanged(nameof(ErrorMessage));
			}
		}

		public string SubTitle { get; set; }

		/// <summary>
		/// When a calculation configuration exists, its IsEditable decides; otherwise the item is
		/// editable unless the wizard marks it read-only or the derived GetIsEditable returns
		/// false.
		/// </summary>
		public bool IsEditable => CalculationConfiguration?.IsEditable ?? (!DDRUtilities.IsReadOnlyByWizard(WizardProperties) && GetIsEditable());

		protected virtual bool GetIsEditable() {
			return true;
		}

		public ICommand UnfocusedCommand { get; }

		public virtual int SequenceNumber => AnswerSetStepItem.SequenceNumber;

		public virtual bool IsSupported => true;

		public List<ItemAction> ItemActionsSource { get; set; } = new List<ItemAction>();

		public BaseControlViewModel() {
			// Losing focus commits the current answer.
			UnfocusedCommand = new Command(obj => CommitAnswerInAnswerSet());
		}

		private void ClearAnswerAndCommit() {
			ClearAnswer();
			CommitAnswerInAnswerSet();
		}

		protected virtual void ClearAnswer() {

		}

		/// <summary>
		/// The default action clears and commits the answer, and it can run only while the control
		/// is editable.
		/// </summary>
		protected virtual List<ItemAction> GetItemActionsSource() {
			return new List<ItemAction> {
				new ItemAction(ResourceService.GetResource("DDR", "ClearAnswer_Text"), o => ClearAnswerAndCommit(), o => IsEditable)
			};
		}

		protected override async Task InitializeDataAsync() {
			if (TreelayItem == null) {
				throw new Exception("TreelayItem has no value");
			}

			if (AnswerSet == null) {
				throw new Exception("AnswerSet has no value");
			}

			await base.InitializeDataAsync();

			SetAnswerSetItemAndSubscribe();
			Initialize();
		}

		/// <summary>
		/// _isInitialized is set last, so commits made while loading the given answer never reach
		/// the answer set callback.
		/// </summary>
		protected override void OnInitialized() {
			base.OnInitialized();

			SetGivenAnswer();
			ItemActionsSource = GetItemActionsSource();
			RaiseAllPropertyChanged();

			_isInitialized = true;
		}

		private void RaiseAllPropertyChanged() {
			RaisePropertyChanged(nameof(IsEditable));
			RaisePropertyChanged(nameof(SubTitle));
			RaisePropertyChanged(nameof(ItemActionsSource));
		}

		protected virtual void SetGivenAnswer() { }

		protected virtual void Initialize() { }

		/// <summary>
		/// Clears ErrorMessage before validating so a passing check removes an earlier message.
		/// </summary>
		ValidationResult IInternalControlViewModel.Validate() {
			ValidationResult validationResult = Validate();
			ErrorMessage = string.Empty;

			if(!validationResult.IsValid) {
				ErrorMessage = validationResult.ErrorMessage;
			}

			return validationResult;
		}

		protected virtual ValidationResult Validate() {
			if (Answer == null) {
				// A missing answer is replaced by an empty wrapper before the required check.
				AnswerWrapper = CreateEmptyAnswerWrapper();
			}

			if(IsRequired && !IsFilledRequiredField()) {
				return ValidationResult.CreateError(ResourceService.GetResource("DDR", "RequiredQuestionNotFilled"));
			}

			return ValidationResult.CreateValid();
		}

		public void CommitAnswerInAnswerSet() {
			ErrorMessage = string.Empty;
			ValidationResult validate = ((IInternalControlViewModel)this).Validate();
			// Validation runs against the old wrapper, and then a fresh empty wrapper is passed to
			// CommitAnswer.
			AnswerWrapper = CreateEmptyAnswerWrapper();

			CommitAnswer();

			if (!_isInitialized) { return; }

			// An invalid answer is stored on the item without the callback, so no visible-control
			// recalculation runs; a valid one goes to the callback.
			if(!validate.IsValid) {
				AnswerSetItem.CurrentAnswerWrapper = AnswerWrapper;
			}
			else {
				AnswerSet.Callback((IInternalControlViewModel)this);
			}
		}

		public abstract bool IsFilledRequiredField();

		private void SetAnswerSetItemAndSubscribe() {
			// An existing answer is kept; otherwise the initial answer is used if it has one, else
			// an empty answer, and that becomes the item's current wrapper.
			AnswerSetItem = AnswerSet.FindOrCreateAnswer(ItemPath);

			if (!AnswerSetItem.HasAnswer()) {
				if (HasInitialAnswer()) {
					AnswerWrapper = AnswerSetStepItem.InitialAnswerSetItem.CurrentAnswerWrapper;
				}
				else {
					AnswerWrapper = CreateEmptyAnswerWrapper();
				}

				AnswerSetItem.CurrentAnswerWrapper = AnswerWrapper;
			}

			// Later answer changes on the item are pushed back into this control through
			// SetGivenAnswer.
			AnswerSetItem.Subscribe(this, answer => {
				SetGivenAnswer(answer);
				return Task.CompletedTask;
			});
		}

		private bool HasInitialAnswer() {
			return AnswerSetStepItem.InitialAnswerSetItem != null && AnswerSetStepItem.InitialAnswerSetItem.HasAnswer();
		}

		public void SetGivenAnswer(IAnswerWrapper answer) {
			// Null answers are ignored; otherwise the control reloads the answer and updates its
			// error message.
			if(answer == null) {
				return;
			}

			AnswerWrapper = answer;
			SetGivenAnswer();
			((IInternalControlViewModel)this).Validate();
		}

		IAnswerWrapper CreateEmptyAnswerWrapper() {
			TTypedValue emptyAnswer = CreateEmptyAnswer();
			return AnswerWrapperRegistry.Instance.Get(emptyAnswer);
		}

		/// <summary>
		/// The default needs a public parameterless constructor on TTypedValue; derived types may
		/// override it.
		/// </summary>
		protected virtual TTypedValue CreateEmptyAnswer() {
			return (TTypedValue)Activator.CreateInstance(typeof(TTypedValue));
		}

		protected abstract void CommitAnswer();

		/// <summary>
		/// The criteria flag chooses between the item's own configuration and its question's; the
		/// cast fails if the object is not TConfigurationObject.
		/// </summary>
		protected TConfigurationObject GetConfigurationObject<TConfigurationObject>() {
			if(QuestionnaireCriteriaHolder.Instance.SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements) {
				return (TConfigurationObject)TreelayItem.ConfigurationObject;
			}
			else {
				return (TConfigurationObject)TreelayItem.Question.ConfigurationObject;
			}
		}

		/// <summary>
		/// Controls count as equal when their QuestionnaireItemId values match; a null id is never
		/// equal, and GetHashCode hashes the same id.
		/// </summary>
		public override bool Equals(object obj) {
			IInternalControlViewModel controlViewModel = obj as IInternalControlViewModel;
			if(controlViewModel == null) {
				return false;
			}

			return QuestionnaireItemId?.Equals(controlViewModel.QuestionnaireItemId) ?? false;
		}

		public override int GetHashCode() {
			return -396376716 + EqualityComparer<HiXObjectReference>.Default.GetHashCode(QuestionnaireItemId);
		}

		protected override void Dispose() {
			base.Dispose();

			// Stops answer change pushes from reaching a disposed control.
			AnswerSetItem?.Unsubscribe(this);
		}

		public Task<bool> SetAnswerAsync() {
			return AnswerSetItem.SetAnswerAsync(this, AnswerWrapper, false, false);
		}

	}
}
