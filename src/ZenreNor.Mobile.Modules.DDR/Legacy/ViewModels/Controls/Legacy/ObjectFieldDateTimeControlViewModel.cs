using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Legacy
{
    /// <summary>
    /// Represents the basic view-model for object field controls of type date/time, date or time.
    /// </summary>
    public class ObjectFieldDateTimeControlViewModel : BaseControlViewModel<DateTimeValue>
    {
        private IObjectField _objectField;

        /// <summary>
        /// Gets the field type of this control.
        /// </summary>
        public ExchangeFieldValueType FieldType
        {
            get
            {
                // Without object field extra data the type falls back to ValueObject, which is not
                // supported.
                return (ExtraData as ObjectFieldExtraData)?.FieldType ?? ExchangeFieldValueType.ValueObject;
            }
        }

        /// <summary>
        /// Gets the list of supported field types for this kind of control.
        /// </summary>
        public List<ExchangeFieldValueType> SupportedTypes
        {
            get
            {
                // A new list is built on each access.
                return new List<ExchangeFieldValueType>
                {
                    ExchangeFieldValueType.Time,
                    ExchangeFieldValueType.DateTime,
                    ExchangeFieldValueType.Date
                };
            }
        }

        /// <inheritdoc />
        public override bool IsSupported
        {
            get
            {
                return SupportedTypes.Contains(FieldType);
            }
        }

        /// <summary>
        /// Gets or sets the field object.
        /// </summary>
        public IObjectField ObjectField
        {
            get
            {
                return _objectField;
            }
            set
            {
                _objectField = value;
                RaisePropertyChanged(nameof(ObjectField));
            }
        }

        /// <inheritdoc />
        protected override bool GetIsEditable()
        {
            // Editability comes from the field configuration instead of the base rule.
            var fieldConfiguration = GetConfigurationObject<ObjectFieldConfiguration>();
            return fieldConfiguration.IsEditable;
        }

        /// <inheritdoc />
        protected override List<ItemAction> GetItemActionsSource()
        {
            return new List<ItemAction>();
        }

        /// <inheritdoc />
        protected override void SetGivenAnswer()
        {
            ObjectField = CreateObjectField();
            if (ObjectField != null)
            {
                // Lets the field commit its own edits through this view model.
                ObjectField.CommitAnswerInAnswerSet = CommitAnswerInAnswerSet;
            }
        }

        /// <summary>
        /// Creates an implementation of IObjectField.
        /// </summary>
        /// <returns>The creates <see cref="IObjectField"/> instance.</returns>
        private IObjectField CreateObjectField()
        {
            // Unsupported field types get no object field, which leaves ObjectField null.
            var value = Answer.Value;
            switch (FieldType)
            {
                case ExchangeFieldValueType.Time:
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.DateTime:
                {
                    return new ObjectField<DateTime>(FieldType, value, IsEditable, IsRequired);
                }

                default:
                    return null;
            }
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            // Read-only or unsupported fields never write back to the answer.
            if (!IsEditable || !IsSupported)
            {
                return;
            }

            // An empty field is stored as the module's empty date-time value.
            if (ObjectField.Value != null) Answer.Value = (DateTime) ObjectField.Value;
            else Answer.Value = DDRUtilities.EmptyDateTime;
        }

        /// <inheritdoc />
        public override bool IsFilledRequiredField()
        {
            // Unsupported field types have no object field and count as unfilled.
            return ObjectField?.Value != null;
        }
    }
}
