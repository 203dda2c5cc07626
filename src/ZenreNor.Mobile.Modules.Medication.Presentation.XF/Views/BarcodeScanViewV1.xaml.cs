using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IBarcodeScanViewV1" />.
    /// </summary>
    public partial class BarcodeScanViewV1 : RootContentView, IBarcodeScanViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeScanViewV1"/> class.
        /// </summary>
        public BarcodeScanViewV1()
        {
            InitializeComponent();
        }
    }
}
