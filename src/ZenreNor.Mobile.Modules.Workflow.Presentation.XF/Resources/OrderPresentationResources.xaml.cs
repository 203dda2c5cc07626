using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Resources
{
    /// <summary>
    /// Xamarin.Forms resources for the Orders presentation.
    /// </summary>
    public partial class OrderPresentationResources : ResourceDictionary
    {
        public OrderPresentationResources()
        {
            // Loads the entries declared in XAML; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
