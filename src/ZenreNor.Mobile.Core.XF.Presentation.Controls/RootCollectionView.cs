/*
 * Provides a templated list control whose bindable properties hold the item, group header, header,
 * footer, empty text, item actions and sizing settings for its control template to bind. Its style
 * depends on the parent type and on the plain IsWidgetMode and IsAdvancedModeEnabled flags, which
 * are read in SetRootTemplatedViewStyle. On every appearance after the first, OnAppearing finds
 * the template's ItemsList CollectionView and clears a leftover selection when the view model's
 * SelectionMode allows it.
 */
using System.Collections.Generic;

using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Navigation;
using ZenreNor.Mobile.Core.Resources;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates;

using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    [ContentProperty(nameof(ItemTemplate))]
    public class RootCollectionView : RootTemplatedView
    {
        #region BindableProperties

        /// <summary>
        /// Raising a change for HasItemTemplate here keeps bindings to that computed property
        /// current; without it they would keep the value read when first bound.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(
                nameof(ItemTemplate),
                typeof(DataTemplate),
                typeof(RootCollectionView),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (b, o, n) => ((RootCollectionView) b).OnPropertyChanged(nameof(HasItemTemplate)));

        /// <summary>
        /// The value creator runs per instance, so each view gets its own placeholder template
        /// until a real group header template is set.
        /// </summary>
        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(
                nameof(GroupHeaderTemplate),
                typeof(DataTemplate),
                typeof(RootCollectionView),
                defaultBindingMode: BindingMode.OneWay,
                defaultValueCreator: DefaultTemplateCreator);

        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(
                nameof(Header),
                typeof(object),
                typeof(RootCollectionView),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty FooterProperty =
            BindableProperty.Create(
                nameof(Footer),
                typeof(object),
                typeof(RootCollectionView),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The default message comes from the Strings resources unless a binding or setter
        /// overrides it.
        /// </summary>
        public static readonly BindableProperty EmptyViewTextProperty =
            BindableProperty.Create(
                nameof(EmptyViewText),
                typeof(string),
                typeof(RootCollectionView),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: Strings.NoDataFound);

        public static readonly BindableProperty ItemActionsSourceProperty =
            BindableProperty.Create(
                nameof(ItemActionsSource),
                typeof(IEnumerable<ItemAction>),
                typeof(RootCollectionView),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IsRadioButtonVisibleProperty =
            BindableProperty.Create(
                nameof(IsRadioButtonVisible),
                typeof(bool),
                typeof(RootCollectionView),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: false);

        /// <summary>
        /// Refresh is on by default, while the radio buttons start hidden.
        /// </summary>
        public static readonly BindableProperty IsRefreshEnabledProperty =
            BindableProperty.Create(
                nameof(IsRefreshEnabled),
                typeof(bool),
                typeof(RootCollectionView),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: true);

        /// <summary>
        /// Determines whether item should have the same size.
        /// </summary>
        public static readonly BindableProperty ItemSizingStrategyProperty = BindableProperty.Create(
            nameof(ItemSizingStrategy),
            typeof(ItemSizingStrategy),
            typeof(RootCollectionView),
            ItemSizingStrategy.MeasureAllItems,
            BindingMode.OneWay);

        #endregion

        #region Properties

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate) GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate) GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public object Footer
        {
            get => GetValue(FooterProperty);
            set => SetValue(FooterProperty, value);
        }

        public string EmptyViewText
        {
            get => (string) GetValue(EmptyViewTextProperty);
            set => SetValue(EmptyViewTextProperty, value);
        }

        public IEnumerable<ItemAction> ItemActionsSource
        {
            get => (IEnumerable<ItemAction>) GetValue(ItemActionsSourceProperty);
            set => SetValue(ItemActionsSourceProperty, value);
        }

        public bool IsRadioButtonVisible
        {
            get => (bool) GetValue(IsRadioButtonVisibleProperty);
            set => SetValue(IsRadioButtonVisibleProperty, value);
        }

        public bool IsRefreshEnabled
        {
            get => (bool) GetValue(IsRefreshEnabledProperty);
            set => SetValue(IsRefreshEnabledProperty, value);
        }

        /// <summary>
        /// Determines whether item should have the same size.
        /// </summary>
        public ItemSizingStrategy ItemSizingStrategy
        {
            get => (ItemSizingStrategy) GetValue(ItemSizingStrategyProperty);
            set => SetValue(ItemSizingStrategyProperty, value);
        }

        /// <summary>
        /// Derived from ItemTemplate, and its change notification comes from ItemTemplateProperty's
        /// callback.
        /// </summary>
        public bool HasItemTemplate => ItemTemplate != null;

        public string PresentationTemplateContext => PT.GetContext(this);

        public PresentationTemplateViewType? PresentationTemplateViewType => PT.GetViewType(this);

        /// <summary>
        /// Nullable and not bindable: only an explicit false selects the section style, and null
        /// and true both fall through to the type-named style.
        /// </summary>
        public bool? IsAdvancedModeEnabled { get; set; }

        /// <summary>
        /// Plain property, so setting it raises no change notification; under a Section parent it
        /// takes precedence over IsAdvancedModeEnabled.
        /// </summary>
        public bool IsWidgetMode { get; set; }

        #endregion

        /// <summary>
        /// Placeholder used for group headers when none is supplied; its label text makes the
        /// missing template visible on screen.
        /// </summary>
        private static object DefaultTemplateCreator(BindableObject bindable)
        {
            return new DataTemplate(
                () => new Label
                {
                    Text = "Empty DataTemplate"
                });
        }

        /// <summary>
        /// Picks the style key in priority order. Example: a Section parent with IsWidgetMode false
        /// and IsAdvancedModeEnabled false gives RootCollectionViewSectionStyle, while the same
        /// parent with IsAdvancedModeEnabled null or true gives the full type name. Any non-Section
        /// parent gives the full type name whatever the flags are.
        /// </summary>
        private protected override void
            SetRootTemplatedViewStyle(ParentType parentType,
                                      SetStyleDelegate setStyle)
        {
            if (parentType == ParentType.Section && IsWidgetMode)
            {
                //We are using a widget
                setStyle("RootCollectionWidgetViewSectionStyle");
            }
            else if (parentType == ParentType.Section &&
                     IsAdvancedModeEnabled.HasValue &&
                     !IsAdvancedModeEnabled.Value)
            {
                setStyle("RootCollectionViewSectionStyle");
            }
            else
                setStyle(typeof(RootCollectionView).FullName);
        }

        /// <inheritdoc />
        protected override void OnModeChanged()
        {
        }

        /// <summary>
        /// Stays false through the first OnAppearing, so the initial appearance never touches the
        /// selection.
        /// </summary>
        private bool _hasAppearedBefore;

        /// <summary>
        /// On a return to the list, the item chosen before is no longer chosen where the view model keeps no selection
        /// (SelectionMode None, or WhatsNew's SingleSelection: a tap runs its selection command), so that it can be chosen again. The template's command
        /// binding is lifted meanwhile, so the command doesn't run for the cleared choice.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();

            // SelectionMode is read by reflection from whatever the binding context is. If the
            // context has no such property, or the value is neither of the two enum cases, the
            // pattern fails and nothing happens. The template must also hold a CollectionView
            // named ItemsList with a current selection.
            if (_hasAppearedBefore && BindingContext?.GetType().GetProperty("SelectionMode")?.GetValue(BindingContext) is CollectionViewSelectionMode.None or CollectionViewSelectionMode.SingleSelection && GetTemplateChild("ItemsList") is CollectionView list && list.SelectedItem != null)
            {
                // Dropping the command before clearing means the selection change raised by the
                // next line finds no command to invoke.
                list.SelectionChangedCommand = null;
                list.SelectedItem = null;
                // Restores the command by binding to the context's SelectionCommand path, so a
                // view model that names its command differently ends up bound to this path, not
                // its own.
                list.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "SelectionCommand");
            }

            // Set after the check so only returns to the list reset the selection, not the first
            // display.
            _hasAppearedBefore = true;
        }
    }
}
