/*
 * Code-behind that joins the XAML markup to RootCollectionView and IMutationReasonView, and adds
 * no logic of its own.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for MutationReasonView.xaml
    /// </summary>
    public partial class MutationReasonView : RootCollectionView, IMutationReasonView
    {
        public MutationReasonView()
        {
            // Creates the control tree from the paired XAML, so the view is empty without it.
            InitializeComponent();
        }
    }
}
