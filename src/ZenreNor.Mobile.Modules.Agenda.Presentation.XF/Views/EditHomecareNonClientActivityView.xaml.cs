/*
 * Code-behind for a XAML view on RootContentView, and its constructor only builds the markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    public partial class EditHomecareNonClientActivityView : RootContentView, IEditHomecareNonClientActivityView
    {
        public EditHomecareNonClientActivityView()
        {
            // Builds the controls from the paired XAML file, so the view is empty if this call is
            // removed.
            InitializeComponent();
        }
    }
}
