/*
 * Step item that also names a list, which is why ExchangeableStep.VisibleQuestionCount skips it.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{

    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class ExchangeableStepList : ExchangeableStepItem
    {
        /// <summary>
        /// The field is not a data member itself. It is serialized through the ListId property.
        /// </summary>
        private HiXObjectReference _listId;

        internal ExchangeableStepList() { }

        /// <summary>
        /// This constructor bypasses the base checks, leaving ItemPath null until it is assigned,
        /// so AddItem rejects such a list.
        /// </summary>
        public ExchangeableStepList(HiXObjectReference listId)
        {
            _listId = listId;
        }

        /// <summary>
        /// The base constructor checks that itemId and itemPath are non-null and match.
        /// </summary>
        public ExchangeableStepList(HiXObjectReference listId, HiXObjectReference itemId, ItemPath itemPath)
            : base(itemId, itemPath)
        {
            _listId = listId;
        }

        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference ListId
        {
            get
            {
                return _listId;
            }
            set
            {
                _listId = value;
            }
        }
    }
}
