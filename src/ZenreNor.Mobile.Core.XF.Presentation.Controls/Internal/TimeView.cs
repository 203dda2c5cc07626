using System;
using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// Class that represents a single <see cref="TemplatedGrid"/> that is populated from key-value pair objects,
    /// and internally represents a <see cref="TimeSpan"/> value as a time picker.
    /// </summary>
    public sealed class TimeView : TemplatedGrid
    {
        /// <summary>
        /// Represents the underlying <see cref="TimePicker"/> to pick a time value.
        /// </summary>
        private TimePicker _timePicker;

        /// <summary>
        /// <see cref="BindableProperty"/> to allow binding to this <see cref="BindableObject"/>.
        /// </summary>
        public static readonly BindableProperty TimeProperty = BindableProperty.Create(
            nameof(Time),
            typeof(TimeSpan?),
            typeof(TimeView),
            TimeSpan.Zero,
            BindingMode.TwoWay,
            null,
            (b, o, n) => ((TimeView)b).OnTimeChanged((TimeSpan?)o, (TimeSpan?)n));

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeView"/> class.
        /// </summary>
        public TimeView()
        {
            InitializeTimeView();
        }

        /// <summary>
        /// Gets or sets the underlying selected time from the <see cref="TimePicker"/>.
        /// </summary>
        public TimeSpan? Time
        {
            get => (TimeSpan?)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        private void OnTimeChanged(TimeSpan? oldTime, TimeSpan? newTime)
        {
            // Any value, 00:00 included, selects and enables the row; only null deselects and
            // disables it.
            IsSelected = IsEnabled = newTime.HasValue;
            UpdateSubtitle();
            OnObjectChanged(this, new ObjectChangedEventArgs<object>(oldTime, newTime));
        }

        internal override object SelectedObject
        {
            get => GetValue(TimeProperty);
            set => SetValueCore(TimeProperty, value, SetValueFlags.RaiseOnEqual);
        }

        internal void InitializeTimeView()
        {
            // Elsewhere tapping the row focuses the picker; on UWP no command is set.
            if (Device.RuntimePlatform != Device.UWP) Command = new Command(obj => _timePicker.Focus());
            DataView = _timePicker = new TimePicker {VerticalOptions = LayoutOptions.CenterAndExpand};

            // One-way, so the picker only mirrors Time, showing null as 00:00.
            _timePicker.SetBinding(
                TimePicker.TimeProperty,
                new Binding(nameof(Time), BindingMode.OneWay, new NullableTimeConverter(), source: this));

            // The callback does not run for the default TimeSpan.Zero, so the enabled state and
            // subtitle are set here.
            IsEnabled = Time.HasValue;
            SecondaryItem = new TemplatedView();
            UpdateSubtitle();
        }

        public override void ResetProperties()
        {
            base.ResetProperties();
            // Resets to 00:00, not null, so the row stays enabled.
            Time = TimeSpan.Zero;
        }

        private void UpdateSubtitle()
        {
            // hh is the hours component only, so 9 h 5 min gives "09:05" and 1 day 2 h 30 min
            // gives "02:30".
            Subtitle = Time == null ? null : new Label {Text = $"{Time.Value:hh':'mm}", IsVisible = false};
        }

        /// <summary>
        /// Converter used to work around the restriction that Xamarin nullable types are not supported for data
        /// binding by wrapping a <see cref="Nullable{T}"/> type around it.
        /// </summary>
        private class NullableTimeConverter : IValueConverter
        {
            private bool _isEnabled;

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                TimeSpan? result = (TimeSpan?)value;
                // Records whether the last value was set, so ConvertBack returns null for an unset
                // value.
                return (_isEnabled = result.HasValue) ? result.Value : TimeSpan.Zero;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (!_isEnabled) return null;

                return value;
            }
        }
    }
}
