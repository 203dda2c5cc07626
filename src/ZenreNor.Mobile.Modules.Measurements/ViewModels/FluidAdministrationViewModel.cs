/*
 * Drives the fluid registration screen for one patient. It looks up the patient's current
 * admittance and loads the user's fluid administration definitions. On a pick, from the list or
 * from a search, it fetches the versioned definition and creates a region view and view model
 * through ActionLink. The region view model holds the actual input: while input is shown this
 * class forwards CanCommit and the commit to it, cancels the commit when saving fails, and opens
 * linked questionnaires afterwards. The view title follows the region's FullDescription through a
 * PropertyChanged subscription kept in step with the current pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
	internal class FluidAdministrationViewModel : ViewModel
	{
		#region Data members

		/// <summary>
		/// Set in InitializeDataAsync and passed to the search and to region creation. Null means
		/// the patient has no admittance.
		/// </summary>
		private HiXObjectReference _admittanceReference;
		private IEnumerable<IFluidAdministrationDefinition> _administrationDefinitions;
		private IViewViewModelPair _fluidAdministrationRegionViewViewModelPair;
		private bool _administrationInputVisible;

		#endregion
		
		#region Properties

		private IFluidRepository FluidRepository => RepositoryService.GetRepository<IFluidRepository>();
		
		private IPatientInfo Patient { get; set; }

		#endregion

		#region Constructor

		public FluidAdministrationViewModel(IPatientInfo patient)
		{
			// The floating action button stays hidden until a region pair is set.
			HideFloatingActionButton = true;
			Mode = ViewModelMode.Registration;

			PickItemCommand = new AsyncCommand(ExecutePickItemCommand);
			ClearChoiceCommand = new Command(ExecuteClearChoiceCommand);
			SearchDefinitionCommand = new AsyncCommand(ExecuteSearchDefinitionCommand);
			
			Patient = patient;
		}

		#endregion

		#region Commands

		public AsyncCommand PickItemCommand { get; private set; }

		public Command ClearChoiceCommand { get; private set; }

		public AsyncCommand SearchDefinitionCommand { get; private set; }

		/// <summary>
		/// Arguments that are not definitions are ignored. The repository returns a task of a
		/// service caller, which is why the call is awaited twice.
		/// </summary>
		private async Task ExecutePickItemCommand(object arg)
		{
			if (arg is IFluidAdministrationDefinition fluidAdministrationDefinition)
			{
				var administrationDefinitionResult = await (await FluidRepository
					.GetVersionedAdministrationDefinitionServiceCaller(
						fluidAdministrationDefinition.ObjectId,
						("InputEditFluidAdministration3", ApplicationInfo.ApplicationViewFolder + "FluidAdministrationDefinitionAvailableMethodsDescriptions"),
						("InputEditFluidAdministration2", null),
						("InputEditFluidAdministration", null)
					))
					.ExecuteAsync()
					.WithActivityIndicatorAsync(this);

				if (administrationDefinitionResult.DidExecute && administrationDefinitionResult.Result != null)
				{
					// Line-infusion definitions are rejected with a toast and the input is hidden.
					// A failed fetch does the same with a different toast.
					if (administrationDefinitionResult.Result.IsLineInfusion)
					{
						await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "LineInfusionsUnsupported"));
						AdministrationInputVisible = false;
					}
					else
					{
						// Replacing any previous pair also moves the PropertyChanged subscription
						// to the new region view model.
						FluidAdministrationRegionViewViewModelPair = 
							await ActionLink.ExecuteAsync<IViewViewModelPair>("FluidAdministration/RegisterRegionView",
								administrationDefinitionResult.Result, _admittanceReference);
						AdministrationInputVisible = true;
					}
				}
				else
				{
					await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "CouldNotRetrieveAdministrationDefinition"));
					AdministrationInputVisible = false;
				}
			}
		}

		/// <summary>
		/// Only hides the input. The region pair, its subscription and the floating action button
		/// state stay as they were.
		/// </summary>
		private void ExecuteClearChoiceCommand(object obj)
		{
			AdministrationInputVisible = false;
		}

		/// <summary>
		/// A search that returns null does nothing. Otherwise it follows the same path as picking
		/// from the list.
		/// </summary>
		private async Task ExecuteSearchDefinitionCommand(object arg)
		{
			var administrationDefinition = await ActionLink.ExecuteAsync<IFluidAdministrationDefinition>($"FluidAdministrationDefinition/Search",
				_admittanceReference);
			
			if (administrationDefinition != null)
			{
				await ExecutePickItemCommand(administrationDefinition);	
			}
		}

		#endregion
		
		#region Properties & backing fields

		#region AdministrationDefinitions
		
		public IEnumerable<IFluidAdministrationDefinition> AdministrationDefinitions
		{
			get => _administrationDefinitions;
			set
			{
				if (!Equals(_administrationDefinitions, value))
				{
					_administrationDefinitions = value;
					RaisePropertyChanged();
				}
			}
		}
		
		#endregion
		
		#region FluidAdministrationRegionViewViewModelPair

		public IViewViewModelPair FluidAdministrationRegionViewViewModelPair
		{
			get => _fluidAdministrationRegionViewViewModelPair;
			set
			{
				if (!Equals(_fluidAdministrationRegionViewViewModelPair, value))
				{
					// The old region view model is unsubscribed before the field changes, because
					// FluidAdministrationRegionViewModel reads through the field and would
					// otherwise return the new one.
					if (FluidAdministrationRegionViewModel != null)
					{
						FluidAdministrationRegionViewModel.PropertyChanged -= FluidAdministrationRegionViewModel_PropertyChanged;
					}
					_fluidAdministrationRegionViewViewModelPair = value;
					if (value != null)
					{
						HideFloatingActionButton = false;
						FluidAdministrationRegionViewModel.PropertyChanged += FluidAdministrationRegionViewModel_PropertyChanged;
					}
					else
					{
						HideFloatingActionButton = true;
					}
					RaisePropertyChanged();
					RaisePropertyChanged(() => FluidAdministrationRegionViewModel);
					RaisePropertyChanged(() => ViewTitle);
				}
			}
		}

		/// <summary>
		/// Null when there is no pair or when its view model is of another type.
		/// </summary>
		private FluidAdministrationRegionViewModel FluidAdministrationRegionViewModel => FluidAdministrationRegionViewViewModelPair?.ViewModel as FluidAdministrationRegionViewModel;

		#endregion
		
		#region AdministrationInputVisible

		public bool AdministrationInputVisible
		{
			get => _administrationInputVisible;
			private set
			{
				if (!Equals(_administrationInputVisible, value))
				{
					_administrationInputVisible = value;
					RaisePropertyChanged();
					RaisePropertyChanged(() => ViewTitle);
				}
			}
		}

		#endregion

		#region AdmittanceExists

		/// <summary>
		/// Only null counts as missing.
		/// </summary>
		public bool AdmittanceExists => _admittanceReference != null;

		#endregion
		
		#region ViewTitle

		/// <summary>
		/// With input shown, the title is the prefix plus the region's FullDescription, falling
		/// back to the default title when that is null or empty. Otherwise it is the prefix plus
		/// the default title. For example, prefix "P" and FullDescription "Infusion NaCl" give "P
		/// Infusion NaCl".
		/// </summary>
		public string ViewTitle
		{
			get
			{
				var viewTitlePrefix = ResourceService.GetResource("Measurements", "FluidRegistrationViewTitlePrefix");
				var defaultViewTitle = ResourceService.GetResource("Measurements", "FluidAdministrationViewTitle");
				var description = FluidAdministrationRegionViewModel?.FullDescription ?? defaultViewTitle;
				return AdministrationInputVisible ? viewTitlePrefix + " " + (string.IsNullOrEmpty(description) ? defaultViewTitle : description) : viewTitlePrefix + " " +  defaultViewTitle;
			}
		}

		#endregion

		#endregion

		#region ViewModel lifecycle

		protected override async Task InitializeDataAsync()
		{
			// Reset before the awaited lookup replaces it.
			_admittanceReference = HiXObjectReference.Invalid;
			_admittanceReference = await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/CurrentAdmittanceReferenceForPatient", Patient);
			// AdmittanceExists is computed, so it is raised explicitly once the lookup has
			// finished.
			RaisePropertyChanged(() => AdmittanceExists);

			if (AdmittanceExists)
			{
				var administrationDefinitionsResult = await FluidRepository
					.GetMyFluidAdministrationDefinitionsServiceCaller(
						null, 
						ApplicationInfo.ApplicationViewFolder + "FluidAdministrationDefinitionDescription")
					.ExecuteAsync()
					.WithActivityIndicatorAsync(this);

				// A call that did not execute leaves AdministrationDefinitions unchanged.
				if (administrationDefinitionsResult.DidExecute)
				{
					AdministrationDefinitions = administrationDefinitionsResult.Result;
				}
			}

			await base.InitializeDataAsync();
		}

		/// <summary>
		/// The region's CanCommit is consulted only while input is shown.
		/// </summary>
		public override bool CanCommit()
		{
			var returnValue = true;
			if (AdministrationInputVisible && !FluidAdministrationRegionViewModel.CanCommit())
			{
				returnValue = false;
			}
			return returnValue && base.CanCommit();
		}

		protected override Task<ConfirmationResult> ConfirmDiscardAsync()
		{
			// Every discard asks for confirmation through a prompt message.
			return Task.FromResult(ConfirmationResult.CreatePromptMessage());
		}

		/// <summary>
		/// When the region's save returns null, e.Cancel is set and base.CommitAsync is skipped.
		/// With no input shown, the base commit runs directly.
		/// </summary>
		protected override async Task CommitAsync(CommitViewModelEventArgs e)
		{
			if (AdministrationInputVisible && FluidAdministrationRegionViewModel != null)
			{
				ISessionFluidAdministration sessionFluidAdministration =
					await FluidAdministrationRegionViewModel.CommitFluidInAsync().WithActivityIndicatorAsync(this);

				if (sessionFluidAdministration == null)
				{
					e.Cancel = true;
					return;
				}
			
				var questionnaireProvider = sessionFluidAdministration.QuestionnaireProvider;
				// The questionnaire list opens only when the saved administration has linked
				// questionnaires.
				if (questionnaireProvider.LinkedQuestionnaires.Any())
				{
					await ActionLink.ExecuteAsync<bool>("FluidAdministration/OpenQuestionnairesList", sessionFluidAdministration);
				}
			}
			await base.CommitAsync(e);
		}
		
		/// <summary>
		/// Forwards only FullDescription changes, which the region raises when InputDescription
		/// changes, so the title stays in step with the input.
		/// </summary>
		private void FluidAdministrationRegionViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(FluidAdministrationRegionViewModel.FullDescription))
			{
			    RaisePropertyChanged(() => ViewTitle);
			}
		}

		#endregion
	}
}
