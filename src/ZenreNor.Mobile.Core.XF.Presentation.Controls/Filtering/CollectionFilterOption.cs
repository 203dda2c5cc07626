using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying collection Filters.
    /// </summary>
    public sealed class CollectionFilterOption : Filter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionFilterOption"/> class.
        /// </summary>
        public CollectionFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.CollectionFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern Filter to use.</param>
        public CollectionFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            // ItemsSource is bound TwoWay, so a list assigned on either this option or the filter
            // is copied to the other. Replacing the list on one side also replaces it on the
            // other.
            SetBinding(ItemsSourceProperty, new Binding(nameof(ItemsSource), BindingMode.TwoWay, source: filter));
            // SelectedObject uses BindingMode.Default, unlike the explicit TwoWay on ItemsSource.
            SetBinding(SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
            DisplayField = DisplayPath(filter);
        }

        /// <summary>
        /// Gets or sets the path of the items' text in the picker.
        /// </summary>
        public string DisplayField { get; set; }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for a collection filter.</exception>
        public override object DefaultSelectedObject
        {
            // Both reading and writing throw, so a list option never has a default selection. Code
            // that reads it on every option fails for this type.
            get => throw new NotSupportedException($"{nameof(CollectionFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            set => throw new NotSupportedException($"{nameof(CollectionFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
