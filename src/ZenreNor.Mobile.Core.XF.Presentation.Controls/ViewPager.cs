using System.Collections;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Shows one page per item of <see cref="ItemsSource"/>, made from <see cref="ItemTemplate"/>, and lets the
    /// user swipe between them; <see cref="Position"/> is the page shown.
    /// </summary>
    public class ViewPager : View
    {
        /// <summary>
        /// The backing store for <see cref="ItemsSource"/>.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ViewPager));

        /// <summary>
        /// The backing store for <see cref="ItemTemplate"/>.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ViewPager));

        /// <summary>
        /// The backing store for <see cref="Position"/>.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(ViewPager), 0, BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets the items, one page each.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets the template of a page; a <see cref="DataTemplateSelector"/> picks one per item.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the index of the page shown.
        /// </summary>
        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }
    }
}
