using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Lab.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Lab.Presentation.XF.Views
{
    /// <summary>
    /// Lets the user enter the cito indication of a lab order.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitoIndicationView : RootContentView, ICitoIndicationView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public CitoIndicationView()
        {
            InitializeComponent();
        }
    }
}
