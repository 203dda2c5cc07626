using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying time Filters.
    /// </summary>
    public class TimeFilterOption : Filter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeFilterOption"/> class.
        /// </summary>
        public TimeFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.TimeFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern filter to use.</param>
        public TimeFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            SetBinding(Filter.SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="ItemsSource"/> for a time filter.</exception>
        public override object ItemsSource
        {
            get => throw new NotSupportedException($"{nameof(TimeFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
            set => throw new NotSupportedException($"{nameof(TimeFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for a time filter.</exception>
        public override object DefaultSelectedObject
        {
            get => throw new NotSupportedException($"{nameof(TimeFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            set => throw new NotSupportedException($"{nameof(TimeFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
