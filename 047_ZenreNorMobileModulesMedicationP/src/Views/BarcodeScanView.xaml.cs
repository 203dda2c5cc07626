using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IBarcodeScanView" />.
    /// </summary>
    [XamlFilePath("Views\\BarcodeScanView.xaml")]
    public class BarcodeScanView : RootContentView, IBarcodeScanView
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
#pragma warning disable 169, 649
        private RootContentView Root;
#pragma warning restore 169, 649

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeScanView"/> class.
        /// </summary>
        public BarcodeScanView()
        {
            InitializeComponent();
        }

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BarcodeScanView));
            Root = this.FindByName<Core.XF.Presentation.Controls.RootContentView>("Root");
        }
    }
}
