using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls {
  /// <summary>
  /// Control which displays tabular datasets.
  /// </summary>
  public class TabularDataView: ContentView {
    public static readonly BindableProperty TopBarCommandProperty = BindableProperty.Create(nameof(TopBarCommand), typeof(ICommand), typeof(TabularDataView));
    public static readonly BindableProperty TopBarCommandParameterProperty = BindableProperty.Create(nameof(TopBarCommandParameter), typeof(object), typeof(TabularDataView));
    public static readonly BindableProperty FilterTitleProperty = BindableProperty.Create(nameof(FilterTitle), typeof(string), typeof(TabularDataView));
    public static readonly BindableProperty IsFilterActiveProperty = BindableProperty.Create(nameof(IsFilterActive), typeof(bool), typeof(TabularDataView));
    public static readonly BindableProperty TopHeaderItemTemplateProperty = BindableProperty.Create(nameof(TopHeaderItemTemplate), typeof(DataTemplate), typeof(TabularDataView));
    /// <summary>
    /// Lets consumers of TabularValuesProvider know the titles changed.
    /// </summary>
    public static readonly BindableProperty TitleItemsSourceProperty = BindableProperty.Create(nameof(TitleItemsSource), typeof(IEnumerable), typeof(TabularDataView), null, propertyChanged: (b, o, n) => ((TabularDataView)b).TabularValuesProvider.RaiseDataSourceChanged(b));
    public static readonly BindableProperty TitleItemTemplateProperty = BindableProperty.Create(nameof(TitleItemTemplate), typeof(DataTemplate), typeof(TabularDataView));
    public static readonly BindableProperty GroupTitleItemTemplateProperty = BindableProperty.Create(nameof(GroupTitleItemTemplate), typeof(DataTemplate), typeof(TabularDataView));
    public static readonly BindableProperty ValueItemTemplateProperty = BindableProperty.Create(nameof(ValueItemTemplate), typeof(DataTemplate), typeof(TabularDataView));
    public static readonly BindableProperty GroupingEnabledProperty = BindableProperty.Create(nameof(GroupingEnabled), typeof(bool), typeof(TabularDataView), false);
    public static readonly BindableProperty RefreshCommandProperty = BindableProperty.Create(nameof(RefreshCommand), typeof(ICommand), typeof(TabularDataView));
    /// <summary>
    /// Reapplied at once. The header row still collapses while there is no data.
    /// </summary>
    public static readonly BindableProperty TopHeaderHeightProperty = BindableProperty.Create(nameof(TopHeaderHeight), typeof(double), typeof(TabularDataView), 48.0, propertyChanged: (b, o, n) => ((TabularDataView)b).SetTopHeaderRowHeight());
    /// <summary>
    /// Reapplied at once. The titles column still collapses while there is no data.
    /// </summary>
    public static readonly BindableProperty TitlesWidthProperty = BindableProperty.Create(nameof(TitlesWidth), typeof(double), typeof(TabularDataView), 150.0, propertyChanged: (b, o, n) => ((TabularDataView)b).SetTitlesColumnWidth());
    public static readonly BindableProperty ValuesWidthProperty = BindableProperty.Create(nameof(ValuesWidth), typeof(double), typeof(TabularDataView), 96.0);
    public static readonly BindableProperty ValuesHeightProperty = BindableProperty.Create(nameof(ValuesHeight), typeof(double), typeof(TabularDataView), 48.0);
    public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(TabularDataView), 1.0);
    /// <summary>
    /// The rotation is recomputed; an empty view ignores this setting.
    /// </summary>
    public static readonly BindableProperty ShowResultsLeftToRightProperty = BindableProperty.Create(nameof(ShowResultsLeftToRight), typeof(bool), typeof(TabularDataView), false, propertyChanged: (b, o, n) => ((TabularDataView)b).SetCurrentRotation());
    public static readonly BindableProperty ShowExtraColumnViewProperty = BindableProperty.Create(nameof(ShowExtraColumnView), typeof(bool), typeof(TabularDataView), false);
    public static readonly BindableProperty ExtraColumnViewProperty = BindableProperty.Create(nameof(ExtraColumnView), typeof(View), typeof(TabularDataView));
    public static readonly BindableProperty ExtraColumnHeaderTextProperty = BindableProperty.Create(nameof(ExtraColumnHeaderText), typeof(string), typeof(TabularDataView));

    /// <summary>
    /// The rotation of the outer values view, decides if results are shown from Left to Right or Right to Left.
    /// </summary>
    private static readonly BindablePropertyKey CurrentRotationPropertyKey = BindableProperty.CreateReadOnly(nameof(CurrentRotation), typeof(double), typeof(TabularDataView), 0.0);
    public static readonly BindableProperty CurrentRotationProperty = CurrentRotationPropertyKey.BindableProperty;
    /// <summary>
    /// The current amount of data which is available in the view. Helper property to capture the data count of the <see cref="DataProvider"/>.
    /// </summary>
    private static readonly BindablePropertyKey CurrentDataCountPropertyKey = BindableProperty.CreateReadOnly(nameof(CurrentDataCount), typeof(int), typeof(TabularDataView), 0);
    public static readonly BindableProperty CurrentDataCountProperty = CurrentDataCountPropertyKey.BindableProperty;
    /// <summary>
    /// The <see cref="DataProvider"/> of the view. Helpful for checking if extra data can be loaded.
    /// </summary>
    public static readonly BindableProperty DataProviderProperty = BindableProperty.Create(nameof(DataProvider), typeof(DataProvider), typeof(TabularDataView), null, propertyChanged: (b, o, n) => ((TabularDataView)b).OnDataProviderChanged(o, n));

    private CollectionView _valuesCollectionView;
    private ScrollView _topHeaderScrollView;
    private ColumnDefinition _titlesColumnDefinition;
    private RowDefinition _topHeaderRowDefinition;
    private readonly SemaphoreSlim _scrollToSemaphore;
    // Token used to cancel the current _scrollToSemaphore.WaitAsync call.
    private CancellationTokenSource _scrollToCancellationTokenSource;
    // Special fix for scrolling on Android devices.
    private Action _androidSyncScrollToCurrentIndexAction;
    private StackLayout _topStackLayout;

    /// <summary>
    /// Creates a new <see cref="TabularDataView"/> instance.
    /// </summary>
    public TabularDataView() {
      // A count of one means only one header sync runs at a time.
      _scrollToSemaphore = new SemaphoreSlim(1);
      // The delegate reads TitleItemsSource at each call, so the provider always sees the current
      // value.
      TabularValuesProvider = new TabularValuesProvider(() => TitleItemsSource);
      OnPropertyChanged(nameof(TabularValuesProvider));
    }

    /// <summary>
    /// Gets and sets the command to execute when the top bar is tapped.
    /// </summary>
    public ICommand TopBarCommand {
      get {
        return (ICommand)GetValue(TopBarCommandProperty);
      }
      set {
        SetValue(TopBarCommandProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the parameter to pass to the <see cref="TopBarCommand" />
    /// </summary>
    public object TopBarCommandParameter {
      get {
        return GetValue(TopBarCommandParameterProperty);
      }
      set {
        SetValue(TopBarCommandParameterProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the title of the filter option in the top bar in a side-by-side layout
    /// </summary>
    public string FilterTitle {
      get {
        return (string)GetValue(FilterTitleProperty);
      }
      set {
        SetValue(FilterTitleProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets if a filter is active, if set the icon will be changed to visualize this
    /// </summary>
    public bool IsFilterActive {
      get {
        return (bool)GetValue(IsFilterActiveProperty);
      }
      set {
        SetValue(IsFilterActiveProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the template for drawing the items on the top header.
    /// </summary>
    public DataTemplate TopHeaderItemTemplate {
      get {
        return (DataTemplate)GetValue(TopHeaderItemTemplateProperty);
      }
      set {
        SetValue(TopHeaderItemTemplateProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the source of data for the titles column.
    /// </summary>
    public IEnumerable TitleItemsSource {
      get {
        return (IEnumerable)GetValue(TitleItemsSourceProperty);
      }
      set {
        SetValue(TitleItemsSourceProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the template for drawing the items in the titles column.
    /// </summary>
    public DataTemplate TitleItemTemplate {
      get {
        return (DataTemplate)GetValue(TitleItemTemplateProperty);
      }
      set {
        SetValue(TitleItemTemplateProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the template for drawing the group items in the titles column.
    /// </summary>
    public DataTemplate GroupTitleItemTemplate {
      get {
        return (DataTemplate)GetValue(GroupTitleItemTemplateProperty);
      }
      set {
        SetValue(GroupTitleItemTemplateProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the template for drawing the items in the values columns.
    /// </summary>
    public DataTemplate ValueItemTemplate {
      get {
        return (DataTemplate)GetValue(ValueItemTemplateProperty);
      }
      set {
        SetValue(ValueItemTemplateProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets if the titles are grouped.
    /// </summary>
    public bool GroupingEnabled {
      get {
        return (bool)GetValue(GroupingEnabledProperty);
      }
      set {
        SetValue(GroupingEnabledProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the command to execute when refreshing the view.
    /// </summary>
    public ICommand RefreshCommand {
      get {
        return (ICommand)GetValue(RefreshCommandProperty);
      }
      set {
        SetValue(RefreshCommandProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the height of the top header.
    /// </summary>
    public double TopHeaderHeight {
      get {
        return (double)GetValue(TopHeaderHeightProperty);
      }
      set {
        SetValue(TopHeaderHeightProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the width of the titles column.
    /// </summary>
    public double TitlesWidth {
      get {
        return (double)GetValue(TitlesWidthProperty);
      }
      set {
        SetValue(TitlesWidthProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the width of the values columns.
    /// </summary>
    public double ValuesWidth {
      get {
        return (double)GetValue(ValuesWidthProperty);
      }
      set {
        SetValue(ValuesWidthProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the height of the values columns.
    /// </summary>
    public double ValuesHeight {
      get {
        return (double)GetValue(ValuesHeightProperty);
      }
      set {
        SetValue(ValuesHeightProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the space between values columns.
    /// </summary>
    public double ItemSpacing {
      get {
        return (double)GetValue(ItemSpacingProperty);
      }
      set {
        SetValue(ItemSpacingProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets if the results are shown from left to right or right to left.
    /// </summary>
    public bool ShowResultsLeftToRight {
      get {
        return (bool)GetValue(ShowResultsLeftToRightProperty);
      }
      set {
        SetValue(ShowResultsLeftToRightProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets if the extra column view should be shown on the view.
    /// </summary>
    public bool ShowExtraColumnView {
      get {
        return (bool)GetValue(ShowExtraColumnViewProperty);
      }
      set {
        SetValue(ShowExtraColumnViewProperty, value);
      }
    }

    /// <summary>
    /// Gets and sets the view to be shown as the the extra column view.
    /// </summary>
    public View ExtraColumnView {
      get {
        return (View)GetValue(ExtraColumnViewProperty);
      }
      set {
        SetValue(ExtraColumnViewProperty, value);
      }
    }
    /// <summary>
    /// Gets and sets the text to be shown as the header of the extra column.
    /// </summary>
    public string ExtraColumnHeaderText {
      get {
        return (string)GetValue(ExtraColumnHeaderTextProperty);
      }
      set {
        SetValue(ExtraColumnHeaderTextProperty, value);
      }
    }

    /// <summary>
    /// Gets the currently used value for the <see cref="CurrentRotationProperty"/>.
    /// </summary>
    public double CurrentRotation {
      get {
        return (double)GetValue(CurrentRotationProperty);
      }
      private set {
        SetValue(CurrentRotationPropertyKey, value);
      }
    }

    /// <summary>
    /// Gets and sets the amount of data which is currently available in the view.
    /// </summary>
    public int CurrentDataCount {
      get {
        return (int)GetValue(CurrentDataCountProperty);
      }
      private set {
        SetValue(CurrentDataCountPropertyKey, value);
      }
    }

    /// <summary>
    /// Gets and sets the data provider which fetches data for the <see cref="CollectionView"/>.
    /// </summary>
    public DataProvider DataProvider {
      get {
        return (DataProvider)GetValue(DataProviderProperty);
      }
      set {
        SetValue(DataProviderProperty, value);
      }
    }

    private void OnDataProviderChanged(object oldValue, object newValue) {
      // Uses only instance members, so each delegate made from it compares equal. That lets the
      // unsubscribe below remove the one added for the previous provider.
      void OnDataProviderPropertyChanged(object sender, PropertyChangedEventArgs e) {
        if (e.PropertyName == nameof(DataProvider.CanFetchMoreData)) {
          UpdateProperties();

          // Replays the pending Android index sync only when more data can be fetched.
          if (DataProvider.CanFetchMoreData) {
            _androidSyncScrollToCurrentIndexAction?.Invoke();
          }
        }
      }

      void UpdateProperties() {
        // A null provider, or a DataSource that is not an ICollection, counts as 0. That collapses
        // the header and titles.
        CurrentDataCount = (DataProvider?.DataSource as ICollection)?.Count ?? 0;

        // CurrentDataCount is set first because each of these steps reads it.
        SetCurrentRotation();
        SetTopHeaderRowHeight();
        SetTitlesColumnWidth();
        CalculateWidth();
      }

      if (oldValue is DataProvider oldDataProvider) {
        oldDataProvider.PropertyChanged -= OnDataProviderPropertyChanged;
      }

      if (newValue is DataProvider newDataProvider) {
        newDataProvider.PropertyChanged += OnDataProviderPropertyChanged;
      }

      // Runs even when the new provider is null, so the view falls back to its empty layout.
      UpdateProperties();

      //Reset scroll position.
      _topHeaderScrollView?.ScrollToAsync(0, 0, false);
    }

    /// <summary>
    /// A <see cref="TabularValuesProvider"/> which will act as an <see cref="IEnumerable"/> of the <see cref="TitleItemsSource"/>.
    /// Will provide all values from a given TitleItem, until it reaches the next title value.
    /// </summary>
    public TabularValuesProvider TabularValuesProvider { get; }

    /// <inheritdoc cref="VisualElement.OnApplyTemplate"/>
    protected override void OnApplyTemplate() {
      base.OnApplyTemplate();

      // Detach previous handlers.
      if (_valuesCollectionView != null) {
        // Detach before the template children are replaced, so the old view stops driving the
        // header.
        _valuesCollectionView.Scrolled -= OnValuesCollectionViewScrolled;
      }

      // The template must provide these parts with these types. A wrong type throws on the cast,
      // and a missing ValuesCollectionView fails when the handler is attached.
      _topHeaderScrollView = (ScrollView)GetTemplateChild("TopHeaderScrollView");
      _valuesCollectionView = (CollectionView)GetTemplateChild("ValuesCollectionView");
      _titlesColumnDefinition = (ColumnDefinition)GetTemplateChild("TitlesColumnDefinition");
      _topHeaderRowDefinition = (RowDefinition)GetTemplateChild("TopHeaderRowDefinition");

      _topHeaderRowDefinition = (RowDefinition)GetTemplateChild("TopHeaderRowDefinition");
      _topStackLayout = (StackLayout)GetTemplateChild("TopStackLayout");
      // Layout setters return early while the definitions are null, so values set before the
      // template was applied are applied here.
      SetCurrentRotation();

      SetTitlesColumnWidth();
      SetTopHeaderRowHeight();

      // Attach new handlers.
      _valuesCollectionView.Scrolled += OnValuesCollectionViewScrolled;

      void OnValuesCollectionViewScrolled(object sender, ItemsViewScrolledEventArgs e) {
        // A new scroll supersedes the pending index sync, so an older position is never replayed
        // after more data arrives.
        _androidSyncScrollToCurrentIndexAction = null;

        // Cancels any handler still waiting for the semaphore. Only the newest waiting scroll
        // event goes on to move the header.
        _scrollToCancellationTokenSource?.Cancel();
        _scrollToCancellationTokenSource = new CancellationTokenSource();
        var cancellationToken = _scrollToCancellationTokenSource.Token;

        // Only do one actual scroll request at a time.
        // ItemsView's Scrolled event will fire a crazy amount of times when scrolling, which consumes resources and causes stuttering when scrolling on lower end Android devices.
        _scrollToSemaphore
          .WaitAsync(cancellationToken)
          .ContinueWith(async (tsk) => {
            // A cancelled wait never took the semaphore slot, so it must return without releasing
            // it.
            if (tsk.IsCanceled) {
              return;
            }

            try {
              // On Android the header is placed by item index rather than raw offset. Each item's
              // width is taken as ContentSize.Width / CurrentDataCount, and the first visible
              // item's horizontal offset is added. Example: ContentSize.Width 970, 10 items,
              // FirstVisibleItemIndex 3, offset 12.7 gives 97 * 2 + 12 = 206.
              if (Device.RuntimePlatform == Device.Android &&
                e is AndroidItemsViewScrolledEventArgs androidScrolledEventArgs) {
                // The ScrollView can get out of sync with the CollectionView on Android due to new values being added as people scroll.
                // Scrolling the ScrollView to the exact position of the CollectionView has side effects, which is why it gets a bit off.
                // If the CollectionView scrolls back to the top, the ScrollView might not actually be on the top, causing the TitlesView to start scrolling along.
                // This little bug fix scrolls it back to where matching indexes are and where (should be) matching index offsets are.
                double firstIndexOffset = _topHeaderScrollView.ContentSize.Width / CurrentDataCount * (androidScrolledEventArgs.FirstVisibleItemIndex - 1) + System.Math.Floor(androidScrolledEventArgs.FirstVisibleItemHorizontalOffset);
                await Device.InvokeOnMainThreadAsync(() => _topHeaderScrollView.ScrollToAsync(firstIndexOffset, 0, false));
                // Kept so the values view can be scrolled back to this index once the provider
                // reports it can fetch more data. Any later scroll event clears it first.
                _androidSyncScrollToCurrentIndexAction = () => _valuesCollectionView.ScrollTo(androidScrolledEventArgs.FirstVisibleItemIndex, -1, position: ScrollToPosition.Start, animate: true);
              }
              else {
                // The continuation may run off the UI thread, so the header scroll is marshalled
                // to the main thread.
                await Device.InvokeOnMainThreadAsync(() => _topHeaderScrollView.ScrollToAsync(e.HorizontalOffset, 0, false));
              }
            } finally {
              // Released in finally so that a failing scroll cannot block every later scroll
              // event.
              _scrollToSemaphore.Release();
            }
          });
      }
    }

    /// <inheritdoc/>
    protected override void OnPropertyChanged(string propertyName = null) {
      base.OnPropertyChanged(propertyName);

      // Width changes alter the space available to the values columns.
      if (propertyName == WidthProperty.PropertyName) {
        CalculateWidth();
      }

      // The values area is recalculated whenever the extra column is shown or hidden.
      if (propertyName == nameof(ShowExtraColumnView)) {
        CalculateWidth();
      }
    }

    private void SetTopHeaderRowHeight() {
      if (_topHeaderRowDefinition == null) {
        return;
      }

      // With no data the header row collapses to zero height, except on UWP, where it keeps
      // TopHeaderHeight.
      _topHeaderRowDefinition.Height = new GridLength(CurrentDataCount == 0 && Device.RuntimePlatform != Device.UWP ? 0 : TopHeaderHeight);
    }

    private void SetTitlesColumnWidth() {
      if (_titlesColumnDefinition == null) {
        return;
      }

      // With no data the titles column collapses to zero width, except on UWP.
      _titlesColumnDefinition.Width = new GridLength(CurrentDataCount == 0 && Device.RuntimePlatform != Device.UWP ? 0 : TitlesWidth);
    }

    private void SetCurrentRotation() {
      // A rotation of 180 mirrors the values view so results run right to left. With no data it is
      // always 0.
      CurrentRotation = ShowResultsLeftToRight || CurrentDataCount == 0 ? 0 : 180;
    }

    private void CalculateWidth() {
      if (_valuesCollectionView == null || _topHeaderScrollView == null) {
        return;
      }

      // Width is -1 before layout; the check below skips that case. Example: Width 400.4 gives
      // ceil 401 - 150 = 251 available.
      var width = System.Math.Ceiling(Width) - TitlesWidth;
      // Space for n columns with n - 1 gaps. Example: 3 columns of 96 with spacing 1 gives 288 + 2
      // = 290.
      var needed = CurrentDataCount * ValuesWidth + (CurrentDataCount * ItemSpacing - ItemSpacing);

      // Only when the columns fit are both views shrunk to their content and pinned to the start.
      // Otherwise, including when there is no data, they fill the space and scroll.
      if (CurrentDataCount > 0 && Width != -1 && needed < width) {
        // Header and values always get the same width and options, so their columns line up.
        _valuesCollectionView.WidthRequest = _topHeaderScrollView.WidthRequest = needed;
        _valuesCollectionView.HorizontalOptions = _topHeaderScrollView.HorizontalOptions = LayoutOptions.Start;
      } else {
        _valuesCollectionView.WidthRequest = _topHeaderScrollView.WidthRequest = -1;
        _valuesCollectionView.HorizontalOptions = _topHeaderScrollView.HorizontalOptions = LayoutOptions.FillAndExpand;
      }
    }
  }
}
