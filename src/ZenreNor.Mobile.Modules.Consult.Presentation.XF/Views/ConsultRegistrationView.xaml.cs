using Xamarin.Forms;
using ZenreNor.Mobile.Modules.Consult.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Modules.Consult.Presentation.XF.Views
{
    /// <summary>
    /// Renders the consult registration view.
    /// </summary>
    public partial class ConsultRegistrationView : RootContentView, IConsultRegistrationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsultRegistrationView"/> class.
        /// </summary>
        public ConsultRegistrationView()
        {
            // Must run before anything reads named elements, which the XAML loader assigns only
            // during this call.
            InitializeComponent();
        }
    }
}
