using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// An empty date picker and an empty time picker edit one nullable DateTime. Unlike
    /// <see cref="DateTimeView"/>, null is a valid, empty value: clearing either picker clears it,
    /// and picking a date or time while it is empty starts from today at midnight.
    /// </summary>
    public sealed class EmptyDateTimeView : TemplatedGrid
    {
        /// <summary>
        /// The backing store for <see cref="DateTime"/>.
        /// </summary>
        public static readonly BindableProperty DateTimeProperty = BindableProperty.Create(nameof(DateTime), typeof(DateTime?), typeof(EmptyDateTimeView), null, BindingMode.OneWay,
            propertyChanged: (b, o, n) => ((EmptyDateTimeView)b).OnDateTimeChanged((DateTime?)o, (DateTime?)n));

        private EmptyDatePicker _datePicker;
        private EmptyTimePicker _timePicker;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyDateTimeView"/> class, without a value.
        /// </summary>
        public EmptyDateTimeView()
        {
            InitializeDateTimeView();
        }

        /// <summary>
        /// Gets or sets the date and time, or null when none is chosen.
        /// </summary>
        public DateTime? DateTime
        {
            get => (DateTime?)GetValue(DateTimeProperty);
            set => SetValue(DateTimeProperty, value);
        }

        /// <summary>
        /// Gets or sets the date part; setting it keeps the time of day.
        /// </summary>
        public DateTime? DateOnly
        {
            get => DateTime?.Date;
            set => DateTime = value.HasValue ? value.Value.Date + (DateTime?.TimeOfDay ?? TimeSpan.Zero) : (DateTime?)null;
        }

        /// <summary>
        /// Gets or sets the time part; setting it keeps the date.
        /// </summary>
        public TimeSpan? TimeOnly
        {
            get => DateTime?.TimeOfDay;
            set => DateTime = value.HasValue ? (DateTime?.Date ?? System.DateTime.Today) + value.Value : (DateTime?)null;
        }

        internal override object SelectedObject
        {
            get => GetValue(DateTimeProperty);
            // RaiseOnEqual makes assigning the current value still run the change callback.
            set => SetValueCore(DateTimeProperty, value, SetValueFlags.RaiseOnEqual);
        }

        private void OnDateTimeChanged(DateTime? oldDateTime, DateTime? newDateTime)
        {
            IsSelected = newDateTime.HasValue;
            UpdateSubtitle();
            OnPropertyChanged(nameof(DateOnly));
            OnPropertyChanged(nameof(TimeOnly));

            OnObjectChanged(this, new ObjectChangedEventArgs<object>(oldDateTime, newDateTime));
        }

        private void InitializeDateTimeView()
        {
            _datePicker = new EmptyDatePicker { VerticalOptions = LayoutOptions.StartAndExpand };
            _datePicker.SetBinding(EmptyDatePicker.DateProperty, new Binding(nameof(DateOnly), BindingMode.TwoWay, source: this));

            _timePicker = new EmptyTimePicker { VerticalOptions = LayoutOptions.StartAndExpand };
            _timePicker.SetBinding(EmptyTimePicker.NullableTimeProperty, new Binding(nameof(TimeOnly), BindingMode.TwoWay, source: this));

            var container = new Grid();
            // The date picker takes the remaining width; the time picker takes only what it needs.
            container.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            container.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            container.Children.Add(_datePicker, 0, 0);
            container.Children.Add(_timePicker, 1, 0);
            DataView = container;

            SecondaryItem = new TemplatedView();
            UpdateSubtitle();
        }

        /// <summary>
        /// Resets the row, with the current moment as value.
        /// </summary>
        public override void ResetProperties()
        {
            base.ResetProperties();
            DateTime = System.DateTime.Now;
        }

        private void UpdateSubtitle()
        {
            Subtitle = DateTime == null ? null : new Label { Text = $"{DateTime:dd MMM yyyy, HH:mm}", IsVisible = false };
        }
    }
}
