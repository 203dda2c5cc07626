/*
 * Styles a custom multi-line Editor at attach: read-only input handling, a rounded
 * GradientDrawable background with a border and equal padding on all sides, and the text colour.
 * Afterwards, only BorderColor or BorderThickness changes rebuild the background.
 */
using Android.Content;
using Android.Graphics.Drawables;

using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    class EditorRenderer : Xamarin.Forms.Platform.Android.EditorRenderer
    {
        private Presentation.Controls.Editor _editor;

        public EditorRenderer(Context context)
            : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Editor> e)
        {
            base.OnElementChanged(e);
            // Casting a null Element yields null and skips styling; any other Editor type throws.
            _editor = (Presentation.Controls.Editor)Element;

            if (_editor != null)
            {
                SetReadOnly();
                SetBorderStyle();
                SetTextColor();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == Presentation.Controls.Editor.BorderColorProperty.PropertyName || e.PropertyName == Presentation.Controls.Editor.BorderThicknessProperty.PropertyName)
            {
                SetBorderStyle();
            }
        }

        private void SetBorderStyle()
        {
            // Built the same way as the Entry and DatePicker borders: thickness converted with the
            // density and rounded to whole pixels, and radius scaled by the density.
            var androidBorderThickness = (int)System.Math.Round(ConversionMethods.ThicknessConverter(_editor.BorderThickness, Resources.DisplayMetrics.Density));

            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetColor((int)ConversionMethods.XamarinColorToAndroidColor(_editor.BackgroundColor));
            gradientDrawable.SetCornerRadius((float)(int)System.Math.Round(_editor.CornerRadius * Resources.DisplayMetrics.Density));
            gradientDrawable.SetStroke(androidBorderThickness, ConversionMethods.XamarinColorToAndroidColor(_editor.BorderColor));

            var leftPadding = (int)System.Math.Round(8f * Resources.DisplayMetrics.Density);
            // Unlike the single-line controls, the eight-unit padding is applied on all four
            // sides.
            Control.SetPadding(leftPadding, leftPadding, leftPadding, leftPadding);
            Control.Background = gradientDrawable;
        }

        private void SetTextColor()
        {
            Control.SetTextColor(ConversionMethods.XamarinColorToAndroidColor(_editor.TextColor));
        }

        private void SetReadOnly()
        {
            // Runs only at attach, and nothing is changed while IsReadOnly is false.
            if (_editor.IsReadOnly)
            {
                // A null raw input type stops the keyboard from entering text, while selection
                // stays possible and focusing no longer opens the soft keyboard.
                Control.SetRawInputType(Android.Text.InputTypes.Null);
                Control.SetTextIsSelectable(_editor.IsReadOnly);
                Control.ShowSoftInputOnFocus = !_editor.IsReadOnly;
            }
        }
    }
}
