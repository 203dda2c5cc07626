/*
 * Extends the Forms Entry renderer for a custom Entry. At attach it applies MaxLength, turns off
 * suggestions when autocorrect is disabled, optionally focuses and shows the keyboard, moves focus
 * to NextEntryToFocus on the Next action, limits decimal NumericEntry input to digits, comma and
 * period, and draws a rounded bordered background. Property changes rebuild the border, refocus on
 * HasFocusOnStart, and reapply the digit listener when a decimal NumericEntry gains focus.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;

using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Text;
using Android.Text.Method;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    class EntryRenderer : Xamarin.Forms.Platform.Android.EntryRenderer
    {
        const string NumericEntryKeys = "1234567890,.";

        public EntryRenderer(Context context)
            : base(context)
        { }

        private Presentation.Controls.Entry Entry => (Presentation.Controls.Entry)Element;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // MaxLength 0 means no limit; SetFilters replaces any filters already on the
                // control.
                if(Entry.MaxLength != 0)
                    Control.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(Entry.MaxLength) });

                // Only text-class input is changed: the variation bits are swapped for visible
                // password while the class and flag bits are kept, so text with an email variation
                // becomes text with a visible-password variation.
                if (!Entry.AutoCorrectEnabled && (Control.InputType & InputTypes.MaskClass) == InputTypes.ClassText)
                    Control.InputType = (Control.InputType & ~InputTypes.MaskVariation) | InputTypes.TextVariationVisiblePassword;

                if (Entry.HasFocusOnStart)
                {
                    SetFocusAndShowSoftKeyboard(Entry);
                }

                // Subscribed only when a next entry exists at attach; assigning one later does not
                // add the handler.
                if (Entry.NextEntryToFocus != null)
                    Control.EditorAction += Control_EditorAction;

                // A NumericEntry with 0 decimals keeps the base key listener.
                if (Entry is Presentation.Controls.NumericEntry numericEntry && numericEntry.NumberOfDecimals != 0)
                {
                    Control.KeyListener = DigitsKeyListener.GetInstance(NumericEntryKeys);
                }

                // This assignment replaces any IME options set earlier with only the no-extract
                // flag, which keeps the fullscreen editor from opening in landscape.
                Control.ImeOptions = ImeAction.ImeFlagNoExtractUi;
                Control.Gravity = GravityFlags.CenterVertical;

                SetBorderStyle();
            }
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == Presentation.Controls.Entry.BorderColorProperty.PropertyName || e.PropertyName == Presentation.Controls.Entry.BorderThicknessProperty.PropertyName)
            {
                SetBorderStyle();
            }
            else if (e.PropertyName == Presentation.Controls.Entry.HasFocusOnStartProperty.PropertyName)
            {
                if (Entry.HasFocusOnStart)
                {
                    SetFocusAndShowSoftKeyboard(Entry);
                }
            }

            if (Entry is Presentation.Controls.NumericEntry && e.PropertyName == Xamarin.Forms.VisualElement.IsFocusedProperty.PropertyName)
            {
                if (Entry.IsFocused && Entry is Presentation.Controls.NumericEntry numericEntry && numericEntry.NumberOfDecimals != 0)
                {
                    Control.KeyListener = DigitsKeyListener.GetInstance(NumericEntryKeys);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a handler that was never added is allowed, so this runs whether or not the
            // entry had a next target.
            Control.EditorAction -= Control_EditorAction;

            base.Dispose(disposing);
        }

        private void Control_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Only the Next action moves focus, and the next entry also gets the always-visible
            // keyboard mode.
            if (e.ActionId == ImeAction.Next)
            {
                SetFocusAndShowSoftKeyboard(Entry.NextEntryToFocus);
            }
        }

        /// <summary>
        /// The soft input mode is set only when the context is a BaseMainActivity; otherwise only
        /// focus moves.
        /// </summary>
        private void SetFocusAndShowSoftKeyboard(Presentation.Controls.Entry entry) 
        {
            entry.Focus();
            (Context as ZenreNor.Mobile.Core.XF.Platform.Droid.Apps.BaseMainActivity)?.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
        }

        private void SetBorderStyle()
        {
            if (Entry == null)
                return;

            var androidBorderThickness = (int)System.Math.Round(ConversionMethods.ThicknessConverter(Entry.BorderThickness, Resources.DisplayMetrics.Density));

            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetColor((int)ConversionMethods.XamarinColorToAndroidColor(Entry.BackgroundColor));
            gradientDrawable.SetCornerRadius((float)(int)System.Math.Round(Entry.CornerRadius * Resources.DisplayMetrics.Density));
            gradientDrawable.SetStroke(androidBorderThickness, ConversionMethods.XamarinColorToAndroidColor(Entry.BorderColor));

            var leftPadding = (int)System.Math.Round(8f * Resources.DisplayMetrics.Density);
            Control.SetPadding(leftPadding, 0, leftPadding, 0);
            Control.Background = gradientDrawable;
        }
    }
}
