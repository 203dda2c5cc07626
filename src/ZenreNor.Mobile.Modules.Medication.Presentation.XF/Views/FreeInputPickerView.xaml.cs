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
    public partial class AdministrationNoteView : RootContentView, IFreeInputPickerView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdministrationNoteView"/> class.
        /// </summary>
        public AdministrationNoteView()
        {
            InitializeComponent();
        }
    }
}
