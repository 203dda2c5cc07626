/*
 * Keeps an order field's date and time as two separate parts that a screen can edit on their own,
 * and joins them again when the value is read. SetValue splits an incoming value into the parts,
 * and GetValue adds them together. Each part's setter also reports Value as changed. The
 * constructor fills the field with the current moment through the Value setter.
 */
namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    using System;

    using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
    using ZenreNor.PlatformServices.Shared.Protocol;

    internal class WorkflowOrderDateTimeField : WorkflowOrderBaseField<DateTime?>
    {
        public WorkflowOrderDateTimeField(ExchangeObject dataSource) : base(dataSource)
        {
            // Runs the full Value setter, but no OnValueChanged handler can be attached yet at
            // this point.
            Value = DateTime.Now;
        }

        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.DateTime;

        /// <inheritdoc />
        protected override object GetValue()
        {
            // Value is null unless both parts are set. For example, a date at 00:00 plus a time of
            // 09:15 gives 09:15 on that day.
            return DateValue.HasValue && TimeValue.HasValue ? DateValue.Value + TimeValue.Value : (DateTime?) null;
        }

        /// <inheritdoc />
        public override void SetValue(object value)
        {
            var dateTimeValue = (DateTime?)value;
            if (dateTimeValue.HasValue && dateTimeValue.Value.Year != 101)
            {
                // Each part's setter also raises a change for Value, so one split raises two Value
                // notifications.
                DateValue = dateTimeValue.Value.Date;
                TimeValue = dateTimeValue.Value.TimeOfDay;
            }
            else
            {
                DateValue = null;
                TimeValue = null;
            }
        }

        /// <summary>
        /// Datumdeel van de waarde.
        /// </summary>
        public DateTime? DateValue
        {
            get => _dateValue;
            set
            {
                _dateValue = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Tijdsdeel van de waarde.
        /// </summary>
        public TimeSpan? TimeValue
        {
            get => _timeValue;
            set
            {
                _timeValue = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => Value);
            }
        }

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            if (Value.HasValue)
            {
                return new PostValueField(FieldName, PostValueFieldType.DateTime, Value);
            }

            return null;
        }

        /// <summary>
        /// Datumdeel van de waarde.
        /// </summary>
        private DateTime? _dateValue;

        /// <summary>
        /// Tijdsdeel van de waarde.
        /// </summary>
        private TimeSpan? _timeValue;
    }
}
