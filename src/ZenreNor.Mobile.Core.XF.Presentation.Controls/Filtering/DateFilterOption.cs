using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying date Filters.
    /// </summary>
    public class DateFilterOption : Filter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DateFilterOption"/> class.
        /// </summary>
        public DateFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.DateFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern filter to use.</param>
        public DateFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            // SelectedObject is bound to the given filter. The binding uses BindingMode.Default,
            // so the direction comes from how SelectedObjectProperty is declared.
            // EmptyDateFilterOption calls this constructor and then sets the same binding again.
            SetBinding(Filter.SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="ItemsSource"/> for a date filter.</exception>
        public override object ItemsSource
        {
            // Reading throws, not only writing. A date option offers no list of choices, and any
            // binding that reads ItemsSource fails at runtime.
            get => throw new NotSupportedException($"{nameof(DateFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
            // Setting throws, so ItemsSource can never be assigned on this type or on
            // EmptyDateFilterOption, which inherits this override.
            set => throw new NotSupportedException($"{nameof(DateFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for a date filter.</exception>
        public override object DefaultSelectedObject
        {
            // Both directions throw. EmptyDateFilterOption overrides this again with its own type
            // name in the message.
            get => throw new NotSupportedException($"{nameof(DateFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            // Setting always throws, so a date option cannot be given a default selection.
            set => throw new NotSupportedException($"{nameof(DateFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
