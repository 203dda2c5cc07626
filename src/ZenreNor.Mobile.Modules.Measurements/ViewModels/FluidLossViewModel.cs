/*
 * Lets the user pick a fluid-loss definition, either from the favorites list or through a search,
 * and hosts a region view where the loss is entered and then committed. InitializeDataAsync first
 * resolves the patient's current admittance and loads favorites only when one exists; that
 * admittance reference is later handed to the region view. Picking fetches the full definition,
 * refuses continuous and end-time definitions with a warning toast, and otherwise builds the
 * region view/view-model pair. Assigning the pair re-wires PropertyChanged so the region's
 * FullDescription keeps ViewTitle current. CanCommit and CommitAsync consult the region view model
 * only while the input is visible.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    internal class FluidLossViewModel : ViewModel
    {
        /// <summary>
        /// Set once in InitializeDataAsync; null means the patient has no current admittance, which
        /// AdmittanceExists exposes and which skips loading favorites.
        /// </summary>
        private HiXObjectReference _admittanceReference;
        private IEnumerable<IFluidLossDefinition> _fluidLossDefinitions;
        private IViewViewModelPair _fluidLossRegionViewViewModelPair;
        private bool _fluidLossInputVisible;

        /// <summary>
        /// Resolved through the repository service on every access, not cached.
        /// </summary>
        private IFluidRepository FluidRepository => RepositoryService.GetRepository<IFluidRepository>();

        private IPatientInfo Patient { get; set; }

        public FluidLossViewModel(IPatientInfo patient)
        {
            Mode = ViewModelMode.Edit;
            HideFloatingActionButton = true; // Is set to false when a fluid loss is searched for/chosen as a favorite
            PickItemCommand = new AsyncCommand(ExecutePickItemCommand);
            ClearChoiceCommand = new Command(ExecuteClearChoiceCommand);
            SearchDefinitionCommand = new AsyncCommand(ExecuteSearchDefinitionCommand);

            Patient = patient;
        }

        public AsyncCommand PickItemCommand { get; private set; }

        public Command ClearChoiceCommand { get; private set; }

        public AsyncCommand SearchDefinitionCommand { get; private set; }

        /// <summary>
        /// Arguments that are not an IFluidLossDefinition are ignored. The definition is fetched
        /// again by ObjectId with a registration view while the activity indicator shows.
        /// </summary>
        private async Task ExecutePickItemCommand(object arg)
        {
            if (arg is IFluidLossDefinition fluidLoss)
            {
                var fluidLossDefinition = await FluidRepository.GetFluidLossDefinitionServiceCaller(fluidLoss.ObjectId, "InputEditFluidLoss", $"{ApplicationInfo.ApplicationViewFolder}FluidLossDefinitionForRegistration")
                                                               .ExecuteAsync()
                                                               .WithActivityIndicatorAsync(this);
                // A call that did not execute and a null result end the same way: a warning toast
                // and hidden input.
                if (fluidLossDefinition.DidExecute && fluidLossDefinition.Result != null)
                {
                    // Continuous is checked before WithEndTime, so a definition with both flags
                    // shows only the continuous warning. Both unsupported cases hide the input but
                    // leave any earlier region pair in place.
                    if (fluidLossDefinition.Result.Continuous)
                    {
                        await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "ContinuousFluidLossUnsupported"), true, 4000, ToastType.Warning);
                        FluidLossInputVisible = false;
                    }
                    else if (fluidLossDefinition.Result.WithEndTime)
                    {
                        await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "EndtimeFluidLossUnsupported"), true, 4000, ToastType.Warning);
                        FluidLossInputVisible = false;
                    }
                    else
                    {
                        // Built from the fetched definition and the admittance reference from
                        // InitializeDataAsync. Assigning it shows the floating action button and
                        // subscribes to the region's PropertyChanged.
                        FluidLossRegionViewViewModelPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("FluidLoss/RegisterRegionView", fluidLossDefinition.Result, _admittanceReference);
                        FluidLossInputVisible = true;
                    }
                }
                else
                {
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "CouldNotRetrieveAdministrationDefinition"), true, 4000, ToastType.Warning);
                    FluidLossInputVisible = false;
                }
            }
        }

        /// <summary>
        /// Only hides the input. The region pair and its subscription stay, so ViewTitle falls back
        /// to the category until a later pick replaces the pair.
        /// </summary>
        private void ExecuteClearChoiceCommand(object obj)
        {
            FluidLossInputVisible = false;
        }

        /// <summary>
        /// A null search result does nothing. Any other result follows the same path as tapping a
        /// favorite.
        /// </summary>
        private async Task ExecuteSearchDefinitionCommand(object arg)
        {
            var fluidLoss = await ActionLink.ExecuteAsync<IFluidLossDefinition>("FluidLossDefinition/Search");
            if (fluidLoss != null)
            {
                await ExecutePickItemCommand(fluidLoss);
            }
        }

        /// <summary>
        /// Favorites list, assigned only from InitializeDataAsync.
        /// </summary>
        public IEnumerable<IFluidLossDefinition> FluidLossDefinitions
        {
            get
            {
                return _fluidLossDefinitions;
            }

            private set
            {
                if (!Equals(_fluidLossDefinitions, value)) {
                    _fluidLossDefinitions = value;
                    RaisePropertyChanged(nameof(FluidLossDefinitions));
                }
            }
        }

        public IViewViewModelPair FluidLossRegionViewViewModelPair
        {
            get
            {
                return _fluidLossRegionViewViewModelPair;
            }

            set
            {
                // The old handler is removed before the field changes, because
                // FluidLossRegionViewModel reads through this field. The handler is then attached
                // to the new view model.
                if (!Equals(_fluidLossRegionViewViewModelPair, value))
                {
                    // To be safe, unsubscribe from the PropertyChanged on the FluidLossRegionViewModel
                    if (FluidLossRegionViewModel != null)
                    {
                        FluidLossRegionViewModel.PropertyChanged -= FluidLossRegionViewModel_PropertyChanged;
                    }

                    _fluidLossRegionViewViewModelPair = value;
                    if (value != null)
                    {
                        HideFloatingActionButton = false;
                        FluidLossRegionViewModel.PropertyChanged += FluidLossRegionViewModel_PropertyChanged;
                    }
                    else
                    {
                        HideFloatingActionButton = true;
                    }

                    // ViewTitle depends on the region's FullDescription, so it is raised together
                    // with the two pair-derived properties.
                    RaisePropertyChanged(nameof(FluidLossRegionViewViewModelPair));
                    RaisePropertyChanged(nameof(FluidLossRegionViewModel));
                    RaisePropertyChanged(nameof(ViewTitle));
                }
            }
        }

        /// <summary>
        /// Null when no pair is set or when the pair holds a view model of another type.
        /// </summary>
        private FluidLossRegionViewModel FluidLossRegionViewModel => FluidLossRegionViewViewModelPair?.ViewModel as FluidLossRegionViewModel;

        public bool FluidLossInputVisible
        {
            get
            {
                return _fluidLossInputVisible;
            }

            set
            {
                // Visibility decides which ViewTitle form is used, so the title is raised as well.
                if (!Equals(_fluidLossInputVisible, value))
                {
                    _fluidLossInputVisible = value;
                    RaisePropertyChanged(nameof(FluidLossInputVisible));
                    RaisePropertyChanged(nameof(ViewTitle));
                }
            }
        }

        public bool AdmittanceExists => _admittanceReference != null;

        /// <summary>
        /// Example: input hidden gives "prefix category"; visible with an empty FullDescription
        /// gives the same; visible with description "X" gives "prefix X". Both resources are looked
        /// up on every get.
        /// </summary>
        public string ViewTitle
        {
            get
            {
                var prefix = ResourceService.GetResource("Measurements", "FluidRegistrationViewTitlePrefix");
                var category = ResourceService.GetResource("Measurements", "FluidLossViewTitle");
                var definition = FluidLossRegionViewModel?.FullDescription;

                if (!FluidLossInputVisible)
                {
                    return $"{prefix} {category}";
                }

                return $"{prefix} {(string.IsNullOrEmpty(definition) ? category : definition)}";
            }
        }

        protected override async Task InitializeDataAsync()
        {
            // AdmittanceExists is computed from this field, so it is raised by hand after the
            // lookup.
            _admittanceReference = await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/CurrentAdmittanceReferenceForPatient", Patient);
            RaisePropertyChanged(nameof(AdmittanceExists));

            if (AdmittanceExists)
            {
                var favorites = await FluidRepository.GetMyFluidLossDefinitionsServiceCaller(null, $"{ApplicationInfo.ApplicationViewFolder}FluidLossDefinitionDescription")
                                                     .ExecuteAsync()
                                                     .WithActivityIndicatorAsync(this);
                // If the call did not execute, FluidLossDefinitions keeps its previous value,
                // which is null on first load.
                if (favorites.DidExecute)
                {
                    FluidLossDefinitions = favorites.Result;
                }
            }

            await base.InitializeDataAsync();
        }

        /// <summary>
        /// The region's own check counts only while input is visible; otherwise the base class
        /// decides alone.
        /// </summary>
        public override bool CanCommit()
        {
            if (FluidLossInputVisible
                && !FluidLossRegionViewModel.CanCommit())
            {
                return false;
            }

            return base.CanCommit();
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The region commits first. A null result sets e.Cancel and returns before the base
            // commit runs.
            if (FluidLossInputVisible && FluidLossRegionViewModel != null)
            {
                var fluidLoss = await FluidLossRegionViewModel.CommitFluidOutAsync().WithActivityIndicatorAsync(this);
                if (fluidLoss == null)
                {
                    e.Cancel = true;
                    return;
                }

                // Open questionnaire in DDR after committing
                if (fluidLoss.FluidLossTemplate.Questionnaires.Any())
                {
                    await ActionLink.ExecuteAsync<bool>("FluidLoss/OpenQuestionnairesList", fluidLoss);
                }
            }

            await base.CommitAsync(e);
        }

        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Always asks for a discard prompt, whether or not anything was entered.
            return Task.FromResult(ConfirmationResult.CreatePromptMessage());
        }

        private void FluidLossRegionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only FullDescription changes are relayed, and only as a ViewTitle change.
            if (e.PropertyName == nameof(FluidLossRegionViewModel.FullDescription))
            {
                RaisePropertyChanged(nameof(ViewTitle));
            }
        }
    }
}
