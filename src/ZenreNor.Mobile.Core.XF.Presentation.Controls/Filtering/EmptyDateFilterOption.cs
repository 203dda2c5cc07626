using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying EmptyDateFilters.
    /// </summary>
    public sealed class EmptyDateFilterOption : DateFilterOption
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyDateFilterOption"/> class.
        /// </summary>
        public EmptyDateFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.EmptyDateFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyDateFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern filter to use.</param>
        public EmptyDateFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            // The base DateFilterOption constructor already binds SelectedObject to the same
            // filter. Calling SetBinding again replaces that binding with an equal one.
            SetBinding(Filter.SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
        }

        /// <summary>
        /// Gets or sets the defaultSelectedObject.
        /// </summary>
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for empty date filter.</exception>
        public override object DefaultSelectedObject
        {
            // Reading throws, so any code reading DefaultSelectedObject fails for this type.
            // ItemsSource also throws, through DateFilterOption.
            get => throw new NotSupportedException($"{nameof(EmptyDateFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            // Writing throws, and the error message names EmptyDateFilterOption rather than the
            // base type.
            set => throw new NotSupportedException($"{nameof(EmptyDateFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
