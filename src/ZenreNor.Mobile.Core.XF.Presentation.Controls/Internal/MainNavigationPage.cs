using System;
using System.Linq;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// The navigation page of the application: a <see cref="NavigationPage"/> that also tells
    /// which page was current before the current one. It carries its root page's title and icon,
    /// which a tab bar shows for it. Disposing it disposes its pages (the tabbed page disposes the
    /// navigation pages of the tabs it removes).
    /// </summary>
    public class MainNavigationPage : NavigationPage, IDisposable
    {
        private Page _previousPage;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainNavigationPage"/> class with the root page.
        /// </summary>
        /// <param name="root">The root page.</param>
        public MainNavigationPage(Page root) : base(root)
        {
            SetBinding(TitleProperty, new Binding(nameof(Title), source: root));
            SetBinding(IconImageSourceProperty, new Binding(nameof(IconImageSource), source: root));
        }

        /// <summary>
        /// Gets the page that was current before the current page.
        /// </summary>
        public Page PreviousPage
        {
            get => _previousPage;
            private set
            {
                _previousPage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tells whether the current page is the root page.
        /// </summary>
        public bool IsCurrentPageRoot() => CurrentPage == RootPage;

        /// <inheritdoc />
        public void Dispose() => Navigation.NavigationStack.OfType<IDisposable>().ToList().ForEach(page => page.Dispose());

        /// <inheritdoc />
        protected override void OnPropertyChanging(string propertyName = null)
        {
            if (propertyName == CurrentPageProperty.PropertyName && CurrentPage != null)
            {
                PreviousPage = CurrentPage;
            }

            base.OnPropertyChanging(propertyName);
        }
    }
}
