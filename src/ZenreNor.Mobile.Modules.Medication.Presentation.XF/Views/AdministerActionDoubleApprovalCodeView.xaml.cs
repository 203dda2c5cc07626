using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministerActionDoubleApprovalCodeView" />.
    /// </summary>
    public partial class AdministerActionDoubleApprovalCodeView : RootContentView, IAdministerActionDoubleApprovalCodeView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministerActionDoubleApprovalCodeView"/> class.
        /// </summary>
        public AdministerActionDoubleApprovalCodeView()
        {
            InitializeComponent();
        }
    }
}
