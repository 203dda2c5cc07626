/*
 * Code-behind for a XAML page built on RootContentView and exposed through IAddNursingReportsView;
 * its markup is compiled at build time.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop een verslag gemaakt kan worden.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddNursingReportsView : RootContentView, IAddNursingReportsView
    {
        /// <inheritdoc />
        public AddNursingReportsView()
        {
            // Builds the elements declared in XAML; without this call the page would stay empty.
            InitializeComponent();
        }
    }
}
