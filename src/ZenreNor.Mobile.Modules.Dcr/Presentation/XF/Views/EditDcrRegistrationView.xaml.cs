using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dcr.Publics.Views;
using ZenreNor.Mobile.Modules.Dcr.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Dcr.Presentation.XF.Views
{
    /// <summary>
    /// Shows the fields of a new or existing DCR registration draft for editing.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditDcrRegistrationView : RootContentView, IEditDcrRegistrationView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public EditDcrRegistrationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text and number fields post their value to the draft when they lose focus: the view model's unfocused
        /// command gets the field's control model.
        /// </summary>
        private void OnFieldUnfocused(object sender, FocusEventArgs e)
        {
            (BindingContext as EditDcrRegistrationViewModel)?.UnfocusedCommand.Execute(((BindableObject)sender).BindingContext);
        }
    }
}
