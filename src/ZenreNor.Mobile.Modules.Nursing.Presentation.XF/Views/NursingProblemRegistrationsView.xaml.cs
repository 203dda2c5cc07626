using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     De pagina waar het overzicht van registraties betreffende problemen te zien zijn.
    /// </summary>
    public partial class NursingProblemRegistrationsView : RootCollectionView, INursingProblemRegistrationView
    {
        /// <inheritdoc />
        public NursingProblemRegistrationsView()
        {
            // Populates fields for every x:Name in the XAML; code reading those fields must run
            // after this call.
            InitializeComponent();
        }
    }
}
