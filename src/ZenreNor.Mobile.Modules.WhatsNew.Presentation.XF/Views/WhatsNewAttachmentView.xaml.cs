using System.ComponentModel;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.WhatsNew.Presentation.XF.Views
{
	///<summary>
    /// A view used to display an attachment.
    ///</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class WhatsNewAttachmentView : IWhatsNewAttachmentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WhatsNewAttachmentView" />.
        /// </summary>
        public WhatsNewAttachmentView()
        {
            // Loads the layout from the XAML file, whose RootContentView root element also sets
            // this class's base type; RootPage is null until this returns.
            InitializeComponent();
        }
    }
}
