using System.Collections.Generic;
using System.Linq;
using AndroidX.ViewPager.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;
using ViewPager = ZenreNor.Mobile.Core.XF.Presentation.Controls.ViewPager;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    /// <summary>
    /// Pages of a <see cref="ViewPager"/>: one per item of its ItemsSource (taken when the adapter is made), each the
    /// item's view made from the ItemTemplate and shown through its renderer.
    /// </summary>
    internal class ViewPagerAdapter : PagerAdapter
    {
        private readonly ViewPager _element;
        private readonly List<object> _items;
        /// <summary>
        /// The page views now instantiated, by their native view.
        /// </summary>
        private readonly Dictionary<AView, View> _pages = new Dictionary<AView, View>();

        public ViewPagerAdapter(ViewPager element, AndroidX.ViewPager.Widget.ViewPager viewPager)
        {
            _element = element;
            _items = element.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
        }

        public override int Count => _items.Count;

        public override bool IsViewFromObject(AView view, Java.Lang.Object @object) => view == @object;

        public override Java.Lang.Object InstantiateItem(AViewGroup container, int position)
        {
            View page = CreatePage(_items[position]);
            page.Parent = _element;

            IVisualElementRenderer renderer = Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(page, container.Context);
            Xamarin.Forms.Platform.Android.Platform.SetRenderer(page, renderer);
            _pages[renderer.View] = page;
            Layout(page);
            container.AddView(renderer.View);

            return renderer.View;
        }

        public override void DestroyItem(AViewGroup container, int position, Java.Lang.Object @object)
        {
            var view = (AView)@object;
            container.RemoveView(view);
            if (_pages.TryGetValue(view, out View page))
            {
                _pages.Remove(view);
                page.Parent = null;
            }

            view.Dispose();
        }

        /// <summary>
        /// Lays the pages out again at the pager's size, after it changed.
        /// </summary>
        public void UpdateLayout()
        {
            foreach (View page in _pages.Values)
            {
                Layout(page);
            }
        }

        /// <summary>
        /// Makes the view of an item from the template (a selector picks one per item); without a template the
        /// item's text is shown.
        /// </summary>
        private View CreatePage(object item)
        {
            DataTemplate template = _element.ItemTemplate is DataTemplateSelector selector
                ? selector.SelectTemplate(item, _element)
                : _element.ItemTemplate;

            View page = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
            page.BindingContext = item;
            return page;
        }

        private void Layout(View page)
        {
            page.Layout(new Rectangle(0, 0, _element.Width, _element.Height));
        }
    }
}
