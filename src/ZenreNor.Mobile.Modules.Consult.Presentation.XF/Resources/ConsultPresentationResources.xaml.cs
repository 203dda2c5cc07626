using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Consult.Presentation.XF.Resources
{
    /// <summary>
    /// Resources for the presentation layer.
    /// </summary>
    public partial class ConsultPresentationResources : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsultPresentationResources"/> class.
        /// </summary>
        public ConsultPresentationResources()
        {
            // Until this call the dictionary holds no entries, so style lookups by key would fail.
            InitializeComponent();
        }
    }
}
