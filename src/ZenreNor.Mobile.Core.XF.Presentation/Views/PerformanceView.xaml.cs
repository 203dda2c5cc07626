using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public partial class PerformanceView : RootContentView, ZenreNor.Mobile.Modules.Performance.Publics.Views.IPerformanceView
    {
        public PerformanceView()
        {
            // Loads PerformanceView.xaml; the bindings exist only after this call.
            InitializeComponent();
        }
    }
}
