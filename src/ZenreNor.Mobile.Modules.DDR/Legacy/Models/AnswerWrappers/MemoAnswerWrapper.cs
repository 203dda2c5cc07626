/*
 * Wraps memo answers and, when a memo holds multiple answer sets, builds one wrapper per answer
 * set so each can be shown as its own nested questionnaire view. MemoAnswerWrapper creates a
 * MultiAnswerSetAnswerWrapper during construction, and that wrapper in turn wraps each model. Each
 * MultiAnswerSetWrapper needs its Configuration assigned before InitializeAsync loads its
 * description and view.
 */
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System.Collections.Generic;
using System;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.MacAllan;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers
{
    public class MemoAnswerWrapper : BaseAnswerWrapper
    {
        public MultiAnswerSetAnswerWrapper MultiAnswerSetAnswerWrapper { get; set; }

        public MemoAnswerWrapper(TypedValueBase answer) : base(answer)
        {
        }

        protected override TypedValueBase CreateEmptyAnswer()
        {
            return new MemoValue();
        }

        /// <summary>
        /// MultiAnswerSetAnswerWrapper stays null for memos without a multi answer set value, so
        /// callers must check it before use.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            var memoValue = (MemoValue)Answer;
            if (memoValue.MultiAnswerSetValue != null)
            {
                MultiAnswerSetAnswerWrapper = new MultiAnswerSetAnswerWrapper(memoValue.MultiAnswerSetValue);
            }
        }
    }

    public class MultiAnswerSetAnswerWrapper
    {
        private MultiAnswerSetValue _multiAnswerSetValue;

        public List<MultiAnswerSetWrapper> MultiAnswerSets { get; set; }

        public MultiAnswerSetAnswerWrapper(MultiAnswerSetValue multiAnswerSetValue)
        {
            _multiAnswerSetValue = multiAnswerSetValue;
            Initialize();
        }

        /// <summary>
        /// The list is rebuilt from scratch, and its wrappers keep the same order as the models.
        /// </summary>
        private void Initialize()
        {
            MultiAnswerSets = new List<MultiAnswerSetWrapper>();
            foreach (var item in _multiAnswerSetValue.MultiAnswerSetModels)
            {
                MultiAnswerSets.Add(new MultiAnswerSetWrapper(item));
            }
        }
    }

    public class MultiAnswerSetWrapper
    {
        public AnswerSetModel AnswerSetModel { get; }
        public string LinkedObjectDescription { get; private set; }
        public IViewViewModelPair Target { get; private set; }
        public MultiAnswerSetConfiguration Configuration { get; internal set; }

        public MultiAnswerSetModel MultiAnswerSet { get; }

        public MultiAnswerSetWrapper(MultiAnswerSetModel multiAnswerSet)
        {
            MultiAnswerSet = multiAnswerSet;
            AnswerSetModel = new AnswerSetModel(multiAnswerSet.QuestionnaireResultModel);
            AnswerSetModel.IsPostedByParent = true;
        }

        /// <summary>
        /// Configuration is read here, so it must be set before this is called. The description is
        /// blanked when the expander is hidden. The view is requested with isEditable false, so the
        /// nested answer set is shown read-only.
        /// </summary>
        public async Task InitializeAsync()
        {
            this.LinkedObjectDescription = Configuration.HideExpander ? String.Empty : MultiAnswerSet.LinkedObjectDescription;

            bool isEditable = false;
            this.Target = await ActionLink.ExecuteAsync<IViewViewModelPair>("LegacyAnswerSet/GetAnswerSetView", AnswerSetModel, isEditable);
        }
    }
}
