using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Patient.Presentation.XF.ResourceDictionaries
{
    /// <summary>
    /// Resource dictionary to contain controls/styles/etc that is used in both SelectPatientByMruView.xaml and PreviewPatientView.xaml.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PatientSearchAndMRUResourceDictionary : ResourceDictionary
    {
        /// <summary>
        /// Constructor initializing the components of this resource dictionary.
        /// </summary>
        public PatientSearchAndMRUResourceDictionary()
        {
            // Fills this dictionary with the styles and templates declared in its XAML; before
            // this call the dictionary holds none of them.
            InitializeComponent();
        }
    }
}
