using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying text Filters.
    /// </summary>
    public sealed class EntryFilterOption : Filter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntryFilterOption"/> class.
        /// </summary>
        public EntryFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.EntryFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntryFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern filter to use.</param>
        public EntryFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            // SelectedObject is bound to the given filter, so text typed into this option and the
            // filter stay in step. The binding uses BindingMode.Default, so the direction comes
            // from how SelectedObjectProperty is declared. The parameterless constructor sets no
            // binding here.
            SetBinding(Filter.SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="ItemsSource"/> for a text filter.</exception>
        public override object ItemsSource
        {
            // Reading throws as well. A text entry offers no list of choices, and any binding that
            // reads ItemsSource fails at runtime.
            get => throw new NotSupportedException($"{nameof(EntryFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
            // Setting always throws, so a list can never be attached to a text option.
            set => throw new NotSupportedException($"{nameof(EntryFilterOption)} {Id}: {nameof(ItemsSource)} property isn't supported.");
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for a text filter.</exception>
        public override object DefaultSelectedObject
        {
            // Reading throws, so code that reads defaults across all options must skip this type.
            get => throw new NotSupportedException($"{nameof(EntryFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            // Writing always throws, so a text option has no default value.
            set => throw new NotSupportedException($"{nameof(EntryFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
