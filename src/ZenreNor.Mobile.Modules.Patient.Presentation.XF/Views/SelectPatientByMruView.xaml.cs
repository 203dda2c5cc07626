using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Patient.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Patient.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for SelectPatientByMruView.xaml.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectPatientByMruView : RootCollectionView, ISelectPatientByMruView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public SelectPatientByMruView()
        {
            // Loads the compiled XAML; named elements in it are null until this call returns, so
            // keep it first.
            InitializeComponent();
        }
    }
}
