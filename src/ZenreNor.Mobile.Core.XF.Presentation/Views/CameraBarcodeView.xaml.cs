/*
 * RootContentView that fulfils ICameraBarcodeView; the constructor builds its visual content from
 * the paired XAML file before the instance is returned.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Views;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public partial class CameraBarcodeView : RootContentView, ICameraBarcodeView
    {
        public CameraBarcodeView()
        {
            InitializeComponent();
        }
    }
}
