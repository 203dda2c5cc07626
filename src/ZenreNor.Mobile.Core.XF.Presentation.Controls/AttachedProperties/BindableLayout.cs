using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
    ///     Fills a layout with a view per item of its items source, made from the item template.
    ///     Grouped, each item of the source is a group: a view from the group header template,
    ///     followed by a view per item of the group. A children height, when set, is given to every
    ///     view. The views are made again whenever the source, a template or the grouping changes,
    ///     or the source reports a change.
    /// </summary>
    public static class BindableLayout
    {
        /// <summary>
        ///     The items shown in the layout.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.CreateAttached(
            "ItemsSource", typeof(IEnumerable), typeof(BindableLayout), null,
            propertyChanged: (b, o, n) => GetLayoutController(b).SetItemsSource((IEnumerable)o, (IEnumerable)n));

        /// <summary>
        ///     The template of the view of an item; a <see cref="DataTemplateSelector"/> selects per item.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.CreateAttached(
            "ItemTemplate", typeof(DataTemplate), typeof(BindableLayout), null,
            propertyChanged: (b, o, n) => GetLayoutController(b).Refresh());

        /// <summary>
        ///     The template of the header view of a group.
        /// </summary>
        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.CreateAttached(
            "GroupHeaderTemplate", typeof(DataTemplate), typeof(BindableLayout), null,
            propertyChanged: (b, o, n) => GetLayoutController(b).Refresh());

        /// <summary>
        ///     Whether the items of the source are groups.
        /// </summary>
        public static readonly BindableProperty IsGroupedProperty = BindableProperty.CreateAttached(
            "IsGrouped", typeof(bool), typeof(BindableLayout), false,
            propertyChanged: (b, o, n) => GetLayoutController(b).Refresh());

        /// <summary>
        ///     The height given to every view, or -1 to let each view take its own height.
        /// </summary>
        public static readonly BindableProperty ChildrenHeightProperty = BindableProperty.CreateAttached(
            "ChildrenHeight", typeof(double), typeof(BindableLayout), -1d,
            propertyChanged: (b, o, n) => GetLayoutController(b).Refresh());

        private static readonly BindableProperty LayoutControllerProperty = BindableProperty.CreateAttached(
            "LayoutController", typeof(BindableLayoutController), typeof(BindableLayout), null,
            defaultValueCreator: b => new BindableLayoutController((Layout<View>)b));

        /// <summary>
        ///     Gets the controller that fills the layout; it is made on the first call.
        /// </summary>
        internal static BindableLayoutController GetLayoutController(BindableObject bindable) =>
            (BindableLayoutController)bindable.GetValue(LayoutControllerProperty);

        /// <summary>
        ///     Fills one layout and follows the changes of its items source.
        /// </summary>
        internal sealed class BindableLayoutController : IDisposable
        {
            private readonly Layout<View> _layout;
            private IEnumerable _itemsSource;

            internal BindableLayoutController(Layout<View> layout)
            {
                _layout = layout;
            }

            internal void SetItemsSource(IEnumerable oldItemsSource, IEnumerable newItemsSource)
            {
                if (oldItemsSource is INotifyCollectionChanged oldNotifyCollection)
                {
                    oldNotifyCollection.CollectionChanged -= OnItemsSourceCollectionChanged;
                }

                _itemsSource = newItemsSource;

                if (newItemsSource is INotifyCollectionChanged newNotifyCollection)
                {
                    newNotifyCollection.CollectionChanged += OnItemsSourceCollectionChanged;
                }

                Refresh();
            }

            internal void Refresh()
            {
                _layout.Children.Clear();

                if (_itemsSource == null)
                {
                    return;
                }

                bool isGrouped = (bool)_layout.GetValue(IsGroupedProperty);

                foreach (object item in _itemsSource)
                {
                    if (isGrouped && item is IEnumerable group)
                    {
                        AddView(group, (DataTemplate)_layout.GetValue(GroupHeaderTemplateProperty));

                        foreach (object groupItem in group)
                        {
                            AddView(groupItem, (DataTemplate)_layout.GetValue(ItemTemplateProperty));
                        }
                    }
                    else
                    {
                        AddView(item, (DataTemplate)_layout.GetValue(ItemTemplateProperty));
                    }
                }
            }

            private void AddView(object item, DataTemplate template)
            {
                if (template is DataTemplateSelector selector)
                {
                    template = selector.SelectTemplate(item, _layout);
                }

                View view = template?.CreateContent() as View ?? new Xamarin.Forms.Label { Text = item?.ToString() };
                view.BindingContext = item;

                double childrenHeight = (double)_layout.GetValue(ChildrenHeightProperty);
                if (childrenHeight >= 0)
                {
                    view.HeightRequest = childrenHeight;
                }

                _layout.Children.Add(view);
            }

            private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                Device.BeginInvokeOnMainThread(Refresh);
            }

            /// <summary>
            ///     Stops following the items source.
            /// </summary>
            public void Dispose()
            {
                if (_itemsSource is INotifyCollectionChanged notifyCollection)
                {
                    notifyCollection.CollectionChanged -= OnItemsSourceCollectionChanged;
                }
            }
        }
    }
}
