using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop Begindatum en EindDatum Shift worden bewerkt.
    /// </summary>
    public partial class EditNursingReportItemsView : RootContentView, IEditNursingReportShiftView
    {
        /// <inheritdoc />
        public EditNursingReportItemsView()
        {
            // Generated from the XAML whose x:Class must name EditNursingReportItemsView, not the
            // file name, or this method won't exist.
            InitializeComponent();
        }
    }
}
