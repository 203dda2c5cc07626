/*
 * Holds an order field whose value is a date without a time. SetValue drops the time part and
 * turns a missing value, or one with year 101, into null. GetPostValue sends the date only when
 * one is set.
 */
using System;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
    using ZenreNor.PlatformServices.Shared.Protocol;

    internal class WorkflowOrderDateField : WorkflowOrderBaseField<DateTime?>
    {
        public WorkflowOrderDateField(ExchangeObject dataSource) : base(dataSource)
        {
            // Writes the backing field directly, so no change notification is raised and
            // OnValueChanged is not called.
            SetValue(null);
        }

        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.Date;

        /// <inheritdoc />
        public override void SetValue(object value)
        {
            var dateTimeValue = (DateTime?)value;
            // For example, a value at 14:30 on some day is stored as midnight of that same day.
            _value = dateTimeValue.HasValue && dateTimeValue.Value.Year != 101 ? dateTimeValue.Value.Date : (DateTime?)null;
        }

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            if (Value.HasValue)
            {
                return new PostValueField(FieldName, PostValueFieldType.Date, Value);
            }

            return null;
        }

        /// <inheritdoc />
        protected override string GetValueAsString()
        {
           // An empty field falls back to the base text, which is the typed text if any, otherwise
           // empty.
           return Value != null ? Value.Value.Date.ToShortDateString() : base.GetValueAsString();
        }
    }
}
