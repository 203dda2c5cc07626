/*
 * Code-behind for a XAML view derived from RootCollectionView, whose constructor only loads its
 * markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    public partial class AppointmentCancellationReasonsView : RootCollectionView, IAppointmentCancellationReasons
    {
        public AppointmentCancellationReasonsView()
        {
            // Generated from the paired XAML file, and it must run before any named control is
            // used.
            InitializeComponent();
        }
    }
}
