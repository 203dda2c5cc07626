/*
 * Hosts a single Content view inside a templated root, keeps the content's binding context in step
 * with its own, and switches styles by parent type and edit mode.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Navigation;

using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    [ContentProperty(nameof(Content))]
    public class RootContentView : RootTemplatedView
    {
        /// <summary>
        /// The callback hands the current BindingContext to newly assigned Content, which covers
        /// content set after the context.
        /// </summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(
                nameof(Content),
                typeof(View),
                typeof(RootContentView),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (b, o, n) => ((RootContentView) b).SetContentBindingContext());

        /// <summary>
        /// Defaults to false, so Edit mode swaps in the edit style unless advanced mode is turned
        /// on.
        /// </summary>
        public static readonly BindableProperty IsAdvancedModeEnabledProperty =
            BindableProperty.Create(
                nameof(IsAdvancedModeEnabled),
                typeof(bool),
                typeof(RootContentView),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: false);

        public View Content
        {
            get => (View) GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool IsAdvancedModeEnabled
        {
            get => (bool) GetValue(IsAdvancedModeEnabledProperty);
            set => SetValue(IsAdvancedModeEnabledProperty, value);
        }

        private protected override void
            SetRootTemplatedViewStyle(ParentType parentType,
                                      SetStyleDelegate setStyle)
        {
            if (parentType == ParentType.Section)
            {
                setStyle("RootContentViewSectionStyle");
            }
            else
                setStyle(typeof(RootContentView).FullName);
        }

        /// <inheritdoc />
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SetContentBindingContext();
        }

        /// <summary>
        /// Null Content is skipped. Because this runs from both the Content callback and
        /// OnBindingContextChanged, the two can be set in either order.
        /// </summary>
        private void SetContentBindingContext()
        {
            if (Content != null)
                SetInheritedBindingContext(Content, BindingContext);
        }

        /// <inheritdoc />
        protected override void OnModeChanged()
        {
            // Only Edit mode with advanced mode off changes Style, and leaving Edit mode does not
            // restore the earlier style.
            if (Mode == ViewModelMode.Edit && !IsAdvancedModeEnabled)
            {
                // The key must exist in Xamarin.Forms.Application.Current.Resources.
                Style = ((Style) Xamarin.Forms.Application.Current.Resources["RootContentViewEditStyle"]);
            }
        }
    }
}
