/*
 * Keeps one child view per item of a bound collection inside a wrapping FlexLayout. Assigning
 * ItemsSource moves the change subscription from the old collection to the new one and rebuilds
 * every child, and assigning ItemTemplate also rebuilds. Each later collection change is applied
 * to Children in place. Each item becomes the item itself when it is a View and no template is
 * set, otherwise the template's content bound to the item, or else a Label showing its text.
 * ChildrenUpdated is raised after a rebuild with a non-null source and after each handled change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary> 
    /// Extension of the FlexLayout which creates Views for each item
    /// bound to <see cref="ItemsSource"/> 
    /// </summary> 
    public sealed class FlexItemsView : FlexLayout, IPopulateItems
    {
        /// <inheritdoc />
        public FlexItemsView()
        {
            // Wrapping with AlignContent Start lets items flow onto new lines, and packs those
            // lines at the start instead of spreading them over the spare height.
            Wrap = FlexWrap.Wrap;
            AlignContent = FlexAlignContent.Start;
        }

        /// <summary> 
        /// The property to bind the data collection
        /// </summary> 
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(IEnumerable), typeof(FlexItemsView),
            null, BindingMode.OneWay, null,
            (b, o, n) => ((FlexItemsView)b).OnItemsSourceChanged(o, n));

        /// <summary>
        /// The property to set the data template of the views that must be made
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate),
            typeof(DataTemplate), typeof(FlexItemsView),
            null, BindingMode.OneWay, null,
            (b, o, n) => ((FlexItemsView)b).UpdateChildren());


        /// <summary> 
        /// Exposes the data collection which is used to make the views
        /// </summary> 
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Set a binding to the ItemsSource
        /// </summary>
        /// <param name="binding"></param>
        void IPopulateItems.SetItemsSourceBinding(Binding binding) => SetBinding(ItemsSourceProperty, binding);

        /// <summary>
        /// Remove binding to the ItemsSource
        /// </summary>
        void IPopulateItems.RemoveItemsSourceBinding()
        {
            RemoveBinding(ItemsSourceProperty);
        }
        /// <summary> 
        /// Exposes the data template of the views made for each item in the collection
        /// </summary> 
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }
        
        /// <summary>
        /// This property sets the amount of items to display on a row,
        /// if set to -1 (or unset) the items will be put on the same line;
        /// </summary>
        public int DirectionCount { get; set; }

        /// <summary>
        /// This property is used to listen to changes in the ChildrenCollection
        /// </summary>
        public event EventHandler ChildrenUpdated;
        
        void OnItemsSourceChanged(object oldValue, object newValue)
        {
            // Without this unsubscription, the replaced collection would keep changing this view's
            // Children.
            if (oldValue is INotifyCollectionChanged oldValueINotifyCollectionChanged)
                oldValueINotifyCollectionChanged.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newValueINotifyCollectionChanged)
                newValueINotifyCollectionChanged.CollectionChanged += OnCollectionChanged;

            UpdateChildren();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                {
                    if (e.OldItems != null) 
                        foreach (var item in e.OldItems)
                        {
                            // A raw View item with no template is removed directly. Otherwise the
                            // first child whose BindingContext equals the item is removed, so with
                            // duplicate equal items the earliest match goes. If no child matches,
                            // First throws InvalidOperationException.
                            Children.Remove(item is View v && ItemTemplate == null
                                ? v
                                : Children.First(childView => item.Equals(childView.BindingContext)));
                        }
                    if (e.NewItems != null)
                    {
                        // The index advances once per item so a batch keeps its order. Adding two
                        // items at NewStartingIndex 3 places them at 3 and 4. A Move is applied as
                        // a removal of the old item followed by an insert at the new index.
                        var index = e.NewStartingIndex;
                        foreach (var item in e.NewItems)
                        {
                            Children.Insert(index++,
                                item is View v && ItemTemplate == null
                                    ? v
                                    : CreateChild(item));
                        }
                    }
                    break;
                }
                case NotifyCollectionChangedAction.Reset:
                {
                    // Reset clears the children and rebuilds them from the current source.
                    Children.Clear();
                    if (ItemsSource != null)
                        foreach (var item in ItemsSource)
                            Children.Add(item is View v && ItemTemplate == null
                                ? v
                                : CreateChild(item));
                    break;
                }
                default:
                    // The five cases above cover every NotifyCollectionChangedAction value, so
                    // only an undefined action value reaches this.
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Action {0} is not supported", e.Action));
            }

            // The sender passed on is this view, as UpdateChildren passes it.
            ChildrenUpdated?.Invoke(this, new EventArgs());
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // A column layout with a positive DirectionCount shares its width equally among that
            // many children, net of each child's horizontal margins. For example, Width 300,
            // DirectionCount 3 and margins of 5 and 5 give WidthRequest 90. Changing
            // DirectionCount alone resizes nothing; the sizing only happens when Width or Height
            // changes.
            if (propertyName == WidthProperty.PropertyName && DirectionCount > 0)
            {
                if (Direction == FlexDirection.Column || Direction == FlexDirection.ColumnReverse)
                {
                    Children.ForEach(view =>
                    {
                        view.WidthRequest = Width / DirectionCount - view.Margin.Left - view.Margin.Right;
                    });
                }
            }
            // This is the row counterpart: each child's HeightRequest becomes Height /
            // DirectionCount minus its top and bottom margins.
            if (propertyName == HeightProperty.PropertyName && DirectionCount > 0)
            {
                if (Direction == FlexDirection.Row || Direction == FlexDirection.RowReverse)
                {
                    Children.ForEach(view =>
                    {
                        view.HeightRequest = Height / DirectionCount - view.Margin.Top - view.Margin.Bottom;
                    });
                }
            }
        }
        
        /// <summary>
        /// Rebuilds every child from scratch. With a null source the children are left empty and
        /// ChildrenUpdated is not raised.
        /// </summary>
        void UpdateChildren()
        {
            Children.Clear();
            if (ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                {
                    Children.Add(item is View v && ItemTemplate == null
                        ? v
                        : CreateChild(item));
                }

                ChildrenUpdated?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The template is read on each call, so children created after a template change use the
        /// new one.
        /// </summary>
        View CreateChild(object item) 
            => CreateTemplateContent(ItemTemplate, item);

        View CreateTemplateContent(DataTemplate template, object item)
        {
            if (template != null)
            {
                // A selector picks a concrete template for each item before content is created.
                if (template is DataTemplateSelector selector)
                    template = selector.SelectTemplate(item, this);
                var content = template.CreateContent();
                if (content is View view)
                {
                    // Setting the BindingContext to the item makes the template's bindings resolve
                    // against it. The removal lookup in OnCollectionChanged also finds children
                    // through this value.
                    view.BindingContext = item;
                    switch (view)
                    {
                        // A nested IPopulateItems view keeps an ItemsSource it already has.
                        // Otherwise it receives the item as an IEnumerable, which is null when the
                        // item is not enumerable.
                        case IPopulateItems populateItems when populateItems.ItemsSource != null:
                            break;
                        case IPopulateItems populateItems:
                            populateItems.ItemsSource = item as IEnumerable;
                            break;
                        // Templates whose root is a ListView or a ScrollView are rejected with
                        // NotSupportedException.
                        case ListView _:
                            throw new NotSupportedException("ListView is not allowed inside template.");
                        case ScrollView _:
                            throw new NotSupportedException("ScrollView is not allowed inside template.");
                    }

                    return view;
                }
                // Cell content is rejected. Any other content that is not a View falls through to
                // the Label fallback.
                if (content is Cell)
                    throw new NotSupportedException("Cell is not supported.");
            }

            // This fallback is used when there is no template or the content is not a View. The
            // Label's BindingContext lets it be found on removal, and a null item throws
            // NullReferenceException from ToString.
            return new Label { BindingContext = item, Text = item.ToString() };
        }
    }
}
