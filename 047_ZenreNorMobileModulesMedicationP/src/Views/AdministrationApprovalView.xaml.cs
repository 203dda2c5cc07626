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
    [XamlFilePath("Views\\AdministrationApprovalView.xaml")]
    public class AdministrationApprovalView : RootContentView, IAdministrationApprovalView
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
#pragma warning disable 169, 649
        private TableSection PatientInformation;
#pragma warning restore 169, 649
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
#pragma warning disable 169, 649
        private TableSection AdministrationInformation;
#pragma warning restore 169, 649

        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationApprovalView"/> class.
        /// </summary>
        public AdministrationApprovalView()
        {
            InitializeComponent();
        }

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AdministrationApprovalView));
            PatientInformation = this.FindByName<TableSection>("PatientInformation");
            AdministrationInformation = this.FindByName<TableSection>("AdministrationInformation");
        }
    }
}
