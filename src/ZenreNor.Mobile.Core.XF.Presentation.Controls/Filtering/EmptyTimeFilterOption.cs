using System;
using ZenreNor.Mobile.Core.Filtering;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// FilterOption for displaying EmptyTimeFilter.
    /// </summary>
    public sealed class EmptyTimeFilterOption : TimeFilterOption
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyTimeFilterOption"/> class.
        /// </summary>
        public EmptyTimeFilterOption() : base(new ZenreNor.Mobile.Core.Filtering.EmptyTimeFilterOption())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyTimeFilterOption"/> class with the given filter.
        /// </summary>
        /// <param name="filter">The intern filter to use.</param>
        public EmptyTimeFilterOption(ZenreNor.Mobile.Core.Filtering.Filter filter) : base(filter)
        {
            // The call goes through TimeFilterOption's constructor first, then binds
            // SelectedObject to the same filter again.
            SetBinding(SelectedObjectProperty, new Binding(nameof(SelectedObject), source: filter));
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Cannot set <see cref="DefaultSelectedObject"/> for a empty time filter.</exception>
        public override object DefaultSelectedObject
        {
            // Reading throws, so any code that reads DefaultSelectedObject fails on this type.
            get => throw new NotSupportedException($"{nameof(EmptyTimeFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
            // Writing always throws, so no default can be set for an empty time option.
            set => throw new NotSupportedException($"{nameof(EmptyTimeFilterOption)} {Id}: {nameof(DefaultSelectedObject)} property isn't supported.");
        }
    }
}
