/*
 * Sealed code-behind implementing ILoginIssuesView; its content comes from the paired XAML file.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    using Publics.Views;
    using Core.XF.Presentation.Controls;

    public sealed partial class LoginIssuesView : RootContentView, ILoginIssuesView
    {
        public LoginIssuesView()
        {
            // Builds the XAML content for this instance.
            InitializeComponent();
        }
    }
}
