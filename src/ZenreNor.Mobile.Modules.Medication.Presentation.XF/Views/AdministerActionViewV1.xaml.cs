using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministerActionViewV1" />.
    /// </summary>
    public partial class AdministerActionViewV1 : RootContentView, IAdministerActionViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministerActionViewV1"/> class.
        /// </summary>
        public AdministerActionViewV1()
        {
            InitializeComponent();
        }
    }
}
