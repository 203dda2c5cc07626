using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying a filter in which one object of a list is selected.
    /// </summary>
    public sealed class ObjectFilterOption : Filter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectFilterOption"/> class.
        /// </summary>
        public ObjectFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.ObjectFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern Filter to use.</param>
        public ObjectFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            DisplayField = DisplayPath(filter);
            SetBinding(ItemsSourceProperty, new Binding(nameof(ItemsSource), BindingMode.TwoWay, source: filter));
            SetBinding(SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
            SetBinding(DefaultSelectedObjectProperty, new Binding(nameof(DefaultSelectedObject), source: filter));
        }

        /// <summary>
        /// Gets or sets the field of the items that is shown for each of them.
        /// </summary>
        public string DisplayField { get; set; }
    }
}
