using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IBarcodeScanViewV1" />.
    /// </summary>
    [XamlFilePath("Views\\Legacy\\BarcodeScanViewV1.xaml")]
    public class BarcodeScanViewV1 : RootContentView, IBarcodeScanViewV1
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
#pragma warning disable 169, 649
        private RootContentView Root;
#pragma warning restore 169, 649

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeScanViewV1"/> class.
        /// </summary>
        public BarcodeScanViewV1()
        {
            InitializeComponent();
        }

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BarcodeScanViewV1));
            Root = this.FindByName<Core.XF.Presentation.Controls.RootContentView>("Root");
        }
    }
}
