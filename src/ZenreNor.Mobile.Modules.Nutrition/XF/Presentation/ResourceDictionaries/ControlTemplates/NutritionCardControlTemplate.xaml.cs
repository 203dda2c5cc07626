/*
 * Code-behind for a resource dictionary whose entries are declared in its paired XAML markup.
 */
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nutrition.XF.Presentation.ResourceDictionaries.ControlTemplates
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class NutritionCardControlTemplate : ResourceDictionary
    {
        public NutritionCardControlTemplate ()
        {
            // Loads the resources declared in the XAML into this dictionary at runtime, since
            // compilation is skipped.
            InitializeComponent ();
        }
    }
}
