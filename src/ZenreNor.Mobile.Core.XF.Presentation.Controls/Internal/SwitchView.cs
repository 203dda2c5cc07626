using System;
using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// Class that represents a single <see cref="TemplatedGrid"/> that is populated from key-value pair objects, and internally represents
    /// a boolean value as a switch.
    /// </summary>
    public sealed class SwitchView : TemplatedGrid
    {
        private Switch _toggleSwitch;

        /// <summary>
        /// <see cref="BindableProperty"/> to allow binding to this <see cref="BindableObject"/>.
        /// </summary>
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(
            nameof(IsToggled),
            typeof(bool?),
            typeof(SwitchView),
            false,
            BindingMode.TwoWay,
            null,
            (b, o, n) => ((SwitchView)b).OnIsToggledChanged((bool?)o, (bool?)n));

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchView"/> class.
        /// </summary>
        public SwitchView()
        {
            InitializeSwitchView();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the switch is toggled or not.
        /// </summary>
        public bool? IsToggled
        {
            get => (bool?)GetValue(IsToggledProperty);
            set => SetValue(IsToggledProperty, value);
        }

        /// <summary>
        /// Only true selects the row; false and null both leave it unselected, and null also
        /// disables it.
        /// </summary>
        private void OnIsToggledChanged(bool? oldIsToggled, bool? newIsToggled)
        {
            IsSelected = newIsToggled == true;
            IsEnabled = newIsToggled.HasValue;
            OnObjectChanged(this, new ObjectChangedEventArgs<object>(oldIsToggled, newIsToggled));
        }
        
        internal override object SelectedObject
        {
            get => GetValue(IsToggledProperty);
            // RaiseOnEqual re-runs OnIsToggledChanged even for an unchanged value. The strings
            // "true" and "false" (any case) become bool; anything else is stored as is.
            set => SetValueCore(IsToggledProperty, BooleanConverter(value), SetValueFlags.RaiseOnEqual);
        }

        public override void OnTitleChanged()
        {
            if (Title is string value)
            {
                Title = new Label
                {
                    Text = value,
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["HeaderSubLabelStyle"]
                };
            }

            base.OnTitleChanged();
        }

        private object BooleanConverter(object value)
        {
            return bool.TryParse(value as string, out var b) ? b : value;
        }

        internal void InitializeSwitchView()
        {
            Command = new Command(obj => {
                // Negating null yields null, so tapping an unset row keeps it unset. An Action
                // parameter runs after the toggle.
                IsToggled = !IsToggled;
                (obj as Action)?.Invoke();
            });

            SecondaryItem = _toggleSwitch = new Switch
            {
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 0, 0, 0)
            };

            // One-way, so the switch only mirrors IsToggled, showing null as off.
            _toggleSwitch.SetBinding(
                Switch.IsToggledProperty,
                new Binding(nameof(IsToggled), BindingMode.OneWay, new NullableBooleanConverter(), source: this));

            // The changed callback does not run for the default false, so the enabled state is set
            // here.
            IsEnabled = IsToggled.HasValue;
        }

        public override void ResetProperties()
        {
            base.ResetProperties();
            // Resets to false, not null, so the row ends up enabled.
            IsToggled = false;
        }

        /// <summary>
        /// Converter used to work around the restriction that Xamarin nullable types are not supported for data
        /// binding by wrapping a <see cref="Nullable{T}"/> type around it.
        /// </summary>
        private class NullableBooleanConverter : IValueConverter
        {
            private bool _isEnabled;

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                bool? result = (bool?)value;
                // Records whether the last value was set, so ConvertBack returns null for an unset
                // value.
                return (_isEnabled = result.HasValue) ? result.Value : false;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (!_isEnabled) return null;

                return value;
            }
        }
    }
}
