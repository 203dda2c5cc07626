using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministrationsView" />.
    /// </summary>
    public partial class AdministrationsView : RootContentView, IAdministrationsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationsView"/> class.
        /// </summary>
        public AdministrationsView()
        {
            InitializeComponent();
        }
    }
}
