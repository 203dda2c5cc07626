using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Lab.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Lab.Presentation.XF.Views
{
    /// <summary>
    /// Lets the user pick the template of the lab overview, the chart option and the number of examinations.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PatientLabFilterView : RootCollectionView, IPatientLabFilterView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public PatientLabFilterView()
        {
            InitializeComponent();
        }
    }
}
