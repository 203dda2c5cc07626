/*
 * Sealed RootContentView implementing ILogDetailView; its controls come from the paired XAML and
 * are created by the constructor.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public sealed partial class LogDetailView : RootContentView, ILogDetailView
    {
        public LogDetailView()
        {
            InitializeComponent();
        }
    }
}
