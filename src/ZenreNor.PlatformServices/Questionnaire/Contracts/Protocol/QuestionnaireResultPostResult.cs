using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    /// <summary>
    ///     Contract returned when a questionnaire result has been saved. represents the next url to visit
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.example/platformservices/datacontract")]
    public sealed class QuestionnaireResultPostResult
    {
        /// <summary>
        /// Serialized through the private field. The public getter has no setter, so code adds
        /// entries only through AddValidationMessage.
        /// </summary>
        [DataMember(Name = "ValidationMessages")]
        private List<ValidationHolder> _validationMessages;


        [DataMember(Name = "ItemPathsWithValidationErrors")]
        private List<ItemPath> _itemPathsWithValidationErrors;

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference RedirectUrl { get; set; }


        [DataMember] public string ErrorMessage { get; set; }

        [DataMember] public string RulesOutputText { get; set; }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference ResultId { get; set; }

        /// <summary>
        ///     The client knows of an answer in a Repeating group that collides.
        /// </summary>
        public List<ItemPath> ItemPathsWithValidationErrors
        {
            // Null until the first error path is added.
            get { return _itemPathsWithValidationErrors; }
        }

        public void AddItemPathWithValidationError(ItemPath itemPath)
        {
            if (_itemPathsWithValidationErrors == null)
            {
                _itemPathsWithValidationErrors = new List<ItemPath>();
            }

            // A null itemPath is accepted and stored, unlike in AddValidationMessage.
            _itemPathsWithValidationErrors.Add(itemPath);
        }

        /// <summary>
        ///     Contains server-side validation errors, these should block parking the results.
        /// </summary>
        public List<ValidationHolder> ValidationMessages
        {
            get { return _validationMessages; }
        }

        public void AddValidationMessage(ValidationHolder validationHolder)
        {
            if (validationHolder == null)
            {
                throw new ArgumentException("validation holder is invalid.");
            }

            if (_validationMessages == null)
            {
                _validationMessages = new List<ValidationHolder>();
            }

            _validationMessages.Add(validationHolder);
        }

        /// <summary>
        ///     Gets whether a redirect url is present.
        /// </summary>
        public bool HasUrl
        {
            // Only checks that RedirectUrl is present. ErrorMessage and the validation lists are
            // not considered.
            get { return RedirectUrl != null; }
        }
    }
}
