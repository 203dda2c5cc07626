using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     De pagina voor het zien van details van de problemen in het verslag.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NursingReportProblemRegistrationDetailView : RootCollectionView, INursingReportProblemRegistrationDetailView
    {
        /// <inheritdoc />
        public NursingReportProblemRegistrationDetailView()
        {
            // Compiled XAML is checked at build time, so an unknown element or property in the
            // markup fails the build instead of throwing here.
            InitializeComponent();
        }
    }
}
