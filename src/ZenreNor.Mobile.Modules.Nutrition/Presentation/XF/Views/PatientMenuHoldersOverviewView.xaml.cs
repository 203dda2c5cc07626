using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    /// <summary>
    /// The menus of a patient on one day, grouped by menu type.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuHoldersOverviewView : RootCollectionView, IPatientMenuHoldersOverviewView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public PatientMenuHoldersOverviewView ()
        {
            InitializeComponent ();
        }
    }
}
