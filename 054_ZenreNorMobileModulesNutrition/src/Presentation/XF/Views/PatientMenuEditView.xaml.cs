using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    /// <summary>
    /// Editing a patient menu through its order, issue and consume regions.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuEditView : RootContentView, IPatientMenuEditView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public PatientMenuEditView ()
        {
            InitializeComponent ();
        }
    }
}
