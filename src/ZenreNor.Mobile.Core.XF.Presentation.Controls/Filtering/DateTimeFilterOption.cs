using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying datetime Filters.
    /// </summary>
    public class DateTimeFilterOption : Filter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeFilterOption"/> class.
        /// </summary>
        public DateTimeFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.DateTimeFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern filter to use.</param>
        public DateTimeFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            // SelectedObject is bound to the given filter. EmptyDateTimeFilterOption calls this
            // constructor and then sets the same binding again.
            SetBinding(Filter.SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="ItemsSource"/> for a date filter.</exception>
        public override object ItemsSource
        {
            // The message text is built with nameof(DateFilterOption), not DateTimeFilterOption.
            // Search logs accordingly.
            get => throw new NotSupportedException($"{nameof(DateFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
            // Setting always throws. This override is also inherited by EmptyDateTimeFilterOption,
            // which does not override ItemsSource.
            set => throw new NotSupportedException($"{nameof(DateFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for a date filter.</exception>
        public override object DefaultSelectedObject
        {
            // Reading throws, so code that reads a default from every option must leave this type
            // out. The message names DateFilterOption.
            get => throw new NotSupportedException($"{nameof(DateFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            // Writing throws, so a date-time option can never hold a default selection.
            set => throw new NotSupportedException($"{nameof(DateFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
