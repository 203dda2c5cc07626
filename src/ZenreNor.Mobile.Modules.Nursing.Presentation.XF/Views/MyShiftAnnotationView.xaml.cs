/*
 * Code-behind for a XAML page on RootContentView, exposed through IMyShiftAnnotationView; it adds
 * no behaviour beyond loading its markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop de toelichting zien of aanpassen.
    /// </summary>
    public partial class MyShiftAnnotationView : RootContentView, IMyShiftAnnotationView
    {
        /// <inheritdoc />
        public MyShiftAnnotationView()
        {
            // Creates the XAML elements, so it must run in the constructor.
            InitializeComponent();
        }
    }
}
