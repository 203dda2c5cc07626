/*
 * Code-behind for a resource dictionary whose entries come from its paired XAML markup.
 */
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nutrition.XF.Presentation.ResourceDictionaries.ControlTemplates
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class ReadOnlyNutritionCardControlTemplate : ResourceDictionary
    {
        public ReadOnlyNutritionCardControlTemplate ()
        {
            // The XAML-declared resources are parsed and added to this dictionary here at runtime,
            // because compilation is skipped.
            InitializeComponent ();
        }
    }
}
