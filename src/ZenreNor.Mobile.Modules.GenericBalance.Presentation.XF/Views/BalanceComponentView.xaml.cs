/*
 * Collection-based Xamarin.Forms view behind the balance component interface; its constructor only
 * loads its XAML-declared layout.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Views;

namespace ZenreNor.Mobile.Modules.GenericBalance.Presentation.XF.Views
{
    public partial class BalanceComponentView : RootCollectionView, IBalanceComponentView
    {
        public BalanceComponentView()
        {
            InitializeComponent();
        }
    }
}
