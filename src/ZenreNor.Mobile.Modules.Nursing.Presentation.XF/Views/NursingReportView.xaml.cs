/*
 * Code-behind for a XAML page built on RootCollectionView and exposed through INursingReportView,
 * with its markup compiled at build time.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina voor het maken van verslagen.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NursingReportView : RootCollectionView, INursingReportView
    {
        /// <inheritdoc />
        public NursingReportView()
        {
            // Loads the compiled XAML; leaving it out leaves the page without content.
            InitializeComponent();
        }
    }
}
