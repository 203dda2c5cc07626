/*
 * ContentView implementing INavigationTitleView; its XAML bindings resolve against whatever view
 * model it is handed.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Views;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public partial class NavigationTitleView : ContentView, INavigationTitleView
    {
        public NavigationTitleView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Callable only through the IView interface; child views inherit this BindingContext for
        /// their own bindings.
        /// </summary>
        void IView.SetViewModel(IViewModel viewModel)
        {
            this.BindingContext = viewModel;
        }
    }
}
