using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Resources
{
    /// <summary>
    ///     De resources voor de activiteitenplan pagina's
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityPlanResources : ResourceDictionary
    {
        /// <inheritdoc />
        public ActivityPlanResources()
        {
            // Adds the keyed entries declared in ActivityPlanResources.xaml; a dictionary built
            // without this call stays empty and lookups fail.
            InitializeComponent();
        }
    }
}
