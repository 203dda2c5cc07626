using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    [XamlFilePath("Views\\AppStorageMenuView.xaml")]
    public partial class AppStorageMenuView : RootContentView, IAppStorageMenuView
    {
        public AppStorageMenuView()
        {
            // Loads AppStorageMenuView.xaml; code touching named elements must run after this
            // call.
            InitializeComponent();
        }
    }
}
