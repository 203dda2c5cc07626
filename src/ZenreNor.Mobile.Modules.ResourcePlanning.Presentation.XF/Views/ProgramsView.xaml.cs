/*
 * Code-behind joining XAML markup to the shared collection view base, exposed to callers as
 * IProgramsView.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Presentation.XF.Views
{
    public partial class ProgramsView : RootCollectionView, IProgramsView
    {
        /// <summary>
        /// Creates the controls declared in the XAML markup.
        /// </summary>
        public ProgramsView() => InitializeComponent();
    }
}
