using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministrationsViewV1" />.
    /// </summary>
    public partial class AdministrationsViewV1 : RootContentView, IAdministrationsViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationsViewV1"/> class.
        /// </summary>
        public AdministrationsViewV1()
        {
            InitializeComponent();
        }
    }
}
