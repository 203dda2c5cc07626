/*
 * Code-behind for a Xamarin.Forms XAML page built on a shared collection view base, reachable
 * through its view interface.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Presentation.XF.Views
{
    public partial class PlanObjectsForProgramView : RootCollectionView, IPlanObjectsForProgramView
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the paired XAML; without it they
        /// never appear.
        /// </summary>
        public PlanObjectsForProgramView() => InitializeComponent();
    }
}
