using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;

using Xamarin.Forms;

using ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Stacklayout that populates based on <see cref="ItemsSource"/>.
    /// This control provides extra requests over the default stacklayout.
    /// This control supports nesting of items based on <see cref="ItemsPath"/> and grouping.
    /// 
    /// Note that this control does not recycle its children!
    /// This might lead to performance issues when having large amount of children.
    /// </summary>
    [ContentProperty(nameof(ItemsSource))]
    public sealed class StackItemsView : StackLayout, IPopulateItems
    {
        /// <summary>
        /// Value for when no height request is set.
        /// </summary>
        private const double HeightRequestDefaultValue = -1d;

        /// <summary>
        /// Value for when no width request is set.
        /// </summary>
        private const double WidthRequestDefaultValue = -1d;

        /// <summary>
        /// Initializes a new instance of the <see cref="StackItemsView"/> class.
        /// </summary>
        public StackItemsView()
        {
            Spacing = 2;
            HorizontalOptions = LayoutOptions.Fill;
        }

        /// <summary>
        /// The IEnumerable object which gets filled into the children.
        /// 
        /// The children are made from the <see cref="DataTemplate"/> in the <see cref="ItemTemplate"/>.
        /// When template is not set, labels with the ToString of the object will be made, this is not recommended.
        /// Children are in that order of this IEnumerable.
        /// 
        /// This property will populate the children when being set, this call can take quite some time depending on the amount of items.
        /// Therefore it is advised to set this property last on the view.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        void IPopulateItems.SetItemsSourceBinding(Binding binding) => SetBinding(ItemsSourceProperty, binding);

        void IPopulateItems.RemoveItemsSourceBinding() => RemoveBinding(ItemsSourceProperty);

        /// <summary>
        /// The DataTemplate for making a header for groups.
        /// This property only will be used when <see cref="IsGroupingEnabled"/> is true.
        /// </summary>
        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        /// <summary>
        /// The DataTemplate for making items inside <see cref="ItemsSource"/>.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// A path which is used inside the <see cref="ItemTemplate"/>.
        /// This can be used to nest another <see cref="StackItemsView"/>.
        /// The <see cref="ItemsPath"/> will be bound from a child to the parent parentObject-property-name.
        /// The nested <see cref="StackItemsView"/> will populate based on this binding.
        /// </summary>
        public string ItemsPath
        {
            get => (string)GetValue(ItemsPathProperty);
            set => SetValue(ItemsPathProperty, value);
        }

        /// <summary>
        /// The height request of a group header.
        /// This property only will be used when <see cref="IsGroupingEnabled"/> is true.
        /// </summary>
        public double GroupHeaderHeightRequest
        {
            get => (double)GetValue(GroupHeaderHeightRequestProperty);
            set => SetValue(GroupHeaderHeightRequestProperty, value);
        }

        /// <summary>
        /// The height request of the children made on <see cref="ItemsSource"/>.
        /// </summary>
        public double ItemsHeightRequest
        {
            get => (double)GetValue(ItemsHeightRequestProperty);
            set => SetValue(ItemsHeightRequestProperty, value);
        }

        /// <summary>
        /// The width request of the children made on <see cref="ItemsSource"/>.
        /// </summary>
        public double ItemsWidthRequest
        {
            get => (double)GetValue(ItemsWidthRequestProperty);
            set => SetValue(ItemsWidthRequestProperty, value);
        }

        /// <summary>
        /// Toggles whether the children need to be grouped or not.
        /// When enabled, each child will contain a group header.
        /// The <see cref="GroupHeaderTemplateProperty"/> is mandatory when having grouping.
        /// 
        /// Grouping is not supported on horizontal <see cref="StackItemsView"/>.
        /// </summary>
        public bool IsGroupingEnabled { get; set; }

        /// <inheritdoc />
        public event EventHandler ChildrenUpdated;

        private bool isDetached;

        /// <inheritdoc />
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent == null)
            {
                Detach();
            }
            else if (isDetached)
            {
                // A view that is added again listens to its collection and catches up on changes.
                isDetached = false;
                if (ItemsSource is INotifyCollectionChanged observable)
                {
                    observable.CollectionChanged -= OnCollectionChanged;
                    observable.CollectionChanged += OnCollectionChanged;
                }

                UpdateChildren();
            }
        }

        private void ReleaseChild(View child)
        {
            // A discarded nested view stops listening to its collection. In grouping, the nested
            // view sits inside the group's StackLayout.
            if (child is StackItemsView stackItemsView)
            {
                stackItemsView.Detach();
            }
            else if (IsGroupingEnabled && string.IsNullOrWhiteSpace(ItemsPath) && child is StackLayout group)
            {
                foreach (View groupChild in group.Children)
                {
                    if (groupChild is StackItemsView groupItemsView)
                    {
                        groupItemsView.Detach();
                    }
                }
            }
        }

        private void Detach()
        {
            if (ItemsSource is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged -= OnCollectionChanged;
            }

            isDetached = true;
            foreach (View child in Children)
            {
                ReleaseChild(child);
            }
        }

        private void OnItemsSourceChanged(object oldValue, object newValue)
        {
            // Unsubscribing keeps a replaced collection from changing this view's children.
            if (oldValue is INotifyCollectionChanged oldObservableChanged)
            {
                oldObservableChanged.CollectionChanged -= OnCollectionChanged;
            }

            if (!isDetached && newValue is INotifyCollectionChanged newObservableChanged)
            {
                newObservableChanged.CollectionChanged += OnCollectionChanged;
            }

            UpdateChildren();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    {
                        if (e.OldItems != null)
                        {
                            foreach (object item in e.OldItems)
                            {
                                // Old items are matched to children by the child's BindingContext.
                                // A View item added without a template is removed as itself. With
                                // duplicate equal items only the first matching child is removed,
                                // and First throws if no child has a matching binding context.
                                View oldChild = item is View childItem && ItemTemplate == null
                                    ? childItem
                                    : Children.First(childView => item.Equals(childView.BindingContext));
                                ReleaseChild(oldChild);
                                Children.Remove(oldChild);
                            }
                        }

                        // A Remove has no new items, so it stops here but still raises
                        // ChildrenUpdated below.
                        if (e.NewItems == null)
                        {
                            break;
                        }

                        // This assumes one child per collection item at the same index. Old items
                        // are removed before new ones are inserted, so Replace and Move put new
                        // children at the new index. For example, NewStartingIndex 2 with three
                        // new items inserts at 2, 3 and 4.
                        int offset = e.NewStartingIndex;
                        foreach (object item in e.NewItems)
                        {
                            // Moved and replaced items get newly created children; only View items
                            // without a template keep the same instance.
                            Children.Insert(offset++, item is View childItem && ItemTemplate == null
                                ? childItem
                                : CreateChild(item, ItemsPath));
                        }

                        break;
                    }
                case NotifyCollectionChangedAction.Reset:
                    {
                        // Reset rebuilds the children from the collection as it now is.
                        UpdateChildren();
                        return;
                    }
                default:
                    {
                        // The enum has only the five handled actions, so this is reached only for
                        // an undefined value.
                        throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Action {0} is not supported", e.Action));
                    }
            }

            // The sender passed on is this view, as in the full rebuild in UpdateChildren.
            ChildrenUpdated?.Invoke(this, new EventArgs());
        }

        private void UpdateChildren()
        {
            // This is checked only when children are rebuilt. IsGroupingEnabled is a plain
            // property with no change handler, so it must be set before ItemsSource to take
            // effect.
            if (IsGroupingEnabled && Orientation == StackOrientation.Horizontal)
            {
                throw new NotSupportedException("StackOrientation Horizontal is not supported on group.");
            }

            foreach (View child in Children)
            {
                ReleaseChild(child);
            }

            Children.Clear();
            // A null ItemsSource leaves the view empty and raises no ChildrenUpdated.
            if (ItemsSource != null)
            {
                foreach (object item in ItemsSource)
                {
                    // A View item with no ItemTemplate is added as the child itself rather than
                    // wrapped.
                    Children.Add(item is View childItem && ItemTemplate == null
                        ? childItem
                        : CreateChild(item, ItemsPath));
                }

                ChildrenUpdated?.Invoke(this, new EventArgs());
            }
        }

        private View CreateChild(object item, string itemsPath)
        {
            // Without ItemsPath, an item becomes either a leaf view or a group. With ItemsPath, it
            // becomes a nested StackItemsView fed from that property of the item.
            if (string.IsNullOrWhiteSpace(itemsPath))
            {
                if (IsGroupingEnabled)
                {
                    View content;
                    // In grouping, the item template is built once for the group to test its type.
                    // A plain view result is discarded, and a nested StackItemsView applies the
                    // same ItemTemplate to each element of the group instead.
                    View itemTemplateContent = CreateTemplateContent(ItemTemplate, ItemsWidthRequest, ItemsHeightRequest, item);
                    switch (itemTemplateContent)
                    {
                        case IPopulateItems populateItemsView:
                            {
                                content = (View)populateItemsView;
                                break;
                            }
                        case ListView listView:
                            {
                                content = listView;
                                break;
                            }
                        case CollectionView collectionView:
                            {
                                content = collectionView;
                                break;
                            }
                        default:
                            {
                                // If the group item is not an IEnumerable, this nested view gets a
                                // null source and stays empty.
                                content = new StackItemsView
                                {
                                    ItemsSource = item as IEnumerable
                                };

                                // The nested view is bound to this view, so template and size
                                // changes here rebuild it too.
                                content.SetBinding(ItemTemplateProperty, new Binding(nameof(ItemTemplate), source: this));
                                content.SetBinding(ItemsWidthRequestProperty, new Binding(nameof(ItemsWidthRequest), source: this));
                                content.SetBinding(ItemsHeightRequestProperty, new Binding(nameof(ItemsHeightRequest), source: this));
                                content.SetBinding(SpacingProperty, new Binding(nameof(Spacing), source: this));
                                break;
                            }
                    }

                    // GetChildren relies on this shape: a plain StackLayout holding the header
                    // first and the content second.
                    var groupViewContent = new StackLayout { BindingContext = item };
                    // Headers never get a width request. Only their height comes from
                    // GroupHeaderHeightRequest, and the header's binding context is the whole
                    // group item.
                    groupViewContent.Children.Add(CreateTemplateContent(GroupHeaderTemplate, WidthRequestDefaultValue, GroupHeaderHeightRequest, item));
                    groupViewContent.Children.Add(content);
                    return groupViewContent;
                }

                return CreateTemplateContent(ItemTemplate, ItemsWidthRequest, ItemsHeightRequest, item);
            }

            // Grouping is copied by value, so later changes here do not reach existing nested
            // views. ItemsPath is not passed on, so the nested view treats its items as leaves or
            // groups.
            var view = new StackItemsView { IsGroupingEnabled = IsGroupingEnabled, BindingContext = item };
            // The binding source is the item itself, not the nested view's BindingContext.
            view.SetBinding(ItemsSourceProperty, new Binding(itemsPath, source: item));
            view.SetBinding(GroupHeaderTemplateProperty, new Binding(nameof(GroupHeaderTemplate), source: this));
            view.SetBinding(ItemTemplateProperty, new Binding(nameof(ItemTemplate), source: this));
            view.SetBinding(GroupHeaderHeightRequestProperty, new Binding(nameof(GroupHeaderHeightRequest), source: this));
            view.SetBinding(ItemsWidthRequestProperty, new Binding(nameof(ItemsWidthRequest), source: this));
            view.SetBinding(ItemsHeightRequestProperty, new Binding(nameof(ItemsHeightRequest), source: this));
            view.SetBinding(SpacingProperty, new Binding(nameof(Spacing), source: this));
            view.SetBinding(OrientationProperty, new Binding(nameof(Orientation), source: this));
            return view;
        }

        private View CreateTemplateContent(DataTemplate template, double width, double height, object item)
        {
            if (template != null)
            {
                // A selector chooses a template per item and receives this view as the container.
                if (template is DataTemplateSelector templateSelector)
                {
                    template = templateSelector.SelectTemplate(item, this);
                }

                object newContent = template.CreateContent();
                if (newContent is View viewContent)
                {
                    // -1 means "not set". Any larger value, including 0, is applied.
                    if (width > -1)
                    {
                        viewContent.WidthRequest = width;
                    }

                    if (height > -1)
                    {
                        viewContent.HeightRequest = height;
                    }

                    // The binding context is set after the size requests, and before the
                    // ItemsSource check below can look at any binding in the template.
                    viewContent.BindingContext = item;
                    switch (viewContent)
                    {
                        case IPopulateItems populateItemsView:
                            {
                                // An ItemsSource already set or bound by the template is kept.
                                // Only an empty one is filled with the item.
                                if (populateItemsView.ItemsSource == null)
                                {
                                    populateItemsView.ItemsSource = item as IEnumerable;
                                }

                                break;
                            }
                        // List, collection and scroll views are rejected as template roots.
                        case ListView _:
                            throw new NotSupportedException("ListView is not allowed inside template.");
                        case CollectionView _:
                            throw new NotSupportedException("CollectionView is not allowed inside template.");
                        case ScrollView _:
                            throw new NotSupportedException("ScrollView is not allowed inside template.");
                    }

                    return viewContent;
                }

                // A Cell is rejected. Other content that is not a View falls through to a Label.
                if (newContent is Cell)
                {
                    throw new NotSupportedException("Cell is not supported.");
                }
            }

            // This label is also used when no template is set. A null item throws here on
            // ToString.
            return new Label { BindingContext = item, Text = item.ToString() };
        }

        /// <summary>
        /// Gets all of the actual children.
        /// This means that when used with the nesting of another <see cref="StackItemsView"/> or grouping that these children
        /// will be returned instead of the <see cref="StackItemsView"/> or group header.
        /// </summary>
        /// <param name="groupHeaderIncluded">When grouping, this option will also include the group header in the result if true.</param>
        public IList<View> GetChildren(bool groupHeaderIncluded = false)
        {
            var viewsResult = new List<View>();
            foreach (View childView in Children)
            {
                // This uses the current ItemsPath and grouping settings, so each child must have
                // been built with them. A child that is not a StackLayout makes the cast throw.
                if (string.IsNullOrWhiteSpace(ItemsPath) && IsGroupingEnabled)
                {
                    foreach (View groupChildView in ((StackLayout)childView).Children)
                    {
                        if (groupChildView is StackItemsView stackItemsView)
                        {
                            // Nested calls use the default, so headers of nested groups are never
                            // included.
                            viewsResult.AddRange(stackItemsView.GetChildren());
                        }
                        else if (groupHeaderIncluded)
                        {
                            viewsResult.Add(groupChildView);
                        }
                    }
                }
                else
                {
                    // Nested views created from ItemsPath are flattened recursively into their
                    // innermost children.
                    if (childView is StackItemsView stackItemsView)
                    {
                        viewsResult.AddRange(stackItemsView.GetChildren());
                    }
                    else
                    {
                        viewsResult.Add(childView);
                    }
                }
            }

            return viewsResult;
        }

        /// <summary>
        /// The bindable property for <see cref="ItemsSource" />.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(StackItemsView), null, BindingMode.OneWay, propertyChanged: (b, o, n) => ((StackItemsView)b).OnItemsSourceChanged(o, n));

        /// <summary>
        /// The bindable property for <see cref="GroupHeaderTemplate" />.
        /// </summary>
        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(StackItemsView), null, BindingMode.OneWay, propertyChanged: (b, o, n) => ((StackItemsView)b).UpdateChildren());

        /// <summary>
        /// The bindable property for <see cref="ItemTemplate" />.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(StackItemsView), null, BindingMode.OneWay, propertyChanged: (b, o, n) => ((StackItemsView)b).UpdateChildren());

        /// <summary>
        /// The bindable property for <see cref="ItemsPath" />.
        /// </summary>
        public static readonly BindableProperty ItemsPathProperty = BindableProperty.Create(nameof(ItemsPath), typeof(string), typeof(StackItemsView), null, BindingMode.OneWay, propertyChanged: (b, o, n) => ((StackItemsView)b).UpdateChildren());

        /// <summary>
        /// The bindable property for <see cref="GroupHeaderHeightRequest" />.
        /// </summary>
        public static readonly BindableProperty GroupHeaderHeightRequestProperty = BindableProperty.Create(nameof(GroupHeaderHeightRequest), typeof(double), typeof(StackItemsView), HeightRequestDefaultValue, BindingMode.OneWay, propertyChanged: (b, o, n) => ((StackItemsView)b).UpdateChildren());

        /// <summary>
        /// The bindable property for <see cref="ItemsHeightRequest" />.
        /// </summary>
        public static readonly BindableProperty ItemsHeightRequestProperty = BindableProperty.Create(nameof(ItemsHeightRequest), typeof(double), typeof(StackItemsView), HeightRequestDefaultValue, BindingMode.OneWay, propertyChanged: (b, o, n) => ((StackItemsView)b).UpdateChildren());

        /// <summary>
        /// The bindable property for <see cref="ItemsWidthRequest" />.
        /// </summary>
        public static readonly BindableProperty ItemsWidthRequestProperty = BindableProperty.Create(nameof(ItemsWidthRequest), typeof(double), typeof(StackItemsView), WidthRequestDefaultValue, BindingMode.OneWay, propertyChanged: (b, o, n) => ((StackItemsView)b).UpdateChildren());
    }
}
