/*
 * Code-behind for a XAML view on RootContentView that adds no logic beyond building its markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    public partial class AddHomecareNonClientActivityView : RootContentView, IAddHomecareNonClientActivityView
    {
        public AddHomecareNonClientActivityView()
        {
            // Builds the controls declared in the paired XAML file; without this call the view
            // stays empty.
            InitializeComponent();
        }
    }
}
