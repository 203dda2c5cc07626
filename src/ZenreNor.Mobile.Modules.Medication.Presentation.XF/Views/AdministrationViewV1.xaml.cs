using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministrationViewV1" />.
    /// </summary>
    public partial class AdministrationViewV1 : RootContentView, IAdministrationViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationViewV1"/> class.
        /// </summary>
        public AdministrationViewV1()
        {
            InitializeComponent();
        }
    }
}
