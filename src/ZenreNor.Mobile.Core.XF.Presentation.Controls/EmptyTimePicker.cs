using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A <see cref="TimePicker"/> whose time can be empty. While <see cref="NullableTime"/> is null
    /// the picker shows <see cref="PlaceHolder"/>; a time picked by the user is written to <see cref="NullableTime"/>.
    /// </summary>
    public class EmptyTimePicker : TimePicker
    {
        /// <summary>
        /// The backing store for <see cref="NullableTime"/>.
        /// </summary>
        public static readonly BindableProperty NullableTimeProperty =
            BindableProperty.Create(nameof(NullableTime), typeof(TimeSpan?), typeof(EmptyTimePicker), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((EmptyTimePicker)b).UpdateTime());

        /// <summary>
        /// The backing store for <see cref="PlaceHolder"/>.
        /// </summary>
        public static readonly BindableProperty PlaceHolderProperty =
            BindableProperty.Create(nameof(PlaceHolder), typeof(string), typeof(EmptyTimePicker), string.Empty,
                propertyChanged: (b, o, n) => ((EmptyTimePicker)b).UpdateTime());

        private readonly string _format;
        private bool _isUpdatingTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyTimePicker"/> class, showing the placeholder.
        /// </summary>
        public EmptyTimePicker()
        {
            _format = Format;
            UpdateTime();
        }

        /// <summary>
        /// Gets or sets the time, or null when no time is chosen.
        /// </summary>
        public TimeSpan? NullableTime
        {
            get => (TimeSpan?)GetValue(NullableTimeProperty);
            set => SetValue(NullableTimeProperty, value);
        }

        /// <summary>
        /// Gets or sets the text shown while there is no time.
        /// </summary>
        public string PlaceHolder
        {
            get => (string)GetValue(PlaceHolderProperty);
            set => SetValue(PlaceHolderProperty, value);
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == TimeProperty.PropertyName && !_isUpdatingTime)
            {
                NullableTime = Time;
            }
        }

        private void UpdateTime()
        {
            _isUpdatingTime = true;
            try
            {
                if (NullableTime.HasValue)
                {
                    Time = NullableTime.Value;
                    Format = _format;
                }
                else
                {
                    Format = EmptyDatePicker.ToLiteralFormat(PlaceHolder);
                }
            }
            finally
            {
                _isUpdatingTime = false;
            }
        }
    }
}
