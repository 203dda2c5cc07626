using System.Collections.Generic;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// ToolbarItem has no visibility of its own, so hiding is done by removing the item from its
    /// owner's ToolbarItems and showing it by adding it back.
    /// </summary>
    public class HideableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(
                nameof(IsVisible),
                typeof(bool),
                typeof(HideableToolbarItem),
                true,
                BindingMode.TwoWay,
                propertyChanged: OnIsVisibleChanged);

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        private static void OnIsVisibleChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Before the item has a parent there is no list to change; a value set at that point
            // is applied once the parent is set.
            if (!(bindable is HideableToolbarItem item) || item.Parent == null)
            {
                return;
            }

            IList<ToolbarItem> toolbarItems = new List<ToolbarItem>();
            if (item.Parent is RootTemplatedView)
            {
                toolbarItems = ((RootTemplatedView)item.Parent).ToolbarItems;
            }
            else if (item.Parent is SectionView)
            {
                toolbarItems = ((SectionView)item.Parent).ToolbarItems;
            }
            else
            {
                // Any parent other than RootTemplatedView or SectionView is cast to ContentPage
                // and throws InvalidCastException if it is something else.
                toolbarItems = ((ContentPage)item.Parent).ToolbarItems;
            }

            // The Contains checks run now but the change is posted to the main thread, so the
            // posted change checks the current value again before it runs.
            if ((bool)newvalue && !toolbarItems.Contains(item))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (item.IsVisible && !toolbarItems.Contains(item))
                    {
                        toolbarItems.Add(item);
                    }
                });
            }
            else if (!(bool)newvalue && toolbarItems.Contains(item))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (!item.IsVisible)
                    {
                        toolbarItems.Remove(item);
                    }
                });
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (!IsVisible && Parent != null)
            {
                OnIsVisibleChanged(this, true, false);
            }
        }
    }
}
