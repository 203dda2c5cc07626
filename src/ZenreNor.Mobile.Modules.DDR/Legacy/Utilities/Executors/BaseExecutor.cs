/*
 * Base for work tied to one answer-set step item that depends on other items' answers. Subclasses
 * fill DependentItemPaths during Initialize through SetDependentItemPaths.
 * GetAnswersItemPathHolders then gathers the current answers at those paths. IsTriggeredByItem
 * decides whether a change to a given item concerns this executor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Executors
{
    internal abstract class BaseExecutor
    {
        private QuestionnaireResultModel _voidQuestionnaireResultModel;

        protected IRepositoryService RepositoryService => Core.ServiceLocator.Default.GetService<IRepositoryService>();

        public AnswerSetStepItemModel AnswerSetStepItem { get; }

        public List<ItemPath> DependentItemPaths { get; protected set; }

        public AnswerSetModel AnswerSet => AnswerSetStepItem.AnswerSet;

        protected DataManager DataManager => AnswerSet.DataManager;
        
        /// <summary>
        /// Created on the first read and reused afterwards for the lifetime of the executor.
        /// </summary>
        public QuestionnaireResultModel VoidQuestionnaireResultModel => _voidQuestionnaireResultModel ?? (_voidQuestionnaireResultModel = DDRUtilities.CreateVoidQuestionnaireResultModel(AnswerSet));

        public BaseExecutor(AnswerSetStepItemModel answerSetStepItem)
        {
            AnswerSetStepItem = answerSetStepItem;
            // Starts empty so that IsTriggeredByItem and GetAnswersItemPathHolders work before
            // Initialize has supplied paths.
            DependentItemPaths = new List<ItemPath>();
        }

        public virtual void Initialize()
        {
        }

        protected void SetDependentItemPaths(List<ItemPath> dependentItemPaths)
        {
            DependentItemPaths = dependentItemPaths;
            // The paths are assigned before the step item recomputes its dependencies, so the
            // recomputation can read this executor's new list.
            AnswerSetStepItem.DetermineAllDependentItemPaths();
        }

        public abstract Task ExecuteAsync();

        public virtual List<AnswerItemPathHolder> GetAnswersItemPathHolders()
        {
            return GetAnswersItemPathHolders(DependentItemPaths);
        }

        private List<AnswerItemPathHolder> GetAnswersItemPathHolders(List<ItemPath> itemPaths)
        {
            var list = new List<AnswerItemPathHolder>();

            // A null list, which SetDependentItemPaths can assign, yields an empty result instead
            // of an exception.
            if (itemPaths == null)
            {
                return list;
            }
            
            foreach (var itemPath in itemPaths)
            {
                var item = AnswerSet.FindAnswer(itemPath);

                // Paths with no item or no answer are skipped, so the result can be shorter than
                // itemPaths.
                if (item != null && item.HasAnswer())
                {
                    var wrapper = new AnswerItemPathHolder
                                  {
                                      ItemPath = itemPath,
                                      Answer   = item.CurrentAnswerWrapper.Answer
                                  };

                    list.Add(wrapper);
                }
            }

            return list;
        }

        internal virtual bool IsTriggeredByItem(AnswerSetStepItemModel item)
        {
            if (item == null)
            {
                // A null item counts as a trigger for every executor, for example when no specific
                // item changed.
                return true;
            }
            
            return DependentItemPaths.Contains(item.ItemPath);
        }
    }
}
