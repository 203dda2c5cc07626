/*
 * Code-behind implementing IIntroductionView, with its layout defined entirely in XAML.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    using ZenreNor.Mobile.Core.XF.Presentation.Controls;
    using ZenreNor.Mobile.Modules.Authentication.Publics.Views;

    public partial class IntroductionView : RootContentView, IIntroductionView
    {
        public IntroductionView()
        {
            // Loads the XAML-declared controls when the registered factory constructs the view.
            InitializeComponent();
        }
    }
}
