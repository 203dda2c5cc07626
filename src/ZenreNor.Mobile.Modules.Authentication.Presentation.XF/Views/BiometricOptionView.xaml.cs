/*
 * Code-behind pairing the BiometricOptionView XAML layout with its IBiometricOptionView contract.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    using Publics.Views;
    using Core.XF.Presentation.Controls;

    public partial class BiometricOptionView : RootContentView, IBiometricOptionView
    {
        public BiometricOptionView()
        {
            // Builds the controls declared in the XAML before the view is used.
            InitializeComponent();
        }
    }
}
