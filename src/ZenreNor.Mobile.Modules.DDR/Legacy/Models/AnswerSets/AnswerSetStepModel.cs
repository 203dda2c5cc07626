/*
 * Builds the item models for one step from its non-hidden source items, keeping their order, and
 * lets a caller follow the answer of the last item. ObjectId is built from the step's sequence
 * number. Dispose disposes each item and then removes the step's own subscription to the last
 * answer.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets
{
    public class AnswerSetStepModel : CustomObjectModel<ExchangeableStep>, IAnswerSetStepModel, IDisposable
    {
        public override HiXObjectReference ObjectId => new HiXObjectReference("VRLIJST_EXCHSTEP", SequenceNumber.ToString());
        public AnswerSetModel AnswerSet { get; }
        public List<AnswerSetStepItemModel> Items { get; }
        public int SequenceNumber { get; internal set; }

        public AnswerSetStepModel(ExchangeableStep dataSource, AnswerSetModel answerSet) : base(dataSource)
        {
           AnswerSet = answerSet;
           // Hidden source items get no model at all, so they get no answer subscription and no
           // executors.
           Items = DataSource.Items.Where(item => !item.IsHidden).Select(item => new AnswerSetStepItemModel(item, this)).ToList();
        }

         /// <summary>
         /// Each notification from the last item's answer calls the callback with that item. The
         /// step itself is the subscriber key, and a step with no items subscribes nothing.
         /// </summary>
         internal void SubscribeToLastStepItem(Func<AnswerSetStepItemModel, Task> callBack)
        {
            var lastItem = Items.LastOrDefault();

            if (lastItem == null)
            {
                return;
            }

            lastItem.AnswerSetItem.Subscribe(this, async (result) =>
            {
                await callBack.Invoke(lastItem);
            });
        }

        internal void UnsubscribeFromLastStepItem()
        {
            var lastItem = Items.LastOrDefault();

            if (lastItem == null)
            {
                return;
            }

            lastItem.AnswerSetItem.Unsubscribe(this);
        }

        public void Initialize()
        {
            foreach(var item in Items)
            {
                item.Initialize();
            }
        }

        public void Dispose()
        {
            // Items are disposed first, then the step's subscription on the last item's answer is
            // removed. That answer keeps the step's subscription separate because each
            // subscription uses its own key.
            Items.ForEach(item => item.Dispose());
            UnsubscribeFromLastStepItem();
        }
    }
}
