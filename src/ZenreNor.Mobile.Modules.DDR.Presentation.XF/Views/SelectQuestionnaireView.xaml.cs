/*
 * Code-behind for the XAML-compiled collection view registered for ISelectQuestionnaireView; the
 * constructor only loads its XAML through InitializeComponent.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.DDR.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectQuestionnaireView : RootCollectionView, ISelectQuestionnaireView
    {
        /// <summary>
        ///     Constructor.
        /// </summary>
        public SelectQuestionnaireView()
        {
            InitializeComponent();
        }
    }
}
