using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministrationScanView" />.
    /// </summary>
    public partial class AdministrationScanView : RootContentView, IAdministrationScanView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationScanView"/> class.
        /// </summary>
        public AdministrationScanView()
        {
            InitializeComponent();
        }
    }
}
