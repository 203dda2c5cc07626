using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Resources
{
    /// <summary>
    ///     De resources voor het verpleegkundig verslag
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NursingReportResources : ResourceDictionary
    {
        /// <inheritdoc />
        public NursingReportResources()
        {
            // Without this call the dictionary holds no entries, and any StaticResource lookup
            // against it fails.
            InitializeComponent();
        }
    }
}
