/*
 * Abstract wizard step that holds the ordered step items, serialized through a private field. The
 * KnownType attributes let the root, intermediate and final subtypes round-trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    [KnownType(typeof(ExchangeableRootStep))]
    [KnownType(typeof(ExchangeableIntermediateStep))]
    [KnownType(typeof(ExchangeableFinalStep))]
    public abstract class ExchangeableStep
    {
        /// <summary>
        /// This field can be null after deserialization, so Items and AddItem create the list on
        /// first use.
        /// </summary>
        [DataMember(Name = "Items")]
        private List<ExchangeableStepItem> _items;

        /// <summary>
        /// Reading this calls Items, which may allocate the empty list.
        /// </summary>
        public bool HasItems
        {
            get
            {
                return Items.Count > 0;
            }
        }

        public IReadOnlyList<ExchangeableStepItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<ExchangeableStepItem>();
                }

                return _items;
            }
        }

        /// <summary>
        /// Virtual, so subtypes can add rules. An item without an ItemPath is rejected, including
        /// an ExchangeableStepList built with only a list id.
        /// </summary>
        public virtual void AddItem(ExchangeableStepItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (item.ItemPath == null)
            {
                throw new ArgumentException("Item must have an item path");
            }

            if (_items == null)
            {
                _items = new List<ExchangeableStepItem>();
            }

            _items.Add(item);
        }

        /// <summary>
        /// Counts items that are neither step lists nor hidden. Example: a visible question, a
        /// hidden question and a step list give 1.
        /// </summary>
        public int VisibleQuestionCount
        {
            get
            {
                int ret = 0;
                foreach (var item in Items)
                {
                    if (!(item is ExchangeableStepList) && !item.IsHidden)
                    {
                        ret++;
                    }
                }
                return ret;
            }
        }
    }
}
