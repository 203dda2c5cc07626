/*
 * A table cell with a TimeSpan Time bindable property that is shown and edited through a time
 * picker in the base cell's DataView.
 */
using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls
{
    public class TimeViewCell : BaseViewCell
    {
        public static readonly BindableProperty TimeProperty =
            BindableProperty.Create(nameof(Time), typeof(TimeSpan), typeof(TimeViewCell), default(TimeSpan), BindingMode.TwoWay);

        public TimeSpan Time
        {
            get { return (TimeSpan)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A picker is created only when no DataView has been set, so a view supplied earlier
            // is kept.
            if (DataView == null)
            {
                DataView = new TimePicker
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
            }

            // Bindings are set on every appearance with this cell as source, whether the picker
            // was created here or supplied earlier; setting a binding again replaces the previous
            // one.
            DataView.SetBinding(TimePicker.TimeProperty, new Binding(nameof(Time), source: this));
            DataView.SetBinding(IsEnabledProperty, new Binding(nameof(IsEnabled), source: this));
        }
    }
}
