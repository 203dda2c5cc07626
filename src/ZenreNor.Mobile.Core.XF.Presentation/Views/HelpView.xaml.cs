/*
 * RootContentView implementing IHelpView, whose layout is loaded from the paired XAML when an
 * instance is constructed.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public partial class HelpView : RootContentView,IHelpView
    {
        public HelpView()
        {
            InitializeComponent();
        }
    }
}
