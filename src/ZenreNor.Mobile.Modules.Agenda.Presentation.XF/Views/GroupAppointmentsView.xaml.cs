/*
 * Code-behind that joins XAML markup to RootCollectionView and IGroupAppointmentsView, and adds no
 * logic of its own.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for GroupAppointmentsView.xaml
    /// </summary>
    public partial class GroupAppointmentsView : RootCollectionView, IGroupAppointmentsView
    {
        public GroupAppointmentsView()
        {
            // Loads the XAML-declared content, and named elements are usable only after this call.
            InitializeComponent();
        }
    }
}
