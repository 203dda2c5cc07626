using System.ComponentModel;
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    /// <summary>
    /// Editing a patient menu through its order, issue and consume regions.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuEditView : RootContentView, IPatientMenuEditView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public PatientMenuEditView ()
        {
            InitializeComponent ();
        }

        /// <inheritdoc />
        protected override void OnBindingContextChanged ()
        {
            base.OnBindingContextChanged ();
            if (BindingContext is PatientMenuEditViewModel viewModel)
            {
                viewModel.PropertyChanged += SelectPhaseRegion;
            }
        }

        /// <summary>
        /// A menu returned to an earlier phase ("Back to previous phase") selects that phase's region (the first one that
        /// its menu may edit), so that Save posts through it.
        /// </summary>
        private void SelectPhaseRegion (object sender, PropertyChangedEventArgs e)
        {
            var viewModel = (PatientMenuEditViewModel)sender;
            if (e.PropertyName != nameof(PatientMenuEditViewModel.CurrentObject) || viewModel.InputRegions == null || viewModel.CurrentObject == null)
            {
                return;
            }
            var menu = viewModel.CurrentObject;
            var region = viewModel.OrderRegion != null && menu.CanEditOrderedDishes ? viewModel.OrderRegion
                : viewModel.IssueRegion != null && menu.CanEditIssuedDishes ? viewModel.IssueRegion : viewModel.ConsumeRegion;
            int index = viewModel.InputRegions.IndexOf(region);
            if (index >= 0 && index < viewModel.CurrentInputRegionIndex)
            {
                viewModel.CurrentInputRegionIndex = index;
            }
        }
    }
}
