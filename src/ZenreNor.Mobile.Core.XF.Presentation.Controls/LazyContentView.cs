using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Implements a lazy content view.
    /// </summary>
    public class LazyContentView : ContentView
    {
        #region Bindable properties

        /// <summary>
        /// Bindable property <see cref="IsVisible"/>.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible),
            typeof(bool), typeof(LazyContentView), false, propertyChanged: (b, o, n) => ((LazyContentView)b).OnIsVisibleChanged());

        /// <summary>
        /// Bindable property <see cref="ControlTemplate"/>.
        /// </summary>
        public static readonly BindableProperty ControlTemplateProperty = BindableProperty.Create(nameof(ControlTemplate),
            typeof(ControlTemplate), typeof(LazyContentView), null, propertyChanged: (b, o, n) => ((LazyContentView)b).LoadControlTemplate());

        /// <summary>
        /// Bindable property <see cref="Content"/>.
        /// </summary>
        public static new readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content),
            typeof(View), typeof(LazyContentView), null, propertyChanged: (b, o, n) => ((LazyContentView)b).LoadContent());

        #endregion Bindable properties

        #region Constructors

        /// <summary>
        /// Constructs a new <see cref="LazyContentView"/>.
        /// </summary>
        public LazyContentView()
        {
            // Starts hidden to match the false default of the shadowing IsVisible, so nothing is
            // shown before it is set.
            base.IsVisible = false;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Indicates that this element is visible, can be set by decendant pages to lazy load it's contents.
        /// </summary>
        public bool IsVisible
        {
            // Hides the base property. Code that sets IsVisible through a VisualElement reference
            // changes only the base value, and no lazy loading happens.
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        /// <summary>
        /// Control template that is applied once this element is visible.
        /// </summary>
        public ControlTemplate ControlTemplate
        {
            get => (ControlTemplate)GetValue(ControlTemplateProperty);
            set => SetValue(ControlTemplateProperty, value);
        }

        /// <summary>
        /// Contents of the <see cref="LazyContentView"/>.
        /// </summary>
        public new View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        #endregion Properties

        #region Event handling

        private void OnIsVisibleChanged()
        {
            base.IsVisible = IsVisible;
            // Content and template set while hidden were held back, and are applied now. Hiding
            // again does not remove them.
            LoadContent();
            LoadControlTemplate();
        }

        private void LoadContent()
        {
            // Content stays deferred while hidden. Setting it to null never clears content that is
            // already loaded.
            if (base.Content == Content || Content == null || !IsVisible) return;
            base.Content = Content;
        }

        private void LoadControlTemplate()
        {
            // Same rule as LoadContent. A null template leaves an already applied template in
            // place.
            if (base.ControlTemplate == ControlTemplate || ControlTemplate == null || !IsVisible) return;
            base.ControlTemplate = ControlTemplate;
        }

        #endregion Event handling
    }
}
