using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop een tekst activiteit toegevoegd kan worden of een geselecteerd activiteitenplan item bewerkt
    ///     kan worden.
    /// </summary>
    public partial class AddTextActivityView : RootContentView, IAddTextActivityView
    {
        /// <inheritdoc />
        public AddTextActivityView()
        {
            // Builds the element tree from the XAML file; named elements declared there are null
            // until this call returns.
            InitializeComponent();
        }
    }
}
