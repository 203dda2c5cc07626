using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Balance.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Balance.Presentation.XF.Views
{
    /// <summary>
    /// Shows the fluid balance of a patient: in, out and total, for the validation moment or the
    /// last hours chosen in the filter.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FluidBalanceView : RootContentView, IFluidBalanceView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public FluidBalanceView()
        {
            InitializeComponent();
        }
    }
}
