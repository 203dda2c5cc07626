using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Services
{
    /// <summary>
    /// Finds the pages shown within a page.
    /// </summary>
    public static class PageExtensions
    {
        /// <summary>
        /// Returns the page of the type shown last: the pages are followed from the page through the current page of each
        /// navigation, tabbed and flyout page, then through each modal page pushed on top of it, in order.
        /// </summary>
        /// <typeparam name="TPage">The type of the page looked for.</typeparam>
        /// <param name="page">The page to start from, normally the main page.</param>
        /// <returns>The last page of the type, or null when none is shown.</returns>
        public static TPage Last<TPage>(this Page page) where TPage : Page
        {
            return new[] { page }.Concat(page.Navigation.ModalStack)
                .SelectMany(GetShownPages)
                .OfType<TPage>()
                .LastOrDefault();
        }

        private static IEnumerable<Page> GetShownPages(Page page)
        {
            while (page != null)
            {
                yield return page;

                switch (page)
                {
                    case NavigationPage navigationPage:
                        page = navigationPage.CurrentPage;
                        break;
                    case TabbedPage tabbedPage:
                        page = tabbedPage.CurrentPage;
                        break;
                    case FlyoutPage flyoutPage:
                        page = flyoutPage.Detail;
                        break;
                    default:
                        page = null;
                        break;
                }
            }
        }
    }
}
