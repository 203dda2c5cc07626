using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministrationView" />.
    /// </summary>
    public partial class AdministrationView : RootContentView, IAdministrationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationView"/> class.
        /// </summary>
        public AdministrationView()
        {
            InitializeComponent();
        }
    }
}
