using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    /// <summary>
    /// The patients of a date and menu target group, to open one of them.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientSelectionView : RootCollectionView, IPatientSelectionView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public PatientSelectionView ()
        {
            InitializeComponent ();
        }
    }
}
