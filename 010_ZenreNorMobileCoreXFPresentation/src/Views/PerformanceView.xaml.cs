using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    [XamlFilePath("Views\\PerformanceView.xaml")]
    public partial class PerformanceView : RootContentView
    {
        public PerformanceView()
        {
        }
    }
}
