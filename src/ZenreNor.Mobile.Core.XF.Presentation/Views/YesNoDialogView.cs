/*
 * RootContentView implementing IYesNoDialogView; its controls are declared in the paired XAML and
 * created when the constructor runs.
 */
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Views;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public partial class YesNoDialogView : RootContentView, IYesNoDialogView
    {
        public YesNoDialogView()
        {
            InitializeComponent();
        }
    }
}
