/*
 * A resource dictionary whose entries come from the paired XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Resources
{
    /// <summary>
    ///     De resources voor de doelverslag
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GoalReportResources : ResourceDictionary
    {
        /// <inheritdoc />
        public GoalReportResources()
        {
            // Fills the dictionary from that XAML.
            InitializeComponent();
        }
    }
}
