using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    /// <summary>
    /// View model for showing the details of a <see cref="SessionFluidAdministration"/>
    /// </summary>
    public class SessionFluidAdministrationDetailsViewModel : ViewModel
    {
        /// <summary>
        /// The fluidAdministration for which the information is shown
        /// </summary>
        private ISessionFluidAdministration _sessionFluidAdministration;

        /// <summary>
        /// Backing field for the <see cref="FirstAnswerSetRegionTarget"/> property.
        /// </summary>
        private IViewViewModelPair _firstAnswerSetRegionTarget;

        /// <inheritdoc />
        public SessionFluidAdministrationDetailsViewModel(ISessionFluidAdministration sessionFluidAdministration)
        {
            SessionFluidAdministration = sessionFluidAdministration;
        }

        /// <summary>
        /// The fluidAdministration for which the information is shown.
        /// </summary>
        public ISessionFluidAdministration SessionFluidAdministration
        {
            get { return _sessionFluidAdministration; }
            set
            {
                if (!Equals(_sessionFluidAdministration, value))
                {
                    _sessionFluidAdministration = value;
                    RaisePropertyChanged(nameof(SessionFluidAdministration));
                    // Both visibility flags are derived from this object, so bindings are told
                    // they changed along with it.
                    RaisePropertyChanged(nameof(IsInsertedMaterialVisible));
                    RaisePropertyChanged(nameof(IsOfferedVolumesVisible));
                }
            }
        }

        /// <summary>
        /// Indicates whether the inserted material is shown, based on the administration method.
        /// </summary>
        public bool IsInsertedMaterialVisible =>
            SessionFluidAdministration?.AdministrationMethod?.WithInsertedMaterial == true;

        /// <summary>
        /// Indicates whether the offered volumes are shown, based on the fluid administration definition.
        /// </summary>
        public bool IsOfferedVolumesVisible => SessionFluidAdministration?.FluidAdministrationDefinition?.ShowOfferedVolume == true;

        /// <summary>
        /// Retrieves the firstanswerset region target from the model.
        /// </summary>
        public IViewViewModelPair FirstAnswerSetRegionTarget
        {
            get { return _firstAnswerSetRegionTarget; }
            set
            {
                if (!Equals(_firstAnswerSetRegionTarget, value))
                {
                    _firstAnswerSetRegionTarget = value;
                    RaisePropertyChanged(nameof(FirstAnswerSetRegionTarget));
                }
            }
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // The region target is filled only once at initialization; a later change of
            // SessionFluidAdministration does not refresh it.
            await UpdateFirstAnswerSetRegionTargetAsync();
        }

        /// <summary>
        /// Updates the <see cref="FirstAnswerSetRegionTarget"/> depending on the first answerset of the <see cref="SessionFluidAdministration"/>
        /// </summary>
        private async Task UpdateFirstAnswerSetRegionTargetAsync()
        {
            // SessionFluidAdministration must be set before this runs; a missing first answer set
            // passes a null id to the action link.
            IViewViewModelPair firstAnswerSetRegionTarget = await ActionLink.ExecuteAsync<IViewViewModelPair>("AnswerSet/GetAnswerSetResultForAnswerSetIdView", SessionFluidAdministration.FirstAnswerSet?.ObjectId);
            FirstAnswerSetRegionTarget = firstAnswerSetRegionTarget;
        }
    }
}
