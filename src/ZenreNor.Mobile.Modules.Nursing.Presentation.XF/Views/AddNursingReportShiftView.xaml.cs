using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop Begindatum en EindDatum Shift worden toegevoegd.
    /// </summary>
    public partial class AddNursingReportShiftView : RootContentView, IAddNursingReportShiftView
    {
        /// <inheritdoc />
        public AddNursingReportShiftView()
        {
            // Any code added to this constructor that uses named elements from the XAML has to run
            // after this call.
            InitializeComponent();
        }
    }
}
