using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Patient.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Patient.Presentation.XF.Views
{
    /// <summary>
    /// View shown as the title of the patient navigation page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PatientNavigationPageTitleView : ContentView, IPatientNavigationPageTitleView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public PatientNavigationPageTitleView()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        public void SetViewModel(IViewModel viewModel)
        {
            // The view model becomes the binding context, so the XAML bindings in this title
            // resolve against it; a later call replaces the earlier model.
            BindingContext = viewModel;
        }
    }
}
