using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Managers;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets
{
    /// <summary>
    /// An answer set being filled in: wraps the questionnaire result of the server, holds the
    /// steps received so far and one answer model per item path, shared by every control and
    /// executor of that item.
    /// </summary>
    public class AnswerSetModel : CustomObjectModel<QuestionnaireResultModel>, IAnswerSetModel, IDisposable
    {
        private readonly Dictionary<ItemPath, AnswerSetItemModel> _answers = new Dictionary<ItemPath, AnswerSetItemModel>();

        /// <summary>
        /// Wraps the given questionnaire result; a null result gives an invalid answer set.
        /// </summary>
        public AnswerSetModel(QuestionnaireResultModel questionnaireResultModel) : base(questionnaireResultModel)
        {
        }

        /// <inheritdoc />
        public override HiXObjectReference ObjectId => DataSource?.ObjectId;

        HiXObjectReference IAnswerSetModel.ObjectId
        {
            get => DataSource?.ObjectId;
            set => DataSource.ObjectId = value;
        }

        /// <summary>
        /// Gets the questionnaire result that is posted to the server.
        /// </summary>
        public QuestionnaireResultModel QuestionnaireResultModel => DataSource;

        /// <summary>
        /// Gets the id of the questionnaire definition.
        /// </summary>
        public HiXObjectReference ListId => DataSource.ListId;

        /// <summary>
        /// Gets the id of the startable questionnaire.
        /// </summary>
        public HiXObjectReference StartableQuestionnaireId => DataSource.StartableQuestionnaireId;

        /// <summary>
        /// Gets the id of the object the answer set is linked to.
        /// </summary>
        public HiXObjectReference RelatedObjectId => DataSource.RelatedObjectId;

        /// <summary>
        /// Gets the date and time of the form.
        /// </summary>
        public DateTime FormDateTime => DataSource.FormDateTime;

        /// <summary>
        /// Gets or sets the questionnaire the answer set is filled for.
        /// </summary>
        public Questionnaire Questionnaire { get; set; }

        /// <summary>
        /// Gets the steps received so far, in order.
        /// </summary>
        public List<AnswerSetStepModel> Steps { get; } = new List<AnswerSetStepModel>();

        /// <summary>
        /// Gets or sets the data manager that retrieves and caches the data of the items.
        /// </summary>
        internal DataManager DataManager { get; set; }

        /// <summary>
        /// Gets or sets the manager that runs the wizard rules and calculations.
        /// </summary>
        public BaseExecutorManager ExecutorManager { get; set; }

        /// <summary>
        /// Gets or sets the callback a control calls after committing a valid answer.
        /// </summary>
        public Func<object, Task> Callback { get; set; }

        /// <summary>
        /// Gets or sets whether the answer set is posted by the answer set it is part of.
        /// </summary>
        public bool IsPostedByParent { get; set; }

        /// <summary>
        /// Gets or sets whether the answer set was committed.
        /// </summary>
        public bool IsComitted { get; set; }

        /// <summary>
        /// Gets whether an existing answer set is edited.
        /// </summary>
        public bool IsEditing => DataSource.IsExisting;

        /// <summary>
        /// Gets whether the final step was reached.
        /// </summary>
        public bool IsCompleted => Steps.LastOrDefault()?.DataSource is ExchangeableFinalStep;

        /// <summary>
        /// Gets the answers at the top level of the answer set.
        /// </summary>
        public List<AnswerSetItemModel> Answers => (DataSource.Answers ?? new List<QuestionnaireResultModelItem>()).Select(answer => FindAnswer(answer.ItemPath)).ToList();

        /// <summary>
        /// An answer set without a questionnaire result cannot be shown.
        /// </summary>
        public bool IsValid()
        {
            return DataSource != null;
        }

        /// <summary>
        /// Finds the answer at the given item path; null when the answer set holds none.
        /// </summary>
        public AnswerSetItemModel FindAnswer(ItemPath itemPath)
        {
            if (_answers.TryGetValue(itemPath, out var answerSetItem))
            {
                return answerSetItem;
            }

            QuestionnaireResultModelItem item = DataSource.FindAnswer(itemPath);
            if (item == null)
            {
                return null;
            }

            answerSetItem = new AnswerSetItemModel(item);
            _answers[itemPath] = answerSetItem;
            return answerSetItem;
        }

        /// <summary>
        /// Finds the answer at the given item path, adding an empty answer (and its parents) to
        /// the questionnaire result when there is none.
        /// </summary>
        public AnswerSetItemModel FindOrCreateAnswer(ItemPath itemPath)
        {
            AnswerSetItemModel answerSetItem = FindAnswer(itemPath);
            if (answerSetItem != null)
            {
                return answerSetItem;
            }

            // Each path segment is the serialized object ids of a questionnaire item.
            var questionnaireItemId = new HiXObjectReference(ClassIds.QuestionnaireItem, JsonUtilities.Default.Deserialize<string[]>(itemPath.Last));
            var item = new QuestionnaireResultModelItem(questionnaireItemId);

            ItemPath parentPath = itemPath.ParentPath;
            if (parentPath == null || parentPath.Depth == 0)
            {
                DataSource.Add(item);
            }
            else
            {
                QuestionnaireResultModelItem parent = FindOrCreateAnswer(parentPath).DataSource;
                item.Parent = parent;
                parent.Add(item);
            }

            answerSetItem = new AnswerSetItemModel(item);
            _answers[itemPath] = answerSetItem;
            return answerSetItem;
        }

        /// <summary>
        /// Removes the given step from the answer set.
        /// </summary>
        public void Remove(AnswerSetStepModel answerSetStep)
        {
            Steps.Remove(answerSetStep);
        }

        /// <summary>
        /// Posts the answer set and keeps the id the server gave it.
        /// </summary>
        public async Task<HiXObjectReference> PostAsync()
        {
            var result = await QuestionnaireRepository.Instance.GetPostQuestionnaireResultServiceCaller(this).ExecuteAsync();
            if (result?.Result?.ResultId == null)
            {
                return null;
            }

            DataSource.ObjectId = result.Result.ResultId;
            return DataSource.ObjectId;
        }

        /// <summary>
        /// Disposes the steps, which removes their subscriptions.
        /// </summary>
        public void Dispose()
        {
            Steps.ForEach(step => step.Dispose());
        }
    }
}
