/*
 * Code-behind of a XAML resource dictionary; the constructor only calls InitializeComponent, which
 * loads the resources declared in the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Legacy.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnairePresentationResources : ResourceDictionary
    {
        public QuestionnairePresentationResources()
        {
            InitializeComponent();
        }
    }
}
