/*
 * Code-behind for a collection view whose layout is loaded from paired XAML and which is exposed
 * through IPatientMealGroupsView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMealGroupsView : RootCollectionView, IPatientMealGroupsView
    {
        public PatientMealGroupsView ()
        {
            // The XAML is parsed here at runtime because compilation is skipped, so markup errors
            // only surface when the view is constructed.
            InitializeComponent ();
        }
    }
}
