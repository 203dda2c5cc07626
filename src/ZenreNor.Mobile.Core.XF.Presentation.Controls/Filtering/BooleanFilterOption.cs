using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying boolean Filters.
    /// </summary>
    public sealed class BooleanFilterOption : Filter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanFilterOption"/> class.
        /// </summary>
        public BooleanFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.BooleanFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern filter to use.</param>
        public BooleanFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            // SelectedObject is bound to the given filter, so this option and the filter report
            // the same choice. The binding uses BindingMode.Default, so the direction comes from
            // how SelectedObjectProperty is declared. The parameterless constructor sets up no
            // binding here.
            SetBinding(Filter.SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="ItemsSource"/> for a boolean filter.</exception>
        public override object ItemsSource
        {
            // Reading throws as well as writing. Any XAML, binding or code that reads ItemsSource
            // on a boolean option fails at runtime instead of getting null.
            get => throw new NotSupportedException($"{nameof(BooleanFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
            // Setting throws, so a yes/no option can never be given a list of choices.
            set => throw new NotSupportedException($"{nameof(BooleanFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for a boolean filter.</exception>
        public override object DefaultSelectedObject
        {
            // Reading throws too, so code that reads DefaultSelectedObject on every option must
            // not include this type.
            get => throw new NotSupportedException($"{nameof(BooleanFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            // A boolean option has no default choice, so any attempt to assign one is rejected.
            set => throw new NotSupportedException($"{nameof(BooleanFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
