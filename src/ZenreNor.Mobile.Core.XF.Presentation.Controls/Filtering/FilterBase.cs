/*
 * Abstract bindable base for filters: setting Title or ItemsSource goes through a static change
 * callback that forwards the old and new values to a virtual hook for subclasses to override.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    public abstract class FilterBase : BindableObject
    {
        /// <summary>
        /// The callback casts the bindable object to FilterBase before forwarding, so this property
        /// only works on FilterBase instances.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title),
            typeof(string), typeof(FilterBase), default(string), BindingMode.OneWay, null, (b, o, n) =>
            {
                ((FilterBase) b).OnTitleChanged((string) o, (string) n);
            });

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(object), typeof(FilterBase), default(object), BindingMode.OneWay, null, (b, o, n) =>
            {
                ((FilterBase) b).OnItemsSourceChanged(o, n);
            });

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// The accessor is virtual, so an override that skips GetValue or SetValue bypasses the
        /// bindable store and OnItemsSourceChanged.
        /// </summary>
        public virtual object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        protected virtual void OnTitleChanged(string oldTitle, string newTitle)
        {
        }

        /// <summary>
        /// Both hooks are empty here and only run through the change callbacks above.
        /// </summary>
        protected virtual void OnItemsSourceChanged(object oldValue, object newValue)
        {
        }
    }
}
