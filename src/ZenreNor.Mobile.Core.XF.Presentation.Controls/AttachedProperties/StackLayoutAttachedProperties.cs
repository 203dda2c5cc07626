 /*
  * Attaches list behaviour to a Xamarin.Forms StackLayout, such as a data provider, templates, a
  * command, item actions, separator and empty-text settings and an expander style, with each one
  * stored as an attached bindable property. Reading the hidden controller property builds one
  * StackLayoutController per layout on first access, and most property-changed callbacks only read
  * it so that it exists. The controller listens to the layout's own property events. When the data
  * provider is swapped, it detaches the old provider, binds the items source to the new provider's
  * DataSource and follows its RetrievalStatus. From that status, the item count and the expander
  * style, it derives a CollectionViewStatus, and it re-raises every layout property change so
  * bindings to its mirror properties refresh.
  */
 using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Resources;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
    ///     Provides all AttachedProperties used in the <see cref="StackLayout" /> control.
    /// </summary>
    public static class StackLayoutAttachedProperties
    {
        /// <summary>
        ///     Get the <see cref="StackLayoutController"/> of a <paramref name="bindable"/>.
        /// </summary>
        /// <param name="bindable">The bindable that holds the controller.</param>
        internal static StackLayoutController GetStackLayoutController(BindableObject bindable) =>
            (StackLayoutController) bindable.GetValue(BindableLayoutControllerProperty);

        #region BindableLayout AttachedProperties

        /// <summary>
        /// Private attached property that holds the controller. Its default value creator builds a
        /// StackLayoutController for the layout on the first read, and later reads on the same
        /// layout return that stored instance. The cast in the creator assumes the target is a
        /// StackLayout.
        /// </summary>
        private static readonly BindableProperty BindableLayoutControllerProperty = BindableProperty.CreateAttached(
            "StackLayoutController", typeof (StackLayoutController), typeof (StackLayout), null,
            BindingMode.OneWay, null, null, null, null, b => new StackLayoutController((StackLayout) b));

        /// <summary>
        /// The changed callback throws its result away: reading the controller only forces it to
        /// exist so it starts listening to the layout. Detaching the old provider and binding the
        /// new one are done in the controller's PropertyChanging and PropertyChanged handlers, not
        /// here.
        /// </summary>
        public static readonly BindableProperty DataProviderProperty = BindableProperty.CreateAttached(
            "DataProvider", typeof (DataProvider), typeof (StackLayout), null,
            BindingMode.OneWay, null, null, (b, o, n) => GetStackLayoutController(b));

        public static DataProvider GetDataProvider(StackLayout stackLayout) => (DataProvider) stackLayout.GetValue(DataProviderProperty);

        public static void SetDataProvider(Layout<View> layout, DataProvider value) => layout.SetValue(DataProviderProperty, value);

        /// <summary>
        /// Reuses the BindableLayout property instead of declaring a new one, so a value set here
        /// or through BindableLayout is the same value. This property has no callback, so setting
        /// it does not create the controller.
        /// </summary>
        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableLayout.GroupHeaderTemplateProperty;

        public static DataTemplate GetGroupHeaderTemplate(StackLayout stackLayout) =>
            (DataTemplate) stackLayout.GetValue(GroupHeaderTemplateProperty);

        public static void SetGroupHeaderTemplate(StackLayout stackLayout, DataTemplate value) =>
            stackLayout.SetValue(GroupHeaderTemplateProperty, value);

        public static readonly BindableProperty ItemTemplateProperty = BindableLayout.ItemTemplateProperty;

        public static DataTemplate GetItemTemplate(StackLayout stackLayout) =>
            (DataTemplate) stackLayout.GetValue(ItemTemplateProperty);

        public static void SetItemTemplate(StackLayout stackLayout, DataTemplate value) => stackLayout.SetValue(ItemTemplateProperty, value);

        public static readonly BindableProperty IsGroupedProperty = BindableLayout.IsGroupedProperty;

        public static bool GetIsGrouped(StackLayout stackLayout) => (bool) stackLayout.GetValue(IsGroupedProperty);

        public static void SetIsGrouped(StackLayout stackLayout, bool value) => stackLayout.SetValue(IsGroupedProperty, value);

        /// <summary>
        /// Command, ItemActionsSource and the properties below use the same callback, so setting
        /// any of them also makes sure the controller exists to re-raise the change.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached(
            "Command", typeof (ICommand), typeof (StackLayout), null,
            BindingMode.OneWay, null, null, (b, o, n) => GetStackLayoutController(b));

        public static ICommand GetCommand(StackLayout stackLayout) => (ICommand) stackLayout.GetValue(CommandProperty);

        public static void SetCommand(StackLayout stackLayout, ICommand value) => stackLayout.SetValue(CommandProperty, value);

        public static readonly BindableProperty ItemActionsSourceProperty = BindableProperty.CreateAttached(
            "ItemActionsSource", typeof (IEnumerable<ItemAction>), typeof (StackLayout), null,
            BindingMode.OneWay, null, null, (b, o, n) => GetStackLayoutController(b));

        public static IEnumerable<ItemAction> GetItemActionsSource(StackLayout stackLayout) =>
            (IEnumerable<ItemAction>) stackLayout.GetValue(ItemActionsSourceProperty);

        public static void SetItemActionsSource(StackLayout stackLayout, IEnumerable<ItemAction> value) =>
            stackLayout.SetValue(ItemActionsSourceProperty, value);

        /// <summary>
        /// Defaults to true, so separators show unless turned off.
        /// </summary>
        public static readonly BindableProperty IsSeparatorVisibleProperty = BindableProperty.CreateAttached(
            "IsSeparatorVisible", typeof(bool), typeof(StackLayout), true,
            BindingMode.OneWay, null, null, (b, o, n) => GetStackLayoutController(b));

        public static bool GetIsSeparatorVisible(StackLayout stackLayout) =>
            (bool) stackLayout.GetValue(IsSeparatorVisibleProperty);

        public static void SetIsSeparatorVisible(StackLayout stackLayout, bool value) =>
            stackLayout.SetValue(IsSeparatorVisibleProperty, value);

        /// <summary>
        /// The default text comes from the Strings.NoDataFound resource rather than a literal.
        /// </summary>
        public static readonly BindableProperty EmptyItemsSourceTextProperty = BindableProperty.CreateAttached(
            "EmptyItemsSourceText", typeof(string), typeof(StackLayout), Strings.NoDataFound,
            BindingMode.OneWay, null, null, (b, o, n) => GetStackLayoutController(b));

        public static string GetEmptyItemsSourceText(StackLayout stackLayout) =>
            (string) stackLayout.GetValue(EmptyItemsSourceTextProperty);

        public static void SetEmptyItemsSourceText(StackLayout stackLayout, string value) =>
            stackLayout.SetValue(EmptyItemsSourceTextProperty, value);

        #endregion

        #region Convenience methods
        /// <summary>
        /// Yields false whenever the current item template does not implement
        /// ISupportsPresentationTemplate.
        /// </summary>
        internal static bool GetAllowPresentationTemplateGeneration(StackLayout stackLayout) => GetStackLayoutController(stackLayout).AllowPresentationTemplateGeneration;

        /// <summary>
        /// Returns the assigned value, not a value read back. When the template does not support
        /// presentation templates, the assignment is ignored and a later Get returns false.
        /// </summary>
        internal static bool SetAllowPresentationTemplateGeneration(StackLayout stackLayout, bool value) => GetStackLayoutController(stackLayout).AllowPresentationTemplateGeneration = value;
        #endregion

        /// <summary>
        /// Defaults to the enum's zero value. A change here makes the controller recompute its
        /// status, because an empty result is reported differently when the style is Collapsed.
        /// </summary>
        public static readonly BindableProperty ExpanderViewStyleProperty = BindableProperty.CreateAttached(
            "ExpanderViewStyle", typeof(ExpanderViewStyles), typeof(StackLayout), default(ExpanderViewStyles),
            BindingMode.OneWay, null, null, (b, o, n) => GetStackLayoutController(b));

        public static ExpanderViewStyles GetExpanderViewStyle(StackLayout stackLayout) => (ExpanderViewStyles) stackLayout.GetValue(ExpanderViewStyleProperty);

        public static void SetExpanderViewStyle(StackLayout stackLayout, ExpanderViewStyles value) =>
            stackLayout.SetValue(ExpanderViewStyleProperty, value);
        
        /// <summary>
        /// Controller class that keeps a <see cref="StackLayout"/> in sync with its <see cref="DataProviderProperty"/> and tracks its <see cref="CollectionViewStatus"/>.
        /// </summary>
        internal class StackLayoutController : Notifier
        {
            /// <summary>
            /// The controlled layout. Every mirror property below reads its attached value from
            /// this layout, so the controller holds no copies that could go stale.
            /// </summary>
            private readonly StackLayout _stackLayout;

            /// <summary>
            /// Last computed status, written only through the CollectionViewStatus setter.
            /// </summary>
            private CollectionViewStatus _collectionViewStatus;

            /// <summary>
            /// Initializes a new instance of the <see cref="StackLayoutController"/> class.
            /// </summary>
            /// <param name="stackLayout"><see cref="StackLayout"/> that should be controlled.</param>
            internal StackLayoutController(StackLayout stackLayout)
            {
                _stackLayout = stackLayout;

                // Both phases are needed: the changing event still sees the old provider to detach
                // from, and the changed event sees the new one to attach to.
                _stackLayout.PropertyChanging += OnStackLayoutPropertyChanging;
                _stackLayout.PropertyChanged += OnStackLayoutPropertyChanged;

                // An empty view the app has set explicitly is kept. Otherwise one is built from
                // the application-level resource CollectionViewEmptyViewDataTemplate, with the
                // controller passed along, which requires Application.Current to be set and that
                // key to be present.
                if (!_stackLayout.IsSet(Xamarin.Forms.BindableLayout.EmptyViewProperty))
                {
                    Xamarin.Forms.BindableLayout.SetEmptyView(_stackLayout, _stackLayout.CreateViewFromDataTemplate((DataTemplate) Xamarin.Forms.Application.Current.Resources["CollectionViewEmptyViewDataTemplate"], this));
                }
            }

            /// <inheritdoc cref="StackLayoutAttachedProperties.DataProviderProperty" />
            public DataProvider DataProvider => GetDataProvider(_stackLayout);

            /// <inheritdoc cref="Xamarin.Forms.BindableLayout.ItemsSourceProperty" />
            public IEnumerable ItemsSource => Xamarin.Forms.BindableLayout.GetItemsSource(_stackLayout);

            /// <inheritdoc cref="StackLayoutAttachedProperties.GroupHeaderTemplateProperty" />
            public DataTemplate GroupHeaderTemplate => GetGroupHeaderTemplate(_stackLayout);

            /// <inheritdoc cref="StackLayoutAttachedProperties.ItemTemplateProperty" />
            public DataTemplate ItemTemplate => GetItemTemplate(_stackLayout);

            /// <inheritdoc cref="StackLayoutAttachedProperties.IsGroupedProperty" />
            public bool IsGrouped => GetIsGrouped(_stackLayout);

            /// <inheritdoc cref="StackLayoutAttachedProperties.CommandProperty" />
            public ICommand Command => GetCommand(_stackLayout);

            /// <inheritdoc cref="StackLayoutAttachedProperties.ItemActionsSourceProperty" />
            public IEnumerable<ItemAction> ItemActionsSource => GetItemActionsSource(_stackLayout);

            /// <inheritdoc cref="StackLayoutAttachedProperties.IsSeparatorVisibleProperty"/>
            public bool IsSeparatorVisible => GetIsSeparatorVisible(_stackLayout);

            /// <inheritdoc cref="StackLayoutAttachedProperties.EmptyItemsSourceTextProperty"/>
            public string EmptyItemsSourceText => GetEmptyItemsSourceText(_stackLayout);

            /// <inheritdoc cref="StackLayoutAttachedProperties.ExpanderViewStyleProperty"/>
            public ExpanderViewStyles ExpanderViewStyle => GetExpanderViewStyle(_stackLayout);

            /// <inheritdoc cref="ISupportsPresentationTemplate.AllowGeneration" />
            internal bool AllowPresentationTemplateGeneration
            {
                // Example: with a plain DataTemplate as item template the getter yields false and
                // the setter does nothing.
                get => (ItemTemplate as ISupportsPresentationTemplate)?.AllowGeneration ?? false;

                set
                {
                    if (ItemTemplate is ISupportsPresentationTemplate supportsPresentationTemplate)
                    {
                        supportsPresentationTemplate.AllowGeneration = value;
                    }
                }
            }

            /// <summary>
            ///     Gets or sets the current CollectionViewStatus of the AttachedStackLayout.
            /// </summary>
            public CollectionViewStatus CollectionViewStatus
            {
                get => _collectionViewStatus;
                set => SetProperty(ref _collectionViewStatus, value);
            }

            /// <summary>
            ///     Called when one of the Bindable Properties changes on the
            ///     <see cref="StackLayout" />.
            /// </summary>
            /// <param name="sender">
            ///     The <see cref="StackLayout" /> on which the change occurred.
            /// </param>
            /// <param name="e">Provides relevant data about the current property change.</param>
            private void OnStackLayoutPropertyChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs e)
            {
                // Runs before the new provider is stored, so DataProvider still returns the old
                // one here. Its items source value and binding are dropped and the handler
                // detached, so later status events from the old provider can no longer change this
                // layout's status.
                if (e.PropertyName == DataProviderProperty.PropertyName && DataProvider != null)
                {
                    _stackLayout.ClearValue(BindableLayout.ItemsSourceProperty);
                    _stackLayout.RemoveBinding(BindableLayout.ItemsSourceProperty);
                    DataProvider.PropertyChanged -= OnDataProviderPropertyChanged;
                }
            }

            /// <summary>
            ///     Called when one of the Bindable Properties has changed on the
            ///     <see cref="StackLayout" />.
            /// </summary>
            /// <param name="sender">
            ///     The <see cref="StackLayout" /> on which the change occurred.
            /// </param>
            /// <param name="e">Provides relevant data about the current property change.</param>
            private void OnStackLayoutPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == DataProviderProperty.PropertyName)
                {
                    // A null provider leaves the items source unbound, because the changing
                    // handler has already cleared it.
                    if (DataProvider != null)
                    {
                        // The provider is the explicit binding source, so the items source follows
                        // its DataSource regardless of the layout's BindingContext.
                        _stackLayout.SetBinding(BindableLayout.ItemsSourceProperty,
                            new Binding("DataSource", BindingMode.Default, null, null, null, DataProvider));
                        // Computes the status at once from the provider's current RetrievalStatus,
                        // so a provider that already holds a result is shown correctly before any
                        // further change event arrives.
                        UpdateCollectionViewStatus(DataProvider.RetrievalStatus);
                        DataProvider.PropertyChanged += OnDataProviderPropertyChanged;
                    }
                }
                else if (e.PropertyName == ExpanderViewStyleProperty.PropertyName && DataProvider != null)
                {
                    // ExpanderViewStyle decides between Empty and CollapsedEmpty, so the status is
                    // recomputed from the provider's current retrieval state.
                    UpdateCollectionViewStatus(DataProvider.RetrievalStatus);
                }

                // Every layout property name is re-raised on the controller, including unrelated
                // ones, so bindings to mirror properties such as IsSeparatorVisible or
                // EmptyItemsSourceText pick up new values.
                RaisePropertyChanged(e.PropertyName);
            }

            /// <summary>
            ///     Called when a <see cref="DataProvider" /> raises an
            ///     <see cref="INotifyPropertyChanged.PropertyChanged" />-event.
            /// </summary>
            /// <param name="sender">The <see cref="DataProvider" /> which raised the event.</param>
            /// <param name="e">Provides relevant data about the current property change.</param>
            private void OnDataProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Only RetrievalStatus changes matter here; any other provider property change is
                // ignored.
                if (e.PropertyName == nameof(DataProvider.RetrievalStatus))
                {
                    UpdateCollectionViewStatus(DataProvider.RetrievalStatus);
                }
            }

            /// <summary>
            ///     Sets the <see cref="CollectionViewStatus" /> as a reaction on the
            ///     <paramref name="dataRetrievalStatus" />.
            /// </summary>
            /// <param name="dataRetrievalStatus">
            ///     The <see cref="DataRetrievalStatus" /> that will be used to set the appropriate
            ///     <see cref="CollectionViewStatus" />.
            /// </param>
            private void UpdateCollectionViewStatus(DataRetrievalStatus dataRetrievalStatus)
            {
                // Every call first sets Refreshing and only then the final value, so a status of
                // Refreshing is left in place for the states that need no other value.
                CollectionViewStatus = CollectionViewStatus.Refreshing;
                switch (dataRetrievalStatus)
                {
                    case DataRetrievalStatus.DataRetrieved:
                        // A null ItemsSource counts as empty, and Any stops after the first item.
                        // Example: DataRetrieved with zero items and ExpanderViewStyle Collapsed
                        // yields CollapsedEmpty; with any other style the same input yields Empty.
                        var enumerable = ItemsSource?.Cast<object>();

                        if (enumerable?.Any() ?? false)
                        {
                            CollectionViewStatus = CollectionViewStatus.Data;
                        }
                        else if (ExpanderViewStyle == ExpanderViewStyles.Collapsed)
                        {
                            CollectionViewStatus = CollectionViewStatus.CollapsedEmpty;
                        }
                        else
                        {
                            CollectionViewStatus = CollectionViewStatus.Empty;
                        }
                        break;

                    case DataRetrievalStatus.DataRetrievalFaulted:
                        CollectionViewStatus = CollectionViewStatus.Error;
                        break;

                    case DataRetrievalStatus.DataNotAvailable:
                        CollectionViewStatus = CollectionViewStatus.NoResults;
                        break;

                    //The status is already set to `Refreshing` above. Thus the below cases should not change the status.
                    case DataRetrievalStatus.DataRetrievalNotInitiated:
                    case DataRetrievalStatus.RetrievingData:
                    case DataRetrievalStatus.DataRetrievalCanceled:
                        break;

                    default:
                        // A status value with no case here throws. When this runs from the
                        // provider's PropertyChanged event, the exception reaches whatever code
                        // raised that event.
                        throw new NotSupportedException("Unknown DataRetrievalStatus");
                }
            }
        }
    }
}
