/*
 * Replaces an activity indicator with a stacked list of items built from a data provider and an
 * item template, rebuilding whenever either of those two properties changes. Each rebuild cancels
 * the previous token, takes a new one and waits on a one-slot semaphore, so builds run one at a
 * time. The continuation builds the layout and posts it to the main thread, where it is dropped if
 * a newer rebuild or Dispose has cancelled that token. CollectionViewStatus is derived from the
 * provider's retrieval status and raises a change notification on every assignment.
 */
using System;
using System.Threading;
using Xamarin.Forms;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using BindableLayout = ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties.BindableLayout;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     Shows the items of a <see cref="DataProvider" /> using the <see cref="ItemTemplate" />,
    ///     building the content in the background while an activity indicator is shown.
    /// </summary>
    public class BackgroundContentView : ContentView, IDisposable
    {
        public static readonly BindableProperty DataProviderProperty = BindableProperty.Create(nameof(DataProvider),
            typeof(DataProvider),
            typeof(BackgroundContentView),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate),
            typeof(DataTemplate),
            typeof(BackgroundContentView),
            null,
            BindingMode.OneWay);

        private readonly ActivityIndicator _activityIndicator;
        private CollectionViewStatus _collectionViewStatus;
        private CancellationTokenSource _updateContentCancellationTokenSource;
        private SemaphoreSlim _updateContentSemaphore;

        public BackgroundContentView()
        {
            _activityIndicator = new ActivityIndicator
            {
                IsRunning = true,
                HeightRequest = 24,
                WidthRequest = 24,
                Margin = 16
            };

            // An initial count of one lets only a single layout build run at a time; later
            // rebuilds queue behind it.
            _updateContentSemaphore = new SemaphoreSlim(1);
            Content = _activityIndicator;
        }

        /// <inheritdoc cref="DataProviderProperty" />
        public DataProvider DataProvider
        {
            get => (DataProvider) GetValue(DataProviderProperty);
            set => SetValue(DataProviderProperty, value);
        }

        /// <inheritdoc cref="ItemTemplateProperty" />
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate) GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // The CollectionViewStatus setter also comes through here, but its name matches
            // neither property, so status changes never trigger a rebuild.
            if (propertyName == ItemTemplateProperty.PropertyName || propertyName == DataProviderProperty.PropertyName)
                UpdateContent();
        }

        private void UpdateContent()
        {
            // Without both inputs nothing can be built, so any pending build is cancelled. Only a
            // faulted provider gets the empty-view template, and every other case clears the
            // content.
            if (ItemTemplate == null || DataProvider == null)
            {
                _updateContentCancellationTokenSource?.Cancel();
                if (DataProvider != null && DataProvider.RetrievalStatus == DataRetrievalStatus.DataRetrievalFaulted)
                {
                    UpdateCollectionViewStatus(DataProvider.RetrievalStatus);

                    var containerStackLayout = new StackLayout {Spacing = 0};
                    containerStackLayout.Children.Add(Content.CreateViewFromDataTemplate(
                        (DataTemplate) Xamarin.Forms.Application.Current.Resources["CollectionViewEmptyViewDataTemplate"], this));

                    Content = containerStackLayout;
                }
                else
                {
                    Content = null;
                }

                return;
            }

            // Disposable content from an earlier build is released before the indicator takes its
            // place.
            if (Content is IDisposable disposableContent)
                disposableContent.Dispose();

            Content = _activityIndicator;

            //By using a ContinueWith after we cancel the previous task, instead of a ContinueWith on the task itself,
            //We can ensure a check on the Cancellation token has been done once the task starts executing.
            //Cancelling the task once it is halfway is probably not needed, but this ensures that we don't use
            //resources on tasks which are cancelled right afterwards.
            _updateContentCancellationTokenSource?.Cancel();
            // Each rebuild owns a fresh source, so cancelling it later affects only this build and
            // leaves newer ones untouched.
            _updateContentCancellationTokenSource = new CancellationTokenSource();
            var updateContentCancellationToken = _updateContentCancellationTokenSource.Token;

            UpdateCollectionViewStatus(DataProvider.RetrievalStatus);
            // The continuation runs whether the wait completes or is cancelled, so it must check
            // for cancellation itself. UI changes are made only through BeginInvokeOnMainThread.
            _updateContentSemaphore.WaitAsync(updateContentCancellationToken).ContinueWith(tsk =>
            {
                // A cancelled wait never acquired the semaphore, so returning here before the try
                // block correctly skips the Release in finally.
                if (tsk.IsCanceled)
                {
                    return;
                }

                try
                {
                    var valuesStackLayout = new StackLayout {Spacing = 0};

                    // For example, a provider with ItemCount 3 gets the bindable items source and
                    // template, while one with ItemCount 0 gets the empty-view template instead.
                    if (DataProvider.ItemCount > 0)
                    {
                        valuesStackLayout.SetValue(BindableLayout.ItemTemplateProperty, ItemTemplate);
                        valuesStackLayout.SetValue(BindableLayout.ItemsSourceProperty, DataProvider.DataSource);
                    }
                    else
                    {
                        valuesStackLayout.Children.Add(Content.CreateViewFromDataTemplate(
                            (DataTemplate) Xamarin.Forms.Application.Current.Resources["CollectionViewEmptyViewDataTemplate"], this));
                    }

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // A later UpdateContent or Dispose cancels this token, so a stale layout
                        // never replaces newer content.
                        if (updateContentCancellationToken.IsCancellationRequested)
                            return;
                        Content = valuesStackLayout;
                        // Minus one clears any explicit height request, so the new layout sizes to
                        // its children.
                        Content.HeightRequest = -1;
                    });
                }
                catch (Exception)
                {
                    // A failure while building shows no content and reports an error status,
                    // unless this build has already been superseded.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (updateContentCancellationToken.IsCancellationRequested)
                            return;
                        CollectionViewStatus = CollectionViewStatus.DataProviderError;
                        Content = null;
                    });
                }
                finally
                {
                    // Runs only after a successful wait, so every acquisition is matched by
                    // exactly one release and the next queued build can proceed.
                    _updateContentSemaphore.Release();
                }
            });
        }

        public CollectionViewStatus CollectionViewStatus
        {
            get => _collectionViewStatus;
            set
            {
                _collectionViewStatus = value;
                // The notification is raised even when the new value equals the old one.
                OnPropertyChanged(nameof(CollectionViewStatus));
            }
        }

        private void UpdateCollectionViewStatus(DataRetrievalStatus dataRetrievalStatus)
        {
            // Setting Loading first means not-initiated, retrieving and cancelled statuses all
            // leave the view in Loading.
            CollectionViewStatus = CollectionViewStatus.Loading;

            switch (dataRetrievalStatus)
            {
                case DataRetrievalStatus.DataRetrieved:
                    // A retrieved provider with items maps to ContentPresent, and one with zero
                    // items or a null provider maps to DataProviderEmpty.
                    if (DataProvider?.ItemCount > 0)
                        CollectionViewStatus = CollectionViewStatus.ContentPresent;
                    else
                        CollectionViewStatus = CollectionViewStatus.DataProviderEmpty;
                    break;

                case DataRetrievalStatus.DataRetrievalFaulted:
                    CollectionViewStatus = CollectionViewStatus.DataProviderError;
                    break;

                case DataRetrievalStatus.DataNotAvailable:
                    CollectionViewStatus = CollectionViewStatus.UriEmpty;
                    break;

                case DataRetrievalStatus.DataRetrievalNotInitiated:
                case DataRetrievalStatus.RetrievingData:
                case DataRetrievalStatus.DataRetrievalCanceled:
                    break;

                default:
                    // Any status value not listed above throws, so new enum members must be mapped
                    // here.
                    throw new NotSupportedException("Unknown DataRetrievalStatus");
            }
        }

        public void Dispose()
        {
            // Cancelling the current token stops any pending or running build from applying its
            // layout or error status.
            _updateContentCancellationTokenSource?.Cancel();
        }
    }
}
