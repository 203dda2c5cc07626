/*
 * Code-behind for the report list layout, which derives from RootCollectionView rather than
 * RootContentView and is typed as IReportsView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Views
{
    public partial class ReportsView : RootCollectionView, IReportsView
    {
        public ReportsView()
        {
            // Loads the XAML markup that defines the list's content.
            InitializeComponent();
        }
    }
}
