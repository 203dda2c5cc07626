/*
 * A table cell with a Date bindable property that is shown and edited through a date picker in the
 * base cell's DataView.
 */
using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls
{
    public class DateViewCell : BaseViewCell
    {
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(DateViewCell), default(DateTime), BindingMode.TwoWay);

        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A picker is created only when no DataView has been set, so a view supplied earlier
            // is kept.
            if (DataView == null)
            {
                DataView = new DatePicker
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
            }
            // Bindings are set on every appearance with this cell as source, whether the picker
            // was created here or supplied earlier; setting a binding again replaces the previous
            // one.
            DataView.SetBinding(DatePicker.DateProperty, new Binding(nameof(Date), source: this));
            DataView.SetBinding(IsEnabledProperty, new Binding(nameof(IsEnabled), source: this));
        }
    }
}
