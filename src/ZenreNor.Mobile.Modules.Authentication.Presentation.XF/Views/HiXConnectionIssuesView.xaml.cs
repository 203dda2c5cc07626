/*
 * Sealed code-behind for IHiXConnectionIssuesView, created through the factory registered in
 * AuthenticationPresentationModule.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    using Publics.Views;
    using Core.XF.Presentation.Controls;

    public sealed partial class HiXConnectionIssuesView : RootContentView, IHiXConnectionIssuesView
    {
        public HiXConnectionIssuesView()
        {
            // Materializes the XAML markup; nothing else runs here.
            InitializeComponent();
        }
    }
}
