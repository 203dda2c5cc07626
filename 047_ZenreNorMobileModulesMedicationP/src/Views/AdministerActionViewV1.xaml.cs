using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IAdministerActionViewV1" />.
    /// </summary>
    [XamlFilePath("Views\\Legacy\\AdministerActionViewV1.xaml")]
    public class AdministerActionViewV1 : RootContentView, IAdministerActionViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministerActionViewV1"/> class.
        /// </summary>
        public AdministerActionViewV1()
        {
            InitializeComponent();
        }

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            Extensions.LoadFromXaml(this, typeof(AdministerActionViewV1));
        }
    }
}
