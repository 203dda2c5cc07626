using System;
using System.Collections.Generic;
using System.Windows.Input;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     A row laid out from its parts: icon, header title, title, subtitle, data view, right detail,
    ///     secondary item (or the selection indicator) and error message. A string part is shown as
    ///     a label, a view part as it is. A tap on the row executes <see cref="Command"/>.
    /// </summary>
    public class TemplatedGrid : TouchGrid, ITemplatedGrid
    {
        #region Bindable properties

        /// <summary>
        /// The backing store for <see cref="Icon"/>.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(object), typeof(TemplatedGrid), null,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateIcon());

        /// <summary>
        /// The backing store for <see cref="HeaderTitle"/>.
        /// </summary>
        public static readonly BindableProperty HeaderTitleProperty = BindableProperty.Create(nameof(HeaderTitle), typeof(object), typeof(TemplatedGrid), null,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateTitleStack());

        /// <summary>
        /// The backing store for <see cref="Title"/>.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(object), typeof(TemplatedGrid), null,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).OnTitleChanged());

        /// <summary>
        /// The backing store for <see cref="TitleWordWrap"/>.
        /// </summary>
        public static readonly BindableProperty TitleWordWrapProperty = BindableProperty.Create(nameof(TitleWordWrap), typeof(bool), typeof(TemplatedGrid), false,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateTitleStack());

        /// <summary>
        /// The backing store for <see cref="Subtitle"/>.
        /// </summary>
        public static readonly BindableProperty SubtitleProperty = BindableProperty.Create(nameof(Subtitle), typeof(object), typeof(TemplatedGrid), null,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateTitleStack());

        /// <summary>
        /// The backing store for <see cref="RightDetail"/>.
        /// </summary>
        public static readonly BindableProperty RightDetailProperty = BindableProperty.Create(nameof(RightDetail), typeof(object), typeof(TemplatedGrid), null,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateRightDetail());

        /// <summary>
        /// The backing store for <see cref="ErrorMessage"/>.
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(object), typeof(TemplatedGrid), null,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateErrorMessage());

        /// <summary>
        /// The backing store for <see cref="DataView"/>.
        /// </summary>
        public static readonly BindableProperty DataViewProperty = BindableProperty.Create(nameof(DataView), typeof(View), typeof(TemplatedGrid), null,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateDataView((View)o, (View)n));

        /// <summary>
        /// The backing store for <see cref="SelectionIndicatorResourceKeyPair"/>.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorResourceKeyPairProperty = BindableProperty.Create(nameof(SelectionIndicatorResourceKeyPair),
            typeof(KeyValuePair<string, string>), typeof(TemplatedGrid), default(KeyValuePair<string, string>),
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateSecondaryItem());

        /// <summary>
        /// The backing store for <see cref="SecondaryItem"/>.
        /// </summary>
        public static readonly BindableProperty SecondaryItemProperty = BindableProperty.Create(nameof(SecondaryItem), typeof(View), typeof(TemplatedGrid), null,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateSecondaryItem());

        /// <summary>
        /// The backing store for <see cref="IconWidth"/>.
        /// </summary>
        public static readonly BindableProperty IconWidthProperty = BindableProperty.Create(nameof(IconWidth), typeof(double), typeof(TemplatedGrid), -1d,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateIcon());

        /// <summary>
        /// The backing store for <see cref="IconHeight"/>.
        /// </summary>
        public static readonly BindableProperty IconHeightProperty = BindableProperty.Create(nameof(IconHeight), typeof(double), typeof(TemplatedGrid), -1d,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateIcon());

        /// <summary>
        /// The backing store for <see cref="TitleColumnWidth"/>.
        /// </summary>
        public static readonly BindableProperty TitleColumnWidthProperty = BindableProperty.Create(nameof(TitleColumnWidth), typeof(GridLength), typeof(TemplatedGrid), GridLength.Star,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).ColumnDefinitions[TitleColumn].Width = (GridLength)n);

        /// <summary>
        /// The backing store for <see cref="IsSelected"/>.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TemplatedGrid), false,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateSecondaryItem());

        /// <summary>
        /// The backing store for <see cref="Command"/>.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TemplatedGrid), null);

        /// <summary>
        /// The backing store for <see cref="CommandParameter"/>.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TemplatedGrid), null);

        /// <summary>
        /// The backing store for <see cref="ItemActionsSource"/>.
        /// </summary>
        public static readonly BindableProperty ItemActionsSourceProperty = BindableProperty.Create(nameof(ItemActionsSource), typeof(IEnumerable<ItemAction>), typeof(TemplatedGrid), null);

        /// <summary>
        /// The backing store for <see cref="IsRequired"/>.
        /// </summary>
        public static readonly BindableProperty IsRequiredProperty = BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(TemplatedGrid), false);

        /// <summary>
        /// The backing store for <see cref="IsSelectionIndicatorVisible"/>.
        /// </summary>
        public static readonly BindableProperty IsSelectionIndicatorVisibleProperty = BindableProperty.Create(nameof(IsSelectionIndicatorVisible), typeof(bool), typeof(TemplatedGrid), true,
            propertyChanged: (b, o, n) => ((TemplatedGrid)b).UpdateSecondaryItem());

        /// <summary>
        /// The backing store for <see cref="IsGroupHeader"/>.
        /// </summary>
        public static readonly BindableProperty IsGroupHeaderProperty = BindableProperty.Create(nameof(IsGroupHeader), typeof(bool), typeof(TemplatedGrid), false);

        #endregion

        private const int IconColumn = 0;
        private const int TitleColumn = 1;
        private const int DataViewColumn = 2;
        private const int RightDetailColumn = 3;
        private const int SecondaryItemColumn = 4;

        private readonly StackLayout _titleStack = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center };
        private readonly ContentView _iconHost = new ContentView { VerticalOptions = LayoutOptions.Center };
        private readonly ContentView _rightDetailHost = new ContentView { VerticalOptions = LayoutOptions.Center };
        private readonly ContentView _secondaryItemHost = new ContentView { VerticalOptions = LayoutOptions.Center };
        private readonly ContentView _errorMessageHost = new ContentView { IsVisible = false };

        /// <summary>
        ///     Initializes a new instance of the <see cref="TemplatedGrid"/> class.
        /// </summary>
        public TemplatedGrid()
        {
            ColumnSpacing = 8;
            RowSpacing = 0;
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = TitleColumnWidth });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            Children.Add(_iconHost, IconColumn, 0);
            Children.Add(_titleStack, TitleColumn, 0);
            Children.Add(_rightDetailHost, RightDetailColumn, 0);
            Children.Add(_secondaryItemHost, SecondaryItemColumn, 0);
            Children.Add(_errorMessageHost, TitleColumn, 1);
            SetColumnSpan(_errorMessageHost, 4);

            Touched += OnTemplatedGridTouched;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the icon, an image source or a view, shown before the title.
        /// </summary>
        public object Icon
        {
            get => GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// Gets or sets the text or view shown above the title.
        /// </summary>
        public object HeaderTitle
        {
            get => GetValue(HeaderTitleProperty);
            set => SetValue(HeaderTitleProperty, value);
        }

        /// <summary>
        /// Gets or sets the title, a text or a view.
        /// </summary>
        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the title wraps over several lines instead of being cut off.
        /// </summary>
        public bool TitleWordWrap
        {
            get => (bool)GetValue(TitleWordWrapProperty);
            set => SetValue(TitleWordWrapProperty, value);
        }

        /// <summary>
        /// Gets or sets the text or view shown under the title.
        /// </summary>
        public object Subtitle
        {
            get => GetValue(SubtitleProperty);
            set => SetValue(SubtitleProperty, value);
        }

        /// <summary>
        /// Gets or sets the text or view shown at the right.
        /// </summary>
        public object RightDetail
        {
            get => GetValue(RightDetailProperty);
            set => SetValue(RightDetailProperty, value);
        }

        /// <summary>
        /// Gets or sets the error message, a text or a view, shown under the row.
        /// </summary>
        public object ErrorMessage
        {
            get => GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        /// <summary>
        /// Gets or sets the view with the value of the row, shown right of the title.
        /// </summary>
        public View DataView
        {
            get => (View)GetValue(DataViewProperty);
            set => SetValue(DataViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the resource keys of the images of the selection indicator: not selected, then selected.
        /// </summary>
        public KeyValuePair<string, string> SelectionIndicatorResourceKeyPair
        {
            get => (KeyValuePair<string, string>)GetValue(SelectionIndicatorResourceKeyPairProperty);
            set => SetValue(SelectionIndicatorResourceKeyPairProperty, value);
        }

        /// <summary>
        /// Gets or sets the view shown at the end of the row while no selection indicator is shown.
        /// </summary>
        public View SecondaryItem
        {
            get => (View)GetValue(SecondaryItemProperty);
            set => SetValue(SecondaryItemProperty, value);
        }

        /// <summary>
        /// Gets or sets the width of the icon.
        /// </summary>
        public double IconWidth
        {
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the height of the icon.
        /// </summary>
        public double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets the width of the column of the title.
        /// </summary>
        public GridLength TitleColumnWidth
        {
            get => (GridLength)GetValue(TitleColumnWidthProperty);
            set => SetValue(TitleColumnWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the row is selected.
        /// </summary>
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// Gets or sets the command executed when the row is tapped.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        ///     Gets or sets the parameter of <see cref="Command"/>; while it is not set, the data view is passed.
        /// </summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// Gets or sets the actions offered for the row.
        /// </summary>
        public IEnumerable<ItemAction> ItemActionsSource
        {
            get => (IEnumerable<ItemAction>)GetValue(ItemActionsSourceProperty);
            set => SetValue(ItemActionsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the row must have a value.
        /// </summary>
        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the selection indicator is shown.
        /// </summary>
        public bool IsSelectionIndicatorVisible
        {
            get => (bool)GetValue(IsSelectionIndicatorVisibleProperty);
            set => SetValue(IsSelectionIndicatorVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the row is the header of a group.
        /// </summary>
        public bool IsGroupHeader
        {
            get => (bool)GetValue(IsGroupHeaderProperty);
            set => SetValue(IsGroupHeaderProperty, value);
        }

        /// <summary>
        ///     Gets the action that resets the row, see <see cref="ResetProperties"/>.
        /// </summary>
        public Action ResetPropertiesAction => ResetProperties;

        /// <summary>
        ///     Gets or sets the object the row stands for; the derived rows give it their value.
        /// </summary>
        internal virtual object SelectedObject
        {
            get => BindingContext;
            set => BindingContext = value;
        }

        /// <summary>
        ///     Gets the list view the row is shown in, if any.
        /// </summary>
        internal ListView ParentListView { get; private set; }

        #endregion

        /// <summary>
        ///     Occurs when the value the row stands for changes.
        /// </summary>
        public event EventHandler<ObjectChangedEventArgs<object>> ObjectChanged;

        /// <summary>
        ///     Raises <see cref="ObjectChanged"/>.
        /// </summary>
        protected void OnObjectChanged(object sender, ObjectChangedEventArgs<object> e)
        {
            ObjectChanged?.Invoke(sender, e);
        }

        /// <summary>
        ///     Shows the new title; a derived row can first turn it into another view.
        /// </summary>
        public virtual void OnTitleChanged()
        {
            UpdateTitleStack();
        }

        /// <summary>
        ///     Shows the selection indicator when it is visible and has images, otherwise the secondary item.
        /// </summary>
        public void UpdateSecondaryItem()
        {
            KeyValuePair<string, string> keys = SelectionIndicatorResourceKeyPair;
            string key = IsSelected ? keys.Value : keys.Key;

            if (IsSelectionIndicatorVisible && key != null && Xamarin.Forms.Application.Current.Resources.TryGetValue(key, out object source))
            {
                _secondaryItemHost.Content = new Image { Source = ToImageSource(source) };
            }
            else
            {
                _secondaryItemHost.Content = SecondaryItem;
            }
        }

        /// <summary>
        ///     Keeps the list view the row is shown in.
        /// </summary>
        public void SetParentListView(ListView parentListView)
        {
            ParentListView = parentListView;
        }

        /// <summary>
        ///     Restores the row to its initial state: not selected and without error message.
        /// </summary>
        public virtual void ResetProperties()
        {
            IsSelected = false;
            ErrorMessage = null;
        }

        private void OnTemplatedGridTouched(object sender, TouchStates state)
        {
            if (state != TouchStates.Ended)
            {
                return;
            }

            object parameter = IsSet(CommandParameterProperty) ? CommandParameter : DataView;

            if (Command != null && Command.CanExecute(parameter))
            {
                Command.Execute(parameter);
            }
        }

        private void UpdateIcon()
        {
            if (Icon is View iconView)
            {
                _iconHost.Content = iconView;
                return;
            }

            _iconHost.Content = Icon == null
                ? null
                : new Image { Source = ToImageSource(Icon), WidthRequest = IconWidth, HeightRequest = IconHeight };
        }

        private void UpdateTitleStack()
        {
            _titleStack.Children.Clear();
            AddToTitleStack(HeaderTitle, LineBreakMode.TailTruncation);
            AddToTitleStack(Title, TitleWordWrap ? LineBreakMode.WordWrap : LineBreakMode.TailTruncation);
            AddToTitleStack(Subtitle, LineBreakMode.TailTruncation);
        }

        private void AddToTitleStack(object part, LineBreakMode lineBreakMode)
        {
            View view = ToView(part, lineBreakMode);

            if (view != null)
            {
                _titleStack.Children.Add(view);
            }
        }

        private void UpdateDataView(View oldView, View newView)
        {
            if (oldView != null)
            {
                Children.Remove(oldView);
            }

            if (newView != null)
            {
                Children.Add(newView, DataViewColumn, 0);
            }
        }

        private void UpdateRightDetail()
        {
            _rightDetailHost.Content = ToView(RightDetail, LineBreakMode.TailTruncation);
        }

        private void UpdateErrorMessage()
        {
            _errorMessageHost.Content = ToView(ErrorMessage, LineBreakMode.WordWrap);
            _errorMessageHost.IsVisible = _errorMessageHost.Content != null;
        }

        private static View ToView(object part, LineBreakMode lineBreakMode)
        {
            switch (part)
            {
                case null:
                    return null;
                case View view:
                    return view;
                default:
                    return new Xamarin.Forms.Label { Text = part.ToString(), LineBreakMode = lineBreakMode };
            }
        }

        private static ImageSource ToImageSource(object source)
        {
            switch (source)
            {
                case ImageSource imageSource:
                    return imageSource;
                case OnPlatform<FileImageSource> onPlatform:
                    return (FileImageSource)onPlatform;
                case string file:
                    return ImageSource.FromFile(file);
                default:
                    return null;
            }
        }
    }
}
