using System;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// A workflow order orderfield that displays a timepicker.
    /// </summary>
    internal class WorkflowOrderTimeField : WorkflowOrderBaseField<TimeSpan?>
    {
        /// <summary>
        /// Creates a new workflow order time orderfield.
        /// </summary>
        /// <param name="dataSource">The exchangeobject that was retrieved from HiX.</param>
        public WorkflowOrderTimeField(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The OrderFieldType for this orderfield.
        /// </summary>
        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.Time;

        /// <summary>
        /// Sets the value of the orderfield.
        /// </summary>
        /// <param name="value">The value to set.</param>
        /// <remarks>
        /// Within HiX, time fields are stored as a date and a time, but the workflow pdm will always interpret the value as a timespan.
        /// For this reason, values of type DateTime should always be converted to a TimeSpan when setting the value.
        /// </remarks>
        public override void SetValue(object value)
        {
            if (value is DateTime dateTimeValue)
            {
                // A DateTime in year 101 is read as "no time set" and clears the value. Any other
                // DateTime keeps only its time of day.
                if (dateTimeValue.Year == 101)
                    _value = null;
                else
                    _value = dateTimeValue.TimeOfDay;
            }
            else if (value is TimeSpan timeStampAsTimeSpanValue)
            {
                _value = timeStampAsTimeSpanValue;
            }
            else
            {
                // Any other type, including null, clears the value.
                _value = null;
            }
        }

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            // The time is posted as a DateTime on the minimum date. For example, 14:30 becomes
            // 0001-01-01 14:30.
            return Value != null ? new PostValueField(FieldName, PostValueFieldType.DateTime, DateTime.MinValue.Date + Value) : null;
        }

        /// <inheritdoc />
        protected override string GetValueAsString()
        {
            // The time is formatted through a DateTime, so the display follows the current
            // culture's short time pattern.
            return Value != null ? (DateTime.MinValue.Date + Value)?.ToShortTimeString() : base.GetValueAsString();
        }
    }
}
