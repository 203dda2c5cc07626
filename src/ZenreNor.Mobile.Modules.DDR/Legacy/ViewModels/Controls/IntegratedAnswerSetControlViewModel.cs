/*
 * Links a question to a separate integrated answer set. It checks once, during initialization,
 * whether one may be started. The command opens an existing set by its saved id, or else edits an
 * in-memory set that is created on first use. After a successful edit the set is kept and
 * committed into this answer, and its display description is fetched from the repository. How the
 * result is stored depends on ForceDirectSaving and ShowAsList in the lazily cached configuration.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Extensions;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
    using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
    using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
    using ZenreNor.Mobile.Modules.DDR.Utilities;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
    using MacAllan;

    public class IntegratedAnswerSetControlViewModel : BaseControlViewModel<IntegratedAnswerSetValue>
    {
        public string _integratedAnswerSetDescription;
        private IIntegratedAnswerSetConfiguration _configuration;

        public Command ExecuteIntegratedAnswerSetCommand { get; }

        public string IntegratedAnswerSetDescription
        {
            get => _integratedAnswerSetDescription;
            set
            {
                _integratedAnswerSetDescription = value;
                RaisePropertyChanged(nameof(IntegratedAnswerSetDescription));
            }
        }

        public bool CanStartIntegratedAnswerSet { get; private set; }

        /// <summary>
        /// The configuration is fetched on first access and cached for the lifetime of the view
        /// model.
        /// </summary>
        private IIntegratedAnswerSetConfiguration Configuration =>
            _configuration ?? (_configuration = GetConfigurationObject<IIntegratedAnswerSetConfiguration>());

        /// <inheritdoc />
        public override bool IsSupported =>
            QuestionnaireCriteriaHolder.Instance.SupportsIntegratedAnswerSet &&
            (QuestionnaireCriteriaHolder.Instance.SupportsNullableNumericConfigurations ||
             !Configuration.ShowAsList);

        public AnswerSetModel IntegratedAnswerSet { get; set; }

        public IntegratedAnswerSetControlViewModel()
        {
            ExecuteIntegratedAnswerSetCommand = new AsyncCommand(async obj =>
            {
                await ExecuteIntegratedAnswerSetAsync();
            });
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            
            // This is evaluated once here. Both the command guard and GetIsEditable read the
            // cached flag afterward.
            CanStartIntegratedAnswerSet = await GetCanStartIntegratedAnswerSetAsync();
        }

        private async Task<bool> GetCanStartIntegratedAnswerSetAsync()
        {
            var result = await QuestionnaireRepository.Instance.GetCanStartIntegratedAnswerSetServiceCaller(TreelayItem.ObjectId).ExecuteAsync();

            // A service call that did not execute counts as "cannot start".
            return result.DidExecute && result.Result;
        }

        private async Task ExecuteIntegratedAnswerSetAsync()
        {
            if (!CanStartIntegratedAnswerSet)
            {
                return;
            }

            await StartIntegratedAnswerSetAsync().WithActivityIndicatorAsync(this);
        }

        private async Task StartIntegratedAnswerSetAsync()
        {
            // The as-cast turns a non-AnswerSetModel result into null, as well as a cancelled or
            // failed edit. In both cases the answer and description stay unchanged. The commit
            // runs before the description lookup because the lookup reads the updated Answer.
            var integratedAnswerSet = await EditAnswerSetAsync() as AnswerSetModel;
            if (integratedAnswerSet != null)
            {
                IntegratedAnswerSet = integratedAnswerSet;

                CommitAnswerInAnswerSet();
                await DetermineAnswerSetDescriptionAsync();
            }
        }

        private async Task DetermineAnswerSetDescriptionAsync()
        {
            // A description is fetched only when there is an embedded result model or a saved id.
            // A failed call leaves the description empty rather than stale.
            if (Answer.IntegratedQuestionnaireResultModel != null ||
                Answer.IntegratedAnswerSetId != null)
            {
                var result =
                    await QuestionnaireRepository.Instance
                        .GetDisplayValueForServiceCaller(Answer).ExecuteAsync();
                IntegratedAnswerSetDescription = result.DidExecute ? (string)result.Result : string.Empty;
            }
            else
            {
                IntegratedAnswerSetDescription = string.Empty;
            }
        }

        private async Task<IAnswerSetModel> EditAnswerSetAsync()
        {
            // ForceDirectSaving is passed to the edit action as its post flag, and CommitAnswer
            // later relies on it to store only the id.
            var shouldPost = Configuration.ForceDirectSaving;
            // Without a saved id, the in-memory set is reused, or created on first edit. If
            // creation yields null, a toast is shown and null is returned.
            if (Answer.IntegratedAnswerSetId == null)
            {
                if (IntegratedAnswerSet == null)
                {
                    IntegratedAnswerSet = await CreateIntegratedAnswerSetAsync();
                }
                if (IntegratedAnswerSet == null)
                {
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("DDR", "StartIntegratedAnswerSetError"));
                    return null;
                }
                return
                    await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/EditAnswerSetByAnswerSet",
                        IntegratedAnswerSet, shouldPost);
            }

            return
                await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/EditAnswerSetAsync",
                    Answer.IntegratedAnswerSetId, shouldPost);
        }

        private async Task<AnswerSetModel> CreateIntegratedAnswerSetAsync()
        {
            // The void result model is derived from the main answer set and is created together
            // with this control's item path.
            var voidQuestionnaireResultModel = DDRUtilities.CreateVoidQuestionnaireResultModel(AnswerSet);
            return (AnswerSetModel)await QuestionnaireRepository.Instance.CreateAnswerSetForIntegratedAnswerSetAsync(voidQuestionnaireResultModel, ItemPath);
        }

        protected override List<ItemAction> GetItemActionsSource()
        {
            // No item actions are offered for this control.
            return new List<ItemAction>();
        }

        /// <summary>
        /// Either an in-memory set from this session or a previously saved id counts as filled.
        /// </summary>
        public override bool IsFilledRequiredField() =>
            IntegratedAnswerSet != null || Answer.IntegratedAnswerSetId != null;

        protected override bool GetIsEditable()
        {
            return base.GetIsEditable() && CanStartIntegratedAnswerSet;
        }

        protected override void SetGivenAnswer()
        {
            // The stored description is shown as is, with no service call. It is refreshed only
            // after an edit.
            IntegratedAnswerSetDescription = Answer.IntegratedAnswerSetDescription;
        }

        protected override void CommitAnswer()
        {
            // Nothing is committed until an answer set with a result model exists.
            if (IntegratedAnswerSet?.QuestionnaireResultModel == null)
            {
                return;
            }

            // With direct saving the set has been posted already, so only its ObjectId is stored.
            // Otherwise the whole result model is embedded, and a list display also copies each
            // answer into the main set.
            if (Configuration.ForceDirectSaving)
            {
                Answer.IntegratedAnswerSetId = IntegratedAnswerSet.QuestionnaireResultModel.ObjectId;
            }
            else
            {
                Answer.IntegratedQuestionnaireResultModel = IntegratedAnswerSet.QuestionnaireResultModel;
                if (Configuration.ShowAsList)
                {
                    CommitAnswersInMainAnswerSetRecursively(IntegratedAnswerSet.Answers);
                }
            }
        }

        private void CommitAnswersInMainAnswerSetRecursively(List<AnswerSetItemModel> answers)
        {
            foreach (var answer in answers)
            {
                // Each sub-answer's relative path is joined to this control's path to find the
                // matching answer in the main set. A missing match skips that answer and all of
                // its sub-answers.
                var itemPath = new ItemPath(ItemPath, answer.ItemPath);
                var correspondingAnswer = (AnswerSetItemModel)AnswerSet.FindAnswer(itemPath);
                if (correspondingAnswer != null)
                {
                    correspondingAnswer.CurrentAnswerWrapper = answer.CurrentAnswerWrapper;
                    // Recursion walks the edited sub-answers of the current answer.
                    CommitAnswersInMainAnswerSetRecursively(answer.SubAnswers);
                }
            }
        }
    }
}
