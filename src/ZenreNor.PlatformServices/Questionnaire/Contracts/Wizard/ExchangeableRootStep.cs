/*
 * Root step that adds a root step list and a startable questionnaire reference to the base's
 * items. Both are read-only after construction.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class ExchangeableRootStep : ExchangeableStep
    {
        /// <summary>
        /// The private fields are serialized under the public names StartableQuestionnaireId and
        /// RootList.
        /// </summary>
        [DisableHiXClassIdValidation]
        [DataMember(Name= "StartableQuestionnaireId")]
        private HiXObjectReference _startableQuestionnaireId;

        [DataMember(Name = "RootList")]
        private ExchangeableStepList _rootList;


        /// <summary>
        /// This internal parameterless constructor leaves both fields null.
        /// </summary>
        internal ExchangeableRootStep() { }

        /// <summary>
        /// Neither argument is checked for null.
        /// </summary>
        public ExchangeableRootStep(ExchangeableStepList rootList, HiXObjectReference startableQuestionnaireId)
        {
            _rootList = rootList;
            _startableQuestionnaireId = startableQuestionnaireId;
        }

        public ExchangeableStepList RootList
        {
            get
            {
                return _rootList;
            }
        }

        public HiXObjectReference StartableQuestionnaireId
        {
            get
            {
                return _startableQuestionnaireId;
            }
        }
    }
}
