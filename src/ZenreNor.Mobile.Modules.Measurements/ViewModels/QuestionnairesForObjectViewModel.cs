using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
	/// <summary>
	/// Base view model for retrieving and displaying questionnaires for an object.
	/// </summary>
	/// <remarks>
    /// Deriving classes should provide the object reference for which the questionnaires are shown through <see cref="ObjectReference"/>
    /// <para/>This viewmodel retrieves all the available questionnaires and all the saved answersets for the given object. These are used to determine
    /// the answerset state for the questionnaires based on <see cref="QuestionnaireInformation"/> and then shown to the user.
    /// <para/> If a default questionnaire is available AND its objectreference is not void AND it has the default questionnaire state, then the
    /// viewmodel will execute the select command for that questionnaire.
    /// </remarks>
	internal abstract class QuestionnairesForObjectViewModel : CollectionViewModel<QuestionnaireInformation>, ISupportsDataProvider
	{
		/// <summary>
		/// Reference to the object to create answersets for.
		/// </summary>
		protected abstract HiXObjectReference ObjectReference { get; }

		/// <summary>
		/// The default questionnaire that is retrieved through <see cref="GetDefaultQuestionnaireAsync"/>.
		/// </summary>
		private IQuestionnaire _defaultQuestionnaire;

		/// <summary>
		/// Retrieves the questionnaires that are available for this object.
		/// </summary>
		protected abstract Task<IEnumerable<IQuestionnaire>> GetQuestionnairesAsync();

		/// <summary>
		/// Retrieves the saved answersets for this object.
		/// </summary>
		protected abstract Task<IEnumerable<IAnswerSet>> GetAnswerSetsForObjectAsync();

		/// <summary>
		/// Retrieves the default questionnaire.
		/// </summary>
		protected abstract Task<IQuestionnaire> GetDefaultQuestionnaireAsync();

		/// <summary>
		/// Indicates the title that should be shown in the header of the view.
		/// </summary>
		public abstract string ViewTitle { get; }

        /// <inheritdoc />
        public QuestionnairesForObjectViewModel()
        {
            // The selection command runs the async select handler, so the auto-selected default
            // questionnaire and user taps share one code path.
            SelectionCommand = new AsyncCommand(ExecuteSelectQuestionnaireCommand);
            Mode = ViewModelMode.Selection;
        }

		/// <summary>
		/// Command to select a questionnaire.
		/// </summary>
		public ICommand SelectQuestionnaireCommand
		{
			get;
			private set;
		}

        /// <summary>
        /// Backing field for the <see cref="QuestionnairesInfo"/> property.
        /// </summary>
		private IEnumerable<QuestionnaireInformation> _questionnairesInfo;

        /// <summary>
        /// A list of questionnaireinformation, based on all the available questionnaires and their answerstate.
        /// </summary>
		public IEnumerable<QuestionnaireInformation> QuestionnairesInfo
        {
            get { return _questionnairesInfo; }
            set
            {
                if (!Equals(_questionnairesInfo, value))
                {
                    _questionnairesInfo = value;
                    RaisePropertyChanged(nameof(QuestionnairesInfo));
                }
            }
        }

		/// <summary>
		/// Retrieves the dataset and updates the view accordingly.
		/// </summary>
		protected async Task Invalidate()
		{
			await InitializeDataAsync();
		}

        /// <inheritdoc />
        protected override Task CommitAsync(CommitViewModelEventArgs e)
        {
            // Only answer sets created in this session (NewAnswerSet) are posted on commit; all
            // posts run in parallel and the commit finishes when every post has completed, failing
            // if any post fails.
            return Task.WhenAll(QuestionnairesInfo.Where(qi => qi.AnswerState == AnswerState.NewAnswerSet).Select(qi => qi.AnswerSet.PostAsync())).WithActivityIndicatorAsync(this);
        }

        /// <inheritdoc />
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Discarding always asks the user first, since new answer sets would otherwise be lost
            // without a post.
            return Task.FromResult(ConfirmationResult.CreatePromptMessage());
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            // True tells the caller the answer sets were committed; DetermineDiscardResult returns
            // false for the discard path.
            return true;
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            return false;
        }

	    /// <inheritdoc />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		/// <inheritdoc />
		public async Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Both lists are awaited before matching, because each questionnaire's answer set id
			// is looked up in the saved answer sets.
			var questionnaires = await GetQuestionnairesAsync();
			var answeredSets = (await GetAnswerSetsForObjectAsync());

			// Generate a list of QuestionnaireInformation instances based on the found questionnaires combined with the information found in the answersets.
			QuestionnairesInfo = (questionnaires ?? Enumerable.Empty<IQuestionnaire>()).Select(
				q => new QuestionnaireInformation
				{
					Questionnaire = q,
					AnswerSetId = answeredSets.FirstOrDefault(asro => asro.Questionnaire.ObjectId.Equals(q.ObjectId))?.ObjectId
				}
			).ToList();

			// get the default questionnaire.
			_defaultQuestionnaire = await GetDefaultQuestionnaireAsync();
			// A null or void default questionnaire means there is nothing to open automatically,
			// so the list is just shown.
			if (_defaultQuestionnaire != null && !_defaultQuestionnaire.ObjectId.IsVoid)
			{
				var defaultQuestionnaireInformation = QuestionnairesInfo.FirstOrDefault(qi => qi.Questionnaire.ObjectId == _defaultQuestionnaire.ObjectId);
				// Only a default questionnaire in the DefaultQuestionnaire state is opened, so one
				// that already has an answer set is not reopened on every retrieval.
				if (defaultQuestionnaireInformation?.AnswerState == AnswerState.DefaultQuestionnaire)
				{
					// This awaits the whole add flow before the data provider is returned, so the
					// list appears after the automatic questionnaire closes.
					await ExecuteSelectQuestionnaireCommand(defaultQuestionnaireInformation).WithActivityIndicatorAsync(this);
				}
			}

			return DataProvider.CreateWithRetrievedStatus(QuestionnairesInfo);
		}

        /// <summary>
        /// User wants to create, edit or view an answerset.
        /// </summary>
        /// <param name="arg">The <see cref="QuestionnaireInformation"/> instance to execute the command on.</param>
        private async Task ExecuteSelectQuestionnaireCommand(object arg)
        {
            // Any argument that is not a QuestionnaireInformation, including null, is ignored.
            var questionnaireInformation = arg as QuestionnaireInformation;
            if (questionnaireInformation != null)
            {
                IAnswerSetModel answerSetModel = null;
                switch (questionnaireInformation.AnswerState)
                {
                    case AnswerState.EditableAnswerset:
                        answerSetModel = await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/EditAnswerSetAsync", questionnaireInformation.AnswerSetId, false);
                        break;
                    case AnswerState.NewAnswerSet:
                        answerSetModel = await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/EditAnswerSetByAnswerSet", questionnaireInformation.AnswerSet, false);
                        break;
                    case AnswerState.DefaultQuestionnaire:
                        // A new answer set is added for the questionnaire and tied to this
                        // object's ObjectReference.
                        answerSetModel = await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/AddAnswerSet", questionnaireInformation.Questionnaire.ObjectId, ObjectReference, false);
                        break;
                }
                // A null result leaves the existing answer set in place, so cancelling the edit
                // changes nothing.
                if (answerSetModel != null)
                {
                    questionnaireInformation.AnswerSet = answerSetModel;
                }

                // When the default questionnaire is the only one listed, the view commits and
                // closes right after it is handled, so the user does not return to a one-item
                // list.
                if (_defaultQuestionnaire != null && _defaultQuestionnaire.ObjectId == questionnaireInformation.Questionnaire.ObjectId && !QuestionnairesInfo.Any(qi => !qi.Questionnaire.ObjectId.Equals(questionnaireInformation.Questionnaire.ObjectId)))
                {
                    await CommitAndCloseAsync();
                }
            }
        }
	}
}
