/*
 * Edits a nullable DateTime as one row holding a date picker and a time picker. DateOnly and
 * TimeOnly split the value into date and time of day, and the two-way picker bindings recombine
 * them. A null value disables and deselects the row and makes the split properties ignore writes.
 * Each change refreshes the subtitle, notifies both split properties so the pickers update, and
 * raises OnObjectChanged with the old and new values.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    public sealed class DateTimeView : TemplatedGrid
    {
        public DateTimeView()
        {
            InitializeDateView();
        }

        /*  
         *  DateTime is wederom nullable geimplementeerd vanwege backward compatability naar mobiele applicaties. Het wordt in de toekomst aanbevolen om de
         *  singular DateView, DateTimeView of TimeView te gebruiken.
         */
        public static readonly BindableProperty DateTimeProperty = BindableProperty.Create(nameof(DateTime), typeof(DateTime?), typeof(DateTimeView), defaultValue: System.DateTime.Now, BindingMode.OneWay,
            propertyChanged: (b, o, n) => ((DateTimeView)b).OnDateChanged((DateTime?)o, (DateTime?)n));

        public DateTime? DateTime
        {
            get => (DateTime?)GetValue(DateTimeProperty);
            set => SetValue(DateTimeProperty, value);
        }

        private void OnDateChanged(DateTime? oldDate, DateTime? newDate)
        {
            // A value both selects and enables the row. Null clears both, so the pickers cannot
            // set a value back.
            IsSelected = IsEnabled = newDate != null;
            UpdateSubtitle();
            OnPropertyChanged(nameof(DateOnly));
            OnPropertyChanged(nameof(TimeOnly));

            // Reports the old and new nullable values, so a change to or from null is passed on
            // too.
            OnObjectChanged(this, new ObjectChangedEventArgs<object?>(oldDate, newDate));
        }

        public static readonly BindableProperty MinimumDateProperty = BindableProperty.Create(nameof(MinimumDate), typeof(DateTime), typeof(DateTimeView), new DateTime(1900, 1, 1), BindingMode.OneWay);

        public DateTime MinimumDate
        {
            get => (DateTime)GetValue(MinimumDateProperty);
            set => SetValue(MinimumDateProperty, value);
        }

        public static readonly BindableProperty MaximumDateProperty = BindableProperty.Create(nameof(MaximumDate), typeof(DateTime), typeof(DateTimeView), new DateTime(2100, 12, 31), BindingMode.OneWay);

        public DateTime MaximumDate
        {
            get => (DateTime)GetValue(MaximumDateProperty);
            set => SetValue(MaximumDateProperty, value);
        }

        internal override object? SelectedObject
        {
            get => GetValue(DateTimeProperty);
            // RaiseOnEqual makes assigning the same value still run OnDateChanged, so listeners
            // are notified even on repeats.
            set => SetValueCore(DateTimeProperty, value, SetValueFlags.RaiseOnEqual);
        }
        public DateTime DateOnly
        {
            // With no value, the date picker shows today's date.
            get => DateTime == null ? System.DateTime.Now.Date : DateTime.Value.Date;
            set
            {
                // Writes are ignored while DateTime is null, so picking a date cannot turn a null
                // value into a date.
                if (DateTime != null)
                {
                    DateTime = value.Date + TimeOnly;
                }
            }
        }

        public TimeSpan TimeOnly
        {
            get => DateTime == null ? TimeSpan.Zero : DateTime.Value.TimeOfDay;
            set
            {
                if (DateTime != null)
                {
                    // Keeps the date part. A value at 09:15 given a TimeOnly of 14:30 becomes the
                    // same day at 14:30.
                    DateTime = DateOnly.Date + value;
                }
            }
        }

        private DatePicker? _datePicker;
        private TimePicker? _timePicker;

        internal void InitializeDateView()
        {
            _datePicker = new DatePicker { VerticalOptions = LayoutOptions.StartAndExpand };
            _datePicker.SetBinding(DatePicker.DateProperty, new Binding(nameof(DateOnly), BindingMode.TwoWay, source: this));
            _datePicker.SetBinding(DatePicker.MinimumDateProperty, new Binding(nameof(MinimumDate), source: this));
            _datePicker.SetBinding(DatePicker.MaximumDateProperty, new Binding(nameof(MaximumDate), source: this));

            _timePicker = new TimePicker
            {
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // Only the date picker is bound to MinimumDate and MaximumDate, so the time picker has
            // no range.
            _timePicker.SetBinding(TimePicker.TimeProperty, new Binding(nameof(TimeOnly), BindingMode.TwoWay, source: this));

            var container = new Grid();
            container.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The date picker takes the remaining width, and the time picker keeps its natural
            // width on the right.
            container.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            container.Children.Add(_datePicker, 0, 0);
            container.Children.Add(_timePicker, 1, 0);
            DataView = container;

            // Mirrors the rule in OnDateChanged for the value present at construction, since that
            // callback does not run for the default.
            IsEnabled = DateTime != null;
            SecondaryItem = new TemplatedView();
            UpdateSubtitle();
        }

        public override void ResetProperties()
        {
            base.ResetProperties();

            // Goes through OnDateChanged, so a reset row is enabled and selected with the current
            // date and time.
            DateTime = System.DateTime.Now;
        }

        private void UpdateSubtitle()
        {
            // HH is the hour on a 24-hour clock, so 14:30 formats as 14:30. The month name follows
            // the current culture.
            Subtitle = DateTime == null ? null : new Label { Text = $"{DateTime:dd MMM yyyy, HH:mm}", IsVisible = false };
        }
    }
}
