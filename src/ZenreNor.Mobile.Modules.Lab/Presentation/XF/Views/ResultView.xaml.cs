using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Lab.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Lab.Presentation.XF.Views
{
    /// <summary>
    /// Shows one lab result with its limits and comment.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResultView : RootContentView, IResultView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public ResultView()
        {
            InitializeComponent();
        }
    }
}
