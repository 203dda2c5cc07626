using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Lab.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Lab.Presentation.XF.Views
{
    /// <summary>
    /// Edits a lab order in a workflow step: extraction moment, date and time, origin, material and cito indication.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabOrderView : RootContentView, ILabOrderView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public LabOrderView()
        {
            InitializeComponent();
        }
    }
}
