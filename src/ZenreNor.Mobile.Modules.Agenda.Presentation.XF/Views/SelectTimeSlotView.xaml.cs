/*
 * Code-behind for a XAML view derived from RootCollectionView, and its constructor only builds the
 * markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for SelectTimeSlotView.xaml
    /// </summary>
    public partial class SelectTimeSlotView : RootCollectionView, ISelectTimeSlotView
    {
        public SelectTimeSlotView()
        {
            // Loads the paired XAML, and any later setup that uses named elements must follow this
            // call.
            InitializeComponent();
        }
    }
}
