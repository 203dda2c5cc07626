/*
 * Joins a date picker and a time picker into one control whose DateTime bindable property holds
 * both parts. Date and Time are views over DateTime, and each setter replaces only its own part.
 * The child pickers are created once, when the control first gets a parent, and bind two-way to
 * Date and Time with this control as their binding context. Each DateTime change is pushed back
 * into the pickers, and DateTimeSelected is raised only when the value changes at minute
 * precision.
 */
using System;
using System.Reflection.Emit;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls
{
    public class DateTimePicker : StackLayout
    {
        #region Variables

        private ZenreNor.Mobile.Core.XF.Presentation.Controls.DatePicker _datePicker;
        private Xamarin.Forms.TimePicker _timePicker;

        #endregion

        #region DateTime
        /// <summary>
        /// Defaults to two-way binding, so edits made in the pickers flow back to the bound source
        /// through Date, Time and DateTime.
        /// </summary>
        public static readonly BindableProperty DateTimeProperty = BindableProperty.Create(nameof(DateTime), typeof(DateTime), typeof(DateTimePicker), default(DateTime), BindingMode.TwoWay, null,
            (bindable, value, newValue) => {
                var dateTimePicker = (DateTimePicker)bindable;
                dateTimePicker.OnDateTimeChanged((DateTime)value, (DateTime)newValue);
            });

        public DateTime DateTime
        {
            get { return (DateTime)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }

        public DateTime Date
        {
            get { return DateTime.Date; }
            // Keeps the current time of day and takes only the date part of value, so a picker
            // sending midnight values cannot reset the chosen time.
            set { DateTime = value.Date + Time; }
        }

        public TimeSpan Time
        {
            get { return DateTime.TimeOfDay; }
            // Adds value to the current midnight; a TimeSpan of 24 hours or more rolls the result
            // into a later day.
            set { DateTime = Date + value; }
        }

        private void OnDateTimeChanged(DateTime oldValue, DateTime newValue)
        {
            // The pickers are null until Initialize runs; before that a change is only stored, and
            // the pickers read the stored Date and Time when they are created.
            if (_datePicker != null && _timePicker != null)
            {
                _datePicker.SetValue(Xamarin.Forms.DatePicker.DateProperty, DateTime.Date);
                _timePicker.SetValue(Xamarin.Forms.TimePicker.TimeProperty, DateTime.TimeOfDay);
            }

            // Seconds and smaller units are dropped before comparing, so 10:30:15 to 10:30:45
            // raises no event, while 10:30 to 10:31 does.
            var oldDateTime = oldValue.Date + new TimeSpan(oldValue.Hour, oldValue.Minute, 0);
            var newDateTime = newValue.Date + new TimeSpan(newValue.Hour, newValue.Minute, 0);

            if (oldDateTime != newDateTime)
            {
                DateTimeSelected?.Invoke(this, new DateChangedEventArgs(oldDateTime, newDateTime));
            }
        }

        #endregion

        #region Events

        public event EventHandler<DateChangedEventArgs> DateTimeSelected;

        #endregion

        #region Override methods

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // OnParentSet can run again when the control is moved to another parent; this check
            // keeps a second pair of pickers from being added.
            if (_datePicker == null)
                Initialize();
        }

        #endregion

        #region Initialize

        private void Initialize()
        {
            Orientation = StackOrientation.Vertical;

            Children.Add(CreateDatePicker());
            Children.Add(CreateTimePicker());
        }

        private ZenreNor.Mobile.Core.XF.Presentation.Controls.DatePicker CreateDatePicker()
        {
            _datePicker = new ZenreNor.Mobile.Core.XF.Presentation.Controls.DatePicker
            {
                Date = Date,
                BindingContext = this,
                VerticalOptions = LayoutOptions.Center
            };

            // The picker writes through the Date setter, which updates DateTime and so runs
            // OnDateTimeChanged, which pushes the same date back to the picker.
            _datePicker.SetBinding(Xamarin.Forms.DatePicker.DateProperty, nameof(Date), BindingMode.TwoWay);
            // Keeps the picker enabled or disabled together with this control.
            _datePicker.SetBinding(IsEnabledProperty, nameof(IsEnabled), BindingMode.OneWay);

            return _datePicker;
        }

        private Xamarin.Forms.TimePicker CreateTimePicker()
        {
            _timePicker = new Xamarin.Forms.TimePicker
            {
                Time = Time,
                BindingContext = this,
                VerticalOptions = LayoutOptions.Center
            };

            // Writes through the Time setter, which keeps the date part and replaces only the time
            // of day.
            _timePicker.SetBinding(Xamarin.Forms.TimePicker.TimeProperty, nameof(Time), BindingMode.TwoWay);
            _timePicker.SetBinding(IsEnabledProperty, nameof(IsEnabled), BindingMode.OneWay);

            return _timePicker;
        }
        #endregion
    }
}
