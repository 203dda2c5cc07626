using Xamarin.Forms;
using ZenreNor.Mobile.Core.Enums;
using System;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
    /// Attached property for setting the padding style of the content.
    /// </summary>
    public static class PaddingAttachedProperty
    {
        /// <summary>
        /// Called when the style of the attached control has changed.
        /// </summary>
        /// <param name="bindable">The control.</param>
        /// <param name="value">The new value of the style.</param>
        private static void OnStyleChanged(BindableObject bindable, object value)
        {
            // Only Grid, StackLayout, Label and FlexLayout are handled. Each gets the same
            // Thickness from GetThickness.
            switch (bindable)
            {
                case View layout when layout is Grid gridLayout:
                    gridLayout.Padding = GetThickness(value);
                    return;

                case View layout when layout is StackLayout stackLayout:
                    stackLayout.Padding = GetThickness(value);
                    return;

                case View layout when layout is Label label:
                    label.Padding = GetThickness(value);
                    return;

                case View layout when layout is FlexLayout flex:
                    flex.Padding = GetThickness(value);
                    return;

                default:
                    // Any other target throws, even one that has a Padding of its own.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the padding value.
        /// </summary>
        private static Thickness GetThickness(object value)
        {
            // Thickness(h, v) puts h on left and right and v on top and bottom. For example,
            // PageContent gives 16 left and right, 8 top and bottom.
            if (value is TemplatePaddingStyles)
            {
                var styleValue = (TemplatePaddingStyles)value;

                switch (styleValue)
                {
                    case TemplatePaddingStyles.PageContent:
                        return new Thickness(16, 8);
                    case TemplatePaddingStyles.PageHorizontalOnly:
                        return new Thickness(16, 16);
                    case TemplatePaddingStyles.PageVerticalOnly:
                        return new Thickness(16, 0);
                    case TemplatePaddingStyles.TightPageContent:
                        // The vertical padding is 4 here. MarginAttachedProperty uses 2 for the
                        // same style.
                        return new Thickness(8, 4);
                    case TemplatePaddingStyles.None:
                        return new Thickness(0, 0);
                }
            }

            // Non-enum values and unknown enum values fall through to zero padding.
            // MarginAttachedProperty leaves the margin untouched in those cases.
            return new Thickness(0, 0);
        }

        /// <summary>
        /// The bindable property for setting and getting the style of the control.
        /// </summary>
        public static readonly BindableProperty StyleProperty =
            BindableProperty.CreateAttached("Style", typeof(TemplatePaddingStyles), typeof(PaddingAttachedProperty), TemplatePaddingStyles.None, propertyChanged: (b, o, n) => OnStyleChanged(b, n));

        /// <summary>
        /// Gets the padding style from the attached control.
        /// </summary>
        /// <param name="bindable">The attached control.</param>
        /// <returns>The padding style from the attached control.</returns>
        public static TemplatePaddingStyles GetStyle(BindableObject bindable)
        {
            return (TemplatePaddingStyles)bindable.GetValue(StyleProperty);
        }

        /// <summary>
        /// Sets the padding style for the attached control.
        /// </summary>
        /// <param name="bindable">The attached control.</param>
        /// <param name="value">The new padding style of the control.</param>
        public static void SetStyle(BindableObject bindable, TemplatePaddingStyles value)
        {
            bindable.SetValue(StyleProperty, value);
        }
    }
}
