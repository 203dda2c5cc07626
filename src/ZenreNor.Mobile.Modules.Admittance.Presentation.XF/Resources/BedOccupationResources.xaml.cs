/*
 * Code-behind for a resource dictionary; constructing it loads the entries declared in its paired
 * XAML.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Admittance.Presentation.XF.Resources
{
    public partial class BedOccupationResources : ResourceDictionary
    {
        public BedOccupationResources()
        {
            this.InitializeComponent();
        }
    }
}
