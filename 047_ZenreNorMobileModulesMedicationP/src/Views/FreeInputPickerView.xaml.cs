using System.CodeDom.Compiler;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IFreeInputPickerView" />.
    /// </summary>
    [XamlFilePath("Views\\FreeInputPickerView.xaml")]
    public class AdministrationNoteView : RootContentView, IFreeInputPickerView
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
#pragma warning disable 169, 649
        private SearchBar Search;
#pragma warning restore 169, 649

        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationNoteView"/> class.
        /// </summary>
        public AdministrationNoteView()
        {
            InitializeComponent();
        }

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AdministrationNoteView));
            Search = this.FindByName<SearchBar>("Search");
        }
    }
}
