/*
 * Styles a custom DatePicker's Android field at attach: a rounded GradientDrawable background with
 * a border, horizontal padding, text colour, font size, centre gravity for centred text, and a
 * single line. Later changes to BorderColor or BorderThickness rebuild only the background.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    class DatePickerRenderer : Xamarin.Forms.Platform.Android.DatePickerRenderer
    {
        private Presentation.Controls.DatePicker _datePicker;

        public DatePickerRenderer(Context context)
           : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);
            // A null Element casts to null and skips the styling below; an element that is not the
            // custom DatePicker throws here.
            _datePicker = (Presentation.Controls.DatePicker)Element;

            if (_datePicker != null)
            {
                SetBorderStyle();
                SetTextColor();
                UpdateFontSize();

                // Only Center changes gravity; Start and End keep the base alignment.
                if (_datePicker.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.Center)
                    Control.Gravity = Android.Views.GravityFlags.Center;
            }

            if (Control != null)
                Control.SetSingleLine(true);
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if(e.PropertyName == Presentation.Controls.DatePicker.BorderColorProperty.PropertyName || e.PropertyName == Presentation.Controls.DatePicker.BorderThicknessProperty.PropertyName)
            {
                SetBorderStyle();
            }
        }

        private void SetBorderStyle()
        {
            // Thickness goes through ConversionMethods with the screen density and is rounded to
            // whole pixels.
            var androidBorderThickness = (int)System.Math.Round(ConversionMethods.ThicknessConverter(_datePicker.BorderThickness, Resources.DisplayMetrics.Density));

            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetColor((int)ConversionMethods.XamarinColorToAndroidColor(_datePicker.BackgroundColor));
            // The radius is scaled from device-independent units; for example, CornerRadius 4 at
            // density 2.75 gives 11 px.
            gradientDrawable.SetCornerRadius((float)(int)System.Math.Round(_datePicker.CornerRadius * Resources.DisplayMetrics.Density));
            gradientDrawable.SetStroke(androidBorderThickness, ConversionMethods.XamarinColorToAndroidColor(_datePicker.BorderColor));

            // Eight units scaled by density, e.g. 22 px at density 2.75, applied left and right
            // only.
            var leftPadding = (int)System.Math.Round(8f * Resources.DisplayMetrics.Density);
            Control.SetPadding(leftPadding, 0, leftPadding, 0);
            Control.Background = gradientDrawable;
        }

        private void UpdateFontSize()
        {
            // Sp units let the size follow the user's font scale.
            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)_datePicker.FontSize);
        }

        private void SetTextColor()
        {
            Control.SetTextColor(ConversionMethods.XamarinColorToAndroidColor(_datePicker.TextColor));
        }
    }
}
