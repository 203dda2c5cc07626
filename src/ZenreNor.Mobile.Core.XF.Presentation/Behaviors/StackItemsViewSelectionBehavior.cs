/*
 * Adds selection to a StackItemsView by driving its TemplatedGrid children. Each grid that is not
 * a group header gets a selection indicator, a selected state and a Touched handler chosen by
 * SelectionMode. When a touch ends, Single mode sets SelectedItem, Multiple toggles the item in
 * SelectedItems, Command runs Command, and None ignores it. Changes made from outside to
 * SelectedItem, SelectedItems or SelectionMode are pushed back to the grids' IsSelected. Grids are
 * rescanned when the binding context changes and whenever the view raises ChildrenUpdated, and
 * group headers are marked and skipped.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Utils = ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
    public sealed class StackItemsViewSelectionBehavior : BehaviorBase<StackItemsView>
    {
        /// <summary>
        /// Defaults to Single; each change reruns the per-grid setup so indicators and touch
        /// handling match the new mode.
        /// </summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(ExtendedListViewSelectionMode), typeof(StackItemsViewSelectionBehavior),
                                    ExtendedListViewSelectionMode.Single,
                                    propertyChanged: (b, o, n) => ((StackItemsViewSelectionBehavior)b).OnSelectionModeChanged());

        /// <summary>
        /// TwoWay, so a selection made by touch flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(StackItemsViewSelectionBehavior),
                                    null, BindingMode.TwoWay,
                                    propertyChanged: (b, o, n) => ((StackItemsViewSelectionBehavior)b).OnSelectedItemChanged(o, n));

        /// <summary>
        /// The defaultValueCreator gives each behavior its own List&lt;object&gt;. That list does
        /// not raise CollectionChanged, so Multiple mode updates it by copying and replacing rather
        /// than by changing it in place.
        /// </summary>
        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(IList), typeof(StackItemsViewSelectionBehavior),
                                    default(IList), BindingMode.TwoWay,
                                    defaultValueCreator: bindable => new List<object>(),
                                    propertyChanged: (b, o, n) => ((StackItemsViewSelectionBehavior)b).OnSelectedItemsChanged(o, n));

        /// <summary>
        /// In Command mode, executed with the touched grid's BindingContext whenever CanExecute
        /// allows it.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(StackItemsViewSelectionBehavior));

        public ExtendedListViewSelectionMode SelectionMode
        {
            get => (ExtendedListViewSelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        /// <summary>
        /// Group headers are skipped, so they never gain a Touched handler or an indicator.
        /// </summary>
        private void OnSelectionModeChanged()
        {
            if (null != AssociatedObject)
            {
                foreach (View associatedObjectChild in AssociatedObject.GetChildren(groupHeaderIncluded: true))
                {
                    if (associatedObjectChild is TemplatedGrid templatedGrid && !templatedGrid.IsGroupHeader)
                    {
                        SetupTemplateGridSelectionMode(templatedGrid);
                    }
                }
            }
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Acts only in Single mode and when attached. It first clears IsSelected on grids whose
        /// BindingContext equals the old item, then sets it on grids matching the new one, so at
        /// most the matching grids remain selected.
        /// </summary>
        private void OnSelectedItemChanged(object oldValue, object newValue)
        {
            if (null != oldValue && null != AssociatedObject && SelectionMode == ExtendedListViewSelectionMode.Single)
            {
                foreach (View associatedObjectChild
                    in AssociatedObject.GetChildren(groupHeaderIncluded: true))
                {
                    if (associatedObjectChild is TemplatedGrid templatedGrid && !templatedGrid.IsGroupHeader &&
                        templatedGrid.BindingContext.Equals(oldValue))
                    {
                        templatedGrid.IsSelected = false;
                    }
                }
            }

            if (null != newValue && null != AssociatedObject && SelectionMode == ExtendedListViewSelectionMode.Single)
            {
                foreach (View associatedObjectChild
                    in AssociatedObject.GetChildren(groupHeaderIncluded: true))
                {
                    if (associatedObjectChild is TemplatedGrid templatedGrid && !templatedGrid.IsGroupHeader &&
                        templatedGrid.BindingContext.Equals(newValue))
                    {
                        templatedGrid.IsSelected = true;
                    }
                }
            }
        }

        public IList SelectedItems
        {
            get => (IList)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        private void OnSelectedItemsChanged(object oldValue, object newValue)
        {
            // Neither local function uses the method's parameters, so the delegates made in
            // separate calls compare equal, which lets the -= below detach the handler added when
            // the old list was assigned.
            void OnSelectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                UpdateTemplatedGrids();
            }

            // Selection indicators have to be updated here as well, when no interaction with
            // the templatedGrids has taken place, but the selectedItems are changed from outside
            void UpdateTemplatedGrids()
            {
                // Only Multiple mode mirrors SelectedItems onto the grids, and it reads the
                // current property value, not newValue.
                if (null != AssociatedObject && SelectionMode == ExtendedListViewSelectionMode.Multiple)
                {
                    foreach (View associatedObjectChild in AssociatedObject.GetChildren(groupHeaderIncluded: true))
                    {
                        if (associatedObjectChild is TemplatedGrid templatedGrid && !templatedGrid.IsGroupHeader)
                        {
                            templatedGrid.IsSelected = SelectedItems?.Contains(templatedGrid.BindingContext) ?? false;
                        }
                    }
                }
            }

            // Refreshes the grids at once for the replacement list, before any collection events
            // arrive.
            UpdateTemplatedGrids();

            // Moving the handler from the old list to the new one means in-place Add and Remove
            // calls on an observable list also refresh the grids.
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnSelectionChanged;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnSelectionChanged;
            }
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// The handler is removed before it is added, so repeated context changes keep exactly one
        /// ChildrenUpdated subscription.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            void OnChildrenUpdated(object sender, EventArgs e)
            {
                SetupTemplatedGrid();
            }

            // Scans all children in collectionview for templated grids and add the required handlers
            void SetupTemplatedGrid()
            {
                foreach (View child in AssociatedObject.GetChildren(groupHeaderIncluded: true))
                {
                    if (child is TemplatedGrid templatedGrid)
                    {
                        // A grid is a header when grouping is on and its BindingContext is itself
                        // a top-level ItemsSource entry. For example, with ItemsSource [groupA,
                        // groupB], a grid bound to groupA is a header, while a grid bound to an
                        // item inside groupA is not.
                        bool isHeader = AssociatedObject.IsGroupingEnabled &&
                                        (AssociatedObject.ItemsSource as IEnumerable<object>)?.Contains(templatedGrid.BindingContext) == true;

                        templatedGrid.IsGroupHeader = isHeader;

                        if (!isHeader)
                        {
                            SetupTemplateGridSelectionMode(templatedGrid);
                        }
                    }
                }
            }

            base.OnBindingContextChanged();
            SetupTemplatedGrid();
            AssociatedObject.ChildrenUpdated -= OnChildrenUpdated;
            AssociatedObject.ChildrenUpdated += OnChildrenUpdated;
        }

        /// <summary>
        /// Clears IsSelected and detaches OnTouched first, so running setup again never stacks
        /// handlers and always starts from a known state.
        /// </summary>
        private void SetupTemplateGridSelectionMode(TemplatedGrid templatedGrid)
        {
            templatedGrid.IsSelected = false;
            templatedGrid.Touched -= OnTouched;
            switch (SelectionMode)
            {
                case ExtendedListViewSelectionMode.Single:
                    templatedGrid.IsSelectionIndicatorVisible = true;
                    // Selected when its BindingContext equals SelectedItem; a grid with a null
                    // context stays unselected.
                    templatedGrid.IsSelected = templatedGrid.BindingContext?.Equals(SelectedItem) ?? false;
                    templatedGrid.SelectionIndicatorResourceKeyPair = CollectionViewAttachedProperties.RadioboxIndicatorSourcePair;
                    templatedGrid.Touched += OnTouched;
                    break;
                case ExtendedListViewSelectionMode.Multiple:
                    templatedGrid.IsSelectionIndicatorVisible = true;
                    // In Multiple mode, the selected state comes from whether the list contains
                    // the item.
                    templatedGrid.IsSelected = SelectedItems?.Contains(templatedGrid.BindingContext) ?? false;
                    templatedGrid.SelectionIndicatorResourceKeyPair = CollectionViewAttachedProperties.CheckboxIndicatorSourcePair;
                    templatedGrid.Touched += OnTouched;
                    break;
                case ExtendedListViewSelectionMode.Command:
                    templatedGrid.IsSelectionIndicatorVisible = false;
                    templatedGrid.IsSelected = false;
                    // An empty key pair hides the indicator image.
                    templatedGrid.SelectionIndicatorResourceKeyPair = new KeyValuePair<string, string>(null, null);
                    templatedGrid.Touched += OnTouched;
                    break;
                // None is the only mode that attaches no Touched handler, and it also forces a
                // white background.
                case ExtendedListViewSelectionMode.None:
                    templatedGrid.BackgroundColor = Color.White;
                    templatedGrid.IsSelectionIndicatorVisible = false;
                    templatedGrid.IsSelected = false;
                    templatedGrid.SelectionIndicatorResourceKeyPair = new KeyValuePair<string, string>(null, null);
                    break;
            }

            // Called after every mode's settings have been applied.
            templatedGrid.UpdateSecondaryItem();
        }

        private void OnTouched(object sender, Utils.TouchStates state)
        {
            // Only handle 'ended' state to prevent multiple property change events.
            if (sender is TemplatedGrid templatedGrid && state == Utils.TouchStates.Ended)
            {
                object item = templatedGrid.BindingContext;
                switch (SelectionMode)
                {
                    case ExtendedListViewSelectionMode.None:
                        // No selection updates
                        break;
                    case ExtendedListViewSelectionMode.Single:
                        SelectedItem = item;
                        break;
                    case ExtendedListViewSelectionMode.Multiple:
                        // For an observable list, the item is toggled in place, and the
                        // CollectionChanged subscription made in OnSelectedItemsChanged refreshes
                        // the grids.
                        if (SelectedItems is INotifyCollectionChanged)
                        {
                            if (SelectedItems.Contains(item))
                            {
                                SelectedItems.Remove(item);
                            }
                            else
                            {
                                SelectedItems.Add(item);
                            }
                        }
                        else
                        {
                            // no notifycollectionchanged? We have to duplicate the value, change it,
                            // and replace the list in the property with that instance to trigger
                            // propertychanged events.
                            IList newCollection = SelectedItems != null
                                ? (IList)Activator.CreateInstance(SelectedItems.GetType(), SelectedItems)
                                : new List<object>();

                            // The copy uses a constructor of the list's own type that accepts the
                            // old list, which List<object> provides. For example, with [a, b],
                            // touching b produces a new list [a].
                            if (newCollection.Contains(item))
                            {
                                newCollection.Remove(item);
                            }
                            else
                            {
                                newCollection.Add(item);
                            }

                            // Assigning a new instance raises the property change, which refreshes
                            // the grids and, through TwoWay, pushes the list to the source.
                            SelectedItems = newCollection;
                        }

                        break;
                    case ExtendedListViewSelectionMode.Command:
                        // Nothing runs when Command is null or CanExecute returns false for the
                        // item.
                        if (Command != null && Command.CanExecute(item))
                        {
                            Command.Execute(item);
                        }

                        break;
                }
            }
        }
    }
}
