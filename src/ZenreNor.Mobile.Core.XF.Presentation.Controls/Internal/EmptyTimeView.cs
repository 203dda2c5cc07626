/*
 * Wraps an EmptyTimePicker as the data view of a templated grid, with the picker's nullable time
 * bound two-way to Time. Each Time change sets the selected state, rebuilds a hidden hh:mm
 * subtitle label and raises the object-changed notification.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    public sealed class EmptyTimeView : TemplatedGrid
    {
        /// <summary>
        /// The default is TimeSpan.Zero, not null, so the subtitle built during construction
        /// already shows 00:00.
        /// </summary>
        public static readonly BindableProperty TimeProperty = BindableProperty.Create(
            "Time", typeof(TimeSpan?), typeof(EmptyTimeView),
            TimeSpan.Zero, BindingMode.OneWay, propertyChanged: (b, o, n) => ((EmptyTimeView) b).OnTimeChanged((TimeSpan?) o, (TimeSpan?) n));

        private EmptyTimePicker _timePicker;

        public EmptyTimeView()
        {
            InitializeTimeView();
        }

        public TimeSpan? Time
        {
            get => (TimeSpan?) GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        private void OnTimeChanged(TimeSpan? oldTime, TimeSpan? newTime)
        {
            IsSelected = newTime.HasValue;
            UpdateSubtitle();

            OnObjectChanged(this, new ObjectChangedEventArgs<object>(oldTime, newTime));
        }

        internal override object SelectedObject
        {
            get => GetValue(TimeProperty);
            // RaiseOnEqual makes change handling run even when the same time is assigned again, so
            // the object-changed notification still fires.
            set => SetValueCore(TimeProperty, value, SetValueFlags.RaiseOnEqual);
        }

        internal void InitializeTimeView()
        {
            if (Device.RuntimePlatform != Device.UWP)
            {
                // Tapping the row focuses the picker; on UWP no command is set.
                Command = new Command(obj => _timePicker.Focus());
            }

            DataView = _timePicker = new EmptyTimePicker {VerticalOptions = LayoutOptions.CenterAndExpand};
            _timePicker.SetBinding(EmptyTimePicker.NullableTimeProperty,
                new Binding("Time", BindingMode.TwoWay, source: this));
            SecondaryItem = new TemplatedView(); // to prevent stretching of _timePicker; instead stretches TemplatedViewControl
            UpdateSubtitle();
        }

        public override void ResetProperties()
        {
            base.ResetProperties();
            // Reset assigns zero, not null, which still counts as a value, so if this changes
            // Time, IsSelected becomes true.
            Time = TimeSpan.Zero;
        }
        
        private void UpdateSubtitle()
        {
            // Formats hours and minutes with an escaped colon; for example 7 hours 5 minutes gives
            // "07:05". The label is created hidden.
            Subtitle = !Time.HasValue ? null : new Label {Text = string.Format(@"{0:hh\:mm}", Time.Value), IsVisible = false};
        }
    }
}
