/*
 * Keeps a combined, read-only mirror of item actions drawn from two bindable sources, the internal
 * ContainerItemActionsSource and the public ItemActionsSource, and uses it to pick one of three
 * application-resource styles for the secondary view. Swapping either source runs
 * OnItemActionsSourceChanged, which moves that source's items out of and into the mirror and moves
 * the collection-change subscription. Later edits of a live source arrive through
 * OnItemActionsSourceCollectionChanged. Each path ends by calling DetermineSecondaryViewStyle, and
 * changes to Command, DisplayItemActionButton and SecondaryItem call it too.
 */
namespace ZenreNor.Mobile.Core.XF.Presentation.Controls {
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Input;
    using ZenreNor.Mobile.Core.Enums;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    /// <summary>
    /// The CommandView class represents a view with a single command.
    /// </summary>
    public class CommandView : ContentView {
        /// <summary>
        /// Backing list for ReadOnlyItemActionsSource, written only by this class. It holds the
        /// items of both sources side by side, so removals must target single items rather than
        /// clearing it.
        /// </summary>
        private ObservableCollection<ItemAction> _privateItemActionsSource = new ObservableCollection<ItemAction>();

        /// <summary>
        /// Setting or clearing the command can switch between the single-indicator style and the
        /// item style, so every change triggers a recompute.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(CommandView), propertyChanged: (b, o, n) => ((CommandView) b).DetermineSecondaryViewStyle());
        /// <summary>
        /// Stored only for bindings; nothing in this class reads it.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(CommandView));
        /// <summary>
        /// Shares its change callback with ItemActionsSource. It is typed as an enumerable, but its
        /// items reach the mirror only when the value is also an IList. Any value that raises
        /// collection changes is subscribed either way.
        /// </summary>
        internal static readonly BindableProperty ContainerItemActionsSourceProperty = BindableProperty.Create("ContainerItemActionsSource", typeof(IEnumerable<ItemAction>), typeof(CommandView), propertyChanged: (b, o, n) => ((CommandView) b).OnItemActionsSourceChanged(o, n));
        /// <summary>
        /// Both sources feed the same mirror. When equal items appear in both, removing one
        /// source's copy takes out the first match in the mirror, which may be the other source's
        /// entry.
        /// </summary>
        public static readonly BindableProperty ItemActionsSourceProperty = BindableProperty.Create("ItemActionsSource", typeof(IList<ItemAction>), typeof(CommandView), propertyChanged: (b, o, n) => ((CommandView) b).OnItemActionsSourceChanged(o, n));
        /// <summary>
        /// Defaults to true, so any view that has at least one item action gets the item action
        /// button style unless this is turned off.
        /// </summary>
        public static readonly BindableProperty DisplayItemActionButtonProperty = BindableProperty.Create("DisplayItemActionButton", typeof(bool), typeof(CommandView), defaultValue: true, propertyChanged: (b, o, n) => ((CommandView) b).DetermineSecondaryViewStyle());
        /// <summary>
        /// HasTopView is computed from TopView, so its change is announced here to let bindings on
        /// HasTopView refresh.
        /// </summary>
        public static readonly BindableProperty TopViewProperty = BindableProperty.Create("TopView", typeof(View), typeof(CommandView), propertyChanged: (b, o, n) => ((CommandView) b).OnPropertyChanged(nameof(HasTopView)));

        public static readonly BindableProperty SecondaryItemProperty = BindableProperty.Create("SecondaryItem", typeof(View), typeof(CommandView), propertyChanged: (b, o, n) => ((CommandView) b).DetermineSecondaryViewStyle());

        /// <summary>
        /// Registered under the name SeparatorIndent and backing the SeparatorIndent property. The
        /// callback announces SeparatorThickness because that value is computed from the indent.
        /// </summary>
        public static readonly BindableProperty SeparatorMarginProperty = BindableProperty.Create("SeparatorIndent", typeof(double), typeof(CommandView), 0.0,
                                                                                                  propertyChanged: (b, o, n) => ((CommandView) b).OnPropertyChanged(nameof(SeparatorThickness)));

        public static readonly BindableProperty IsSeparatorVisibleProperty = BindableProperty.Create("IsSeparatorVisible", typeof(bool), typeof(CommandView), false);
        /// <summary>
        /// Only code holding this private key can set the value, so DetermineSecondaryViewStyle is
        /// the one writer of SecondaryViewStyle.
        /// </summary>
        private static readonly BindablePropertyKey SecondaryViewStylePropertyKey = BindableProperty.CreateReadOnly("SecondaryViewStyle", typeof(Style), typeof(CommandView), null);
        public static readonly BindableProperty SecondaryViewStyleProperty = SecondaryViewStylePropertyKey.BindableProperty;
        public static readonly BindableProperty CommandViewStyleProperty = BindableProperty.Create("CommandViewStyle", typeof(CommandViewStyles), typeof(CommandView), default(CommandViewStyles));

        public CommandView() {
            // The wrapper is a live view of the private list, so later adds and removes show
            // through it and raise its change events without the property being replaced.
            ReadOnlyItemActionsSource = new ReadOnlyObservableCollection<ItemAction>(_privateItemActionsSource);
        }

        public ICommand Command { get => GetValue(CommandProperty) as ICommand; set => SetValue(CommandProperty, value); }

        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        internal IEnumerable<ItemAction> ContainerItemActionsSource { get => (IEnumerable<ItemAction>)GetValue(ContainerItemActionsSourceProperty); set => SetValue(ContainerItemActionsSourceProperty, value); }

        public IList<ItemAction> ItemActionsSource { get => (IList<ItemAction>)GetValue(ItemActionsSourceProperty); set => SetValue(ItemActionsSourceProperty, value); }

        // Childcomboview has an Ienumerable and casts it to a IList. The items will be two way bound.
        // A collectionChange action will not be published in that circumstance.
        private void OnItemActionsSourceChanged(object oldValue, object newValue) {
            // The outgoing items are removed one by one instead of clearing the list, so items
            // from the other source stay in the mirror.
            if (oldValue is IList<ItemAction> oldList) {
                oldList.ForEach(action => _privateItemActionsSource.Remove(action));
            }
            // Unhooking the old collection keeps a replaced source from pushing further edits into
            // the mirror.
            if (oldValue is INotifyCollectionChanged oldNotifyList) {
                oldNotifyList.CollectionChanged -= OnItemActionsSourceCollectionChanged;
            }

            // A null new value matches neither pattern, so clearing a source only removes its
            // items and subscribes nothing.
            if (newValue is IList<ItemAction> newList) {
                newList.ForEach(action => _privateItemActionsSource.Add(action));
            }
            if (newValue is INotifyCollectionChanged newNotifyList) {
                newNotifyList.CollectionChanged += OnItemActionsSourceCollectionChanged;
            }

            // The chosen style depends on whether the mirror is empty, so it is recomputed after
            // every swap.
            DetermineSecondaryViewStyle();
        }

        /// <summary>
        /// Copies an edit of either subscribed source into the mirror; the sender is not checked,
        /// so both sources land in the same list. Move has no case and leaves the mirror as it was.
        /// </summary>
        private void OnItemActionsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                    // New items are appended at the end whatever their index in the source, so the
                    // mirror's order follows arrival, not source position.
                    foreach (ItemAction action in e.NewItems) {
                        _privateItemActionsSource.Add(action);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset carries no old items, so the mirror is rebuilt from both sources.
                    _privateItemActionsSource.Clear();
                    (ContainerItemActionsSource as IList<ItemAction>)?.ForEach(action => _privateItemActionsSource.Add(action));
                    // Container items go first, then this view's own: container [A] and own [B, C]
                    // rebuild as [A, B, C].
                    ItemActionsSource?.ForEach(action => _privateItemActionsSource.Add(action));
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Remove:
                    // OldItems can be null, so the loop is guarded.
                    if (e.OldItems != null) {
                        foreach (ItemAction action in e.OldItems) {
                            _privateItemActionsSource.Remove(action);
                        }
                    }
                    // Replace reuses the removal above and then appends its new items, so
                    // replacing B with D in [A, B, C] gives [A, C, D].
                    if (e.Action == NotifyCollectionChangedAction.Replace && e.NewItems != null) {
                        foreach (ItemAction action in e.NewItems) {
                            _privateItemActionsSource.Add(action);
                        }
                    }
                    break;
            }

            // Runs for every action, Move included.
            DetermineSecondaryViewStyle();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item actions button is displayed.
        /// </summary>
        /// <value><c>true</c> if the button that will open item actions is displayed; otherwise, <c>false</c>.</value>
        public bool DisplayItemActionButton {
            get => (bool)GetValue(DisplayItemActionButtonProperty);
            set => SetValue(DisplayItemActionButtonProperty, value);
        }

        /// <summary>
        /// Gets or sets the top view.
        /// </summary>
        /// <value>The top view.</value>
        public View TopView {
            get => (View) GetValue(TopViewProperty);
            set => SetValue(TopViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the secondary item.
        /// </summary>
        /// <value>The secondary item.</value>
        public View SecondaryItem {
            get => (View) GetValue(SecondaryItemProperty);
            set => SetValue(SecondaryItemProperty, value);
        }

        /// <summary>
        /// Gets or sets the indent of the separator.
        /// </summary>
        /// <value>The indent of the separator.</value>
        public double SeparatorIndent {
            get => (double) GetValue(SeparatorMarginProperty);
            set => SetValue(SeparatorMarginProperty, value);
        }

        public bool IsSeparatorVisible {
            get => (bool)GetValue(IsSeparatorVisibleProperty);
            set => SetValue(IsSeparatorVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets the secondary view style.
        /// </summary>
        /// <value>The secondary view style.</value>
        public Style SecondaryViewStyle {
            get => (Style)GetValue(SecondaryViewStyleProperty);
            private set => SetValue(SecondaryViewStylePropertyKey, value);
        }

        /// <summary>
        /// Gets or sets the style associated with the command view of the form
        /// </summary>
        /// <value>The command view style</value>
        public CommandViewStyles CommandViewStyle {
            get => (CommandViewStyles)GetValue(CommandViewStyleProperty);
            set => SetValue(CommandViewStyleProperty, value);
        }

        public ReadOnlyObservableCollection<ItemAction> ReadOnlyItemActionsSource { get; }
        public bool HasTopView => TopView != null;

        /// <summary>
        /// Only the left side carries the indent: an indent of 16 gives a thickness of 16, 0, 0, 0.
        /// </summary>
        public Thickness SeparatorThickness => new Thickness(SeparatorIndent, 0, 0, 0);

        /// <summary>
        /// Takes the first match in priority order: the item action button style when that button
        /// is enabled and the mirror holds at least one action, then the single indicator style
        /// when a command is set and no secondary item is given, else the item style. Example:
        /// button enabled, no actions, Command set and SecondaryItem null give the single indicator
        /// style; adding one action switches to the button style. All three keys are read from
        /// Application.Current.Resources.
        /// </summary>
        private void DetermineSecondaryViewStyle() {
            if (DisplayItemActionButton && ReadOnlyItemActionsSource.Any()) {
                SecondaryViewStyle = (Style)Application.Current.Resources["ItemActionButtonSecondaryViewStyle"];
            } else if (Command != null && SecondaryItem == null) {
                SecondaryViewStyle = (Style)Application.Current.Resources["SingleIndicatorSecondaryViewStyle"];
            } else {
                SecondaryViewStyle = (Style)Application.Current.Resources["ItemSecondaryViewStyle"];
            }
        }
    }
}
