using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying EmptyDateTimeFilters.
    /// </summary>
    public class EmptyDateTimeFilterOption : DateTimeFilterOption
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyDateTimeFilterOption"/> class.
        /// </summary>
        public EmptyDateTimeFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.EmptyDateTimeFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyDateTimeFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern filter to use.</param>
        public EmptyDateTimeFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            // The base constructor already binds SelectedObject to this filter. This second call
            // replaces it with an equal binding.
            SetBinding(Filter.SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
        }

        /// <summary>
        /// Gets or sets the defaultSelectedObject.
        /// </summary>
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for empty date filter.</exception>
        public override object DefaultSelectedObject
        {
            // Reading throws, and the message names EmptyDateTimeFilterOption. ItemsSource,
            // inherited from DateTimeFilterOption, also throws.
            get => throw new NotSupportedException($"{nameof(EmptyDateTimeFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            // Writing throws, so an empty date-time option never gets a default.
            set => throw new NotSupportedException($"{nameof(EmptyDateTimeFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
