using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministrationApprovalView" />.
    /// </summary>
    public partial class AdministrationApprovalView : RootContentView, IAdministrationApprovalView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationApprovalView"/> class.
        /// </summary>
        public AdministrationApprovalView()
        {
            InitializeComponent();
        }
    }
}
