using Xamarin.Forms;
using ZenreNor.Mobile.Core.Enums;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
	/// Attached property for setting the margin style of the content.
	/// </summary>
	public static class MarginAttachedProperty
    {
        /// <summary>
        /// Called when the style of the attached control has changed.
        /// </summary>
        /// <param name="bindable">The control.</param>
        /// <param name="value">The new value of the style.</param>
        private static void OnStyleChanged(BindableObject bindable, object value)
        {
            // Attach only to a View. For any other bindable this cast yields null.
            var self = bindable as View;

            // A value that isn't a TemplatePaddingStyles leaves the margin unchanged.
            if (self != null && value is TemplatePaddingStyles)
            {
                var styleValue = (TemplatePaddingStyles)value;

                // Thickness(h, v) puts h on left and right and v on top and bottom. For example,
                // PageContent gives 16 left and right, 8 top and bottom.
                switch (styleValue)
                {
                    case TemplatePaddingStyles.PageContent:
                        self.Margin = new Thickness(16, 8);
                        return;
                    case TemplatePaddingStyles.PageHorizontalOnly:
                        self.Margin = new Thickness(16, 16);
                        return;
                    case TemplatePaddingStyles.PageVerticalOnly:
                        self.Margin = new Thickness(16, 0);
                        return;
                    case TemplatePaddingStyles.TightPageContent:
                        // The vertical margin is 2 here. PaddingAttachedProperty uses 4 for the
                        // same style.
                        self.Margin = new Thickness(8, 2);
                        return;
                    case TemplatePaddingStyles.None:
                        break;
                    // Unknown enum values leave the current margin as it is.
                    default:
                        return;
                }

                // Reached only from None. Because None is the default, this runs when the style
                // changes back to None, never for a view that doesn't set Style.
                self.Margin = new Thickness(0, 0);
            }
        }

        /// <summary>
        /// The bindable property for setting and getting the style of the control.
        /// </summary>
        public static readonly BindableProperty StyleProperty =
            BindableProperty.CreateAttached("Style", typeof(TemplatePaddingStyles), typeof(MarginAttachedProperty), TemplatePaddingStyles.None, propertyChanged: (b, o, n) => OnStyleChanged(b, n));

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
