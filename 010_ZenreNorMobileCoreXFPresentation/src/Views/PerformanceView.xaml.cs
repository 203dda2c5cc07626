using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public partial class PerformanceView : RootContentView
    {
        public PerformanceView()
        {
        }
    }
}
