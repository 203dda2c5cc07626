/*
 * Content-based Xamarin.Forms view behind the balance view interface, whose constructor only loads
 * the layout from its paired XAML file.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Views;

namespace ZenreNor.Mobile.Modules.GenericBalance.Presentation.XF.Views
{
    public partial class BalanceView : RootContentView, IBalanceView
    {
        public BalanceView()
        {
            InitializeComponent();
        }
    }
}
