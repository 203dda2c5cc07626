/*
 * Wraps a Xamarin.Forms page that has been taken off the modal stack so it can be listed and
 * restored later. It forwards the page's Title and IconImageSource and relays the page's own
 * change events for them. Its Command asks the view manager to push the page back. GetViewModels
 * lets the view manager search the page's view models when matching a navigation request, and
 * disposing detaches the event handler and disposes the page if it is disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.VisualTreeHelper;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application
{
    public sealed class MinimalizedPage : Notifier, IMinimalizedPage, IDisposable
    {
        private Page _page;

        public MinimalizedPage(Page page)
        {
            _page = page;
            _page.PropertyChanged += OnPagePropertyChanged;
        }

        internal IEnumerable<IViewModel> GetViewModels()
        {
            if (_page.BindingContext is IViewModel viewModel)
                yield return viewModel;

            foreach (View visualTreeView in _page.GetChildren<View>().OfType<IView>())
            {
                if (visualTreeView.BindingContext is IViewModel visualTreeViewModel)
                    yield return visualTreeViewModel;
            }

            // Every sequence ends with a null entry, so callers must accept null items;
            // ViewManager's search handles this with vm?.
            yield return null;
        }

        public string Title
        {
            get
            {
                // Throws when the page has a blank title rather than returning one.
                if (string.IsNullOrWhiteSpace(_page.Title))
                    throw new NullReferenceException($"{_page.GetType()} title property can't be null or empty.");

                return _page.Title;
            }
        }

        private void OnPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Page.TitleProperty.PropertyName)
                RaisePropertyChanged(nameof(Title));
            else if (e.PropertyName == Page.IconImageSourceProperty.PropertyName)
                RaisePropertyChanged(nameof(IconImageSource));
        }

        public ImageSource IconImageSource => _page.IconImageSource;

        public ICommand Command =>
            new AsyncCommand(obj => ServiceLocator.Default.GetService<IViewManager>().MaximizePageAsync(this));

        void IDisposable.Dispose()
        {
            _page.PropertyChanged -= OnPagePropertyChanged;

            if (_page is IDisposable page)
                page.Dispose();
        }

        public static implicit operator Page(MinimalizedPage minimalizedPage) => minimalizedPage._page;
    }
}
