/*
 * Holds the input for registering one fluid administration against an admittance and turns it into
 * post data for saving. The constructor seeds the start time, the volume and the
 * administration-method choice from the definition. Choosing a method loads its inserted
 * materials, and choosing a material loads its active lines, each by replacing a service caller
 * the view binds to. When the definition has no default method object, the method is picked later
 * from the loaded method list by its stored id. CommitFluidInAsync validates the input, posts it
 * and returns the saved record or null.
 */
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Measurements.Contracts.Enums;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
	internal class FluidAdministrationRegionViewModel : ViewModel
	{
		#region Data members

		/// <summary>
		/// Passed to the material list, prefill and save calls, so those results and the saved
		/// administration belong to this admittance.
		/// </summary>
		private HiXObjectReference _admittanceReference;
		/// <summary>
		/// Id of the method to select once the method list has loaded. The AdministrationMethod
		/// setter keeps it in step, so clearing the method also clears the id.
		/// </summary>
		private HiXObjectReference _administrationMethodId;
		/// <summary>
		/// True when the definition carries a default method object. When false, the method list's
		/// ServiceCallFinished event is used to select a method by id.
		/// </summary>
		private bool _prefillSupported;
		private IMeasurementSessionInsertedMaterial _insertedMaterial;
		private IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> _insertedMaterialsServiceCaller;
		private IServiceCaller<IEnumerable<IAdministrationMethod>> _administrationMethodsServiceCaller;
		private ISessionInsertedLine _insertedLine;
		private IServiceCaller<IEnumerable<ISessionInsertedLine>> _insertedLinesServiceCaller;
		private IAdministrationMethod _administrationMethod;
		private IFluidAdministrationDefinition _fluidAdministrationDefinition;
		private string _inputDescription;
		private double _offeredVolume;
		private double _volume;
		private DateTime _startDateTime;
		private string _comment;

		#endregion

		#region Properties

		/// <summary>
		/// Resolved through the service locator on every access.
		/// </summary>
		private IFluidRepository FluidRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IFluidRepository>();

		#endregion

		#region Constructor

		public FluidAdministrationRegionViewModel(IFluidAdministrationDefinition fluidAdministrationDefinition, HiXObjectReference admittanceReference)
		{
			// Defaults to now
			StartDateTime = DateTime.Now;
			// Must be set before AdministrationMethod further down, because that setter reads
			// FluidAdministrationDefinition.ObjectId.
			FluidAdministrationDefinition = fluidAdministrationDefinition;
			_admittanceReference = admittanceReference;
			Volume = fluidAdministrationDefinition.DefaultVolume;

			// Prefill supported
			_prefillSupported = fluidAdministrationDefinition.DefaultAdministrationMethod != null;
			// _prefillSupported has to be assigned before this line, because the setter reads it
			// to decide whether to subscribe to ServiceCallFinished.
			AdministrationMethodsServiceCaller = FluidRepository.GetAdministrationMethodsByLinePositionTypeServiceCaller(
					LinePositionType.EnteralNutrition,
					"AdministrationMethodForSelection",
					ApplicationInfo.ApplicationViewFolder + "AdministrationMethodDescription",
					new[] { new SortOption("Omschrijving", SortDirection.Ascending) });
			if (_prefillSupported)
			{
				// A default method whose id is void is not applied, which leaves
				// AdministrationMethod null.
				if (!fluidAdministrationDefinition.DefaultAdministrationMethod.ObjectId.IsVoid)
				{
					AdministrationMethod = fluidAdministrationDefinition.DefaultAdministrationMethod;
				}
			}
			else
			{
				// Without a method object only the id is kept.
				// AdministrationMethodsServiceCaller_ServiceCallFinished later picks the matching
				// method from the loaded list.
				_administrationMethodId = fluidAdministrationDefinition.DefaultAdministrationMethodId;
			}
			
			PickOfferedVolumeCommand = new Command(ExecutePickOfferedVolumeCommand);
			PickVolumeCommand = new Command(ExecutePickVolumeCommand);
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Prefills the material only when the definition asks for it and a method is already
		/// chosen when initialization runs. A call that did not execute, or a null result, leaves
		/// InsertedMaterial unchanged.
		/// </summary>
		protected override async Task InitializeDataAsync()
		{
			if (FluidAdministrationDefinition.PreFillMaterial && AdministrationMethod != null)
			{
				var preFillMaterialResult = await FluidRepository
					.GetPreFillMaterialForFluidAdministrationServiceCaller(
						FluidAdministrationDefinition.ObjectId, 
						AdministrationMethod.ObjectId, 
						_admittanceReference, 
						"SessionInsertedMaterialsForSelection")
					.ExecuteAsync();
					
				if (preFillMaterialResult.DidExecute && preFillMaterialResult.Result != null)
				{
					// Going through the setter also clears InsertedLine and loads this material's
					// lines.
					InsertedMaterial = preFillMaterialResult.Result;
				}
			}
		}
		
		#endregion

		#region Properties & backing fields

		#region PickOfferedVolumeCommand

		public Command PickOfferedVolumeCommand { get; private set; }

		private void ExecutePickOfferedVolumeCommand(object obj)
		{
			OfferedVolume = Convert.ToDouble(obj);
		}
		
		#endregion
		
		#region PickVolumeCommand

		public Command PickVolumeCommand { get; private set; }

		private void ExecutePickVolumeCommand(object obj)
		{
			Volume = Convert.ToDouble(obj);
		}
		
		#endregion

		#region InsertedMaterial

		public IMeasurementSessionInsertedMaterial InsertedMaterial
		{
			get => _insertedMaterial;
			set
			{
				// Changing the material loads that material's active lines and clears the chosen
				// InsertedLine. Clearing it keeps the previous line caller.
				if (!Equals(_insertedMaterial, value))
				{
					_insertedMaterial = value;
					InsertedLine = null;
					if (value != null)
					{
						InsertedLinesServiceCaller = FluidRepository.GetActiveLinesForSessionInsertedMaterial(
							value.ObjectId, 
							null,
							ApplicationInfo.ApplicationViewFolder + "InsertedLineDescription", 
							new[] { new SortOption("Omschrijving", SortDirection.Ascending) }
						);
					}
					RaisePropertyChanged();
					// MaterialLinesVisible depends on the new material's definition, so it is
					// raised again here.
					RaisePropertyChanged(() => MaterialLinesVisible);
				}
			}
		}

		#endregion

		#region InsertedMaterialsServiceCaller

		public IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> InsertedMaterialsServiceCaller
		{
			get => _insertedMaterialsServiceCaller;
			set
			{
				if (!Equals(_insertedMaterialsServiceCaller, value))
				{
					_insertedMaterialsServiceCaller = value;
					RaisePropertyChanged();
				}
			}
		}

		#endregion

		#region AdministrationMethodsServiceCaller

		public IServiceCaller<IEnumerable<IAdministrationMethod>> AdministrationMethodsServiceCaller
		{
			get => _administrationMethodsServiceCaller;
			set
			{
				if (!Equals(_administrationMethodsServiceCaller, value))
				{
					// The event is only handled when prefill is not supported. The old caller is
					// unsubscribed before it is replaced, so a list finishing late on a replaced
					// caller cannot reselect a method.
					if (!_prefillSupported && _administrationMethodsServiceCaller != null)
					{
						_administrationMethodsServiceCaller.ServiceCallFinished -= AdministrationMethodsServiceCaller_ServiceCallFinished;
					}
					_administrationMethodsServiceCaller = value;
					
					if (!_prefillSupported && _administrationMethodsServiceCaller != null)
					{
						_administrationMethodsServiceCaller.ServiceCallFinished += AdministrationMethodsServiceCaller_ServiceCallFinished;
					}
					RaisePropertyChanged();
					// AdministrationMethodsSource may now resolve to the new caller.
					RaisePropertyChanged(() => AdministrationMethodsSource);
				}
			}
		}

		/// <summary>
		/// Prefers the definition's own AvailableMethods and falls back to the service caller only
		/// when that is null, so the view may bind to either type.
		/// </summary>
		public object AdministrationMethodsSource => FluidAdministrationDefinition.AvailableMethods ?? (object)AdministrationMethodsServiceCaller;

		#endregion

		#region InsertedLine

		public ISessionInsertedLine InsertedLine
		{
			get => _insertedLine;
			set
			{
				if (!Equals(_insertedLine, value))
				{
					_insertedLine = value;
					RaisePropertyChanged();
				}
			}
		}
		
		#endregion
		
		#region InsertedLinesServiceCaller
		
		public IServiceCaller<IEnumerable<ISessionInsertedLine>> InsertedLinesServiceCaller
		{
			get => _insertedLinesServiceCaller;
			set
			{
				if (!Equals(_insertedLinesServiceCaller, value))
				{
					_insertedLinesServiceCaller = value;
					RaisePropertyChanged();
				}
			}
		}
		
		#endregion
		
		#region AdministrationMethod
		
		public IAdministrationMethod AdministrationMethod
		{
			get => _administrationMethod;
			set
			{
				if (!Equals(_administrationMethod, value))
				{
					_administrationMethod = value;
					_administrationMethodId = value != null ? value.ObjectId : null;
					
					if (value != null)
					{
						// Each non-null method replaces the materials caller with one filtered by
						// definition, method and admittance. A null method leaves the previous
						// caller in place.
						InsertedMaterialsServiceCaller = FluidRepository.GetSessionInsertedMaterialsForFluidAdministration(
							FluidAdministrationDefinition.ObjectId, 
							value.ObjectId, 
							_admittanceReference,
							"SessionInsertedMaterialsForSelection",
							ApplicationInfo.ApplicationViewFolder + "SessionInsertedMaterialDescription", 
							new[] { new SortOption("Omschrijving", SortDirection.Ascending) }
						);
					}
					RaisePropertyChanged();
					// MaterialsVisible reads the new method's WithInsertedMaterial flag.
					RaisePropertyChanged(() => MaterialsVisible);
				}
			}
		}
		
		#endregion
		
		#region FluidAdministrationDefinition
		
		public IFluidAdministrationDefinition FluidAdministrationDefinition
		{
			get => _fluidAdministrationDefinition;
			private set
			{
				if (!Equals(_fluidAdministrationDefinition, value))
				{
					_fluidAdministrationDefinition = value;
					RaisePropertyChanged();
				}
			}
		}
		
		#endregion
		
		#region InputDescription
		
		public string InputDescription
		{
			get => _inputDescription;
			set
			{
				if (!Equals(_inputDescription, value))
				{
					_inputDescription = value;
					RaisePropertyChanged();
					// FullDescription is built from InputDescription, so it changes with it.
					RaisePropertyChanged(() => FullDescription);
				}
			}
		}
		
		#endregion
		
		#region OfferedVolume

		public double OfferedVolume
		{
			get => _offeredVolume;
			set
			{
				if (!Equals(_offeredVolume, value))
				{
					_offeredVolume = value;
					RaisePropertyChanged();
					// The validation message compares both volumes, so it is re-evaluated on every
					// change.
					RaisePropertyChanged(() => VolumeValidationMessage);
				}
			}
		}
		
		#endregion
		
		#region Volume
		
		public double Volume
		{
			get => _volume;
			set
			{
				if (!Equals(_volume, value))
				{
					_volume = value;
					RaisePropertyChanged();
					RaisePropertyChanged(() => VolumeValidationMessage);
				}
			}
		}

		#endregion
		
		#region StartDateTime & related

		public DateTime StartDateTime
		{
			get => _startDateTime;
			set
			{
				if (!Equals(_startDateTime, value))
				{
					_startDateTime = value;
					RaisePropertyChanged();
					RaisePropertyChanged(() => StartTime);
					RaisePropertyChanged(() => StartDate);
				}
			}
		}

		/// <summary>
		/// Setting the time keeps the date part. For example, a StartDateTime at 09:15 with
		/// StartTime set to 14:30 becomes the same day at 14:30. The set goes through
		/// StartDateTime, which raises all three properties.
		/// </summary>
		public TimeSpan StartTime
		{
			get => StartDateTime.TimeOfDay;
			set => StartDateTime = StartDate + value;
		}

		/// <summary>
		/// Setting the date keeps the current time of day. A value that carries its own time of day
		/// gets StartTime added on top of it.
		/// </summary>
		public DateTime StartDate
		{
			get => StartDateTime.Date;
			set => StartDateTime = value + StartTime;
		}
		
		#endregion
		
		#region Comment
		
		public string Comment
		{
			get => _comment;
			set
			{
				if (!Equals(_comment, value))
				{
					_comment = value;
					RaisePropertyChanged();
				}
			}
		}
		
		#endregion

		#region ControlVisibility

		public bool MaterialsVisible => AdministrationMethod?.WithInsertedMaterial ?? false;

		/// <summary>
		/// The comparison with true makes a null material or a null definition count as hidden.
		/// </summary>
		public bool MaterialLinesVisible => InsertedMaterial?.Definition?.WithLineRegistration == true;

		/// <summary>
		/// Editable only when the definition's description contains a ~ placeholder.
		/// </summary>
		public bool DescriptionCanBeEdited => _fluidAdministrationDefinition.Description.IndexOf("~") != -1;
		
		/// <summary>
		/// Every ~ is replaced by InputDescription, so Description "Infusion ~" with
		/// InputDescription "NaCl" gives "Infusion NaCl". An empty input returns the description as
		/// it is, placeholder included.
		/// </summary>
		public string FullDescription => !string.IsNullOrEmpty(InputDescription) ? _fluidAdministrationDefinition.Description.Replace("~", InputDescription) : _fluidAdministrationDefinition.Description;

		/// <summary>
		/// Non-empty only when offered volume is shown, is positive and is below Volume.
		/// OfferedVolume 250 with Volume 300 gives the message, while OfferedVolume 0 never does.
		/// </summary>
		public string VolumeValidationMessage =>
			(FluidAdministrationDefinition?.ShowOfferedVolume ?? false) &&
			OfferedVolume > 0 &&
			Volume > OfferedVolume
			? ResourceService.GetResource("Measurements", "VolumeValidationMessage_VolumeExceedsOfferedVolume")
			: string.Empty;

		#endregion

		#endregion

		/// <summary>
		/// Runs only when subscribed, that is, without prefill. It selects the first loaded method
		/// whose id equals _administrationMethodId, which also loads that method's materials
		/// through the setter. No match sets AdministrationMethod to null.
		/// </summary>
		private void AdministrationMethodsServiceCaller_ServiceCallFinished(object sender, ServiceCallFinishedEventArgs e)
		{
			AdministrationMethod = AdministrationMethodsServiceCaller.DataSource.FirstOrDefault(am => am.ObjectId.Equals(_administrationMethodId));
		}

		/// <summary>
		/// Returns null when validation fails, after ValidData has shown its own toast. It also
		/// returns null when the save did not execute or returned nothing, and in that case shows a
		/// failure toast.
		/// </summary>
		internal async Task<ISessionFluidAdministration> CommitFluidInAsync()
		{
			if (!await ValidData())
			{
				return null;
			}
			
			var addFluidAdministrationResult = await FluidRepository
				.GetAddSessionFluidAdministrationServiceCaller(
					GetPostData(), 
					_admittanceReference, 
					ApplicationInfo.ApplicationViewFolder + "FluidAdministrationQuestionnaireDescription")
				.ExecuteAsync();

			if (addFluidAdministrationResult.DidExecute && addFluidAdministrationResult.Result != null)
			{
				return addFluidAdministrationResult.Result;
			}

			await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "SavingFluidInFailed"));
			return null;
		}
		
		/// <summary>
		/// The only check is for a mandatory method. When that method is missing it shows a toast
		/// and returns false.
		/// </summary>
		private async Task<bool> ValidData()
		{
            var returnValue = true;

            if (FluidAdministrationDefinition.AdministrationMethodIsMandatory && AdministrationMethod == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "NoAdministrationMethodSelected"));
                returnValue = false;
            }
            return returnValue;
		}
		
		/// <summary>
		/// The ids for method, material and line are set only when present and not void. Volume and
		/// DateTime are always sent.
		/// </summary>
		private SessionFluidAdministrationPostData GetPostData()
		{
			var postData = new SessionFluidAdministrationPostData();
			postData.FluidAdministrationDefinitionId = FluidAdministrationDefinition.ObjectId;
			// The description is sent only for placeholder definitions, filled in as
			// FullDescription.
			if (DescriptionCanBeEdited)
			{
				postData.Description = FullDescription;
			}
			if (AdministrationMethod != null)
			{
				postData.AdministrationMethodId = AdministrationMethod.ObjectId;
			}
			if (InsertedMaterial != null && !InsertedMaterial.ObjectId.IsVoid)
			{
				postData.SessionInsertedMaterialId = InsertedMaterial.ObjectId;
			}
			if (InsertedLine != null && !InsertedLine.ObjectId.IsVoid)
			{
				postData.SessionInsertedLineId = InsertedLine.ObjectId;
			}
			
			// OfferedVolume is sent only when the definition shows it to the user.
			if (FluidAdministrationDefinition.ShowOfferedVolume)
			{
				postData.OfferedVolume = OfferedVolume;
			}
			postData.Volume = Volume;
			postData.DateTime = StartDateTime;
			
			// An empty or whitespace-only comment is not sent.
			if (!string.IsNullOrWhiteSpace(Comment))
			{
				postData.Comment = Comment;
			}

			return postData;
		}
	}
}
